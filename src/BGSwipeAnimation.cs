using UnityEngine;

/// <summary>
/// Show and hide entry points, with a separate callback for when hiding finishes.
/// </summary>
public class BGSwipeAnimation : MonoBehaviour
{
    private float _animTime = 1.0f;

    private RectTransform _initRect;
    private Vector3 _initPos;
    private Vector3 _initSize;

    private void Awake()
    {
        // Where BGScaler puts the background and the view's size that it scales it to, as BGScaler
        // only starts later.
        _initPos = Vector3.zero;
        float viewHeight = Camera.main.orthographicSize * 2;
        _initSize = new Vector3(viewHeight / Screen.height * Screen.width, viewHeight, 0);
    }

    // Slides in from the right over the view's width.
    public void showBG()
    {
        LeanTween.cancel(gameObject);
        gameObject.SetActive(true);
        transform.position = _initPos + new Vector3(_initSize.x, 0, 0);
        LeanTween.move(gameObject, _initPos, _animTime).setEase(LeanTweenType.easeOutSine);
    }

    // Slides out to the left, then turns off.
    public void hideBG()
    {
        LeanTween.cancel(gameObject);
        LeanTween.move(gameObject, _initPos - new Vector3(_initSize.x, 0, 0), _animTime).setEase(LeanTweenType.easeOutSine).setOnComplete(onHideAnimationComplete);
    }

    private void onHideAnimationComplete()
    {
        gameObject.SetActive(false);
        transform.position = _initPos;
    }
}
