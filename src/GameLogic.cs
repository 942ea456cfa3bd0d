/*
 * Runs a dress-up and makeup scene: Awake turns the ItemGroups array into Category objects, builds
 * the category and item button panels from them, and equips item 0 of every category whose items
 * cannot be removed. The gameState string switches between three modes: dress-up, makeup (which
 * swaps Doll for HResDoll with a zoom tween) and background change (a swipe walks the
 * backgrounds). Item choices pass through setItem as "categoryId_itemId" strings; it hides tools,
 * removes or deselects the other items, empties conflicting categories and builds swipe masks,
 * which clearCategory later commits or discards. Button listeners are removed while a zoom tween
 * runs and added back when it completes. A screenshot is rendered from the main camera once the
 * share view's splash animation ends, then saved and shared through an Android intent.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Security;
using System.Security.Cryptography;


/// <summary>
/// Awake calls its four setup steps in a fixed order. The UI panels read Categories, and setItem
/// reads each item's IconButton, so categories must exist before the UI is built, and the UI must
/// exist before the default items are set.
/// </summary>
public class GameLogic : MonoBehaviour {
	public static bool ShowHint = true;
	/// <summary>
	/// gameState always holds one of these three strings once createUI has run, and the code
	/// compares them with ==.
	/// </summary>
	private const string EDIT_DRESSUP_STATE = "edit_dressup_state";
	private const string EDIT_MAKEUP_STATE = "edit_makeup_state";
	private const string CHANGE_BG_STATE = "change_bg_state";
	
	
	/// <summary>
	/// Sub-category names. Category.SubCatName and ItemGroup.SubcatName are matched against these,
	/// and they are the only keys put into subCatScrollViews.
	/// </summary>
	private const string DRESSUPCAT = "dressup";
	private const string MAKEUPCAT = "makeup";

	public static bool isHintPlaying;
	public static Vector3 currentToolPosition;
	
	public GameObject ContentHolder;
	
	public GameObject CategoriesScrollView;
	public GameObject ItemsScrollView;
	public Canvas UICanvas;
	public GameObject ScrollPanels;

	public GameObject BtnDressUpMode;
	public GameObject BtnDressUpModeRight;
	public GameObject BtnMakeUpMode;
	
	public GameObject BtnChangeBG;
	public GameObject BtnTakeShot;
	
	public GameObject ButtonRestart;
		
	public GameObject ButtonSoundIsOn;
	public GameObject ButtonSoundIsOff;
	
	public GameObject ScreenShotView;
	public GameObject RateView;
	
	public GameObject BGContainer;
	/// <summary>
	/// Filled by createUI with the children of BGContainer, sorted by name. currentBG is the index
	/// of the one that is showing.
	/// </summary>
	private GameObject[] Backgrounds;
	private int currentBG = 0;
	
	public GameObject ToolContainer;
	public GameObject PhotoFrame;
	
	public GameObject HResDoll;
	public GameObject Doll;
	
	public GameObject MarkerRect;
	
	private GameObject BackGround;
	
	private string screenshotFullPath;
	private string _screenshotFileName;
	private Texture2D _screenShotTexture;
	
	private delegate void ScreenshotCallback(string screenshotPath); // screenshot delegate	
	/// <summary>
	/// Stays null until createUI sets it to the dress-up state, so Update does not treat swipes as
	/// background changes before then.
	/// </summary>
	private string gameState;
	
	private ScreenshotCallback _screenshotCallback; // screenshot wait callback
	
	private List<Category> _Categories = new List<Category>();
	
	public ItemGroup[] ItemGroups;
	
	/// <summary>
	/// Holds one pane of category buttons per sub-category name. showSubCategoryButtons expects
	/// both keys to be present.
	/// </summary>
	Dictionary<string, GameObject> subCatScrollViews;
	Dictionary<string, GameObject> itemsScrollViews;
	
	/// <summary>
	/// Layout sizes in UI units. createSubcatScrollView and createItemsScrollView use them to size
	/// panels by hand.
	/// </summary>
	private int _category_butt_Width = 96;
	private int _category_butt_height = 116;
	private int _item_butt_height = 170;
	private int _item_butt_width = 100;
	private int _makeUp_image_width = 200;
	private int _butt_spacing = 50;
	private int _makeup_butt_spacing = 70;
    private int _butt_padding = 80;
	private int _butt_padding_left = 10;
	/// <summary>
	/// Page size that openCategory and listItems use when paging through a category's IconButtons.
	/// </summary>
	private int IconsPerPage = 9;
	
	
	/// <summary>
	/// Category that openCategory last opened. listItems pages within it.
	/// </summary>
	private int _currentCategoryID;
	
	/// <summary>
	/// zoomIn saves the ContentHolder position here before it zooms. enterDressUpMode tweens the
	/// holder back to _dressModeSmallDollPos.
	/// </summary>
	private Vector3 _dressModeBigDollPos;
	private Vector3 _dressModeBigDollScale;
	private Vector3 _dressModeSmallDollPos;
	private Vector3 _dressModeSmallDollScale;

	
	private int _maskLevel;

	/// <summary>
	/// Set by setItem to the last category and item chosen. showCategoryItemButtons and setItem
	/// read _currentCategory to decide whether its swipe masks must be cleared first.
	/// </summary>
	private Category _currentCategory;
	private Item _currentItem;

	/// <summary>
	/// Anchored positions for the mode buttons' parent objects: the upper slot in the edit modes,
	/// the lower slot in background mode.
	/// </summary>
	private Vector2 _upperModeButtonPosition = new Vector2(92f, -68f);
	private Vector2 _lowerModeButtonPosition = new Vector2(92f, -200f);
	
	/// <summary>
	/// -1 means no group of that sub-category has been seen yet. If none exists the value stays -1,
	/// showCategoryItemButtons(-1) matches no category, and every item panel is hidden.
	/// </summary>
	private int _defaultDressupCatId = -1;
	private int _defaultMakeupCatId = -1;
	private bool _showRate = true;
	private float _swipeStartX;

	public List<Category> Categories {
		get { return _Categories; }
		set { _Categories = value; }
	}

    // ------------------------------------------------------ MAIN METHODS ---------------------------------------------------------
    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

	/// <summary>
	/// DontDestroyOnLoad keeps both doll objects alive when this scene loads another scene, such as
	/// "menu".
	/// </summary>
	void Awake () {
	
		DontDestroyOnLoad(Doll);
		DontDestroyOnLoad(HResDoll);
		
		createCategories();
		createUI();
		setDefaultItems();
		openInGameUI();
	}
	
	void Update () {
			
		// Escape leaves for the menu only while neither the rate view nor the screenshot view is
		// open. If an ad impression is already visible, Update returns at once, which also skips
		// the swipe and Menu checks for this frame.
		if (Input.GetKeyDown(KeyCode.Escape)) {

			if (RateView.GetComponent<RateView>().IsActive == false
				&& ScreenShotView.GetComponent<ShareScreenShot>().IsActive == false)
			{
							
				if (ChartboostSDK.Chartboost.isImpressionVisible()) {
					return;
				} else {
					AdPluginsManager.Instance.ShowInterstitialIngame();
					Application.LoadLevel("menu");
				}

					
			}
		}
		
		// In background mode a horizontal swipe of an eighth of the screen walks the backgrounds.
		if (Input.GetMouseButtonDown(0)) _swipeStartX = Input.mousePosition.x;
		// The threshold uses integer division. On a 1080-pixel-wide screen it is 135 pixels.
		// Ending the swipe left of where it began moves to the next background (+1), and ending it
		// right moves to the previous one (-1).
		if (gameState == CHANGE_BG_STATE && Input.GetMouseButtonUp(0) && Mathf.Abs(Input.mousePosition.x - _swipeStartX) > Screen.width / 8)
			performSwipe(Input.mousePosition.x < _swipeStartX ? 1 : -1);

		// The Menu key opens more games only when GameConfig enables it.
		if (Input.GetKeyDown(KeyCode.Menu)) {
            if (GameConfig.MORE_GAMES_ENABLED) {
                AdPluginsManager.Instance.ShowMoreGames();
            }

		}
		
	}
	
	// ---------------------------------- SWIPE DIRECTION ---------------------------------

	void performSwipe(int direction){
        // Called only from Update in background mode, always with a step of +1 or -1.
        Debug.Log("swipe: " + direction);

		// Wraps around both ends. With three backgrounds, index 0 plus -1 gives 2, and index 2
		// plus +1 gives 0. The check only handles a step of one.
		int newBG = currentBG + direction;
		newBG = newBG<0 ? Backgrounds.Length-1 : newBG;
		newBG = newBG >= Backgrounds.Length ? 0 : newBG ;
		
		// The outgoing background is hidden before the incoming one is shown, and currentBG only
		// moves once both calls are made.
		Backgrounds[currentBG].GetComponent<BGSwipeAnimation>().hideBG();
		Backgrounds[newBG].GetComponent<BGSwipeAnimation>().showBG();
		
		currentBG = newBG;
		BackGround = Backgrounds[currentBG];
	}
	
	// ------------------------------------------------------ UI METHODS ---------------------------------------------------------

	public void createUI(){
        // Called once from Awake, after createCategories, because the item panels are built from
        // Categories.
        Debug.Log("Create UI");
		
		gameState = EDIT_DRESSUP_STATE;
		
		addListeners();		
		// Exactly one sound button is visible, matching whether the global volume is currently
		// zero.
		ButtonSoundIsOff.SetActive(AudioListener.volume == 0);
		ButtonSoundIsOn.SetActive(AudioListener.volume != 0);
		
		
		// The backgrounds are ordered by GameObject name, not by their order in the hierarchy, so
		// the swipe order follows the names.
		Backgrounds = BGContainer.transform.Cast<Transform>().Select(t=>t.gameObject).OrderBy(t=>t.name).ToArray();
		
		// Every background gets the swipe animation and scaler components and starts hidden.
		// performSwipe relies on BGSwipeAnimation being present.
		foreach (GameObject BG in Backgrounds){
			BG.AddComponent<BGSwipeAnimation>();
			BG.AddComponent<BGScaler>();
			BG.SetActive(false);
		}
		
		// The last background by name is shown first. This step needs BGContainer to have at least
		// one child.
		currentBG = Backgrounds.Length-1;
		Backgrounds[currentBG].SetActive(true);
		BackGround = Backgrounds[currentBG];
		
		// The screenshot button is shown only in background mode, by enterChangeBGMode.
		BtnTakeShot.SetActive(false);
	
		// Started by name, so the string must match the coroutine method below.
		StartCoroutine("showRateWindowTimer");
		
		// Both sub-category panes must exist before showSubCategoryButtons runs, because it
		// deactivates both by key.
		createSubcatScrollView(MAKEUPCAT);
		createSubcatScrollView(DRESSUPCAT);
		
		// Each category gets its own items panel, stored on the category as ItemsScrollPanel.
		foreach (Category cat in Categories){
			createItemsScrollView(cat);
		}
		
		showSubCategoryButtons(DRESSUPCAT);
	}

	/// <summary>
	/// Shows the rate view once, 240 seconds after createUI starts this coroutine.
	/// </summary>
	IEnumerator showRateWindowTimer() {
		yield return new WaitForSeconds(240);
		RateView _rateView = RateView.GetComponent<RateView>();
		_rateView.show(false);
	}

	/// <summary>
	/// Hooked to the screenshot view's hideEvent, so closing that view brings up the rate view.
	/// </summary>
	public void showRateWindow(){
		RateView _rateView = RateView.GetComponent<RateView>();
		_rateView.show(false);
	}

	void onRateWindowHide(){
		AdPluginsManager.Instance.ShowInterstitialIngame();
	}

	public void addRateListeners(){

	}

	/// <summary>
	/// Each call adds a new delegate, so the handlers double unless removeListeners has run first.
	/// The code keeps the two calls paired around the zoom tweens. Restart and the sound buttons go
	/// through delayButtonClick, so they act 0.25 seconds after the press.
	/// </summary>
	void addListeners(){
		Debug.Log("ADD LISTENERS");
		BtnDressUpMode.GetComponent<Button>().onClick.AddListener(()=> {enterDressUpMode(); });
		BtnDressUpModeRight.GetComponent<Button>().onClick.AddListener(()=> {enterDressUpMode(); });
		
		BtnMakeUpMode.GetComponent<Button>().onClick.AddListener(()=> { enterMakeUpMode(); });
		BtnChangeBG.GetComponent<Button>().onClick.AddListener(()=> { enterChangeBGMode(); });
		
		
		BtnTakeShot.GetComponent<Button>().onClick.AddListener(()=> { onButtonScreenshot(); });
		
		ButtonRestart.GetComponent<Button>().onClick.AddListener(()=> { delayButtonClick("onButtonRestart"); });
		
		ButtonSoundIsOn.GetComponent<Button>().onClick.AddListener(()=> { delayButtonClick("onButtonSoundIsOn"); });
		ButtonSoundIsOff.GetComponent<Button>().onClick.AddListener(()=> { delayButtonClick("onButtonSoundIsOff"); });
	}

	/// <summary>
	/// RemoveAllListeners clears only listeners added from script. Mode buttons stay inert from
	/// here until a tween-complete handler calls addListeners again.
	/// </summary>
	void removeListeners(){
		Debug.Log("REMOVE LISTENERS");
		BtnDressUpMode.GetComponent<Button>().onClick.RemoveAllListeners();
		BtnDressUpModeRight.GetComponent<Button>().onClick.RemoveAllListeners();
		BtnMakeUpMode.GetComponent<Button>().onClick.RemoveAllListeners();
		BtnChangeBG.GetComponent<Button>().onClick.RemoveAllListeners();
		
		BtnTakeShot.GetComponent<Button>().onClick.RemoveAllListeners();
		
		ButtonRestart.GetComponent<Button>().onClick.RemoveAllListeners();
		
		ButtonSoundIsOn.GetComponent<Button>().onClick.RemoveAllListeners();
		ButtonSoundIsOff.GetComponent<Button>().onClick.RemoveAllListeners();
	}
	
	/// <summary>
	/// Starts a coroutine by its method name, so the argument must name an IEnumerator method on
	/// this component.
	/// </summary>
	void delayButtonClick(string coroutine){
		StartCoroutine(coroutine);
	}
	
	/// <summary>
	/// Works from either edit mode or background mode. Only the HResDoll branch zooms out, so
	/// pressing it while already in dress-up mode only reshows the panels and hides the tools.
	/// </summary>
	void enterDressUpMode(){
		Messenger.Broadcast(GameEvents.BUTTON_CLICK);
		
		ScrollPanels.GetComponent<Animator>().Play("scroll_panels_show");
		BtnChangeBG.SetActive(true);
		BtnTakeShot.SetActive(false);
		
		
		// Coming from background mode, both mode buttons go back to the upper slot, and the
		// change-background button is shown again.
		if (gameState == CHANGE_BG_STATE){
			BtnMakeUpMode.transform.parent.GetComponent<RectTransform>().anchoredPosition = _upperModeButtonPosition;
			BtnDressUpMode.transform.parent.GetComponent<RectTransform>().anchoredPosition = _upperModeButtonPosition;
			BtnChangeBG.transform.parent.GetComponent<ModeButtonView>().show(false);
			BtnDressUpMode.transform.parent.GetComponent<ModeButtonView>().hide(true);
			AdPluginsManager.Instance.ShowInterstitialIngame();
		}

		
		hideAllTools();
		
		// HResDoll is active only after makeup mode, so this branch undoes zoomIn. Listeners stay
		// off until onDressUpModeTweenComplete runs at the end of the 0.25-second scale tween.
		if (HResDoll.activeInHierarchy){
			
			removeListeners();

			
			LeanTweenType easeType = LeanTweenType.easeOutCirc;
			showSubCategoryButtons(DRESSUPCAT);


			BtnDressUpMode.SetActive(true);
			BtnMakeUpMode.transform.parent.GetComponent<ModeButtonView>().show(false);
			BtnDressUpMode.transform.parent.GetComponent<ModeButtonView>().hide(false);
				
			HResDoll.SetActive(false);
			Doll.SetActive(true);
		

			// Scale one and the position saved by zoomIn return ContentHolder to its dress-up
			// framing.
			LeanTween.scale(ContentHolder, Vector3.one, 0.25f).setOnComplete(onDressUpModeTweenComplete).setEase(easeType);
			LeanTween.move(ContentHolder, _dressModeSmallDollPos, 0.25f).setEase(easeType);
		}

		gameState = EDIT_DRESSUP_STATE;
	}
	
	void enterMakeUpMode(){
        Messenger.Broadcast(GameEvents.BUTTON_CLICK);
		
		// The change-background button may have been deactivated elsewhere, so it is turned back
		// on here.
		if (!BtnChangeBG.activeInHierarchy){
			BtnChangeBG.SetActive(true);
		}

		BtnDressUpMode.SetActive(true);
		
		if (gameState == CHANGE_BG_STATE){
			ScrollPanels.GetComponent<Animator>().Play("scroll_panels_show");
			BtnDressUpMode.transform.parent.GetComponent<RectTransform>().anchoredPosition = _upperModeButtonPosition;
			BtnMakeUpMode.transform.parent.GetComponent<RectTransform>().anchoredPosition = _upperModeButtonPosition;
			BtnChangeBG.transform.parent.GetComponent<ModeButtonView>().show(false);
			BtnMakeUpMode.transform.parent.GetComponent<ModeButtonView>().hide(true);
			BtnDressUpMode.transform.parent.GetComponent<ModeButtonView>().show(false);
			AdPluginsManager.Instance.ShowInterstitialIngame();
		} else {
			BtnMakeUpMode.transform.parent.GetComponent<ModeButtonView>().hide(false);
			BtnDressUpMode.transform.parent.GetComponent<ModeButtonView>().show(false);
		}
		
		// The state is set before showSubCategoryButtons, so showCategoryItemButtons already sees
		// makeup mode when it decides whether to clear a swipe-show category.
		gameState = EDIT_MAKEUP_STATE;
		
		removeListeners();
		showSubCategoryButtons(MAKEUPCAT);
		Debug.Log("HResDoll.activeSelf: " +HResDoll.activeSelf);
		// When HResDoll is already active (makeup entered again), no zoom is needed and the
		// listeners return at once. Otherwise zoomIn is subscribed to BigDollAnimator.OnActive
		// before HResDoll is activated, and listeners return only after its tween.
		if (HResDoll.activeSelf){
			addListeners();
			Doll.SetActive(false);
		} else {

			BigDollAnimator.OnActive += zoomIn;
		}

		HResDoll.SetActive(true);
		BtnTakeShot.SetActive(false);
		
	}

	/// <summary>
	/// scaleFactor is the marker's height divided by the camera's visible height. With a 2.5-unit
	/// marker and orthographicSize 5, it is 2.5 / 10 = 0.25. HResDoll shrinks to 0.25, and
	/// ContentHolder scales to 4 and moves to the origin, so the marked area fills the view. It
	/// unsubscribes itself, so it runs once per subscription.
	/// </summary>
	void zoomIn(){
		Debug.Log("ZOOM IN");
		
		float seconds = 0.5f;
		
		// The marker's z is set to 0 so that the HResDoll placed at the marker's position sits on
		// that plane.
		MarkerRect.transform.position = new Vector3(MarkerRect.transform.position.x, MarkerRect.transform.position.y, 0);
		SpriteRenderer srMarkerRect = MarkerRect.GetComponent<SpriteRenderer>();
		float scaleFactor = srMarkerRect.bounds.size.y / (Camera.main.orthographicSize*2);
		HResDoll.transform.localScale = new Vector3(scaleFactor, scaleFactor, 1);
		
		// The position is saved before the move tween below, so enterDressUpMode can return the
		// holder to it.
		_dressModeSmallDollPos = ContentHolder.transform.position;
		_dressModeBigDollPos = HResDoll.transform.position = MarkerRect.transform.position;

		LeanTween.scale(ContentHolder, new Vector3(1/scaleFactor, 1/scaleFactor, 1), seconds).setEase(LeanTweenType.easeInSine).setOnComplete(onMakeUpModeTweenComplete);
		 LeanTween.move(ContentHolder, Vector3.zero, seconds).setEase(LeanTweenType.easeInSine);
		 BigDollAnimator.OnActive -= zoomIn;
	}
	
	/// <summary>
	/// Runs when the zoom-in scale tween ends: it restores the buttons and hides the small doll.
	/// </summary>
	void onMakeUpModeTweenComplete(){
		addListeners();
		Doll.SetActive(false);	
	}

	/// <summary>
	/// Runs when the zoom-out scale tween ends: it restores the buttons and hides the large doll.
	/// </summary>
	void onDressUpModeTweenComplete(){
		addListeners();
		HResDoll.SetActive(false);		
	}
	
	/// <summary>
	/// The item panels slide away and no listeners are removed. Tools are hidden only when leaving
	/// makeup mode.
	/// </summary>
	void enterChangeBGMode(){
		Messenger.Broadcast(GameEvents.BUTTON_CLICK);
		if (gameState == EDIT_MAKEUP_STATE){
			hideAllTools();
		}
		
		gameState = CHANGE_BG_STATE;
		
		ScrollPanels.GetComponent<Animator>().Play("scroll_panels_hide");
		// The mode button whose object is inactive is moved to the lower slot and shown. The
		// change-background button is hidden, and the screenshot button appears only in this mode.
		if (!BtnMakeUpMode.activeSelf){
			BtnMakeUpMode.transform.parent.GetComponent<RectTransform>().anchoredPosition = _lowerModeButtonPosition;
			BtnMakeUpMode.transform.parent.GetComponent<ModeButtonView>().show(false);
		}else{
			BtnDressUpMode.transform.parent.GetComponent<RectTransform>().anchoredPosition = _lowerModeButtonPosition;
			BtnDressUpMode.transform.parent.GetComponent<ModeButtonView>().show(false);
		}
		BtnChangeBG.transform.parent.GetComponent<ModeButtonView>().hide(false);
		BtnTakeShot.SetActive(true);
	}
	
	/// <summary>
	/// Builds one vertical pane of category buttons for a sub-category. Each button prefab is
	/// loaded from Resources by CategoryName. Dictionary.Add throws on a repeated name, so it runs
	/// once per sub-category.
	/// </summary>
	void createSubcatScrollView(string subCatName){
		if (subCatScrollViews == null){
			subCatScrollViews= new Dictionary<string, GameObject>();
		}
		GameObject _subcatScrollViewGO = createVerticalPane(subCatName+"ScrollView");
		_subcatScrollViewGO.transform.SetParent(CategoriesScrollView.transform, false);
		List<Category> subCats = Categories.FindAll(c=>c.SubCatName == subCatName);
		foreach (Category _category in subCats){

			if (_category.SubCatName == subCatName){
				Debug.Log("Name: "+_category.CategoryName);

				GameObject _catButton = Instantiate(Resources.Load(_category.CategoryName)) as GameObject;
				// The id is copied into a local so each button's lambda captures its own category
				// id.
				int _cat_id = _category.CategoryID;
				
				_catButton.GetComponent<Button>().onClick.AddListener(()=>{ onCategoryBtnPressed(_cat_id); });
				
				_catButton.transform.SetParent(_subcatScrollViewGO.transform, false);
			}
		}
		
		RectTransform _subcatScrollViewRT = _subcatScrollViewGO.GetComponent<RectTransform>();
		
		// The pane is one button wide plus the left padding, and one button tall per category.
		// With five categories that gives 106 by 580.
		_subcatScrollViewRT.sizeDelta = new Vector2(_category_butt_Width + _butt_padding_left, _category_butt_height * subCats.Count);
		
		_subcatScrollViewGO.SetActive(false);
		
		subCatScrollViews.Add(subCatName, _subcatScrollViewGO);
	}
	void onCategoryBtnPressed(int cat_id){
		Messenger.Broadcast(GameEvents.BUTTON_CLICK);
		showCategoryItemButtons(cat_id);
	}
	
	/// <summary>
	/// The mask prefab is loaded as "&lt;CategoryName&gt;_makeup_prefab". A copy of the item's
	/// high-resolution sprite goes inside it, keeping its world position, and the mask is placed
	/// under the category's HResItemSprites.
	/// </summary>
	void createSwipeMask(Category cat, Item item){

		// A mask is built once per item and reused until clearCategory destroys it.
		if (!item.ItemMask){

			GameObject _itemMask = Instantiate(Resources.Load(cat.CategoryName + "_makeup_prefab")) as GameObject;
	
			GameObject _makeupItemSprite = Instantiate(item.HResItemSprite);
			
			ItemMask _swipeItemScript =  _itemMask.GetComponent<ItemMask>();
			_swipeItemScript.DefaultZAngle = cat.ToolDefaultZAngle;
			_makeupItemSprite.transform.SetParent(_itemMask.transform, true);
			
			
			_makeupItemSprite.SetActive(true);
			_itemMask.transform.SetParent(cat.HResItemSprites.transform, false);

			_swipeItemScript.SpriteTransform = _makeupItemSprite.transform;
			_swipeItemScript.isActive = true;
			item.ItemMask = _itemMask;
			
		}
	}
	
	/// <summary>
	/// Lays out item buttons by hand, top to bottom. _yPos starts at -80, and the panel height
	/// starts at 160 for top and bottom padding. Each button moves _yPos down by the category's
	/// ButtonSpacing plus the button's height, and adds the same amount to the panel height.
	/// </summary>
	void createItemsScrollView(Category category){
		GameObject _itemsScrollGO = new GameObject(category.SubCatName + "ScrollView", typeof(LayoutElement), typeof(Image));
		Image _imgComponent = _itemsScrollGO.GetComponent<Image>();
		// The panel's Image is fully transparent. It gives the panel a graphic but draws nothing.
		_imgComponent.color = new Color(1f,1f,1f,0);
		
		RectTransform _itemsScrollRT = _itemsScrollGO.GetComponent<RectTransform>();
			                  // Top-centre pivot and anchors, so the negative _yPos values count
			                  // down from the panel's top edge.
			                  _itemsScrollRT.pivot = _itemsScrollRT.anchorMax = _itemsScrollRT.anchorMin = new Vector2(0.5f, 1);
		_itemsScrollGO.transform.SetParent(ItemsScrollView.transform, false);
		
		
		float _itemScrollPanelHeight = _butt_padding*2;
		
		float _yPos = -_butt_padding;

		// Removable categories start with a remove button, which empties the whole category
		// through removeCategoryItems.
		if (category.UserCanRemoveItems){
			
			GameObject _removeButton = Instantiate(Resources.Load("removeItemButton")) as GameObject;
			RectTransform _removeButtonRT = _removeButton.GetComponent<RectTransform>();
			_removeButtonRT.position = new Vector3(0, _yPos);
			
			_removeButton.transform.SetParent(_itemsScrollGO.transform, false);

			Button _removeItemButton = _removeButton.GetComponent<Button>();
			
			_removeItemButton.onClick.AddListener(()=> {removeCategoryItems(category); });
			
			_yPos -= category.ButtonSpacing + _removeButtonRT.sizeDelta.y;
			_itemScrollPanelHeight += category.ButtonSpacing + _removeButtonRT.sizeDelta.y;
		}
		
		foreach (Item item in category.Items){
			
			
			// The icon image is created at the scene root and reparented further down, under
			// either the bg child or the img child.
			GameObject _tempImg = new GameObject();
			Image _itemSprite = _tempImg.AddComponent<Image>();
			SpriteRenderer _spriteComponent;
			// The icon sprite comes from ItemButton when the category has ItemButtons, otherwise
			// from HResItemSprite, otherwise from ItemSprite. SetNativeSize then sizes the image
			// to the sprite.
			if (category.ItemButtons != null){
				_spriteComponent = item.ItemButton.GetComponent<SpriteRenderer>();
			}else if (item.HResItemSprite != null){
				_spriteComponent = item.HResItemSprite.GetComponent<SpriteRenderer>();
			}else {
				_spriteComponent = item.ItemSprite.GetComponent<SpriteRenderer>();	
			}
			
			
			_itemSprite.sprite = _spriteComponent.sprite;
			_itemSprite.SetNativeSize();
			
			_tempImg.SetActive(true);

			GameObject _itemButton = Instantiate(Resources.Load("btn_item")) as GameObject;
			RectTransform _itemButtonRT = _itemButton.GetComponent<RectTransform>();
			                           _itemButtonRT.pivot = _itemButtonRT.anchorMax = _itemButtonRT.anchorMin = new Vector2(0.5f, 1);
			GameObject _itemButtonImg = _itemButton.transform.Find("img").gameObject;
			ItemButtonClass _btnClass = _itemButton.GetComponent<ItemButtonClass>();
			_btnClass.Id = item.ItemID;
			_btnClass.CatId = category.CategoryID;
			

			// A nonzero ButtonXOffset shifts the icon, applies ButtonZRotation, and records the
			// normal and selected x positions that ItemButtonClass shifts between.
			if (category.ButtonXOffset != 0){
				RectTransform _rt = _itemButtonImg.GetComponent<RectTransform>();
				_rt.position = new Vector3(_rt.position.x + category.ButtonXOffset, _rt.position.y, _rt.position.z);
				_itemButton.transform.localRotation = Quaternion.Euler(0f, 0f, category.ButtonZRotation);
				_btnClass.NormalXPos = _rt.position.x;
				_btnClass.SelectedXPos = -10;
			}

			GameObject _itBg = _itemButton.transform.Find("bg").gameObject;
			_itBg.SetActive(category.UseItemButtonsBG);
			
			RectTransform itemSpriteRT = _itemSprite.rectTransform;
			Vector2 itemSpriteSize = itemSpriteRT.sizeDelta;
			float itemScale = 1;
			// Wide icons are scaled down to the button width only when there is no bg and no
			// ItemButton. A 250-wide sprite gets 100 / 250 = 0.4.
			if (itemSpriteSize.x > _item_butt_width && !category.UseItemButtonsBG && item.ItemButton == null){
				itemScale = _item_butt_width/(itemSpriteSize.x);
			} else {
				Debug.Log("X size: "+itemSpriteSize.x);
			}

			// Dress-up icons step by their scaled height and are centred on a 100-unit slot. A
			// 300-tall sprite at scale 0.4 is 120 tall, so it is offset by (120 - 100) / 2 = 10.
			// Makeup buttons step by a fixed ButtonSpacing + 85.
			if (category.SubCatName == DRESSUPCAT){
				_itemButtonRT.position = new Vector3(0, _yPos - ((itemSpriteSize.y*itemScale)-100)/2);
				_yPos -= category.ButtonSpacing + (itemScale*itemSpriteSize.y);
				_itemScrollPanelHeight += category.ButtonSpacing + itemScale*itemSpriteSize.y;
			} else {
				_itemButtonRT.position = new Vector3(0, _yPos);
				_yPos -= category.ButtonSpacing + _item_butt_height/2;
				_itemScrollPanelHeight += category.ButtonSpacing + _item_butt_height/2;
			}

			itemSpriteRT.localScale = new Vector3(itemScale, itemScale, 1);

			Shadow _itemSpriteImgShadowD;
			if (category.UseItemButtonsBG){
				Debug.Log("CATEGORY.USEITEMBUTTONBG: "+category.CategoryName);
				// Every bg-using category except "eyes" has its icon shifted right by a quarter of
				// its width divided by 4.6 (a 230-wide icon moves 50) and squashed to 0.75 by 0.9.
				if (category.CategoryName != "eyes"){
					Debug.Log("moving with scalin");
					itemSpriteRT.anchoredPosition = itemSpriteRT.anchoredPosition + new Vector2(itemSpriteRT.rect.width/4.6f, 0f);
					itemSpriteRT.localScale = new Vector3(.75f, .9f, 1);
					
				}
				_tempImg.transform.position = new Vector3(_tempImg.transform.position.x+category.ButtonXOffset, _tempImg.transform.position.y, _tempImg.transform.position.z);
				_tempImg.transform.SetParent(_itBg.transform, false);
				
				_itemSpriteImgShadowD = _itBg.AddComponent<Shadow>();
				_btnClass.NormalXPos = 20;
				_btnClass.SelectedXPos = -10;
			} else {
				_tempImg.transform.SetParent(_itemButtonImg.transform, false);
				_itemSpriteImgShadowD = _tempImg.AddComponent<Shadow>();
			}
			// The offset is divided by the icon scale, so after scaling it looks about 10 units.
			// At scale 0.4 it is 25.
			_itemSpriteImgShadowD.effectDistance = new Vector2(10 / itemScale, -10 / itemScale);
			_itemSpriteImgShadowD.effectColor = new Color(0,0,0,0.29f);

			// This "categoryId_itemId" string is the format that setItem and removeItem split on
			// '_'.
			string _item_id = category.CategoryID +"_"+ item.ItemID;
			item.IconButton = _itemButton;
			
			// Simple and swipe-show categories both call setItem with the tool shown and the
			// category's own swipe flag. Draggable categories animate first. A category with none
			// of these flags gets no click handler.
			if (category.SimpleItem){
				_itemButton.GetComponent<Button>().onClick.AddListener(()=> {setItem(_item_id, true, category.UseSwipeShow); });
			}else if (category.UseSwipeShow){
				_itemButton.GetComponent<Button>().onClick.AddListener(()=> {setItem(_item_id, true, category.UseSwipeShow); });
			}else if (category.DraggableItem){
				int _i_id = item.ItemID;
				int _c_id = category.CategoryID;
				_itemButton.GetComponent<Button>().onClick.AddListener(()=> {OnDraggableItemPressed(_i_id, _c_id); });
			}
			
			_itemButton.transform.SetParent(_itemsScrollGO.transform, false);
			
			// Item tools live hidden under ToolContainer, where hideAllTools can deactivate all of
			// them together.
			if (item.ItemTool != null){
				item.ItemTool.SetActive(false);
				item.ItemTool.transform.SetParent(ToolContainer.transform, false);
			}
			
			_btnClass.setShiftPosition();
		}

		// The panel is 100 wide, with the summed height, and it is hidden until showItemsPanel
		// activates it.
		_itemsScrollRT.sizeDelta = new Vector2(_item_butt_width, _itemScrollPanelHeight);
		_itemsScrollGO.SetActive(false);
		category.ItemsScrollPanel = _itemsScrollGO;
	}
	
	/// <summary>
	/// The sprite jumps to the touch point at icon size, then tweens back to its place and scale
	/// over 0.25 seconds. The item is equipped when the coroutine's matching 0.25-second wait ends.
	/// For a 400-pixel-wide sprite the starting scale is 100 / 400 = 0.25.
	/// </summary>
	void OnDraggableItemPressed(int itemId, int catId){
		Category cat = Categories.Find(c=>c.CategoryID == catId);
		Item itm = cat.Items.Find(i=>i.ItemID == itemId);
		
		GameObject itmSpriteGO = itm.ItemSprite;	
		SpriteRenderer _spriteRenderer = itmSpriteGO.GetComponent<SpriteRenderer>();
		float scale = _item_butt_width / _spriteRenderer.sprite.rect.width;
		
		// Copies are taken before the transform is overwritten. The restored scale forces z to 1.
		Vector3 originalPosition = new Vector3(itmSpriteGO.transform.position.x, itmSpriteGO.transform.position.y, itmSpriteGO.transform.position.z);
		Vector3 originalScale = new Vector3(itmSpriteGO.transform.localScale.x, itmSpriteGO.transform.localScale.y, 1);
		Debug.Log("Mosue Position: "+Input.mousePosition);
		Debug.Log("Item Position: "+originalPosition);
		
		itmSpriteGO.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		itmSpriteGO.transform.localScale = new Vector3(scale, scale, 1);
		itmSpriteGO.SetActive(true);
		
		LeanTween.move(itmSpriteGO, originalPosition, 0.25f);
		LeanTween.scale(itmSpriteGO, originalScale, 0.25f);
		StartCoroutine(itemDragAnimationComplete(itemId, catId));

		Debug.Log("Draggable Item Pressed: "+ itemId +" || "+ catId);
	}
	
	IEnumerator itemDragAnimationComplete(int itemId, int catId){
		yield return new WaitForSeconds(0.25f);
		
		string _id = catId +"_"+ itemId;
		setItem(_id, false, false);
		
	}

	/// <summary>
	/// Removes every item of the category, one at a time, through the same id string as removeItem.
	/// </summary>
	void removeCategoryItems(Category category){
		foreach (Item _item in category.Items){
			removeItem(category.CategoryID +"_"+ _item.ItemID);
		}
	}

	/// <summary>
	/// Builds a vertical layout pane with 10 units of left padding, anchored at the bottom centre
	/// of its parent.
	/// </summary>
	GameObject createVerticalPane(string panelName){
		GameObject _categoryButtonPanel = new GameObject(panelName, typeof(VerticalLayoutGroup));
		VerticalLayoutGroup _categoryVerticalLayout = _categoryButtonPanel.GetComponent<VerticalLayoutGroup>();
		_categoryVerticalLayout.padding = new RectOffset(_butt_padding_left, 0, 0, 0);
		RectTransform _categoryButtonPanelRT = _categoryButtonPanel.GetComponent<RectTransform>();
		_categoryButtonPanelRT.anchorMin = new Vector2(0.5f,0);
		_categoryButtonPanelRT.anchorMax = new Vector2(0.5f,0);
		
		return _categoryButtonPanel;
	}
	
	/// <summary>
	/// Makes the given panel the scroll view's content and resets its y to -720 every time, so the
	/// scroll position is not kept between openings.
	/// </summary>
	void showItemsPanel(GameObject scrollRectContent, ScrollRect scrollRect){
		
		scrollRectContent.SetActive(true);
		scrollRect.content = scrollRectContent.GetComponent<RectTransform>();
		
		RectTransform scrollRectContentRT = scrollRectContent.GetComponent<RectTransform>();
		scrollRectContentRT.anchoredPosition = new Vector2(scrollRectContentRT.anchoredPosition.x, -720);
	}
	
	/// <summary>
	/// Hides both sub-category panes, then shows the requested one, then opens that sub-category's
	/// default category. It relies on both keys that createUI adds.
	/// </summary>
	void showSubCategoryButtons(string subCatName){
		GameObject _catTempScrollGo;
		subCatScrollViews.TryGetValue(DRESSUPCAT, out _catTempScrollGo);
		_catTempScrollGo.SetActive(false);
		subCatScrollViews.TryGetValue(MAKEUPCAT, out _catTempScrollGo);
		_catTempScrollGo.SetActive(false);
		subCatScrollViews.TryGetValue(subCatName, out _catTempScrollGo);
		showItemsPanel(_catTempScrollGo, CategoriesScrollView.GetComponent<ScrollRect>());
		if (subCatName == DRESSUPCAT){
			
			showCategoryItemButtons(_defaultDressupCatId);
			
		} else {
			showCategoryItemButtons(_defaultMakeupCatId);
		}
	}
	
	void showCategoryItemButtons(int catId){
		Debug.Log("Cat ID: "+catId);
		// Leaving a swipe-show category in makeup mode, or leaving makeup for dress-up, commits or
		// discards its masks before switching.
		if (_currentCategory != null && _currentCategory.UseSwipeShow && gameState != EDIT_DRESSUP_STATE){
			clearCategory(_currentCategory);
		}
		// The tools of the previous category are hidden. Only the panel whose CategoryID matches
		// is shown, and every other panel is deactivated.
		hideAllTools();
		foreach (Category cat in Categories){
			
			if (cat.CategoryID == catId){
				showItemsPanel(cat.ItemsScrollPanel, ItemsScrollView.GetComponent<ScrollRect>());
			} else{
				cat.ItemsScrollPanel.SetActive(false);
			}
		}
	}

	
	// ------------------------------------- CATEGORIES & ITEMS METHODS ------------------------------------
	public void openInGameUI(){
        Debug.Log("Open ingame UI");
		
	}
		

	/// <summary>
	/// Each Category is built with its ItemGroup and the group's index in ItemGroups. The first
	/// index of each sub-category becomes its default, so for groups [makeup, dressup, dressup] the
	/// makeup default is 0 and the dress-up default is 1.
	/// </summary>
	public void createCategories(){
        Debug.Log("create categories");
		
		int i = 0;
		Category _category;
		
		foreach (ItemGroup itemGroup in ItemGroups){
			
            Debug.Log("itemGroup.Depth: " + itemGroup.Depth);
			_category = new Category(itemGroup, i);
			_category.MaskPrefabName = itemGroup.MaskPrefabName;
			
			Categories.Add(_category);

			if (_defaultDressupCatId == -1 && itemGroup.SubcatName == DRESSUPCAT){
				_defaultDressupCatId = i;
			}
			if (_defaultMakeupCatId == -1 && itemGroup.SubcatName == MAKEUPCAT){
				_defaultMakeupCatId = i;
			}
			
			i++;
		}
	}

	
	/// <summary>
	/// Out-of-range ids wrap: with a highest id of 7, "-1" opens 7 and "8" opens 0. int.Parse
	/// throws on text that is not a number. Only the current page's icons are activated: page 2
	/// skips 18 and takes 9.
	/// </summary>
	public void openCategory(string ids){
		
		int c_id = int.Parse(ids);
		
		
		
		int c_max = 0;
		foreach (Category _cat in Categories){
			if (_cat.CategoryID > c_max){
				c_max = _cat.CategoryID;
			}
		}
		
		if (c_id < 0){
			c_id = c_max;
		}
		
		if (c_id > c_max){
			c_id = 0;
		}
		
		_currentCategoryID = c_id;
		
		closeAllCategories();
		
		Category _cat_i = Categories.Find(cat=>cat.CategoryID==c_id);
		
				
		foreach (GameObject iconButton in _cat_i.IconButtons.Skip(_cat_i.CurrentPage * IconsPerPage).Take(IconsPerPage)){
			iconButton.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// First throws when no category has the id. Icon buttons are deactivated and detached from
	/// their parent.
	/// </summary>
	public void closeCategory(string ids){
		
		int c_id = int.Parse(ids);
		Category _cat_i = Categories.Where(cat=>cat.CategoryID == c_id).First();
		
		foreach (Item _item in _cat_i.Items){
			if (_item.IconButton){
				_item.IconButton.SetActive(false);
				_item.IconButton.transform.parent = null;
			}
		}
	}
	
	/// <summary>
	/// Same as closeCategory, applied to every category.
	/// </summary>
	public void closeAllCategories(){
		
		foreach (Category _category in Categories){
			foreach (Item _item in _category.Items){
				if (_item.IconButton){
					_item.IconButton.SetActive(false);
					_item.IconButton.transform.parent = null;
				}
			}
		}
	}
	
	/// <summary>
	/// HResDoll is moved to z -2 and hidden before makeup mode first uses it. In categories where
	/// items cannot be removed, item 0 is equipped and recorded as CurrentItemID. Removable
	/// categories start empty.
	/// </summary>
	public void setDefaultItems(){

        Debug.Log("Set default items");
		
		HResDoll.transform.position = new Vector3(HResDoll.transform.position.x, HResDoll.transform.position.y, -2);
		HResDoll.SetActive(false);
		foreach (Category cat in Categories){
			if (!cat.UserCanRemoveItems){
				foreach (Item _item in cat.Items){
					if (_item.ItemID == 0){
						setItem( cat.CategoryID +"_"+ _item.ItemID, false, false );
						cat.CurrentItemID = _item.ItemID;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Requires a child named "hintAnimation" with a HintAnimator. After the hint and tool position
	/// are reset, every child of ToolContainer is deactivated, the hint included.
	/// </summary>
	private void hideAllTools(){
		
		Transform HintAnimation = ToolContainer.transform.Find("hintAnimation");
		HintAnimation.GetComponent<HintAnimator>().HideTweenAnimation();
		
		ToolContainer _toolContainerScript = ToolContainer.GetComponent<ToolContainer>();
		_toolContainerScript.resetToolPosition();
		
		foreach ( Transform _item in ToolContainer.transform.Cast<Transform>()){
			_item.gameObject.SetActive(false);	
		}
	}
	
	/// <summary>
	/// "3_2" selects item 2 of category 3. The other items are removed, or, for a swipe show, only
	/// deselected with their masks inactive. Their icons shift up when their id is lower and down
	/// when it is higher. When choosing 2 of 0 to 4, items 0 and 1 go up, 3 and 4 go down, and 2
	/// takes the middle position. Every item needs an IconButton, so this works only after
	/// createUI.
	/// </summary>
	public void setItem(string item_id, bool showItemTool = false, bool useSwipeShow = false){

		string[] ids = item_id.Split('_');
		int c_id = int.Parse(ids[0]);
		int i_id = int.Parse(ids[1]);
		
		Category _cat = Categories.Find(cat=>cat.CategoryID==c_id);
		
		hideAllTools();
		
		foreach (Item item in _cat.Items.FindAll(itm=>itm.ItemID != i_id)){
			
			if (!useSwipeShow){
				item.RemoveItem();
			} else {
				Debug.Log("Default depth: " + item.DefaultDepth);
				item.Depth = item.DefaultDepth;
				item.Selected = false;
				if (item.ItemMask){
					item.ItemMask.GetComponent<ItemMask>().isActive = false;
				}
			}
			
			if (item.ItemID < i_id){
				item.IconButton.GetComponent<ItemButtonClass>().ShiftType = ItemButtonClass.UP_POSITION;
			} else {
				item.IconButton.GetComponent<ItemButtonClass>().ShiftType = ItemButtonClass.DOWN_POSITION;
			}
		}
		
		// Choosing again inside the current swipe-show category in makeup mode commits or discards
		// its masks first. Destroyed masks then test false, so createSwipeMask builds a new one.
		if (_currentCategory != null && _currentCategory.CategoryID == _cat.CategoryID && _currentCategory.UseSwipeShow){
			if (_currentCategory.UseSwipeShow && gameState == EDIT_MAKEUP_STATE)
				clearCategory(_currentCategory);
		}

		// Every item in each conflicting category is removed, whatever the flags are.
		foreach (int _id in _cat.ConflictingCategoryIDs){
			Category _conflictingCat = Categories.Find(cat=>cat.CategoryID==_id);
			foreach (Item _conflictingItem in _conflictingCat.Items){
				_conflictingItem.RemoveItem();
			}
		}

		Item _selected_item = _cat.Items.Find(itm=>itm.ItemID==i_id);
		_selected_item.IconButton.GetComponent<ItemButtonClass>().ShiftType = ItemButtonClass.MID_POSITION;
		
		_currentCategory = _cat;
		_currentItem = _selected_item;
		
		// The chosen item is raised to the category's top sorting order before its mask is built,
		// and SetItem runs last.
		if (_cat.UseSwipeShow && useSwipeShow){

			_selected_item.Depth = _cat.TopSortingOrder;
	
			createSwipeMask(_cat, _selected_item);
		}
		
		_selected_item.SetItem(true, useSwipeShow);
		
	}

	/// <summary>
	/// Parses the same "categoryId_itemId" format as setItem and removes only that item.
	/// </summary>
	public void removeItem(string item_id){
		
		string[] ids = item_id.Split('_');
		int c_id = int.Parse(ids[0]);
		int i_id = int.Parse(ids[1]);

		Category _cat = Categories.Find(cat=>cat.CategoryID==c_id);
		
		Item _item = _cat.Items.Find(itm=>itm.ItemID==i_id);
		_item.RemoveItem();
	}
	
	/// <summary>
	/// Any mask whose "mask_parts" child has children makes its item the CurrentItemID and shows
	/// its sprites. When several items have strokes, the last one in list order wins. When none has
	/// strokes, CurrentItemID keeps its earlier value. DestroyImmediate makes the mask test false
	/// in the same frame, and the second loop hides the sprites of every item except CurrentItemID.
	/// </summary>
	void clearCategory(Category category){
		foreach (Item item in category.Items){
			if (item.ItemMask ){
				
				Transform _maskGroup = item.ItemMask.transform.FindChild("mask_parts");
				
				if (_maskGroup.childCount != 0){
					category.CurrentItemID = item.ItemID;
					if (item.HResItemSprite){
						item.HResItemSprite.SetActive(true);
					}
					item.ItemSprite.SetActive(true);
				}

				DestroyImmediate(item.ItemMask);
			}
		}
		foreach (Item item in category.Items){
			if (category.CurrentItemID != item.ItemID){
				if (item.HResItemSprite){	
					item.HResItemSprite.SetActive(false);
				}
				item.ItemSprite.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Moves to the item after the active one, or to item 0 if no item is active. With items 0 to 3
	/// and 3 active, id 4 is missing: a non-removable category wraps to 0, and a removable one
	/// removes item 3 and stops.
	/// </summary>
	public void openNextItem(string cat_id){
        Debug.Log("cat_id: " + cat_id);
		
		int c_id = int.Parse(cat_id);
		int i_id = 0;

		Category _cat = Categories.Find(cat=>cat.CategoryID==c_id);

        Debug.Log("Items: " + _cat);

		if (_cat.Items.Exists(itm=>itm.IsActive==true)){
			i_id = _cat.Items.Find(itm=>itm.IsActive==true).ItemID;
			
			i_id++;
		}
		
		if (_cat.Items.Find(itm=>itm.ItemID==i_id) == null) {
			if (_cat.UserCanRemoveItems){
				i_id--;
				removeItem(c_id +"_"+ i_id);
				return;
			}else{
				i_id = 0;
			}
		}	
		setItem(c_id +"_"+ i_id);
	}
	
	/// <summary>
	/// Returns the list index of the first category that holds an item with that name. It also
	/// returns 0 when no name matches, which cannot be told apart from a match in the first
	/// category.
	/// </summary>
	public int getCategoryIdByItem(string name){
		for (int i=0; i<Categories.Count; i++){
			for (int j=0;j<Categories[i].Items.Count; j++){
				if (Categories[i].Items[j].ItemName == name){
					return i;
				}
			}
		}
		return 0;
	}
	
	/// <summary>
	/// _pages is the last page index. For 20 icons it is ceil(20 / 9) - 1 = 2. Forward from page 2
	/// wraps to 0, and back from page 0 wraps to 2. bool.Parse accepts "true" or "false" in any
	/// case, and the category is then reopened by its id as a string.
	/// </summary>
	public void listItems(string forward){

		bool _forward = bool.Parse(forward);
		Category _cat =  Categories.Find(cat=>cat.CategoryID == _currentCategoryID);
		int _pages = (int)Math.Ceiling(Convert.ToDouble(_cat.IconButtons.Count())/ Convert.ToDouble(IconsPerPage)) - 1;
		
		if (_forward){
			if (_cat.CurrentPage < _pages){ // last page
				_cat.CurrentPage++;
			} else {
				_cat.CurrentPage = 0;
			}
		}
		if (!_forward){
			if (_cat.CurrentPage > 0){
				_cat.CurrentPage--;
			}else {
				_cat.CurrentPage = _pages;
			}
		}
		
		openCategory(_currentCategoryID +string.Empty);		
	}
	
	// ---------------------------------------------------------- UI BUTTONS --------------------------------------------------
	
	public IEnumerator onButtonSoundIsOff(){
		yield return new WaitForSeconds(0.25f);
		Messenger.Broadcast(GameEvents.BUTTON_CLICK);
		AudioListener.volume = 1;
		ButtonSoundIsOff.SetActive(false);
		ButtonSoundIsOn.SetActive(true);
	}
	
	/// <summary>
	/// Mutes by setting the global volume to zero, and shows the muted button instead.
	/// </summary>
	public IEnumerator onButtonSoundIsOn(){
		yield return new WaitForSeconds(0.25f);
		Messenger.Broadcast(GameEvents.BUTTON_CLICK);
		AudioListener.volume = 0;
		ButtonSoundIsOff.SetActive(true);
		ButtonSoundIsOn.SetActive(false);
	}
	
	public void onButtonBack(){
		Messenger.Broadcast(GameEvents.BUTTON_CLICK);
		openInGameUI();
	}
	public void onButtonDone(){
		Messenger.Broadcast(GameEvents.BUTTON_CLICK);
		closeAllCategories();
	}
	
	/// <summary>
	/// Runs through delayButtonClick, so the menu scene is requested 0.25 seconds after the press.
	/// </summary>
	public IEnumerator onButtonRestart(){
		yield return new WaitForSeconds(0.25f);
		Application.LoadLevel("menu");
		AdPluginsManager.Instance.ShowInterstitialIngame();
		Messenger.Broadcast(GameEvents.BUTTON_CLICK);
	}
	
	public void onButtonScreenshot(){
		// The splash is shown first. Its animation-complete event captures the screen, its share
		// event shares the saved file, and its hide event opens the rate view.
		ShareScreenShot _shareScreenshotView = ScreenShotView.GetComponent<ShareScreenShot>();
		_shareScreenshotView.showSplash();
		// Subscribed once however many shots are taken, so each shot saves and shares once.
		_shareScreenshotView.animationCompleteEvent -= createScreenShot;
		_shareScreenshotView.shareEvent -= onButtonShare;
		_shareScreenshotView.moreGamesEvent -= HandlemoreGamesEvent;
		_shareScreenshotView.hideEvent -= showRateWindow;
		_shareScreenshotView.animationCompleteEvent += createScreenShot;
		_shareScreenshotView.shareEvent += onButtonShare;
		_shareScreenshotView.moreGamesEvent += HandlemoreGamesEvent;
        _shareScreenshotView.hideEvent += showRateWindow;
		
		Messenger.Broadcast(GameEvents.BUTTON_SCREENSHOT);
	}

    void HandlemoreGamesEvent()
    {
		Messenger.Broadcast(GameEvents.BUTTON_CLICK);
		// Nothing happens after the click sound when the network check fails.
		if (!Utilities.CheckNetworkWithAlert()) return;
		AdPluginsManager.Instance.ShowMoreGames();
	}
	
	/// <summary>
	/// Starts the capture coroutine, which hands the texture to the share view and saves it.
	/// </summary>
	public void createScreenShot(){
		StartCoroutine(encodeScreenshot(onSaveScreenshot));
	}
	
	public void onButtonShare(string screenshotPath){
		Debug.Log("On Share Button");
		onShareScreenshot(screenshotPath);
	}
	
	public void onButtonGame(){
		Messenger.Broadcast(GameEvents.BUTTON_CLICK);
		if (Utilities.CheckNetworkWithAlert()){
			AdPluginsManager.Instance.ShowMoreGames();
		}
	}
	
	// ------------------------------------------------- SCREENSHOT METHODS -------------------------------------------------	
	IEnumerator encodeScreenshot(ScreenshotCallback callback){
		int width = Screen.width;
		int height = Screen.height;
		
		_screenshotFileName = GameConfig.GAME_NAME + "_" + DateTime.Now.ToString("MMddHHmmss");
		_screenshotFileName += ".jpg";
		screenshotFullPath = GameConfig.ScreenshotFolder + _screenshotFileName;
		Debug.Log("File path: " + GameConfig.ANDROID_IMAGES_DIR);

		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		GameObject go = new GameObject();
		go.AddComponent(typeof(Camera));
		Camera c = go.GetComponent<Camera>();
		c.CopyFrom(Camera.main);
		RenderTexture rt = new RenderTexture(width, height, 24);
		c.targetTexture = rt;
		c.Render();
		RenderTexture.active = rt;
		tex.ReadPixels(new Rect(0, 0, width, height),0,0);
		tex.Apply();
		c.targetTexture = null;
		RenderTexture.active = null;
		Destroy(rt);
		Destroy(go);
		
		// The texture is handed to the share view and saved after the end of the frame. The
		// texture is destroyed after both calls.
		yield return new WaitForEndOfFrame();

		ScreenShotView.GetComponent<ShareScreenShot>().setImgSprite(tex, screenshotFullPath);

		ScreenshotManager.SaveImage(tex, _screenshotFileName, GameConfig.GAME_NAME, "jpg");
		
		Destroy(tex);
	}

	public void GalleryRefresh() {
	}
	
	
	void onShareScreenshot(string screenshotPath){
		String _subject = L10N.Instance.EmailSubj + GameConfig.GAME_NAME;
		String _message = L10N.Instance.EmailBody + " <a href='"+GameConfig.GOOGLE_PLAY_URL+"'>"+GameConfig.GOOGLE_PLAY_URL+"<a/>";
		
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "image/*");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), _subject); 
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), _message); 
		
		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		AndroidJavaObject uriObject = new AndroidJavaObject("java.io.File", screenshotPath);
		AndroidJavaObject uriP = uriClass.CallStatic<AndroidJavaObject>("fromFile", uriObject);
		
		bool _exists = uriObject.Call<bool>("exists");
		Debug.Log("File exist : "+_exists);
		
		if (_exists){
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriP);
		}
		

		
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic< AndroidJavaObject >("currentActivity");

		currentActivity.Call("startActivity", intentObject);
	}
	
	void onSaveScreenshot(string screenshotPath){
		Debug.Log("On Save Screenshot");
	}
	
	void onSendEmail(string screenshotPath){
	}
}
