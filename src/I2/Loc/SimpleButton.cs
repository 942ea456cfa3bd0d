/*
 * Turns a mouse-up on this object into an OnClick message to its own components.
 */
using UnityEngine;

namespace I2.Loc
{
	public class SimpleButton : MonoBehaviour 
	{
		
		public void OnMouseUp()
		{
            gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
	}
}
