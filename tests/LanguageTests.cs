/*
 * Checks localisation and fitting to the screen: the menu caption and share subject follow the
 * chosen language, unknown languages are ignored, and ToggleLanguage cycles English, French and
 * Spanish every three seconds once told to. In the game scene captions, windows and the items
 * scroll view scale to the language, screen size and density. BitmapTests covers pixel reads with
 * edge clamping and a byte buffer.
 */
using System;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : GameTest
{
	static string Caption() => Get<Text>("Caption").text;

	[Fact]
	public void TheLanguageButtonSwitchesTheMenuToFrenchWithItsColour()
	{
		Assert.Equal("Your colour: Red", Caption());
		Run("click LanguageButton");
		Assert.Equal("Ta couleur : Rouge", Caption());
		Assert.Equal("Mon nouveau look dans ", L10N.Instance.EmailSubj);
	}

	[Fact]
	public void AnUnknownLanguageLeavesTheLanguageAsItWas()
	{
		// German is not offered, so the language stays English; the underscore form then selects
		// Spanish directly.
		Run("send tk2dLanguage SetLanguage German");
		Assert.Equal("English", LocalizationManager.CurrentLanguage);
		Run("send tk2dLanguage SetLanguage_Spanish");
		Assert.Equal("Tu color: Rojo", Caption());
	}

	[Fact]
	public void ToggleLanguageWalksTheLanguagesEveryThreeSecondsOnlyWhenAsked()
	{
		// Just past one period without the test message nothing changes; the message switches at
		// once to French, then each further three seconds advances one language and wraps back to
		// English.
		Run("wait 3.1");
		Assert.Equal("English", LocalizationManager.CurrentLanguage);
		Run("send ToggleLanguage test");
		Assert.Equal("French", LocalizationManager.CurrentLanguage);
		Run("wait 3");
		Assert.Equal("Spanish", LocalizationManager.CurrentLanguage);
		Run("wait 3");
		Assert.Equal("English", LocalizationManager.CurrentLanguage);
	}

	[Fact]
	public void TheLogoFadesInAndTheBackgroundLetsClicksThrough()
	{
		// The logo starts fully transparent and is opaque 0.4 seconds later, and the click on the
		// background is logged as passing the pointer through.
		Assert.Equal(0, Get<SpriteRenderer>("Logo").color.a);
		Run("wait 0.4", "click Background");
		Assert.Equal(1, Get<SpriteRenderer>("Logo").color.a);
		Assert.Contains("click: Background lets the pointer through", Printed());
	}
}

public class ScreenTests : GameTest
{
	public ScreenTests() : base("game") { }

	public override void Dispose()
	{
		// LANG is cleared after each test so a French system language set by one test does not
		// carry into the next.
		Environment.SetEnvironmentVariable("LANG", null);
		base.Dispose();
	}

	[Fact]
	public void UnderFrenchTheLongCaptionShrinksToItsButton()
	{
		Run("wait 0.1");
		Assert.Equal(Vector3.one, Obj("Caption").transform.localScale);
		// Here the system language follows LANG, so a French locale makes
		// Application.systemLanguage French within the same test.
		Environment.SetEnvironmentVariable("LANG", "fr_FR.UTF-8");
		Assert.Equal(SystemLanguage.French, Application.systemLanguage);
		Run("wait 0.1");
		Assert.Equal(0.3125f, Obj("Caption").transform.localScale.x, 4);
	}

	[Fact]
	public void ASmallDenseScreenShrinksTheWindowAndTheScreenshotView()
	{
		// At 720 pixels high and 320 dpi the rate window shrinks to 0.7 while the screenshot view
		// stays full size; at 800 by 480 the window stays full size and the view shrinks by 480 /
		// 720, about 0.667.
		Screen.height = 720;
		Screen.dpi = 320;
		Host.Start("game");
		Run("send GameLogic showRateWindow", "wait 0.1");
		Assert.Equal(0.7f, Obj("Window").transform.localScale.x, 4);
		Assert.Equal(Vector3.one, Obj("ScreenShotView").transform.localScale);

		Screen.width = 800;
		Screen.height = 480;
		Host.Start("game");
		Run("send GameLogic showRateWindow", "wait 0.1");
		Assert.Equal(Vector3.one, Obj("Window").transform.localScale);
		Assert.Equal(480 / 720f, Obj("ScreenShotView").transform.localScale.x, 4);
	}

	[Fact]
	public void DraggingTheItemsPanelPastItsEndStopsAtTheOverscrollLimit()
	{
		Run("wait 1", "drag ItemsScrollView 1200 200 1200 900");
		ScrollRect items = Get<ScrollRect>("ItemsScrollView");
		// The limit is 100 units of overscroll as a fraction of the content height; just after the
		// drag the position sits below zero, between that limit and half of it, and one second
		// later it is back at 0.
		float limit = 100f / items.content.sizeDelta.y;
		Assert.InRange(items.verticalNormalizedPosition, -limit - 0.001f, -0.5f * limit);
		Run("wait 1");
		Assert.Equal(0, items.verticalNormalizedPosition, 3);
	}
}

public class BitmapTests
{
	[Fact]
	public void BitmapDataReadsRowsBottomUpAndClampsAtTheEdges()
	{
		var texture = new Texture2D(4, 4);
		texture.SetPixel(3, 1, Color.black);
		texture.SetPixel(0, 0, Color.clear);
		var bitmap = new BitmapData(texture);
		// Coordinates clamp into the 4 by 4 texture: (5, 1) reads (3, 1), (-1, -3) reads (0, 0),
		// and (3, 9) reads the unset pixel (3, 3), white here.
		Assert.Equal(Color.black, bitmap.getPixelColor(5, 1));
		Assert.Equal(Color.clear, bitmap.getPixelColor(-1, -3));
		Assert.Equal(Color.white, bitmap.getPixelColor(3, 9));

		var bytes = new ByteArray();
		foreach (byte b in new byte[] { 7, 0, 255 }) bytes.writeByte(b);
		Assert.Equal(new byte[] { 7, 0, 255 }, bytes.GetAllBytes());
	}
}
