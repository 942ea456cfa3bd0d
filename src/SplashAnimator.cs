using UnityEngine;

public class SplashAnimator : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

    /// <summary>
    /// Called when a renderer on this object becomes visible to any camera.
    /// </summary>
    void OnBecameVisible()
    {
        LeanTween.color(gameObject, new Color(1f, 1f, 1f, 1), 0.2f);
        LeanTween.color(gameObject, new Color(1, 1, 1, 1), 0.2f).setDelay(0.1f);
    }

    void onAnimationComplete()
    {
        gameObject.SetActive(false);
    }
}
