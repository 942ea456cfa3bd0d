/*
 * Shrinks a button's label every frame so that the label's width plus the left and right padding
 * fits inside the button's own RectTransform, unless the system language is English.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonLocaleScaler : MonoBehaviour
{
    public GameObject ButtonTextGO;
    public int PaddingLeft = 50;
    public int PaddingRight = 50;
    private Text _buttonTextTxt;
    private RectTransform _buttonBgRT;
    private RectTransform _buttonTextRT;

    void Start()
    {
        _buttonTextTxt = ButtonTextGO.GetComponent<Text>();
        _buttonBgRT = gameObject.GetComponent<RectTransform>();
        _buttonTextRT = ButtonTextGO.GetComponent<RectTransform>();
    }

    void Update()
    {
        if (Application.systemLanguage == SystemLanguage.English)
            return;
        if (_buttonTextRT.sizeDelta.x + PaddingLeft + PaddingRight > _buttonBgRT.sizeDelta.x)
        {
            // With a 300 wide button, padding 50 and 50 and a 250 wide label, 350 exceeds 300, so
            // the label is scaled on x and y by 200 / 250 = 0.8.
            float scale = (_buttonBgRT.sizeDelta.x - PaddingLeft - PaddingRight) / _buttonTextRT.sizeDelta.x;
            _buttonTextRT.localScale = new Vector3(scale, scale, 1);
        }
    }

    public void scaleButton()
    {
    }
    private void textChange()
    {
        Debug.Log("Text Change");
    }
}
