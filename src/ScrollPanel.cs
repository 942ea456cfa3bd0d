/*
 * Lets the vertical scroll view be dragged past either end by at most one icon width, measured
 * against the content's height.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollPanel : MonoBehaviour, IBeginDragHandler, IDragHandler {

    private ScrollRect _sr;

    public float _scrollIconWidth = 100;

    private float RelMaxOffset = 0.3f;

    // Use this for initialization
    public void Start()
    {
        _sr = this.GetComponent<ScrollRect>();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Example: 100 over a content height of 1000 gives 0.1, holding the position within -0.1
        // and 1.1.
        RelMaxOffset = _scrollIconWidth / _sr.content.GetComponent<RectTransform>().sizeDelta.y;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (_sr.normalizedPosition.y < 0 - RelMaxOffset)
            _sr.verticalNormalizedPosition = 0 - RelMaxOffset;
        if (_sr.normalizedPosition.y > 1 + RelMaxOffset)
            _sr.verticalNormalizedPosition = 1 + RelMaxOffset;
    }
}
