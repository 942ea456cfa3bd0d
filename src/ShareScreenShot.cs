/*
 * Shows a screenshot preview overlay. showSplash flashes a white splash, then slides and rotates
 * the screenshot content into place over a dimmed tint and raises animationCompleteEvent. The
 * image comes from a setImgSprite overload: either a file loaded into a texture sized from the
 * given width and height, or a copy of a given texture. Both overloads keep _filePath, which
 * shareEvent later hands out. The share, more-games and back buttons wait a quarter second,
 * broadcast a click, then raise their event or hide. IsActive marks the overlay as shown, so
 * Escape can close it.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class ShareScreenShot : MonoBehaviour
{
    /// <summary>
    /// Tint is the dimming backdrop, Splash the flash layer, ScreenshotContentGO the object that
    /// slides and rotates in, and ImgContent the Image showing the screenshot.
    /// </summary>
    public GameObject Tint, ImgContent, Splash, ScreenshotContentGO;
    /// <summary>
    /// True from showSplash until hide; Update lets Escape close the view only while it is set.
    /// </summary>
    public bool IsActive;
    Image _imgContent;
    Texture2D _texture;
    string _filePath;
    int _w, _h;
    GameLogic _gameLogic;

    public delegate void AnimationCompleteCallback();

    public event AnimationCompleteCallback animationCompleteEvent;

    public delegate void ShareCallback(string screenshotPath);

    public event ShareCallback shareEvent;

    public delegate void MoreGamesCallback();

    public event MoreGamesCallback moreGamesEvent;

    public delegate void HideCallback();

    public event HideCallback hideEvent;

    System.Action<Object> _callBack;
    /// <summary>
    /// The local y the content starts from before sliding back to its saved position; the next
    /// field is its starting z rotation in degrees.
    /// </summary>
    int _startContentYPos = 800;
    float _startContentZRotation = 120;
    /// <summary>
    /// The target preview width; resizePreview scales the native-size image so its width reaches
    /// this.
    /// </summary>
    int _previewWidth = 911;

    void Awake()
    {
    }

    void Start()
    {
        // Below 720 pixels the whole view scales down in proportion, so a height of 540 gives
        // 0.75; taller screens keep scale 1.
        if (Screen.height < 720)
        {
            float scale = Screen.height / 720.0f;
            
            transform.localScale = new Vector3(scale, scale, 1);
        }
        else
            transform.localScale = Vector3.one;
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            if (IsActive == true)
                hide();
    }

    public void onBtnCloseClick()
    {
        Messenger.Broadcast(GameEvents.BUTTON_CLICK);
        hide();
    }

    public void onShareClick()
    {
        // The string must match the coroutine method's name exactly.
        StartCoroutine("shareCoroutine");
    }

    public void onMoreGamesClick()
    {
        StartCoroutine("moreGamesCoroutine");
    }

    public void onBackClick()
    {
        StartCoroutine("backCoroutine");
    }

    IEnumerator backCoroutine()
    {
        // Each button coroutine waits a quarter second before acting.
        yield return new WaitForSeconds(0.25f);
        Messenger.Broadcast(GameEvents.BUTTON_CLICK);
        hide();
    }

    IEnumerator shareCoroutine()
    {
        yield return new WaitForSeconds(0.25f);
        Messenger.Broadcast(GameEvents.BUTTON_CLICK);
        // Hands the remembered file path to subscribers; with none, the press only broadcasts the
        // click.
        if (shareEvent != null)
            shareEvent(_filePath);
    }

    IEnumerator moreGamesCoroutine()
    {
        yield return new WaitForSeconds(0.25f);
        Messenger.Broadcast(GameEvents.BUTTON_CLICK);
        if (moreGamesEvent != null)
            moreGamesEvent();
    }

    public void setImgSprite(string filePath, int w, int h)
    {
        ImgContent.SetActive(true);
        _filePath = filePath;
        _w = w;
        _h = h;
        // Only sizes the texture here. The file is loaded into it later in setImgSpriteCoroutine,
        // and the sprite rect there uses _w and _h. The previous preview's texture goes first.
        if (_texture != null) Destroy(_texture);
        _texture = new Texture2D(_w, _h);
        StartCoroutine("setImgSpriteCoroutine");
    }

    public void setImgSprite(Texture2D texture, string filePath)
    {
        // Works on a copy, so the preview's texture is separate from the caller's. The previous
        // preview's copy goes first.
        if (_texture != null) Destroy(_texture);
        _texture = Instantiate(texture);
        _filePath = filePath;
        Image imgContent = ImgContent.GetComponent<Image>();
        RectTransform rtContent = ImgContent.GetComponent<RectTransform>();

        // The sprite spans the whole copy with a centered pivot.
        imgContent.sprite = Sprite.Create(_texture, new Rect(0, 0, _texture.width, _texture.height), new Vector2(0.5f, 0.5f));
        resizePreview();

        ImgContent.SetActive(true);
        // Alpha drops to zero, then tweens back to one over half a second, fading the new image
        // in.
        imgContent.color = new Color(imgContent.color.r, imgContent.color.g, imgContent.color.b, 0);

        LeanTween.color(rtContent, new Color(imgContent.color.r, imgContent.color.g, imgContent.color.b, 1), 0.5f).setOnComplete(onSetImgSpriteComplete);
    }

    void onSetImgSpriteComplete()
    {
    }

    IEnumerator setImgSpriteCoroutine()
    {
        WWW www = new WWW("file://" + _filePath);
        yield return www;
        www.LoadImageIntoTexture(_texture);
        www.Dispose();

        Image imgContent = ImgContent.GetComponent<Image>();
        RectTransform rtContent = ImgContent.GetComponent<RectTransform>();

        // The sprite rect uses the passed w and h, not the texture's own dimensions.
        imgContent.sprite = Sprite.Create(_texture, new Rect(0, 0, _w, _h), new Vector2(0.5f, 0.5f));
        resizePreview();

        imgContent.color = new Color(imgContent.color.r, imgContent.color.g, imgContent.color.b, 0);
        LeanTween.color(rtContent, new Color(imgContent.color.r, imgContent.color.g, imgContent.color.b, 1), 0.5f);
    }

    public void showSplash()
    {
        IsActive = true;
        Splash.SetActive(true);

        RectTransform rt = Splash.GetComponent<RectTransform>();
        // The splash goes to opaque white in 0.1 seconds, then back to clear over the next 0.1
        // seconds; only the second tween's end starts the image view.
        LeanTween.color(rt, new Color(1, 1, 1, 1), 0.1f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.color(rt, new Color(1, 1, 1, 0), 0.1f).setEase(LeanTweenType.easeInOutSine).setDelay(0.1f).setOnComplete(onSplashAnimationComplete);
        AdPluginsManager.Instance.ShowBanner();
    }

    void onSplashAnimationComplete()
    {
        Splash.SetActive(false);
        showImageView();
    }
    void showImageView()
    {
        Image imgBg = Tint.GetComponent<Image>();
        Image imgContent = ImgContent.GetComponent<Image>();
        RectTransform rtBg = Tint.GetComponent<RectTransform>();
        RectTransform rtContent = ScreenshotContentGO.GetComponent<RectTransform>();
        // The saved position is the slide's end point; the content is then moved to y 800 and
        // rotated 120 degrees to start from there.
        Vector3 contentLocalPos = rtContent.localPosition;

        imgBg.color = new Color(0, 0, 0, 0);
        // Image alpha starts at zero here; only the setImgSprite paths tween it back to one.
        imgContent.color = new Color(1, 1, 1, 0);
        rtContent.localPosition = new Vector3(rtContent.localPosition.x, _startContentYPos, rtContent.localPosition.z);
        ScreenshotContentGO.transform.rotation = Quaternion.Euler(new Vector3(0, 0, _startContentZRotation));

        Tint.SetActive(true);
        ScreenshotContentGO.SetActive(true);

        // The tint fades to 40% black, and the move and rotation both run from 0.25 to 0.5
        // seconds.
        LeanTween.color(rtBg, new Color(0, 0, 0, 0.4f), 0.15f).setDelay(0.25f);

        LeanTween.move(rtContent, contentLocalPos, 0.25f).setDelay(0.25f).setEase(LeanTweenType.easeOutSine);
        LeanTween.rotate(ScreenshotContentGO, Vector3.zero, 0.25f).setDelay(0.25f);
        // This tween ends on the same 40% tint, and its completion at about 0.7 seconds raises
        // animationCompleteEvent.
        LeanTween.color(rtBg, new Color(0, 0, 0, 0.4f), 0.35f).setDelay(0.35f).setOnComplete(onImageViewAnimationComplete);
    }

    void showCaption()
    {

    }

    void onImageViewAnimationComplete()
    {
        if (animationCompleteEvent != null)
            animationCompleteEvent();
    }

    void resizePreview()
    {
        // SetNativeSize sizes the rect to the sprite's pixels, then a uniform scale brings the
        // width to 911, so a 1822-wide image gets 0.5 and keeps its aspect ratio.
        ImgContent.GetComponent<Image>().SetNativeSize();
        RectTransform imgContentRt = ImgContent.GetComponent<RectTransform>();
        float scale = _previewWidth / imgContentRt.sizeDelta.x;
        Debug.Log(imgContentRt.sizeDelta);
        Debug.Log("Preview scale: " + scale);
        imgContentRt.localScale = new Vector3(scale, scale, 1);
    }

    void hide()
    {
        // Runs alike for the close button, the back button and Escape, and subscribers hear of it
        // through hideEvent.
        IsActive = false;
        Tint.SetActive(false);
        ScreenshotContentGO.SetActive(false);
        if (hideEvent != null)
            hideEvent();
    }
}
