// The host's part of the scenes: it builds the three scenes in code, as Unity would load them from
// scene files, with blank placeholder art, and registers the prefabs that the game loads.
using System;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host.Start calls Register before Player.Load, so a scene name must be added here before it can
/// be loaded. Menu, Loading and Game are handed over as builders and run when their scene loads.
/// </summary>
public static class Scenes
{
	/// <summary>Registers the scenes and the prefabs with the engine stand-in.</summary>
	public static void Register()
	{
		// "menu" is the scene Host.Start opens by default.
		Player.AddScene("menu", Menu);
		Player.AddScene("loading", Loading);
		Player.AddScene("game", Game);
		// Creates one category button prefab per category, each a 96 by 116 image with a Button.
		foreach (string category in new[] { "dress", "hat", "glasses", "lips", "eyes" })
		{
			GameObject button = Prefab(category);
			Widget(button, 0, 0, 96, 116).AddComponent<Button>();
		}
		// The item button prefab keeps its children in the order they are added: bg_base, bg, img,
		// then bg_selected. Only bg and img get Animators.
		GameObject item = Prefab("btn_item");
		Widget(item, 0, 0, 100, 100).AddComponent<Button>();
		item.AddComponent<ItemButtonClass>();
		UI("bg_base", item.transform, 0, 0, 100, 100);
		UI("bg", item.transform, 0, 0, 100, 100).AddComponent<Animator>();
		UI("img", item.transform, 0, 0, 100, 100).AddComponent<Animator>();
		UI("bg_selected", item.transform, 0, 0, 100, 100);
		Widget(Prefab("removeItemButton"), 0, 0, 100, 60).AddComponent<Button>();
		// The lips makeup prefab paints through its SpriteMask with a 20 by 20 brush. Its 2D
		// collider, offset -2.5 with size 3 by 1.2, covers the same area as the 3D lips collider
		// on HResDoll in Game.
		GameObject mask = Prefab("lips_makeup_prefab");
		mask.AddComponent<SpriteMask>();
		mask.AddComponent<ItemMask>().brush = Art("brush", 20, 20);
		BoxCollider2D area = mask.AddComponent<BoxCollider2D>();
		area.offset = new Vector2(0, -2.5f);
		area.size = new Vector2(3, 1.2f);
		// An empty child, mask_parts, is kept at the prefab's origin.
		new GameObject("mask_parts").transform.SetParent(mask.transform, false);
	}

	/// <summary>
	/// Each prefab object is registered with Player as soon as it is made, before it is filled in.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		Player.AddPrefab(prefab);
		return prefab;
	}

	// ------------------------------------------------------------------ building blocks

	static Sprite Art(string name, int width, int height) =>
		Sprite.Create(new Texture2D(width, height) { name = name }, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));

	/// <summary>
	/// Passing false to SetParent makes x, y and z local to the parent; a null parent makes a root
	/// object.
	/// </summary>
	static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// The art has the object's own name, so tree prints the same name after "sprite". The order
	/// argument becomes the sorting order.
	/// </summary>
	static GameObject Sprite2D(string name, Transform parent, float x, float y, int width, int height, int order = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
		sr.sprite = Art(name, width, height);
		sr.sortingOrder = order;
		return go;
	}

	/// <summary>
	/// The cast relies on the transform being a RectTransform once the Image is added. The art size
	/// is truncated to whole pixels, while sizeDelta keeps the exact width and height.
	/// </summary>
	static GameObject Widget(GameObject go, float x, float y, float width, float height)
	{
		go.AddComponent<Image>().sprite = Art(go.name, (int)width, (int)height);
		RectTransform rt = (RectTransform)go.transform;
		rt.sizeDelta = new Vector2(width, height);
		rt.anchoredPosition = new Vector2(x, y);
		return go;
	}

	/// <summary>
	/// The parent is set before Widget, so the anchored position is relative to that parent.
	/// </summary>
	static GameObject UI(string name, Transform parent, float x, float y, float width, float height)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		return Widget(go, x, y, width, height);
	}

	/// <summary>
	/// Without onClick the button has no listener of its own; RateView and the menu logic wire up
	/// theirs.
	/// </summary>
	static GameObject Btn(string name, Transform parent, float x, float y, float width = 100, float height = 100, Action onClick = null)
	{
		GameObject go = UI(name, parent, x, y, width, height);
		Button button = go.AddComponent<Button>();
		if (onClick != null) button.onClick.AddListener(() => onClick());
		return go;
	}

	/// <summary>
	/// The camera sits at z = -10 and carries the MainCamera tag, so Camera.main finds it,
	/// including in Host's click and screen-point code.
	/// </summary>
	static Camera MainCamera()
	{
		GameObject go = Obj("Main Camera", null, 0, 0, -10);
		go.tag = "MainCamera";
		return go.AddComponent<Camera>();
	}

	/// <summary>A screen-space canvas in front of the camera: one canvas unit is one screen pixel.</summary>
	static Canvas UICanvas()
	{
		// The canvas is sized in screen pixels and scaled so that its height spans 10 world units.
		// At 720 pixels high the scale is about 0.0139, and 720 times 0.0139 is 10.
		GameObject go = new GameObject("Canvas", typeof(Canvas));
		RectTransform rt = (RectTransform)go.transform;
		rt.sizeDelta = new Vector2(Screen.width, Screen.height);
		rt.localScale = Vector3.one * (10f / Screen.height);
		return go.GetComponent<Canvas>();
	}

	/// <summary>
	/// RateView sits on the outer object, with its window as a child. RateView.Awake finds the
	/// Button components and adds the listeners, so Btn gets no onClick here. The window starts
	/// hidden until show is called.
	/// </summary>
	static RateView Rate(string name, Transform parent)
	{
		GameObject go = Obj(name, parent);
		GameObject window = UI("Window", go.transform, 0, 0, 600, 400);
		RateView view = go.AddComponent<RateView>();
		view.Window = window;
		view.BtnRate = Btn("BtnRate", window.transform, -120, -120, 200, 80);
		view.BtnClose = Btn("BtnClose", window.transform, 120, -120, 200, 80);
		window.SetActive(false);
		return view;
	}

	// ------------------------------------------------------------------ menu

	public static void Menu()
	{
		// GetTranslation picks a term's text by the language's position in mLanguages, so each
		// Languages array must follow the English, French, Spanish order. The source outlives
		// scene loads, and a second one of the same name is destroyed.
		GameObject languages = new GameObject("I2Languages");
		LanguageSource source = languages.AddComponent<LanguageSource>();
		source.mLanguages.AddRange(new[] { "English", "French", "Spanish" });
		source.mTerms.Add(new TermData { Term = "Color/Red", Languages = new[] { "Red", "Rouge", "Rojo" } });
		source.mTerms.Add(new TermData { Term = "Menu/PlayerColor", Languages = new[] { "Your colour: {PLAYER_COLOR}", "Ta couleur : {PLAYER_COLOR}", "Tu color: {PLAYER_COLOR}" } });
		source.mTerms.Add(new TermData { Term = "Share/EmailSubj", Languages = new[] { "My new look in ", "Mon nouveau look dans ", "Mi nuevo look en " } });
		source.mTerms.Add(new TermData { Term = "Share/EmailBody", Languages = new[] { "Look what I made! Get the game:", "Regarde ce que j'ai fait ! Le jeu :", "¡Mira lo que hice! El juego:" } });

		MainCamera();
		Transform canvas = UICanvas().transform;
		GameObject background = UI("Background", canvas, 0, 0, Screen.width, Screen.height);
		background.AddComponent<GraphicIgnoreRaycast>();
		// The logo is a root sprite above the doll at sorting order 5, starting fully transparent.
		GameObject logo = Sprite2D("Logo", null, 0, 3, 400, 150, 5);
		logo.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		logo.AddComponent<SplashAnimator>();

		MainMenuLogic menu = Obj("MainMenuLogic", null).AddComponent<MainMenuLogic>();
		menu.Background = background;
		menu.Logo = logo;
		menu.Doll = Sprite2D("Doll", null, -4, -0.5f, 300, 900, 1);
		menu.ButtonStart = Btn("ButtonStart", canvas, 300, 0, 300, 100);
		menu.ButtonMoreGames = Btn("ButtonMoreGames", canvas, 300, -120, 300, 100);
		menu.ButtonFreeGames = Btn("ButtonFreeGames", canvas, 300, -240, 300, 100);
		menu.ButtonRate = Btn("ButtonRate", canvas, 560, 300, 100, 100);
		// The menu is given the RateView's own object, not its inner Window.
		menu.RateWindow = Rate("RateWindow", canvas).gameObject;

		// Localize.OnLocalize runs this callback before writing MainTranslation into the Text, so
		// CallbackNotification can fill the {PLAYER_COLOR} placeholder first.
		GameObject caption = new GameObject("Caption", typeof(Text));
		caption.transform.SetParent(canvas, false);
		CallbackNotification notification = caption.AddComponent<CallbackNotification>();
		Localize localize = caption.AddComponent<Localize>();
		localize.Term = "Menu/PlayerColor";
		localize.LocalizeCallBack.Target = notification;
		localize.LocalizeCallBack.MethodName = "OnModifyLocalization";
		GameObject language = Btn("LanguageButton", canvas, -560, 300, 100, 60);
		language.AddComponent<SimpleButton>();
		// The language button switches to French, which has its own position in the source's
		// language list.
		language.AddComponent<dfSetLanguage>().Language = "French";
		new GameObject("tk2dLanguage").AddComponent<tk2dChangeLanguage>();
		// Disabled, so that the language holds: `send ToggleLanguage test` starts its cycle.
		new GameObject("ToggleLanguage").AddComponent<ToggleLanguage>().enabled = false;
		// The popup gets the source directly, with its three languages.
		new GameObject("LanguagePopup").AddComponent<LanguagePopup>().Source = source;

		new GameObject("Chartboost").AddComponent<ChartboostSDK.Chartboost>();
		// The clips carry names only; tree and logs can still tell them apart.
		AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
		audio.MusicGame = new AudioClip { name = "music_game" };
		audio.SoundButton = new AudioClip { name = "sound_button" };
		audio.SoundStars = new AudioClip { name = "sound_stars" };
		audio.SoundScreenshot = new AudioClip { name = "sound_screenshot" };
		new GameObject("MessengerHelper").AddComponent<MessengerHelper>();
	}

	// ------------------------------------------------------------------ loading

	public static void Loading()
	{
		// The loading scene's camera, canvas and spinner are handed to LoadingLogic, with the
		// spinner placed under that canvas.
		LoadingLogic loading = new GameObject("LoadingLogic").AddComponent<LoadingLogic>();
		loading.DefaultCamera = MainCamera();
		loading.UICanvas = UICanvas();
		loading.AnimationGO = UI("Spinner", loading.UICanvas.transform, 0, 0, 120, 120);
	}

	// ------------------------------------------------------------------ game

	public static void Game()
	{
		// First in the scene, so that its Update reads Escape before the views that close on it.
		GameLogic game = new GameObject("GameLogic").AddComponent<GameLogic>();
		MainCamera();
		Canvas canvas = UICanvas();
		Transform ui = canvas.transform;
		game.UICanvas = canvas;

		game.BGContainer = Obj("BGContainer", null);
		// Three full-screen backgrounds are placed at sorting order -10, behind every other
		// sprite.
		for (int i = 1; i <= 3; i++) Sprite2D("bg_" + i, game.BGContainer.transform, 0, 0, 1280, 720, -10);

		// The face of the doll is ContentHolder's origin: makeup mode zooms in on it.
		game.ContentHolder = Obj("ContentHolder", null, -1, 2);
		Transform holder = game.ContentHolder.transform;
		game.MarkerRect = Sprite2D("MarkerRect", holder, 0, 0, 100, 500, -1);
		// MarkerRect has zero alpha, so it is invisible but keeps its place and size.
		game.MarkerRect.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		game.Doll = Sprite2D("Doll", holder, 0, -2.5f, 300, 900, 0);
		Transform doll = game.Doll.transform;
		// Group places each category's items at a local offset on the doll. Counts and base orders
		// give dress orders 1 to 3, hat 4 to 5, glasses 5 to 6, and lips and eyes 2 to 3.
		GameObject dress = Group("dress", doll, 0, -1.5f, 150, 300, 3, 1);
		GameObject hat = Group("hat", doll, 0, 3.6f, 200, 100, 2, 4);
		GameObject glasses = Group("glasses", doll, 0, 2.6f, 150, 50, 2, 5);
		GameObject lips = Group("lips", doll, 0, 2.0f, 60, 30, 2, 2);
		GameObject eyes = Group("eyes", doll, 0, 2.7f, 80, 30, 2, 2);
		game.HResDoll = Sprite2D("HResDoll", holder, 0, 0, 800, 1000, 0);
		game.HResDoll.AddComponent<BigDollAnimator>();
		// The large doll's lips get a 3D box collider centred at -2.5 and 20 units deep, plus an
		// ItemCollider.
		GameObject hresLips = Group("lips", game.HResDoll.transform, 0, -2.5f, 300, 120, 2, 12);
		BoxCollider lipsArea = hresLips.AddComponent<BoxCollider>();
		lipsArea.center = new Vector3(0, -2.5f, 0);
		lipsArea.size = new Vector3(3, 1.2f, 20);
		hresLips.AddComponent<ItemCollider>();
		GameObject hresEyes = Group("eyes", game.HResDoll.transform, 0, 1f, 400, 120, 2, 12);

		// The lips' tools; GameLogic moves them under ToolContainer.
		GameObject lipsTools = Obj("lipsTools", null);
		// Two lipsticks are made, each with a disabled 2D circle collider and an enabled 3D box 20
		// units deep.
		for (int i = 0; i < 2; i++)
		{
			GameObject tool = Sprite2D("lipstick_" + i, lipsTools.transform, 0, 0, 60, 160, 20);
			tool.AddComponent<CircleCollider2D>().radius = 0.3f;
			tool.GetComponent<CircleCollider2D>().enabled = false;
			tool.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 20);
		}
		// At z = -9 the tools sit between the camera at -10 and the doll at 0.
		game.ToolContainer = Obj("ToolContainer", null, 0, 0, -9);
		game.ToolContainer.AddComponent<ToolContainer>();
		GameObject hint = Sprite2D("hintAnimation", game.ToolContainer.transform, 0, 0, 80, 80, 30);
		hint.AddComponent<HintAnimator>();
		// The hint starts inactive; PlayHintAnimation activates it and resets it to the
		// container's origin.
		hint.SetActive(false);

		// Each Depth matches the sorting order of its group's first item, and lips and eyes share
		// 12 with their large-doll groups. The two makeup entries share the SubcatName "makeup",
		// and only lips has tools and swipe display.
		game.ItemGroups = new[] {
			new ItemGroup { Items = dress, ConflictingCategoryIDs = new int[0], Depth = 1, SimpleItem = true, ButtonSpacing = 20 },
			new ItemGroup { Items = hat, ConflictingCategoryIDs = new int[0], Depth = 4, DraggableItem = true, UserCanRemoveItems = true, ButtonSpacing = 20 },
			new ItemGroup { Items = glasses, ConflictingCategoryIDs = new[] { 1 }, Depth = 5, SimpleItem = true, UserCanRemoveItems = true, ButtonSpacing = 20 },
			new ItemGroup { Items = lips, HResItems = hresLips, ItemTools = lipsTools, ConflictingCategoryIDs = new int[0], Depth = 12,
				useSwipeShow = true, UserCanRemoveItems = true, UseButtonBG = true, SubcatName = "makeup", TooPosition = new Vector2(4, -2.5f), ButtonSpacing = 20 },
			new ItemGroup { Items = eyes, HResItems = hresEyes, ConflictingCategoryIDs = new int[0], Depth = 12, SimpleItem = true, SubcatName = "makeup", ButtonSpacing = 20 },
		};

		game.ScrollPanels = UI("ScrollPanels", ui, 0, 0, 10, 10);
		game.ScrollPanels.AddComponent<Animator>();
		game.CategoriesScrollView = UI("CategoriesScrollView", game.ScrollPanels.transform, 440, -20, 110, 560);
		game.CategoriesScrollView.AddComponent<ScrollRect>();
		game.ItemsScrollView = UI("ItemsScrollView", game.ScrollPanels.transform, 560, -20, 140, 560);
		game.ItemsScrollView.AddComponent<ScrollRect>();
		game.ItemsScrollView.AddComponent<ScrollPanel>();

		// The makeup and dress-up buttons share the same slot at y = -68; dress-up starts hidden
		// so only one shows.
		game.BtnMakeUpMode = ModeButton("BtnMakeUpMode", ui, -68);
		game.BtnChangeBG = ModeButton("BtnChangeBG", ui, -200);
		game.BtnDressUpMode = ModeButton("BtnDressUpMode", ui, -68);
		game.BtnDressUpMode.SetActive(false);
		GameObject caption = new GameObject("Caption", typeof(Text));
		caption.transform.SetParent(game.BtnChangeBG.transform, false);
		((RectTransform)caption.transform).sizeDelta = new Vector2(160, 40);
		// ButtonLocaleScaler is given the Caption text that sits under the change-background
		// button.
		ButtonLocaleScaler scaler = game.BtnChangeBG.AddComponent<ButtonLocaleScaler>();
		scaler.ButtonTextGO = caption;
		game.BtnDressUpModeRight = Btn("BtnDressUpModeRight", ui, 320, 280, 100, 100);
		game.BtnTakeShot = Btn("BtnTakeShot", ui, 0, -280, 120, 120);
		game.PhotoFrame = UI("PhotoFrame", ui, 0, 0, 10, 10);

		MenuPanel menu = UI("MenuPanel", ui, -560, 290, 100, 100).AddComponent<MenuPanel>();
		menu.BtnMenu = Btn("BtnMenu", menu.transform, 0, 0);
		menu.Panel = UI("Panel", menu.transform, 0, -170, 100, 300);
		menu.Panel.AddComponent<Animator>();
		// MenuPanelMask starts inactive.
		UI("MenuPanelMask", menu.transform, 0, -100, 100, 300).SetActive(false);
		game.ButtonRestart = Btn("ButtonRestart", menu.Panel.transform, 0, 100);
		game.ButtonSoundIsOn = Btn("ButtonSoundIsOn", menu.Panel.transform, 0, -20);
		// The sound-on and sound-off buttons share one place, below restart.
		game.ButtonSoundIsOff = Btn("ButtonSoundIsOff", menu.Panel.transform, 0, -20);

		GameObject shotView = Obj("ScreenShotView", ui);
		ShareScreenShot share = shotView.AddComponent<ShareScreenShot>();
		share.Tint = UI("Tint", shotView.transform, 0, 0, Screen.width, Screen.height);
		share.ScreenshotContentGO = UI("ScreenshotContent", shotView.transform, 0, 0, 1000, 620);
		Transform content = share.ScreenshotContentGO.transform;
		share.ImgContent = UI("ImgContent", content, 0, 40, 911, 512);
		// These buttons call the ShareScreenShot handlers through Btn's listener wrapper.
		Btn("BtnShare", content, -300, -260, 160, 80, share.onShareClick);
		Btn("BtnMoreGames", content, -100, -260, 160, 80, share.onMoreGamesClick);
		Btn("BtnBack", content, 100, -260, 160, 80, share.onBackClick);
		Btn("BtnClose", content, 460, 280, 80, 80, share.onBtnCloseClick);
		share.Splash = UI("Splash", shotView.transform, 0, 0, Screen.width, Screen.height);
		// Splash starts fully transparent.
		share.Splash.GetComponent<Image>().color = new Color(1, 1, 1, 0);
		// Tint, content and splash all start hidden, so nothing of the share view shows until it
		// is opened.
		foreach (GameObject go in new[] { share.Tint, share.ScreenshotContentGO, share.Splash }) go.SetActive(false);

		RateView rate = Rate("RateView", ui);
		// Only the game's rate window gets a WindowHDScaler; the menu's does not.
		rate.Window.AddComponent<WindowHDScaler>();
		game.RateView = rate.gameObject;
		game.ScreenShotView = shotView;
	}

	/// <summary>A category object at its doll's origin with its items, sorted by name, in their place.</summary>
	static GameObject Group(string name, Transform parent, float x, float y, int width, int height, int count, int order)
	{
		GameObject group = Obj(name, parent);
		// Item names get a numeric suffix, and the order rises by one per item: count 2 at order 2
		// gives lips_0 at 2 and lips_1 at 3.
		for (int i = 0; i < count; i++) Sprite2D(name + "_" + i, group.transform, x, y, width, height, order + i);
		return group;
	}

	/// <summary>A mode button under its parent with a ModeButtonView, in the left column.</summary>
	static GameObject ModeButton(string name, Transform ui, float y)
	{
		// The view holds the button as its only child at local (0, 0), so ModeButtonView.Awake
		// finds it with GetChild(0).
		GameObject view = new GameObject(name + "View", typeof(LayoutElement), typeof(ModeButtonView));
		view.transform.SetParent(ui, false);
		RectTransform rt = (RectTransform)view.transform;
		// The view is anchored to the top-left corner, 92 pixels in and at the given y.
		rt.anchorMin = rt.anchorMax = new Vector2(0, 1);
		rt.anchoredPosition = new Vector2(92, y);
		// Returns the button, not the view, so SetActive on the result hides only the button and
		// ModeButtonView.show can bring it back.
		return Btn(name, view.transform, 0, 0, 150, 100);
	}
}
