/*
 * Runs the main menu. Awake wires the four buttons and records an on-screen error if the scene has
 * no Chartboost object. Update handles the back key and F5, and requests the banner once. Each
 * button starts a coroutine by name that waits a quarter second, broadcasts a click event, then
 * opens ads, the rating window or the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

using System.Collections.Generic;
using ArabicSupport;

public class MainMenuLogic : MonoBehaviour {

	public GameObject ButtonStart;

	public GameObject ButtonMoreGames;

	public GameObject ButtonFreeGames;

	public GameObject ButtonRate;

	public GameObject RateWindow;

	public GameObject Background;

	public GameObject Doll;

	public GameObject Logo;

	/// <summary>
	/// Set on the first frame the ad manager reports itself initialized, so ShowBanner is requested
	/// only once.
	/// </summary>
	private bool isBannerActive;

	private SystemLanguage _sysLang;

	private string _gameLang = "en";

	/// <summary>
	/// Error lines build up here, and OnGUI draws them for as long as the string is not empty.
	/// </summary>
	private string _errorMessage = string.Empty;

	void Start() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Awake() {
		createUI();

		// Check for missing Chartboost object
		if (GameObject.Find("Chartboost") == null) {
			string error = "Chartboost prefab is not found in Menu scene";
			_errorMessage += error + "\n";
			Debug.LogException(new System.NotImplementedException(error));
		}
	}

	void OnGUI() {

		// Show error details
		if (_errorMessage.Length > 0) {
			GUI.skin.box.fontSize = 20;
			// The box spans the full width and is 100 pixels tall, starting at mid-height, so on a
			// 1080-pixel screen it covers y 540 to 640.
			GUI.Box(new Rect(0, Screen.height / 2, Screen.width, 100), _errorMessage);
		}
	}

	public void createUI() {
		float scale = 1.3f;
		Background.transform.localScale = new Vector3(scale, scale, 1);

		// The handlers ignore their string argument, so each listener passes an empty string.
		ButtonStart.GetComponent<Button>().onClick.AddListener (() => { startGame(string.Empty); });
		ButtonMoreGames.GetComponent<Button>().onClick.AddListener (() => { moreGames(string.Empty); });
		ButtonFreeGames.GetComponent<Button>().onClick.AddListener (() => { freeGames(string.Empty); });
		ButtonRate.GetComponent<Button>().onClick.AddListener(() => { rate(string.Empty); });

		// When the flag is off the button is hidden, but its listener stays attached.
		ButtonMoreGames.SetActive (GameConfig.MORE_GAMES_ENABLED);
	}
	
	// Update is called once per frame
	void Update () {
		// Android back button pressed
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// if Chartboost Impression is displayed and we press back button it closes the ad, but we don't have to close the game
			if(ChartboostSDK.Chartboost.isImpressionVisible()) {
				// While an ad is visible, the back key only closes the ad and the game does not
				// quit.
				return;
			} else {
				AdPluginsManager.Instance.QuitGame();
			}
		}

		// Send a request to show Chartboost MoreGames screen
		if (Input.GetKeyDown(KeyCode.F5)) {
			AdPluginsManager.Instance.ShowMoreGames();
		}

		if (AdPluginsManager.Instance.IsInitialized && !isBannerActive) {
			isBannerActive = true;
			AdPluginsManager.Instance.ShowBanner();
		}
	}

	public void startGame(string value) {
		// Each call starts a separate coroutine, so repeated taps within the delay run the action
		// more than once.
		StartCoroutine ("startGameCoroutine");
	}

	public void moreGames (string value) {
		StartCoroutine ("moreGamesCoroutine");
	}

	public void freeGames (string value) {
		StartCoroutine ("freeGamesCoroutine");
	}

	public void rate (string value) {
		StartCoroutine ("rateCoroutine");
	}

	IEnumerator startGameCoroutine() {
		yield return new WaitForSeconds (0.25F);

		Messenger.Broadcast (GameEvents.BUTTON_CLICK);

		// Banners are removed before this menu is replaced by the loading scene, which then loads
		// the game.
		AdPluginsManager.Instance.removeAllBanners();

		Application.LoadLevel("loading");
	}

	IEnumerator moreGamesCoroutine() {
		yield return new WaitForSeconds (0.25F);

		Messenger.Broadcast (GameEvents.BUTTON_CLICK);

		AdPluginsManager.Instance.ShowMoreGames();
	}

	IEnumerator freeGamesCoroutine() {
		yield return new WaitForSeconds (0.25F);

		Messenger.Broadcast (GameEvents.BUTTON_CLICK);

		AdPluginsManager.Instance.ShowFreeGames();
	}

	IEnumerator rateCoroutine() {
		yield return new WaitForSeconds (0.25F);

		Messenger.Broadcast (GameEvents.BUTTON_CLICK);

		RateWindow.GetComponent<RateView>().show(true);
	}
}
