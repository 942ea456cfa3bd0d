/*
 * At start, shrinks this object to 0.7 scale on dense, tall but physically short screens. For
 * example, 1080 pixels at 320 dpi is about 3.4 inches, which is under the 4-inch limit.
 */
using UnityEngine;

public class WindowHDScaler : MonoBehaviour
{
    public float _defaultScreenDPI = 120.0f;
    public float _defaultScreenHeight = 720.0f;
    public float _maxScreenHeigthInch = 4;

    // Use this for initialization
    void Start ()
    {
        float _screenHeightInch = Screen.height / Screen.dpi;

        if (Screen.dpi > _defaultScreenDPI && Screen.height >= _defaultScreenHeight && _screenHeightInch < _maxScreenHeigthInch)
        {
            float scaleRatio = 0.7f;

            transform.localScale = new Vector3(scaleRatio, scaleRatio, 1);
        }
	}
}
