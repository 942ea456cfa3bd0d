/*
 * Builds a category of items from the children of a scene object. Each sprite child is paired with
 * the child at the same name-sorted index under the optional button, tool and high-resolution
 * parents. Either constructor copies its settings, then creates the items, then adds an empty
 * result sprite above them when a high-resolution parent exists. Afterwards, only MaskPrefabName
 * and the public fields can change.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Category
{
	public GameObject ItemSprites;
	public Transform HResItemSprites;
	public GameObject ItemButtons;
	public GameObject ItemTools;
	public bool UseItemButtonsBG;
	public bool UseSwipeShow;
	public bool SimpleItem;
	public bool DraggableItem;
	public GameObject ItemsScrollPanel;
	public int CurrentPage = 0;
	public int CurrentItemID;
	
	private string _CategoryName = string.Empty;
	private List<Item> _Items = new List<Item>();
	private string _SubCatName = "dressup";
	private int _ItemTypeId = -1;
	
	private int[] _ConflictingCategoryIDs;
	private int _CategoryID;
	private bool _UserCanRemoveItems;
	private string _MaskPrefabName;
	private ParticleSystem _itemFX;
	private IEnumerable<GameObject> _IconButtons;
	/// <summary>
	/// Set by addItems to five above the sorting order of the last name-sorted sprite.
	/// createResultSprite places its renderer one below this value.
	/// </summary>
	private int _TopSortingOrder;
	private float _ButtonXOffset;
	private float _ButtonZRotation;
	private float _ButtonSpacing;
	private Vector2 _ToolPosition;
	private float _toolDefaultZAngle;
	private bool _CanBeChangedViaUI;
	
	/// <summary>
	/// Button spacing, offset, rotation, tool position, tool angle and CanBeChangedViaUI are not
	/// set here, so they keep their defaults of zero or false. The items are built with a zero tool
	/// position and angle. addItems must run before createResultSprite, which reads the
	/// _TopSortingOrder that addItems sets.
	/// </summary>
	public Category(Transform gameplayObject, string subCatName, int[] conflictingCategoryIDs, int depth,
	                bool userCanRemoveItems, int id, ParticleSystem itemFX, GameObject itemButtons, GameObject itemTools,
	                bool useBtnBg, bool useSwipeShow, Transform HResGamePlayObject = null)
	{
		_CategoryName = gameplayObject.name;
		_SubCatName = subCatName; _ConflictingCategoryIDs = conflictingCategoryIDs;
		_UserCanRemoveItems = userCanRemoveItems; _itemFX = itemFX; ItemSprites = gameplayObject.gameObject;
		ItemButtons = itemButtons; ItemTools = itemTools; UseItemButtonsBG = useBtnBg; UseSwipeShow = useSwipeShow;
		HResItemSprites = HResGamePlayObject;
		_CategoryID = id;
		addItems(depth);
		createResultSprite();
	}
	
	/// <summary>
	/// Copies the tool position and default angle before addItems runs, because each Item receives
	/// them when it is constructed.
	/// </summary>
	public Category(ItemGroup catObj, int id)
	{
		Debug.Log("catObj.Depth: " + catObj.Depth);
		_CategoryName = catObj.Items.name; _CanBeChangedViaUI = catObj.CanBeChangedViaUI;
		_SubCatName = catObj.SubcatName; _ConflictingCategoryIDs = catObj.ConflictingCategoryIDs;
		_UserCanRemoveItems = catObj.UserCanRemoveItems; _itemFX = catObj.ItemFX; ItemSprites = catObj.Items.gameObject;
		ItemButtons = catObj.ItemButtons; ItemTools = catObj.ItemTools; UseItemButtonsBG = catObj.UseButtonBG;
		UseSwipeShow = catObj.useSwipeShow; SimpleItem = catObj.SimpleItem; DraggableItem = catObj.DraggableItem;
		HResItemSprites = catObj.HResItems == null ? null : catObj.HResItems.transform;
		_CategoryID = id;
		_ButtonSpacing = catObj.ButtonSpacing;
		_ButtonXOffset = catObj.ButtonOffset;
		_ButtonZRotation = catObj.ButtonRotation;
		_ToolPosition = catObj.TooPosition;
		_toolDefaultZAngle = catObj.ToolDefaultZAngle;
		addItems(catObj.Depth);
		createResultSprite();
	}

	public string CategoryName
	{
		get
		{
			return _CategoryName;
		}
	}

	public List<Item> Items
	{
		get { return _Items; }
	}

	public string SubCatName
	{
		get
		{
			return _SubCatName;
		}
	}

	public int ItemTypeId
	{
		get
		{
			return _ItemTypeId;
		}
	}

	public int[] ConflictingCategoryIDs
	{
		get
		{
			return _ConflictingCategoryIDs;
		}
	}

	public int CategoryID
	{
		get
		{
			return _CategoryID;
		}
	}

	public bool UserCanRemoveItems
	{
		get
		{
			return _UserCanRemoveItems;
		}
	}

	public string MaskPrefabName
	{
		get { return _MaskPrefabName; }
		set { _MaskPrefabName = value; }
	}

	public IEnumerable<GameObject> IconButtons
	{
		get
		{
			// Evaluated lazily from the current item list on every enumeration, skipping items
			// that have no button.
			return _Items.Where(item => item.IconButton != null).Select(item => item.IconButton);
		}
	}

	public int TopSortingOrder
	{
		get { return _TopSortingOrder; }
	}

	public float ButtonXOffset
	{
		get { return _ButtonXOffset; }
	}

	public float ButtonZRotation
	{
		get { return _ButtonZRotation; }
	}

	public float ButtonSpacing
	{
		get { return _ButtonSpacing; }
	}

	public Vector2 ToolPosition
	{
		get { return _ToolPosition; }
	}

	public float ToolDefaultZAngle
	{
		get { return _toolDefaultZAngle; }
	}

	public bool CanBeChangedViaUI
	{
		get { return _CanBeChangedViaUI; }
	}

	/// <summary>
	/// Sorting every parent's children by name aligns them by index, so the i-th sprite gets the
	/// i-th button and i-th high-resolution child. Each of those parents needs at least as many
	/// children as the sprite parent, or the indexing goes out of range.
	/// </summary>
	private void addItems(int depth)
	{
		Transform[] ItemButtonsS = null;
		Transform[] ItemToolsS = null;
		if (ItemButtons != null)
			ItemButtonsS = ItemButtons.transform.Cast<Transform>().OrderBy(t => t.name).ToArray();
		// Uses Unity's object truthiness, which also treats a destroyed ItemTools as absent.
		if (ItemTools)
			ItemToolsS = ItemTools.transform.Cast<Transform>().OrderBy(t => t.name).ToArray();
		Transform[] HResItemSpritesS = HResItemSprites != null ? HResItemSprites.transform.Cast<Transform>().OrderBy(t => t.name).ToArray() : null;

		int i = 0;
		foreach(var obj in ItemSprites.transform.Cast<Transform>().OrderBy(t => t.name))
		{
			Transform HRObj = HResItemSpritesS != null ? HResItemSpritesS[i] : null;
			Transform bObj = ItemButtonsS != null ? ItemButtonsS[i] : null;
			// Tools may be fewer than sprites. With two tools and four sprites, items 0 and 1 get
			// their own tools and items 2 and 3 reuse tool 0.
			Transform tObj = ItemToolsS != null ? (ItemToolsS.Length > i ? ItemToolsS[i] : ItemToolsS[0]) : null;
			Items.Add(new Item(obj, HRObj, bObj, tObj, _ToolPosition, _toolDefaultZAngle, depth, i, _itemFX));
			i++;
			// Overwritten on every pass, so only the last sprite counts: a final sortingOrder of
			// 20 leaves 25. Every sprite child must carry a SpriteRenderer.
			_TopSortingOrder = obj.GetComponent<SpriteRenderer>().sortingOrder + 5;
		}
	}

	/// <summary>
	/// Adds a renderer with no sprite, named resultSprite, under the high-resolution parent. It
	/// goes on the sorting layer named after the category, one order below TopSortingOrder, so a
	/// top of 25 draws it at 24.
	/// </summary>
	private void createResultSprite()
	{
		if (HResItemSprites)
		{
			GameObject resultSprite = new GameObject();
			resultSprite.name = "resultSprite";
			SpriteRenderer _spriteRenderer = resultSprite.AddComponent<SpriteRenderer>();
			_spriteRenderer.sortingLayerName = _CategoryName;
			_spriteRenderer.sortingOrder = _TopSortingOrder - 1;
			// Passing false keeps the new object's default local position, rotation and scale
			// under the parent instead of preserving its world placement.
			resultSprite.transform.SetParent (HResItemSprites.transform, false);
		}
	}
}
