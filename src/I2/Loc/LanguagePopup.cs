/*
 * A component that only holds a public LanguageSource reference.
 */
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{ 
	public class LanguagePopup : MonoBehaviour
	{
        #region Variables
        public LanguageSource Source;
        #endregion
    }
}
