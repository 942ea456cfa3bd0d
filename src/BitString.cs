/// <summary>
/// Pairs two integers, len and val, behind plain read/write properties.
/// </summary>
internal struct BitString
{
	private int _lenVal;
	private int _valVal;

	public int len
	{
		get { return _lenVal; }
		set { _lenVal = value; }
	}
	public int val
	{
		get { return _valVal; }
		set { _valVal = value; }
	}
}
