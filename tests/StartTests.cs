/*
 * Starts the game from the menu and checks the five categories in order, one icon button per item,
 * the first dress worn, bg_3 shown and no exception in the output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartFromTheMenuReachesTheGameWithItsFiveCategories()
	{
		Run("click ButtonStart", "wait 3");

		Assert.Equal("game", Player.Scene);
		GameLogic game = Get<GameLogic>("GameLogic");
		Assert.Equal(new[] { "dress", "hat", "glasses", "lips", "eyes" }, game.Categories.Select(c => c.CategoryName));
		Assert.All(game.Categories, c => Assert.Equal(c.Items.Count, c.IconButtons.Count()));
		Assert.True(game.Categories[0].Items[0].IsActive);
		Assert.Equal("bg_3", Obj("BGContainer").transform.Cast<Transform>().Single(t => t.gameObject.activeSelf).name);
		Assert.DoesNotContain("Exception", Printed());
	}
}
