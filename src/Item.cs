/*
 * Wraps the scene objects behind one selectable item: a sprite, an optional high-resolution copy,
 * a button, a tool and a mask. SetItem marks the icon button selected, may broadcast an item-on
 * event, then either slides in the tool or shows the sprites. RemoveItem destroys the mask, hides
 * the sprites and deselects the icon. Selection goes through the ItemButtonClass on IconButton, so
 * IconButton must be assigned before SetItem, RemoveItem or Selected runs.
 */
using UnityEngine;

public class Item
{
	private const int _ICON_DEPTH = 50;
	private int _Depth;
	private int _DefaultDepth;
	private GameObject _IconButton;	// Usually it is just a sprite
	private GameObject _IconSprite;	// extra sprite added to button
	private GameObject _ItemButton;
	private GameObject _ItemTool;
	private ParticleSystem _itemFX;
	private GameObject _ItemSprite;	// placeholder! Make sure this object is a child of the character
	private GameObject _HResItemSprite;	//place holder for the HR sprite! Make sure this object is a child of the character
	private GameObject _ItemMask;	// usually only for armor teeth etc.
	private int _ItemID;
	private string _ItemName;
	
	private bool _Selected;
	private bool _IsActive;

	private Vector3 _toolPos;
	private float _toolDefaultZAngle;

	private const string _SUBCAT_STRING = "subcat["; 
	
	/// <summary>
	/// itemSprite must not be null because its gameObject is read directly; button and tool may be
	/// null. Both sprites start hidden, and the tool position gets a fixed z of -9.
	/// </summary>
	public Item(Transform itemSprite, Transform hResItemSprite, Transform itemButton, Transform itemTool, Vector2 toolPosition, float toolDefaultZAngle, int depth, int id, ParticleSystem itemFX)
	{
		_ItemID = id;
		_Depth = _DefaultDepth = depth;
		_itemFX = itemFX;
		_ItemSprite = itemSprite.gameObject;
		_ItemSprite.SetActive(false);
		if(hResItemSprite != null)
		{
			_HResItemSprite = hResItemSprite.gameObject;
			_HResItemSprite.SetActive(false);
		}
		_ItemButton = (itemButton!=null)?itemButton.gameObject:null;
		_ItemTool = (itemTool!=null)?itemTool.gameObject:null;

		_toolPos = new Vector3(toolPosition.x, toolPosition.y, -9);
		_toolDefaultZAngle = toolDefaultZAngle;
	}
	
	/// <summary>
	/// Setting Depth also writes the value into the high-resolution sprite's sorting order, so that
	/// sprite must exist when this is set.
	/// </summary>
	public int Depth
	{
		get{return _Depth;}
		set{
			SpriteRenderer _SR = _HResItemSprite.GetComponent<SpriteRenderer>();
			_SR.sortingOrder =  _Depth  = value;
		}
	}
	
	public int DefaultDepth
	{
		set{_DefaultDepth = value;}
		get{return _DefaultDepth;}
	}
	
	public GameObject IconButton
	{
		set{ _IconButton = value; }
		get{return _IconButton;}
	}
	
	public GameObject IconSprite
	{
		set{_IconSprite = value;}
		get{ return _IconSprite; }
	}
	
	public GameObject ItemButton
	{
		get { return _ItemButton; }
	}
	
	public GameObject ItemTool
	{
		get { return _ItemTool; }
	}
	
	public GameObject ItemSprite
	{
		get { return _ItemSprite; }
	}

	public GameObject HResItemSprite
	{
		get{return _HResItemSprite;}
		set{_HResItemSprite = value;}
	}
	
	public GameObject ItemMask
	{
		set { _ItemMask = value; }
		get {return _ItemMask;}
	}
	
	public int ItemID
	{
		get{return _ItemID;}
	}

	/// <summary>
	/// Returns an empty string when the sprite is missing or destroyed, since Unity objects then
	/// test false.
	/// </summary>
	public string ItemName
	{
		get{ 
			if (_ItemSprite) {
				return _ItemSprite.name;
			} else {
				return string.Empty; 
			}
		}
	}
	
	/// <summary>
	/// Write-only; keeps the local flag and the icon button's selection animation in step.
	/// </summary>
	public bool Selected
	{
		
		set{ _Selected = IconButton.GetComponent<ItemButtonClass>().Selected = value; }
	}

	/// <summary>
	/// Uses hierarchy state, so this is false under an inactive parent even when the sprite itself
	/// is active.
	/// </summary>
	public bool IsActive {
		get{ return _ItemSprite.activeInHierarchy; }
	}


	public void RemoveItem()
	{
		GameObject.Destroy(_ItemMask);
		_ItemMask = null;
	//set the sprites
		_ItemSprite.SetActive(false);
		if(_HResItemSprite != null)
		{
			_HResItemSprite.SetActive(false);
		}
		IconButton.GetComponent<ItemButtonClass>().Selected = false;
	}
	
	/// <summary>
	/// When showItemTool is true and a tool exists, only the tool is shown and the sprites are left
	/// as they were.
	/// </summary>
	public void SetItem( bool playEffects = true, bool showItemTool = false)
	{
		IconButton.GetComponent<ItemButtonClass>().Selected = true;

		if (playEffects)
			Messenger.Broadcast(GameEvents.ITEM_ON);
		
		if (ItemTool != null && showItemTool) {

			ShowTool();
		
		} else {
		
			// HQ and HR sprites
			_ItemSprite.SetActive(true);
			if(_HResItemSprite != null)
			{
				_HResItemSprite.SetActive(true);
			}
		}
	}
	
	void ShowTool() {

		GameLogic.currentToolPosition = _toolPos;		//get the position of the Tool


		ItemTool.SetActive(true);



		Debug.Log("Tool Conatiner position: " + ItemTool.transform.parent.localPosition);

		Debug.Log("_toolPos: " + _toolPos);


		// If the parent is not already at the target, it starts 5 units to the right at the
		// default angle and tweens back over 0.35 s; a target x of 2 starts at x 7.
		if(ItemTool.transform.parent.position != _toolPos)
		{
			ItemTool.transform.parent.position = new Vector3(_toolPos.x+5f, _toolPos.y, _toolPos.z);		//move it right

			ItemTool.transform.parent.localRotation = Quaternion.Euler(0,0,_toolDefaultZAngle);				//Apply default Z angle from Item groups in Game Logic
			LeanTween.move(_ItemTool.transform.parent.gameObject, _toolPos, 0.35f);				//Slowly bring it into screen from right
		}


		if(GameLogic.ShowHint == true)
		{
			// Expects a child named hintAnimation with a HintAnimator under the tool's parent.
			Transform _hintAnimationTr = ItemTool.transform.parent.FindChild("hintAnimation");
			HintAnimator _hintAnimator = _hintAnimationTr.GetComponent<HintAnimator>();
			_hintAnimator.PlayHintAnimation(_toolPos);
		}

	}
	
	void  HideTool() {
		// Slides to 1 unit left of and 5 units below the stored tool position.
		Vector3 newPos = new Vector3(_toolPos.x - 1f, _toolPos.y - 5f, _toolPos.z);
		LeanTween.move(_ItemTool, newPos, 0.35f).setOnComplete(HideToolComplete);	//slide it left
	}



	/// <summary>
	/// Puts the parent back at the stored position, so a later ShowTool finds it in place and skips
	/// the slide-in.
	/// </summary>
	void  HideToolComplete() {
		_ItemTool.transform.parent.position = _toolPos;
		ItemTool.SetActive(false);



	}
	


}
