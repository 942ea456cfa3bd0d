using UnityEngine;

/// <summary>
/// Shows and hides the mode button that is its child, sliding it in and out from the left edge.
/// </summary>
public class ModeButtonView : MonoBehaviour
{
	private float _animTime = 0.25f;
	private float _slideOffset = 200f;
	private RectTransform _button;
	private Vector2 _shownPosition;

	void Awake()
	{
		_button = transform.GetChild(0).GetComponent<RectTransform>();
		_shownPosition = _button.anchoredPosition;
	}

	/// <summary>
	/// immediately: at once, without the slide.
	/// </summary>
	public void show(bool immediately)
	{
		LeanTween.cancel(_button.gameObject);
		_button.gameObject.SetActive(true);
		if (immediately) {
			_button.anchoredPosition = _shownPosition;
		} else {
			_button.anchoredPosition = _shownPosition - new Vector2(_slideOffset, 0);
			LeanTween.move(_button, _shownPosition, _animTime).setEase(LeanTweenType.easeOutSine);
		}
	}

	public void hide(bool immediately)
	{
		LeanTween.cancel(_button.gameObject);
		if (immediately) {
			onHideComplete();
		} else {
			LeanTween.move(_button, _shownPosition - new Vector2(_slideOffset, 0), _animTime).setEase(LeanTweenType.easeInSine).setOnComplete(onHideComplete);
		}
	}

	void onHideComplete()
	{
		_button.gameObject.SetActive(false);
		_button.anchoredPosition = _shownPosition;
	}
}
