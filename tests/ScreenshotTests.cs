/*
 * Takes screenshots from background mode: the constructor starts the game from the menu and
 * presses the shot button, then tests check the flash, the preview's fit and fade, the saved JPEG,
 * sharing through an Android send intent, the network check on more games and the ways the view
 * closes. Files saved during a test are found in the log and deleted when it ends.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenshotTests : GameTest
{
	readonly ShareScreenShot view;

	public ScreenshotTests()
	{
		// From the menu, whose language source gives the share texts.
		Run("click ButtonStart", "wait 3");
		view = Get<ShareScreenShot>("ScreenShotView");
		Run("click BtnChangeBG", "wait 0.5", "click BtnTakeShot");
	}

	/// <summary>The files that this test's shots saved, in order.</summary>
	string[] Saved() => Log.ToString().Split('\n').Where(l => l.StartsWith("ScreenshotManager: saved ")).Select(l => l.Substring(25).Trim()).ToArray();

	public override void Dispose()
	{
		// Saved cuts the 25 characters of "ScreenshotManager: saved " off each matching log line
		// to leave the path; deleting those files keeps shots from piling up across runs.
		foreach (string file in Saved()) File.Delete(file);
		base.Dispose();
	}

	[Fact]
	public void TheShotFlashesShowsThePreviewAndSavesAJpegThatShareSends()
	{
		Assert.True(view.IsActive);
		Assert.Contains("Audio: play sound_screenshot at volume 1", Printed());
		Assert.NotNull(Obj("Splash"));
		Run("wait 1.5");
		Assert.Null(Obj("Splash"));
		// Once the flash is gone the tint stays at alpha 0.4, and the 1280-pixel preview is scaled
		// by 911 / 1280 and fully opaque.
		Assert.Equal(0.4f, Get<Image>("Tint").color.a, 3);
		Assert.Equal(Vector3.zero, Obj("ScreenshotContent").transform.localPosition);
		Assert.Equal(0, Obj("ScreenshotContent").transform.eulerAngles.z, 3);
		Image preview = Get<Image>("ImgContent");
		Assert.Equal(1280, preview.sprite.texture.width);
		Assert.Equal(911 / 1280f, preview.transform.localScale.x, 4);
		Assert.Equal(1, preview.color.a, 3);

		// Only the JPEG header is read, to check the file is 1280 by 720.
		var jpeg = StbImageSharp.ImageInfo.FromStream(new MemoryStream(File.ReadAllBytes(Saved().Last()))).Value;
		Assert.Equal((1280, 720), (jpeg.Width, jpeg.Height));

		// A second shot saves and shares once.
		Run("click BtnClose", "click BtnClose", "click BtnTakeShot", "wait 1.5");
		// The first BtnClose hides the view and the second closes the rate window that hiding
		// opens, so the next shot is the second file.
		Assert.Equal(2, Saved().Length);
		Printed();
		Run("click BtnShare", "wait 0.3");
		string intent = Printed().Split('\n').Single(l => l.StartsWith("startActivity"));
		Assert.Contains("action=android.intent.action.SEND", intent);
		Assert.Contains("SUBJECT=My new look in Candy Makeup Game", intent);
		// The intent streams the newest saved file, the one from the second shot.
		Assert.Contains("STREAM=file://" + Saved().Last(), intent);
	}

	[Fact]
	public void MoreGamesAsksForTheNetworkAndTellsThePlayerWhenItIsOff()
	{
		Run("wait 1.5", "click BtnMoreGames", "wait 0.3");
		Assert.Contains("Ads: ShowMoreGames", Printed());
		// With no network the button shows a toast instead of calling the ad.
		Application.internetReachability = NetworkReachability.NotReachable;
		Run("click BtnMoreGames", "wait 0.3");
		string printed = Printed();
		Assert.Contains("Toast: " + Utilities.NO_NETWORK_MESSAGE, printed);
		Assert.DoesNotContain("ShowMoreGames", printed);
	}

	[Fact]
	public void CloseBackAndEscapeHideTheViewAndOpenTheRateWindow()
	{
		RateView rate = Get<RateView>("RateView");
		Run("wait 1.5", "click BtnClose");
		Assert.False(view.IsActive);
		Assert.Null(Obj("ScreenshotContent"));
		Assert.True(rate.IsActive);

		// BtnBack and Escape also hide the view, and Escape keeps the game scene.
		Run("click BtnClose", "click BtnTakeShot", "wait 1.5", "click BtnBack", "wait 0.3");
		Assert.False(view.IsActive);
		Run("click BtnClose", "click BtnTakeShot", "wait 1.5", "key Escape");
		Assert.False(view.IsActive);
		Assert.Equal("game", Player.Scene);
	}

	[Fact]
	public void ASavedFileLoadsIntoThePreview()
	{
		Run("wait 1.5");
		// Loading the last saved file replaces the preview; its blue channel matches the camera's
		// background to one decimal place.
		view.setImgSprite(Saved().Last(), 1280, 720);
		Run("wait 0.7");
		Image preview = Get<Image>("ImgContent");
		Assert.Equal((1280, 720), (preview.sprite.texture.width, preview.sprite.texture.height));
		Color pixel = preview.sprite.texture.GetPixel(10, 10), sky = Camera.main.backgroundColor;
		Assert.Equal(sky.b, pixel.b, 1);
		Assert.Equal(1, preview.color.a, 3);
	}
}
