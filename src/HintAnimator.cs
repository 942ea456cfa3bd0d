using UnityEngine;

/// <summary>
/// A hand that shows how to use a makeup tool: it moves from the tool's place over the doll and
/// back. GameLogic.isHintPlaying is true while it plays.
/// </summary>
public class HintAnimator : MonoBehaviour
{
	private float _startDelay = 0.35f;	// the tool's slide-in
	private float _animTime = 1f;
	private Vector3 _handPath = new Vector3(-3f, 0f, 0f);
	private Vector3 _toolPosition;

	public void PlayHintAnimation(Vector3 position)
	{
		LeanTween.cancel(gameObject);
		_toolPosition = position;
		gameObject.SetActive(true);
		// At the tool, in its container, so that it slides in with the tool.
		transform.localPosition = Vector3.zero;
		GameLogic.isHintPlaying = true;
		LeanTween.move(gameObject, position + _handPath, _animTime).setDelay(_startDelay).setEase(LeanTweenType.easeInOutSine).setOnComplete(onHandOverDoll);
	}

	void onHandOverDoll()
	{
		LeanTween.move(gameObject, _toolPosition, _animTime).setEase(LeanTweenType.easeInOutSine).setOnComplete(HideTweenAnimation);
	}

	public void HideTweenAnimation()
	{
		LeanTween.cancel(gameObject);
		gameObject.SetActive(false);
		GameLogic.isHintPlaying = false;
	}
}
