/*
 * Switches between the game scene's modes: makeup zooms the content holder in and swaps in the
 * high-resolution doll, dress-up zooms back, and background mode hides the item panels so
 * horizontal swipes walk the backgrounds with wrap-around. Each mode moves its buttons between
 * slots, and the menu panel ignores clicks for half a second after opening.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ModeTests : GameTest
{
	public ModeTests() : base("game") { Run("wait 1"); }

	/// <summary>
	/// Name of the one active child of BGContainer, the background on show.
	/// </summary>
	static string ShownBackground() => Obj("BGContainer").transform.Cast<Transform>().Single(t => t.gameObject.activeSelf).name;
	static Vector2 Slot(string view) => ((RectTransform)Obj(view).transform).anchoredPosition;

	[Fact]
	public void MakeupModeZoomsInAndDressUpModeZoomsBack()
	{
		Run("click BtnMakeUpMode");
		// Mode buttons are deaf while the zoom runs.
		Run("click BtnDressUpMode", "wait 1");

		// Makeup mode doubles the scale and centres the content holder on the origin; dress-up
		// restores scale 1 at (-1, 2, 0).
		Assert.Equal(new Vector3(2, 2, 1), Obj("ContentHolder").transform.localScale);
		Assert.Equal(Vector3.zero, Obj("ContentHolder").transform.position);
		Assert.True(Obj("HResDoll").activeSelf);
		Assert.Null(Obj("Doll"));
		Assert.Null(Obj("BtnMakeUpMode"));

		Run("click BtnDressUpMode", "wait 1");

		Assert.Equal(Vector3.one, Obj("ContentHolder").transform.localScale);
		Assert.Equal(new Vector3(-1, 2, 0), Obj("ContentHolder").transform.position);
		Assert.Null(Obj("HResDoll"));
		Assert.NotNull(Obj("Doll"));
		Assert.NotNull(Obj("BtnMakeUpMode"));
		Assert.Null(Obj("BtnDressUpMode"));
	}

	[Fact]
	public void BackgroundModeSwipesWalkTheBackgroundsWithWrapAround()
	{
		// Outside background mode a swipe leaves bg_3 on show.
		Run("drag - 900 300 300 300", "wait 1.2");
		Assert.Equal("bg_3", ShownBackground());

		Run("click BtnChangeBG", "wait 0.5");
		Assert.Equal("scroll_panels_hide", Get<Animator>("ScrollPanels").State);
		Assert.NotNull(Obj("BtnTakeShot"));
		Assert.Null(Obj("BtnChangeBG"));
		// In background mode the dress-up button sits in the lower slot at y -200, and dress-up
		// mode puts it back at -68.
		Assert.Equal(new Vector2(92, -200), Slot("BtnDressUpModeView"));

		// A 100-pixel drag is too short to change the background.
		Run("drag - 700 300 600 300", "wait 1.2");
		Assert.Equal("bg_3", ShownBackground());
		// Each slides over the view's width, 10 units high at 1280 x 720, and fills the view.
		Run("drag - 900 300 300 300");
		// Mid-swipe the next background is one view width away: 10 × 1280 / 720 ≈ 17.78 units.
		Assert.Equal(10 * 1280 / 720f, Obj("bg_1").transform.position.x - Obj("bg_3").transform.position.x, 3);
		Run("wait 1.2");
		// Swiping left from bg_3 gives bg_1, then bg_2, and swiping right from bg_2 returns to
		// bg_1, centred on the origin.
		Assert.Equal("bg_1", ShownBackground());
		Assert.Equal(new Vector3(10 * 1280 / 720f, 10, 0), Get<SpriteRenderer>("bg_1").bounds.size);
		Run("drag - 900 300 300 300", "wait 1.2");
		Assert.Equal("bg_2", ShownBackground());
		Run("drag - 300 300 900 300", "wait 1.2");
		Assert.Equal("bg_1", ShownBackground());
		Assert.Equal(Vector3.zero, Obj("bg_1").transform.position);

		Run("click BtnDressUpMode", "wait 0.5");
		Assert.Equal("scroll_panels_show", Get<Animator>("ScrollPanels").State);
		Assert.NotNull(Obj("BtnChangeBG"));
		Assert.Null(Obj("BtnTakeShot"));
		Assert.Equal(new Vector2(92, -68), Slot("BtnDressUpModeView"));

		// Back from background mode to makeup, both mode buttons are in the upper slot too.
		Run("click BtnMakeUpMode", "wait 1", "click BtnChangeBG", "click BtnMakeUpMode", "wait 1");
		Assert.Equal(new Vector2(92, -68), Slot("BtnMakeUpModeView"));
		Assert.Equal(new Vector2(92, -68), Slot("BtnDressUpModeView"));
	}

	[Fact]
	public void MenuPanelOpensAndClosesAndIsDeafForHalfASecond()
	{
		Animator panel = Get<Animator>("Panel");
		Run("click BtnMenu");
		Assert.Equal("menu_panel_open", panel.State);
		Run("click BtnMenu");
		// The second click, within half a second, leaves the panel open.
		Assert.Equal("menu_panel_open", panel.State);
		Run("wait 0.5", "click BtnMenu");
		Assert.Equal("menu_panel_close", panel.State);
	}
}
