/*
 * A serializable target-and-method pair. Execute sends MethodName with the sender to Target only
 * in play mode and when Target exists, and ignores a missing receiver.
 */
using UnityEngine;

namespace I2.Loc
{ 
	[System.Serializable]
	public class EventCallback  
	{
		public MonoBehaviour Target;
		public string MethodName = string.Empty;

		public void Execute( Object Sender = null )
		{
			if (Target && Application.isPlaying)
				Target.SendMessage(MethodName, Sender, SendMessageOptions.DontRequireReceiver);
		}
	}
}
