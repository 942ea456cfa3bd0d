/*
 * Drives the menu and in-game buttons: start passes from menu through a loading scene to the game,
 * menu buttons log the ad calls they make or open the rate window, Escape quits from the menu and
 * returns from the game, and sound stays muted across a restart. The rate window opens by itself
 * after four minutes, and Messenger listeners are gone after shutdown. Results are read from the
 * logged output and the player's current scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Counts whole output lines equal to the given text, ignoring surrounding whitespace, so a
	/// call logged twice is caught.
	/// </summary>
	static int Count(string printed, string line) => printed.Split('\n').Count(l => l.Trim() == line);

	[Fact]
	public void MenuLoadingAndGameFollowEachOther()
	{
		Run("click ButtonStart");
		Assert.Equal("menu", Player.Scene);
		Run("wait 0.3");
		Assert.Equal("loading", Player.Scene);
		string printed = Printed();
		// Line endings are normalised so the three consecutive log lines match on any platform.
		Assert.Contains("Audio: play sound_button at volume 1\nAds: removeAllBanners\nAds: ShowInterstitialIngame", printed.Replace("\r", ""));
		// Expected turn: 15 × 80 × 0.02 = 24 degrees; adding 360 before the modulo keeps the
		// difference positive when the angle wraps past zero.
		float angle = Obj("Spinner").transform.eulerAngles.z;
		Run("wait 0.3");
		// -80 degrees a second, over the 15 fixed steps of 0.02 seconds in 0.3 seconds.
		Assert.Equal(15 * 80f * 0.02f, (angle - Obj("Spinner").transform.eulerAngles.z + 360) % 360, 2);
		Run("wait 0.3");
		Assert.Equal("game", Player.Scene);
	}

	[Fact]
	public void EveryMenuButtonCallsItsAdOrOpensTheRateWindow()
	{
		// Right after the clicks and F5 the log holds one banner call and one more-games call but
		// no free-games call, which appears 0.3 seconds later.
		Run("click ButtonMoreGames", "click ButtonFreeGames", "key F5");
		string printed = Printed();
		Assert.Equal(1, Count(printed, "Ads: ShowBanner"));
		Assert.Equal(1, Count(printed, "Ads: ShowMoreGames"));
		Assert.DoesNotContain("ShowFreeGames", printed);
		Run("wait 0.3");
		printed = Printed();
		Assert.Equal(1, Count(printed, "Ads: ShowMoreGames"));
		Assert.Equal(1, Count(printed, "Ads: ShowFreeGames"));

		RateView rate = Get<RateView>("RateWindow");
		Run("click ButtonRate", "wait 0.3");
		Assert.True(rate.IsActive);
		Run("click BtnRate");
		Assert.False(rate.IsActive);
		// Rating closes the window and opens the Android store link from GameConfig; BtnClose only
		// closes it, and no banner is shown.
		Assert.Contains("Application.OpenURL: " + GameConfig.RATE_LINK_ANDROID, Printed());
		Run("click ButtonRate", "wait 0.3", "click BtnClose");
		Assert.False(rate.IsActive);
		Assert.DoesNotContain("ShowBanner", Printed());
	}

	[Fact]
	public void EscapeInTheMenuEndsTheGame()
	{
		Run("key Escape");
		Assert.Contains("Ads: QuitGame", Printed());
		Assert.True(Player.Quitting);
	}

	[Fact]
	public void AMenuWithoutChartboostShowsTheError()
	{
		// A variant of the menu scene with its Chartboost object removed, to check the on-screen
		// error box.
		Player.AddScene("bare menu", () => { Scenes.Menu(); Object.DestroyImmediate(GameObject.Find("Chartboost")); });
		Player.Load("bare menu");
		Run("wait 0.1");
		Assert.Equal("Chartboost prefab is not found in Menu scene\n", Player.GuiBoxes.Single().Value);
	}
}

public class GameMenuTests : GameTest
{
	/// <summary>
	/// Every test here starts in the game, reached from the menu.
	/// </summary>
	public GameMenuTests() { Run("click ButtonStart", "wait 1"); }

	[Fact]
	public void SoundOffMutesTheClicksAndSoundOnBringsThemBack()
	{
		Assert.Contains("Audio: play music_game (loop) at volume 1", Printed());
		Run("click btn_item(Clone) 2");
		Assert.Contains("Audio: play sound_stars at volume 1", Printed());
		// Muting hides the sound-on button and later clicks play at volume 0; after a restart the
		// sound stays off until the sound-off button is clicked.
		Run("click ButtonSoundIsOn", "wait 0.3");
		Assert.Null(Obj("ButtonSoundIsOn"));
		Run("click hat(Clone)");
		Assert.Contains("Audio: play sound_button at volume 0", Printed());
		// A restarted game shows the sound as it is.
		Run("click ButtonRestart", "wait 0.5", "click ButtonStart", "wait 1");
		Assert.Null(Obj("ButtonSoundIsOn"));
		Run("click ButtonSoundIsOff", "wait 0.3", "click hat(Clone)");
		// Only the last audio line counts, the one from the hat click after sound is turned back
		// on.
		Assert.EndsWith("Audio: play sound_button at volume 1", Printed().Split('\n').Last(l => l.StartsWith("Audio")).Trim());
		Assert.NotNull(Obj("ButtonSoundIsOn"));
	}

	[Fact]
	public void RestartAndEscapeReturnToTheMenuButNotWhileTheRateWindowIsOpen()
	{
		Run("click ButtonRestart", "wait 0.3");
		Assert.Equal("menu", Player.Scene);
		Assert.Contains("Ads: ShowInterstitialIngame", Printed());
		// The menu's second audio manager gives way to the first, and the first, disabled and
		// enabled again, still plays one sound a click.
		GameObject audio = Obj("AudioManager");
		audio.SetActive(false);
		audio.SetActive(true);
		Run("click ButtonRate", "wait 0.3");
		Assert.Equal(1, Printed().Split('\n').Count(l => l.StartsWith("Audio: play sound_button")));

		// Escape with the rate window open closes the window and keeps the game scene; the Menu
		// key shows more games, and a second Escape returns to the menu.
		Run("click BtnClose", "click ButtonStart", "wait 1", "send GameLogic showRateWindow", "key Escape");
		Assert.Equal("game", Player.Scene);
		Assert.False(Get<RateView>("RateView").IsActive);
		Run("key Menu");
		Assert.Contains("Ads: ShowMoreGames", Printed());
		Run("key Escape");
		Assert.Equal("menu", Player.Scene);
	}

	[Fact]
	public void TheRateWindowOpensByItselfAfterFourMinutes()
	{
		RateView rate = Get<RateView>("RateView");
		// At 238 seconds the window is still closed; by 240, four minutes, it is open.
		Run("wait 238");
		Assert.False(rate.IsActive);
		Run("wait 2");
		Assert.True(rate.IsActive);
	}

	[Fact]
	public void MessengerHelperClearsTheListenersAtTheEnd()
	{
		// After shutdown a button-click broadcast logs nothing, so no listener remains.
		Player.Shutdown();
		Printed();
		Messenger.Broadcast(GameEvents.BUTTON_CLICK);
		Assert.Equal("", Printed());
	}
}
