/*
 * Toggles a menu panel through Animator clips when its button is clicked. A click removes the
 * button's listeners, shows the MenuPanelMask child and flips IsMenuPanelOpen, whose setter plays
 * the open or close clip; a coroutine re-adds the listener half a second later, so clicks during
 * the clip are ignored. Start must run before a click, as it fetches the components and hides the
 * mask.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuPanel : MonoBehaviour
{

    public GameObject BtnMenu;
    public GameObject Panel;
    public bool IsMenuPanelOpen
    {
        get
        {
            return _isMenuPanelOpen;
        }

        set
        {
            Debug.Log("_isMenuPanelOpen: " + value);
            // The clip starts before the field changes, so shiftPanel learns the new state only
            // through its argument.
            shiftPanel(value);
            _isMenuPanelOpen = value;
        }
    }

    private bool _isMenuPanelOpen;
    private RectTransform _panelTransform;
    private Button _btnMenu;
    private Transform _tr;
    private Animator _animator;
    private int _openYPos = -96;
    private int _closedYPos = -266;
    private float _animTime = 0.2f;
    private LeanTweenType _tweenType = LeanTweenType.easeInOutSine;

    // Use this for initialization
    void Start()
    {
        _panelTransform = Panel.GetComponent<RectTransform>();
        _animator = Panel.GetComponent<Animator>();
        _btnMenu = BtnMenu.GetComponent<Button>();
        _isMenuPanelOpen = false;

        _tr = transform.Find("MenuPanelMask");
        _tr.gameObject.SetActive(false);

        addListeners();

        _animator.Play("menu_panel_start");
    }

    void addListeners()
    {
        _btnMenu.onClick.AddListener(() => { onBtnMenuClick(); });
    }

    void removeListeners()
    {
        _btnMenu.onClick.RemoveAllListeners();
    }

    private void onBtnMenuClick()
    {
        Messenger.Broadcast(GameEvents.BUTTON_CLICK);
        removeListeners();

        _animator.enabled = true;
        _tr.gameObject.SetActive(true);
        RectTransform _rtr = _tr.GetComponent<RectTransform>();
        // The mask sits at y 54 while the panel moves; closing later moves it to -100.
        _rtr.anchoredPosition = new Vector2(_rtr.anchoredPosition.x, 54);
        this.IsMenuPanelOpen = !_isMenuPanelOpen;
    }

    private void shiftPanel(bool direction, bool animateAsTween = true)
    {
        if (direction)
        {
            _animator.Play("menu_panel_open");
            // Started by name, so the coroutine method names must stay as they are.
            StartCoroutine("endOpenClip");
        }
        else
        {
            Debug.Log("Close menu panel");
            _animator.Play("menu_panel_close");
            StartCoroutine("endCloseClip");
        }
    }

    IEnumerator endOpenClip()
    {
        yield return new WaitForSeconds(0.5f);
        addListeners();
        // Turning the animator off after opening leaves the panel where the open clip ended.
        _animator.enabled = false;
    }

    IEnumerator endCloseClip()
    {
        yield return new WaitForSeconds(0.5f);
        addListeners();
        RectTransform _rtr = _tr.GetComponent<RectTransform>();
        _rtr.anchoredPosition = new Vector2(_rtr.anchoredPosition.x, -100);
    }

    private void animatePanel(Vector3 newPosition, bool animateAsTween = true)
    {
        Debug.Log("animateAsTween: " + animateAsTween);
        if (animateAsTween)
        {
            // Moves by tween and, when done, shows the mask to match IsMenuPanelOpen and restores
            // the click listener.
            LeanTween.move(Panel.GetComponent<RectTransform>(), newPosition, _animTime).setOnComplete(onAnimatePanelComplete);
        }
        else
            Panel.GetComponent<RectTransform>().position = newPosition;
    }

    private void onAnimatePanelComplete()
    {
        _tr.gameObject.SetActive(IsMenuPanelOpen);
        addListeners();
    }
}
