/*
 * Parameterless setters for English, French and Spanish forward to SetLanguage. SetLanguage
 * changes LocalizationManager.CurrentLanguage only when HasLanguage accepts the name.
 */
using UnityEngine;
using I2.Loc;

namespace I2.Loc
{ 
	public class tk2dChangeLanguage : MonoBehaviour 
	{
		#region Languages

		public void SetLanguage_English(){ SetLanguage("English"); }
		
		public void SetLanguage_French(){ SetLanguage("French"); }

		public void SetLanguage_Spanish(){ SetLanguage("Spanish"); }

		#endregion

		public void SetLanguage( string LangName )
		{
			if (LocalizationManager.HasLanguage(LangName, exactMatch:true, allowDiscartingRegion:true))
				LocalizationManager.CurrentLanguage = LangName;
		}
	}
}
