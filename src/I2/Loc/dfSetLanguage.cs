/*
 * On an OnClick message, switches to Language only when LocalizationManager.HasLanguage accepts
 * the name.
 */
using UnityEngine;

namespace I2.Loc
{ 
	public class dfSetLanguage : MonoBehaviour 
	{
		public string Language;

		void OnClick()
		{
			if (LocalizationManager.HasLanguage(Language, exactMatch:true, allowDiscartingRegion:true))
				LocalizationManager.CurrentLanguage = Language;
		}
	}
}
