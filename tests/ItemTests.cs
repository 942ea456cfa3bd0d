/*
 * Exercises the dress-up item panel of the game scene: choosing items by their buttons or by
 * GameLogic's scene messages, which items of a category end up active, how the buttons move and
 * animate, and how categories open, close and page. Each test starts in the game scene and reads
 * the categories through the GameLogic object fetched once in the constructor.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests : GameTest
{
	readonly GameLogic game;

	public ItemTests() : base("game")
	{
		// Waits one second of game time before fetching GameLogic, so every test begins from the
		// same point.
		Run("wait 1");
		game = Get<GameLogic>("GameLogic");
	}

	Category Cat(string name) => game.Categories.Single(c => c.CategoryName == name);
	/// <summary>
	/// Lists the names of a category's active items in item order; an empty array means the
	/// category has nothing on.
	/// </summary>
	string[] Worn(string name) => Cat(name).Items.Where(i => i.IsActive).Select(i => i.ItemName).ToArray();
	static string State(GameObject button) => button.transform.Find("img").GetComponent<Animator>().State;

	[Fact]
	public void WearingEachDressInTurnLeavesOneOnAndShiftsTheButtons()
	{
		Assert.Equal(new[] { "dress_0" }, Worn("dress"));
		Assert.Equal(new[] { "eyes_0" }, Worn("eyes"));
		// The buttons are captured before the click so their positions and states can be read
		// after it; with the second one chosen, each gap is 220 + 15 = 235.
		GameObject[] buttons = Cat("dress").IconButtons.ToArray();
		// The number after a button name picks that button counted from 1, so clicking 2 wears
		// dress_1; the half-second wait lets the buttons finish moving.
		Run("click btn_item(Clone) 2", "wait 0.5");
		Assert.Equal(new[] { "dress_1" }, Worn("dress"));
		// 220 apart, the others shifted 15 away from the chosen one.
		Assert.Equal(235, buttons[0].transform.localPosition.y - buttons[1].transform.localPosition.y, 3);
		Assert.Equal(235, buttons[1].transform.localPosition.y - buttons[2].transform.localPosition.y, 3);
		Assert.Equal("ItemButton_select", State(buttons[1]));
		Assert.Equal("ItemButton_deselect", State(buttons[0]));
		// Below the visible band the button scales down and plays nothing.
		Assert.Equal(new Vector3(0.4f, 0.4f, 1), buttons[2].transform.Find("img").localScale);

		Run("click btn_item(Clone) 3", "wait 0.5");
		Assert.Equal(new[] { "dress_2" }, Worn("dress"));
		// The third button, scaled down below the band, reports an empty animator state even once
		// it is selected.
		Assert.Equal("", State(buttons[2]));
		Run("click btn_item(Clone) 1", "wait 0.5");
		Assert.Equal(new[] { "dress_0" }, Worn("dress"));
	}

	[Fact]
	public void HatFliesInFromTheClickPointAndGlassesOrTheRemoveButtonTakeItOff()
	{
		Run("click hat(Clone)", "wait 0.5");
		Vector3 button = Obj("btn_item(Clone)").transform.position;
		// The button position is taken before the click, and just after it the hat must be nearer
		// that point than its target at (-1, 3.1).
		Run("click btn_item(Clone) 1");
		Transform hat = Cat("hat").Items[0].ItemSprite.transform;
		Assert.True(Vector3.Distance((Vector2)hat.position, (Vector2)button) < Vector3.Distance((Vector2)hat.position, new Vector2(-1, 3.1f)));
		Run("wait 0.3");
		// After 0.3 seconds more the hat has landed exactly on its target.
		Assert.Equal(new Vector3(-1, 3.1f, 0), hat.position);
		Assert.Equal(new[] { "hat_0" }, Worn("hat"));

		Run("click removeItemButton(Clone)");
		Assert.Empty(Worn("hat"));

		Run("click btn_item(Clone) 2", "wait 0.3");
		Assert.Equal(new[] { "hat_1" }, Worn("hat"));
		// Choosing glasses while hat_1 is worn takes the hat off.
		Run("click glasses(Clone)", "wait 0.5", "click btn_item(Clone) 1");
		Assert.Equal(new[] { "glasses_0" }, Worn("glasses"));
		Assert.Empty(Worn("hat"));
	}

	[Fact]
	public void CategoryButtonsSwitchTheItemsPanelAndButtonsReportTheirIds()
	{
		Run("click glasses(Clone)");
		Assert.True(Cat("glasses").ItemsScrollPanel.activeSelf);
		Assert.False(Cat("dress").ItemsScrollPanel.activeSelf);

		int[] pressed = null;
		// The listener is on the last glasses button; clicking the second button reports (1, 2),
		// the item id and then the category id, glasses being third of the categories.
		Cat("glasses").IconButtons.Last().GetComponent<ItemButtonClass>().OnItemButtonPressed.AddListener((i, c) => pressed = new[] { i, c });
		Run("click btn_item(Clone) 2");
		Assert.Equal(new[] { 1, 2 }, pressed);
	}

	[Fact]
	public void NextItemWrapsOrTakesTheLastOffInARemovableCategory()
	{
		// Two steps from dress_0 reach dress_2 and a third wraps to dress_0; glasses, starting
		// empty, go to glasses_0, and the step after glasses_1 leaves nothing on.
		Run("send GameLogic openNextItem 0", "send GameLogic openNextItem 0");
		Assert.Equal(new[] { "dress_2" }, Worn("dress"));
		Run("send GameLogic openNextItem 0");
		Assert.Equal(new[] { "dress_0" }, Worn("dress"));

		Run("send GameLogic openNextItem 2");
		Assert.Equal(new[] { "glasses_0" }, Worn("glasses"));
		Run("send GameLogic openNextItem 2", "send GameLogic openNextItem 2");
		Assert.Empty(Worn("glasses"));
	}

	[Fact]
	public void OpenCategoryWrapsAndTheSceneMethodsCloseAndPage()
	{
		// Out-of-range ids still open a category: 7 lands on dress and -1 on eyes.
		Run("send GameLogic openCategory 7");
		Assert.All(Cat("dress").IconButtons, b => Assert.True(b.activeSelf));
		Assert.All(Cat("eyes").IconButtons, b => Assert.False(b.activeSelf));

		Run("send GameLogic openCategory -1");
		Assert.All(Cat("eyes").IconButtons, b => Assert.True(b.activeSelf));
		Assert.All(Cat("dress").IconButtons, b => Assert.False(b.activeSelf));

		// One page of icons: paging either way wraps to it.
		Run("send GameLogic listItems false");
		Assert.Equal(0, Cat("eyes").CurrentPage);
		Assert.All(Cat("eyes").IconButtons, b => Assert.True(b.activeSelf));

		// closeCategory hides the eyes icons; onButtonDone then hides every category's icons and
		// detaches them from their parents.
		Run("send GameLogic closeCategory 4");
		Assert.All(Cat("eyes").IconButtons, b => Assert.False(b.activeSelf));
		Run("send GameLogic openCategory 0", "send GameLogic onButtonDone");
		Assert.All(game.Categories.SelectMany(c => c.IconButtons), b => { Assert.False(b.activeSelf); Assert.Null(b.transform.parent); });

		// The message form prints the id, 1 for hat_1; an unknown name gives 0, the same id as the
		// first category.
		Run("send GameLogic getCategoryIdByItem hat_1", "send GameLogic getCategoryIdByItem nothing");
		Assert.Contains("getCategoryIdByItem => 1", Printed());
		Assert.Equal(0, game.getCategoryIdByItem("nothing"));
	}
}
