/*
 * Turns a tool's contact with this object into mask bites and a tilting tool. While a collider not
 * named ToolContainer stays in the trigger and isActive is set, each move of at least the minimum
 * distance tilts the tool by the dominant drag axis within clamped angles and, unless a hint
 * plays, adds a brush sprite under mask_parts and refreshes the SpriteMask. Update eases the tool
 * back to the default angle whenever no contact is being animated.
 */
using UnityEngine;

public class ItemMask : MonoBehaviour
{

    public Sprite brush;
    /// <summary>
    /// Setting it also adds the transform to the SpriteMask on this object and rebuilds the mask,
    /// so a SpriteMask component must be present.
    /// </summary>
    public Transform SpriteTransform
    {
        get { return _spriteTransform; }

        set
        {
            _spriteTransform = value;

            var mask = gameObject.GetComponent<SpriteMask>();
            mask.maskedObjects.Add(value);
            mask.updateMaskingComponents();
            mask.updateMask();
        }
    }

    /// <summary>
    /// Write-only; derives both tilt ranges, e.g. 25 gives horizontal 10 to 40 and vertical 15 to
    /// 50, the same as the field defaults.
    /// </summary>
    public float DefaultZAngle
    {
        set
        {
            _defaultZAngle = value;
            _maxHorZAngle = _defaultZAngle + 15f;
            _minHorZAngle = _defaultZAngle - 15f;

            _maxVertZAngle = _defaultZAngle + 25f;
            _minVertZAngle = _defaultZAngle - 10f;
        }
    }

    public bool isActive;
    public int sortingLayer;
    public string layerName;

    private Transform _spriteTransform;
    private Vector3 _oldPos;
    private bool _animFlag;
    private GameObject _tool;
    private Vector3 _delta;
    private float _minDistance = 0.075f;
    private float _minZAngle = 270.0f;
    private float _maxZAngle = 270.0f;
    private float _maxHorZAngle = 40.0f;
    private float _minHorZAngle = 10.0f;
    private float _maxVertZAngle = 50.0f;
    private float _minVertZAngle = 15.0f;
    private float _defaultZAngle = 25.0f;
    private float _shakeDamp = -720f;
    private float _minDeltaAxis = 0.1f;
    private float _returnSpeed = 10f;

    // Use this for initialization
    void Start()
    {
        Transform parent = transform.FindChild("mask_parts");
        int childQuantity = parent.childCount;
        // Counts down to 1, so every child but the first under mask_parts is destroyed.
        for (int i = childQuantity - 1; i > 0; --i)
        {
            GameObject.Destroy(parent.GetChild(i).gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!_animFlag && _tool != null)
        {
            // The lerp factor uses unscaledDeltaTime, so the return keeps running while the time
            // scale is zero.
            _tool.transform.rotation = Quaternion.Lerp(_tool.transform.rotation, Quaternion.Euler(0, 0, _defaultZAngle), Time.unscaledDeltaTime * _returnSpeed);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name != "ToolContainer" && isActive)
        {
            _oldPos = other.bounds.center;
            // The tool is the collider's parent, the object that gets tilted.
            _tool = other.transform.parent.gameObject;
            _animFlag = true;
			if(!GameLogic.isHintPlaying)
			{
            	GameLogic.ShowHint = false;
			}
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        // Any collider leaving stops the tilt, letting Update ease the tool back.
        _animFlag = false;
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.name != "ToolContainer" && isActive)
        {
            Vector3 pos = other.bounds.center;
            float distance = Vector3.Distance(_oldPos, pos);

            // _oldPos only moves after a step of 0.075, so small moves add up instead of being
            // lost.
            if (distance >= _minDistance)
            {
                _delta = _oldPos - pos;
                float axis = Mathf.Abs(_delta.x) > Mathf.Abs(_delta.y) ? _delta.x : -_delta.y;  //which axis is dominant now? x or y
                if (Mathf.Abs(_delta.x) > Mathf.Abs(_delta.y))
                {
                    axis = _delta.x;
                    _minZAngle = _minHorZAngle;
                    _maxZAngle = _maxHorZAngle;
                }
                else
                {
                    axis = _delta.y;
                    _minZAngle = _minVertZAngle;
                    _maxZAngle = _maxVertZAngle;
                }

                if (Mathf.Abs(axis) >= _minDeltaAxis)
                {
                    Vector3 euler = _tool.transform.rotation.eulerAngles;
                    // Example: a horizontal delta of 0.2 at 0.016 s per frame turns the tool by
                    // 0.2 × -720 × 0.016 ≈ -2.3 degrees before clamping.
                    euler.z += axis * _shakeDamp * Time.smoothDeltaTime;  //apply damping
                    euler.z = Mathf.Clamp(euler.z, _minZAngle, _maxZAngle);
                    _tool.transform.rotation = Quaternion.Euler(euler);
                }

                if (!GameLogic.isHintPlaying)
                {
                    createBiteObject(pos);
                }

                _oldPos = pos;
            }
        }
    }

    public void createBiteObject(Vector3 pos)
    {
        GameObject bite = new GameObject("Bite");
        bite.transform.parent = transform.FindChild("mask_parts");
        bite.transform.position = pos;
        bite.AddComponent<SpriteMaskingPart>();
        SpriteRenderer spriteRenderer = bite.AddComponent<SpriteRenderer>();
        spriteRenderer.sprite = brush;
        gameObject.GetComponent<SpriteMask>().update();
    }

    public void clearMask()
    {
        Transform parent = transform.FindChild("mask_parts");
        if (parent)
        {
        }
    }
}
