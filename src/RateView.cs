using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rate prompt: its window opens with a rate button that opens the store page and a close button.
/// IsActive gates the Escape key.
/// </summary>
public class RateView : MonoBehaviour
{
	public GameObject Window;
	public GameObject BtnRate;
	public GameObject BtnClose;

	private bool _isActive;
	private float _animTime = 0.25f;

	public bool IsActive {
		get { return _isActive; }
	}

	void Awake()
	{
		BtnRate.GetComponent<Button>().onClick.AddListener(() => { onBtnRateClick(); });
		BtnClose.GetComponent<Button>().onClick.AddListener(() => { hide(); });
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && _isActive)
			hide();
	}

	/// <summary>
	/// Opens the window; immediately skips its slide in from above the screen.
	/// </summary>
	public void show(bool immediately)
	{
		_isActive = true;
		Window.SetActive(true);
		RectTransform rt = Window.GetComponent<RectTransform>();
		rt.anchoredPosition = immediately ? Vector2.zero : new Vector2(0, Screen.height);
		if (!immediately)
			LeanTween.move(rt, Vector2.zero, _animTime).setEase(LeanTweenType.easeOutSine);
	}

	void onBtnRateClick()
	{
		Application.OpenURL(GameConfig.RATE_LINK_ANDROID);
		hide();
	}

	void hide()
	{
		Messenger.Broadcast(GameEvents.BUTTON_CLICK);
		_isActive = false;
		Window.SetActive(false);
	}
}
