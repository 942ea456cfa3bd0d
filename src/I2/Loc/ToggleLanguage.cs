/*
 * Every three seconds, starting three seconds after Start, switches to the next language in the
 * list and wraps to the first. A current language that is not in the list goes to index 0.
 */
using UnityEngine;
using System.Collections.Generic;

namespace I2.Loc
{ 
	public class ToggleLanguage : MonoBehaviour 
	{	
		void Start()
		{
			Invoke("test", 3f);
		}

		void test()
		{
			List<string> Langs = LocalizationManager.GetAllLanguages();
			int Index = Langs.IndexOf(LocalizationManager.CurrentLanguage) ;
			if (Index<0)
				Index = 0;
			else
				Index = (Index+1) % Langs.Count;
			LocalizationManager.CurrentLanguage = Langs[Index];
			
			Invoke("test", 3f);
		}

	}
}
