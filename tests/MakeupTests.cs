/*
 * Covers makeup mode on the lips category: choosing a lipstick brings the tool container in with a
 * hint hand, dragging across the lips once the hint is over adds mask parts, and leaving the
 * category or mode decides which lipstick stays on the small doll. The constructor switches to
 * makeup mode and waits for the zoom before every test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MakeupTests : GameTest
{
	readonly Category lips;

	public MakeupTests() : base("game")
	{
		Run("wait 1", "click BtnMakeUpMode", "wait 1");
		lips = Get<GameLogic>("GameLogic").Categories.Single(c => c.CategoryName == "lips");
	}

	/// <summary>
	/// Painting adds children under mask_parts, so the child count measures how much has been
	/// painted.
	/// </summary>
	static int Bites() => GameObject.Find("mask_parts").transform.childCount;
	/// <summary>
	/// A drag in screen pixels from x 928 to 560 at height 180, sweeping the tool left across the
	/// lips.
	/// </summary>
	const string AcrossTheLips = "drag ToolContainer 928 180 560 180";

	[Fact]
	public void ALipsItemBringsTheToolInWithItsHint()
	{
		Run("click btn_item(Clone) 1");
		Transform tools = Obj("ToolContainer").transform;
		// Right after the click the tool is still to the right, above x 4.5, on its way in.
		Assert.True(tools.position.x > 4.5f);
		Assert.Equal(lips.TopSortingOrder, lips.Items[0].HResItemSprite.GetComponent<SpriteRenderer>().sortingOrder);
		SpriteMask mask = Get<SpriteMask>("lips_makeup_prefab(Clone)");
		Assert.Equal(lips.HResItemSprites, mask.transform.parent);
		Assert.Equal("lips_0(Clone)", mask.MaskedSprites.Single().name);
		Assert.True(GameLogic.isHintPlaying);
		Assert.NotNull(Obj("hintAnimation"));
		// The hand slides in with the tool.
		Run("wait 0.2");
		Assert.Equal(tools.position, Obj("hintAnimation").transform.position);

		Run("wait 0.3");
		// Half a second after the click the tool rests at (4, -2.5, -9); the hint ends three
		// seconds in.
		Assert.Equal(new Vector3(4, -2.5f, -9), tools.position);
		Assert.NotNull(Obj("lipstick_0"));
		Run("wait 2.5");
		Assert.False(GameLogic.isHintPlaying);
		Assert.Null(Obj("hintAnimation"));
	}

	[Fact]
	public void DraggingTheToolOverTheLipsAfterTheHintPaints()
	{
		// A drag while the hint plays paints nothing and leaves the tool where it rests.
		Run("click btn_item(Clone) 1", AcrossTheLips);
		Assert.Equal(0, Bites());
		Assert.Equal(new Vector3(4, -2.5f, -9), Obj("ToolContainer").transform.position);

		Run("wait 3");
		// Discards the output so far, so the lips-hit message is looked for only in the painting
		// drag.
		Printed();
		Run(AcrossTheLips);
		// The tool stays on its own plane while it follows the pointer.
		Assert.Equal(-9, Obj("ToolContainer").transform.position.z, 2);
		Assert.True(Bites() > 2);
		Assert.Equal(Bites(), Get<SpriteMask>("lips_makeup_prefab(Clone)").Parts.Count);
		Assert.Contains("Enter Lips hit", Printed());
		Assert.False(GameLogic.ShowHint);
		// After painting, the lipstick's collider is off, and half a second later the tool is back
		// at rest turned 25 degrees.
		Assert.False(Get<CircleCollider2D>("lipstick_0").enabled);
		Run("wait 0.5");
		Assert.Equal(new Vector3(4, -2.5f, -9), Obj("ToolContainer").transform.position);
		Assert.Equal(25, Obj("ToolContainer").transform.eulerAngles.z, 1);

		// Once the first touch is made, a new item plays no hint.
		Run("click btn_item(Clone) 2");
		Assert.False(GameLogic.isHintPlaying);
	}

	[Fact]
	public void LeavingTheCategoryKeepsThePaintedItemAndDropsTheOther()
	{
		Run("click btn_item(Clone) 1", "wait 3", AcrossTheLips, "click eyes(Clone)");
		// The painted lips_0 keeps both sprites, while its mask is gone.
		Assert.True(lips.Items[0].ItemSprite.activeSelf);
		Assert.True(lips.Items[0].HResItemSprite.activeSelf);
		Assert.True(lips.Items[0].ItemMask == null);
		Assert.Null(Obj("lips_makeup_prefab(Clone)"));

		// A lipstick chosen but not painted is dropped on leaving: its high-resolution sprite is
		// hidden and the category falls back to the painted item 0.
		Run("click lips(Clone)", "click btn_item(Clone) 2", "wait 3", "click eyes(Clone)");
		Assert.False(lips.Items[1].HResItemSprite.activeSelf);
		Assert.True(lips.Items[0].HResItemSprite.activeSelf);
		Assert.Equal(0, lips.CurrentItemID);

		// Leaving makeup, here through background mode, keeps a painted item on the small doll.
		Run("click lips(Clone)", "click btn_item(Clone) 2", "wait 0.5", AcrossTheLips, "click BtnChangeBG", "click BtnDressUpMode", "wait 1");
		Assert.Equal(new[] { "lips_1" }, lips.Items.Where(i => i.IsActive).Select(i => i.ItemName));
	}
}
