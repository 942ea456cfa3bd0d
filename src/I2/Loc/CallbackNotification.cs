/*
 * Replaces {PLAYER_COLOR} in Localize.MainTranslation with the translation of the Color/Red term,
 * and leaves null or empty text as it is.
 */
using UnityEngine;

namespace I2.Loc
{ 
	public class CallbackNotification : MonoBehaviour 
	{	
		public void OnModifyLocalization()
		{
			if (string.IsNullOrEmpty (Localize.MainTranslation))
				return;

			string NewColorByName = LocalizationManager.GetTermTranslation("Color/Red");
			
			//--[ Compound Tags ]---------
			Localize.MainTranslation = Localize.MainTranslation.Replace("{PLAYER_COLOR}", NewColorByName );
		}
	}
}
