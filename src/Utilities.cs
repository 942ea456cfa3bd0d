using UnityEngine;

public static class Utilities
{
	public static readonly string NO_NETWORK_MESSAGE = "No internet connection. Please try again later.";

	/// <summary>
	/// Whether the network is reachable; when it is not, the player is told so in a toast.
	/// </summary>
	public static bool CheckNetworkWithAlert()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
			return true;

		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass toastClass = new AndroidJavaClass("android.widget.Toast");
		toastClass.CallStatic<AndroidJavaObject>("makeText", currentActivity, NO_NETWORK_MESSAGE, 0).Call("show");
		return false;
	}
}
