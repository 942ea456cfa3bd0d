// Plain stand-ins for the ad services (AdPluginsManager and ChartboostSDK): no ads are shown, each
// call prints what it would show, and QuitGame quits.
using UnityEngine;

public class AdPluginsManager
{
	static AdPluginsManager _instance;
	public static AdPluginsManager Instance => _instance ?? (_instance = new AdPluginsManager());

	public bool IsInitialized => true;
	public void ShowBanner() { Debug.Log("Ads: ShowBanner"); }
	public void removeAllBanners() { Debug.Log("Ads: removeAllBanners"); }
	public void ShowInterstitialIngame() { Debug.Log("Ads: ShowInterstitialIngame"); }
	public void ShowMoreGames() { Debug.Log("Ads: ShowMoreGames"); }
	public void ShowFreeGames() { Debug.Log("Ads: ShowFreeGames"); }
	public void QuitGame() { Debug.Log("Ads: QuitGame"); Application.Quit(); }
}

namespace ChartboostSDK
{
	public class Chartboost : MonoBehaviour
	{
		/// <summary>The stand-in never shows an impression.</summary>
		public static bool isImpressionVisible() => false;
	}
}
