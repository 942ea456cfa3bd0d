/*
 * Drives one item button: pointer down raises OnItemButtonPressed with the item index and group
 * index. When its world y changes, it rescales whichever of the bg plane or img child is active,
 * shrinking it near the top and bottom bands and enabling its Animator only in the middle band.
 * Awake finds the bg_selected, img, bg_base and bg children by name, so they must exist.
 * setShiftPosition must run before ShiftType so the targets are filled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;


// A class of pointer down events that also returns the index of the option
public class PointerDownEvent : UnityEvent<int,int>
{
}

public class ItemButtonClass : MonoBehaviour,IPointerDownHandler, IPointerUpHandler
{
	public PointerDownEvent OnItemButtonPressed;	// PointerDownEvent is UnityEvent<int,int>
	
	private Vector3 _mid_position;
	private Vector3 _up_position;
	private Vector3 _down_position;
	private Animator _animator;
	
	private int _id;  		//index of the item in the itemgroup, can be used to enable the prefab from the itemgroup
	private int _catId;		//index of the group
	private string _shiftType;
	
	private Vector3 _shiftPosition;
	private float _selectedXPos;
	private float _normalXPos;
	/// <summary>
	/// Scale limits for setItemsScale: full size is 1.3 when selected and 1 otherwise, down to 0.4
	/// outside the bands.
	/// </summary>
	private float _normalScale = 1;
	private float _selectedScale = 1.3f;
	private float _selectAnimTime = 0.3f;

	private float _minScale = 0.4f;

	private bool _selected;

	private bool flag = false;

	private Transform _selectedTr;
	private Transform _imgTr;
	private Transform _planeTr;
	private Transform _baseBGTr;

	private RectTransform _imgRT;
	private RectTransform _planeRT;
	/// <summary>
	/// Starts at 0, so a button sitting at y 0 is not rescaled until it moves.
	/// </summary>
	private float _oldYPos;
	
	public static readonly string MID_POSITION = "_mid";
	public static readonly string UP_POSITION = "_up";
	public static readonly string DOWN_POSITION = "_down";

	public int Id{
		set{_id = value;}
	}
	
	public int CatId{
		set{_catId = value;}
	}
	
	/// <summary>
	/// Picks a target stored by setShiftPosition and tweens there over 0.1 s; any other string
	/// reuses the previous target.
	/// </summary>
	public string ShiftType{
		set{
			_shiftType = value;
			if(value == MID_POSITION) { _shiftPosition = _mid_position; }
			if(value == UP_POSITION) { _shiftPosition = _up_position; }
			if(value == DOWN_POSITION) { _shiftPosition = _down_position; }
			
			RectTransform rt = gameObject.GetComponent<RectTransform>();
			LeanTween.move(rt, _shiftPosition, 0.1f);
			Debug.Log("shift position:  " + _shiftPosition);			
		}
	}

	public float SelectedXPos{
		set{_selectedXPos = value;}
	}
	
	public float NormalXPos{
		set{_normalXPos = value;}
	}
	
	public float NormalScale{
		set{_normalScale = value;}
	}
	
	public float SelectedScale{
		set{_selectedScale = value;}
	}
	
	public float SelectAnimTime{
		set{_selectAnimTime = value;}
	}
	
	/// <summary>
	/// Animations play only on a real change and only while y lies between -2.2 and 3.4, but the
	/// flag is stored either way. If the active object has no Animator, it returns before storing
	/// the flag.
	/// </summary>
	public bool Selected{
		set{ 

			Debug.Log("Item Selecetd: " + value); Transform _scaleObjTr;
			if(_planeTr.gameObject.activeInHierarchy)
				 _scaleObjTr = _planeTr;
			else
				 _scaleObjTr = _imgTr;


			float _yPos = this.transform.position.y;
			_animator = _scaleObjTr.GetComponent<Animator>();
			if (!_animator)
				return;

			Debug.Log ("Stare: " + _scaleObjTr.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("ItemButton_select"));

			if (_yPos < 3.4f && _yPos > -2.2f) {

				if (_selected == false && value == true) {
					_animator.Play ("ItemButton_select");
				} else if (_selected == true && value == false) {
					_animator.Play ("ItemButton_deselect");
				}
			}
			_selected = value; 
		}

		get{return _selected;}
	}
	
	
	
	private void Awake() 
	{
		_selectedTr = this.gameObject.transform.Find("bg_selected");		
		_selectedTr.gameObject.SetActive(false);

		_imgTr = this.gameObject.transform.Find("img");

		_baseBGTr = this.gameObject.transform.Find("bg_base");
		
		_planeTr = this.gameObject.transform.Find("bg");

		_imgRT = _imgTr.GetComponent<RectTransform>();
		_planeRT = _planeTr.GetComponent<RectTransform>();
		

		_normalXPos = _imgRT.localPosition.x;

		if(_imgRT.position.x != 0 || _planeTr.gameObject.activeInHierarchy == true)
		{
			flag = true;
		}
		
		OnItemButtonPressed = new PointerDownEvent();
		// Both Animators start off; setItemsScale enables one only in the middle band.
		_planeTr.GetComponent<Animator>().enabled = false;
		_imgRT.GetComponent<Animator>().enabled = false;
			
	}


	void Update() 
	{
		float _yPos = this.transform.position.y;

		if( _oldYPos != _yPos )
		{
			_oldYPos = _yPos;
			setItemsScale();
		}
	}
	
	
	public void OnPointerUp(PointerEventData eventData) 
	{
	}
	
	
	public void OnPointerDown(PointerEventData eventData) 
	{
		//Send out the event to the listeners
		if ( OnItemButtonPressed != null )
			OnItemButtonPressed.Invoke(_id,_catId);
	}

	/// <summary>
	/// Up and down targets sit 15 units above and below the current local position.
	/// </summary>
	public void setShiftPosition()
	{
		RectTransform rt = this.gameObject.GetComponent<RectTransform>();
		_mid_position = rt.localPosition;
		_up_position = new Vector3( rt.localPosition.x, rt.localPosition.y + 15 , rt.localPosition.z);
		_down_position = new Vector3( rt.localPosition.x, rt.localPosition.y - 15, rt.localPosition.z);
	}
	
	private void setItemsScale()
	{
		
		float _yPos = this.transform.position.y;
			
		float _selectedXScale = _selected?_selectedScale:_normalScale;
			
		float _scaleVal;
		float _diff = _selectedXScale - _minScale ;
		
		float _newScale;

		Transform _scaleObjTr = _planeTr.gameObject.activeInHierarchy? _planeTr : _imgTr;
		
		Animator _animatorSc = _scaleObjTr.GetComponent<Animator>();
		
		Debug.Log("curr y pos: " + _yPos);


		// Top band, scale falls linearly with height: selected at y 3.4 gives perc 0.5, so 1.3 -
		// 0.9*0.5 = 0.85.
		if(_yPos > 3f && _yPos < 3.8f){
			
			float _distY = _yPos - 3f;
			float _perc = _distY/0.8f;
		
			_scaleVal = _diff * _perc;
			_newScale = _selectedXScale - _scaleVal;
			
			_scaleObjTr.localScale = new Vector3(_newScale, _newScale, 1);
			_animatorSc.enabled = false;

		}else if( _yPos < -2.2f && _yPos > -2.7f){
			
			// Bottom band: unselected at y -2.45 gives perc 0.5, so 1 - 0.6*0.5 = 0.7.
			float _distY = -2.2f - _yPos;
			float _perc = _distY/0.5f;
		
			_scaleVal = _diff * _perc;
			_newScale = _selectedXScale - _scaleVal;
			
			_scaleObjTr.localScale = new Vector3(_newScale, _newScale, 1);
			_animatorSc.enabled = false;

			
		}else  if( _yPos < 3.4f && _yPos > -2.2f){
			
			// Reached only for y in (-2.2, 3], because the top band catches values above 3 first.
			_newScale = _selectedXScale;
			_scaleObjTr.localScale = new Vector3(_newScale, _newScale, 1);
			_animatorSc.enabled = true;
		}else{
			
			// Outside every band the object stays at minimum scale with its Animator off.
			_newScale = _minScale;
			_scaleObjTr.localScale = new Vector3(_newScale, _newScale, 1);
			_animatorSc.enabled = false;
			
		}

		Debug.Log ("_scaleObjTr.localScale: " + _scaleObjTr.localScale);

	}

}
