/*
 * Checks the screensaver's startup through Context, covering settings, texts, connection and a
 * shuffled scene list. It also checks the scene sequence Program.Main runs, and how runtime is
 * saved and reloaded across starts. The remaining tests cover the timing of SC's scene change and
 * fade, GameData's scene order and GUICtl's overlay. The last two compare CSV and INI connection
 * loading and test Localizer lookups. Several tests reuse NewStart from SceneTest to begin Context
 * again without clearing the data folder.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Crosstales.Enums;
using Crosstales.Lab.Screensaver;
using Crosstales.Models;
using Crosstales.Utilities;
using UnityEngine;
using Xunit;

public class ScreensaverTests : SceneTest
{
	[Fact]
	public void StartLoadsSettingsTextsAndConnectionAndShufflesTheScenes()
	{
		// Adding Context starts it; with an empty data folder both stored times read as 0.
		new GameObject("Context").AddComponent<Context>();

		Assert.Equal(0f, Context.Config.GetValueAsFloat(Config.KEY_PLAYTIME));
		Assert.Equal(0f, Context.Config.GetValueAsFloat(Config.KEY_RUNTIME));
		Assert.Equal("Hello", Context.I18n.GetText("hi"));
		Assert.Equal("18443", Context.NetworkConfig.GetValue(NetworkConfig.KEY_REST_PORT));
		// Sorting the shuffled list and comparing it with every enum value shows each scene
		// appears exactly once.
		Assert.Equal(Enum.GetValues<Scene>(), Context.Data.Scenes.OrderBy(scene => scene));
	}

	[Fact]
	public void ScreensaverLoadsTheScenesInTheirOrderWithTheFaderClosed()
	{
		Program.Main(new[] { "screensaver" });

		// Multiline makes ^ and $ match per line; alpha 1 means each scene loaded while fully
		// covered.
		MatchCollection loads = Regex.Matches(Output, "^Loaded (\\w+), fader alpha 1$", RegexOptions.Multiline);
		Assert.Equal(Context.Data.Scenes.Select(scene => scene.ToString()), loads.Select(load => load.Groups[1].Value));
	}

	[Fact]
	public void RuntimeIsSavedOnQuitAndTheNextStartGoesOnFromIt()
	{
		Program.Main(new[] { "screensaver" });
		Config saved = new Config();
		saved.Load();

		// A whole run adds more than 105 seconds of runtime.
		Assert.True(Context.Data.Runtime > 105f);
		Assert.Equal(Context.Data.Runtime, saved.GetValueAsFloat(Config.KEY_RUNTIME));

		// Context is reset but the data folder is kept, so the new start reads the file written on
		// quit.
		NewStart();
		new GameObject("Context").AddComponent<Context>();
		Assert.Equal(saved.GetValueAsFloat(Config.KEY_RUNTIME), Context.Data.Runtime);
		// Only the first start found no saved settings.
		Assert.Single(Regex.Matches(Output, "Using standard values"));
	}

	[Fact]
	public void SCLoadsTheNextSceneOnceItsDurationHasPassed()
	{
		GameObject screensaver = new GameObject("Screensaver");
		screensaver.AddComponent<Context>();
		SC sc = screensaver.AddComponent<SC>();
		// One frame runs Start and sets Time.deltaTime.
		Host.Frame();
		// With deltaTime d, elapsed time starts 1.5d short of the duration: after one Update it is
		// 0.5d short, so no load; the second passes it, and the third checks no second load
		// follows.
		sc.ElapsedTime = sc.SplashDuration - 1.5f * Time.deltaTime;

		screensaver.SendMessage("Update");
		Assert.DoesNotContain("Loading level", Output);
		screensaver.SendMessage("Update");
		screensaver.SendMessage("Update");
		Assert.Single(Regex.Matches(Output, "Loading level"));
		Assert.Equal(Context.Data.Scenes[0].ToString(), Application.loadedLevelName);
	}

	[Fact]
	public void FaderOpensAtStartAndClosesAsTheSceneEnds()
	{
		SC sc = new GameObject("Screensaver").AddComponent<SC>();
		GameObject fader = new GameObject("Fader");
		fader.AddComponent<GUITexture>();
		fader.AddComponent<FaderController>().SC = sc;

		Host.Frame();
		while (fader.guiTexture.color.a > 0f) Host.Frame();
		Assert.InRange(sc.ElapsedTime, sc.FadeInDuration, sc.FadeInDuration + 2 * Time.deltaTime);
		while (fader.guiTexture.color.a == 0f) Host.Frame();
		float fadeOut = sc.SplashDuration - sc.FadeOutDuration;
		Assert.InRange(sc.ElapsedTime, fadeOut, fadeOut + 2 * Time.deltaTime);
	}

	[Fact]
	public void GetSceneWrapsAfterTheLastScene()
	{
		GameData data = new GameData();

		// Four calls over three scenes: a new GameData gives Scene1 to Scene3, and the fourth
		// wraps to Scene1.
		Scene[] order = { data.GetScene(), data.GetScene(), data.GetScene(), data.GetScene() };
		Assert.Equal(new[] { Scene.Scene1, Scene.Scene2, Scene.Scene3, Scene.Scene1 }, order);
	}

	[Fact]
	public void OverlayShowsNameVersionAndTheLogoAtTheBottomRight()
	{
		GUICtl gui = new GameObject("GUI").AddComponent<GUICtl>();
		gui.Logo = new Texture { width = 100, height = 50 };

		gui.gameObject.SendMessage("OnGUI");
		Assert.Contains("Label (8, 8, 128, 20) HDR Screensaver", Output);
		Assert.Contains("Label (8, 28, 128, 20) Version: 0.8.0", Output);
		// The logo keeps an 8 pixel margin: 100 + 8 = 108 from the right and 50 + 8 = 58 from the
		// bottom.
		Assert.Contains($"Texture ({Screen.width - 108}, {Screen.height - 58}, 100, 50)", Output);
	}

	[Fact]
	public void CsvAndIniConnectionsReadTheSameKeys()
	{
		NetworkConfig ini = new NetworkConfig { DataSource = DataSource.RESOURCE, Filename = "Environment/dev_connection" };
		Configuration csv = new Configuration { DataSource = DataSource.RESOURCE, DataFormat = DataFormat.CSV, Filename = "Environment/connection" };
		ini.Load();
		csv.Load();

		// The CSV file must hold the same four entries as the INI file.
		Assert.Equal(4, csv.Entries.Count);
		Assert.Equal(ini.Entries, csv.Entries);
	}

	[Fact]
	public void LocalizerGivesTheCurrentLanguageAndAnotherOnRequest()
	{
		Localizer localizer = new Localizer { CurrentLanguage = SystemLanguage.French };
		localizer.Load();

		// Without a language argument, GetText uses CurrentLanguage.
		Assert.Equal("Bonjour", localizer.GetText("hi"));
		Assert.Equal("Hello", localizer.GetText("hi", SystemLanguage.English));
	}
}
