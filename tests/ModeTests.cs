using System.Linq;
using UnityEngine;
using Xunit;

public class ModeTests : GameTest
{
	public ModeTests() : base("game") { Run("wait 1"); }

	static string ShownBackground() => Obj("BGContainer").transform.Cast<Transform>().Single(t => t.gameObject.activeSelf).name;

	[Fact]
	public void MakeupModeZoomsInAndDressUpModeZoomsBack()
	{
		Run("click BtnMakeUpMode");
		// Mode buttons are deaf while the zoom runs.
		Run("click BtnDressUpMode", "wait 1");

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
		Run("drag - 900 300 300 300", "wait 1.2");
		Assert.Equal("bg_3", ShownBackground());

		Run("click BtnChangeBG", "wait 0.5");
		Assert.Equal("scroll_panels_hide", Get<Animator>("ScrollPanels").State);
		Assert.NotNull(Obj("BtnTakeShot"));
		Assert.Null(Obj("BtnChangeBG"));
		Assert.Equal(new Vector2(92, -200), ((RectTransform)Obj("BtnDressUpModeView").transform).anchoredPosition);

		Run("drag - 700 300 600 300", "wait 1.2");
		Assert.Equal("bg_3", ShownBackground());
		Run("drag - 900 300 300 300", "wait 1.2");
		Assert.Equal("bg_1", ShownBackground());
		Run("drag - 900 300 300 300", "wait 1.2");
		Assert.Equal("bg_2", ShownBackground());
		Run("drag - 300 300 900 300", "wait 1.2");
		Assert.Equal("bg_1", ShownBackground());
		Assert.Equal(Vector3.zero, Obj("bg_1").transform.position);

		Run("click BtnDressUpMode", "wait 0.5");
		Assert.Equal("scroll_panels_show", Get<Animator>("ScrollPanels").State);
		Assert.NotNull(Obj("BtnChangeBG"));
		Assert.Null(Obj("BtnTakeShot"));
	}

	[Fact]
	public void MenuPanelOpensAndClosesAndIsDeafForHalfASecond()
	{
		Animator panel = Get<Animator>("Panel");
		Run("click BtnMenu");
		Assert.Equal("menu_panel_open", panel.State);
		Run("click BtnMenu");
		Assert.Equal("menu_panel_open", panel.State);
		Run("wait 0.5", "click BtnMenu");
		Assert.Equal("menu_panel_close", panel.State);
	}
}
