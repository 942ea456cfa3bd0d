// Stand-in for the ArabicSupport plug-in: the game imports its namespace and calls none of it.
namespace ArabicSupport
{
	public static class ArabicFixer { }
}
