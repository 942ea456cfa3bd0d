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
    }

    public void showBG()
    {
    }

    public void hideBG()
    {
    }

    private void onHideAnimationComplete()
    {
    }
}
