/*
 * Survives scene loads and calls Messenger.Cleanup whenever this component is disabled.
 */
using UnityEngine;


public sealed class MessengerHelper : MonoBehaviour {

	void Awake () {
		DontDestroyOnLoad(this.gameObject);
	}

	public void OnDisable () {
		Messenger.Cleanup();
	}
}
