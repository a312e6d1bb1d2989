/*
 * Drives the main menu, options panel and promotion code popup through Player commands, then
 * checks the scene, the saved PlayerPrefs and the console output. Each class inherits SceneTest,
 * so every test starts from a freshly built scene on empty saves, already at the main menu, with
 * console writes captured in output. Commands such as press, tap, wait, key, type, toggle and
 * console run in the order given. The waits give panel animations time to finish before the
 * hierarchy is inspected.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : SceneTest
{
	[Fact]
	public void MiniIconGroupsCloseAndOpen()
	{
		// The first press empties the options group after 0.4 seconds, and a second press restores
		// its three icons, so the same button toggles the group.
		Run("press ButtonOpenMiniPanel", "wait 0.4");
		Assert.Equal(0, scene.Find("optionsIcons").transform.childCount);
		Run("press ButtonOpenMiniPanel", "wait 0.2");
		Assert.Equal(3, scene.Find("optionsIcons").transform.childCount);
		// The plugins group behaves the same way, and its transient buttons are tapped only after
		// it has been reopened.
		Run("press ButtonPluginsGenerator", "wait 0.4");
		Assert.Equal(0, scene.Find("pluginsIcons").transform.childCount);
		Run("press ButtonPluginsGenerator", "wait 0.2");
		Run("tap transientButtonLeaderboard", "tap transientButtonAchievement");
		// Service calls are checked only through the lines they write to the captured console
		// output.
		Assert.Contains("[Play Games] leaderboard <LEADERBOARD_HIGHS_ID>", output.ToString());
		Assert.Contains("[Play Games] achievements", output.ToString());
	}

	[Fact]
	public void RateUsOpensRatesAndCloses()
	{
		Run("tap transientButtonRateUs");
		Assert.True(Shown("rateUsPanel"));
		Run("press ButtonRateUsRate");
		// Rating is checked by the logged open request, and the panel stays shown until Later is
		// pressed.
		Assert.Contains("[Application] open market://details?id=com.qualerel.wordrain", output.ToString());
		Run("press ButtonRateUsLater");
		Assert.False(Shown("rateUsPanel"));
	}

	[Fact]
	public void HelpFreezesTimeAndShowsTheTextsOfTheMode()
	{
		Run("tap transientButtonHelp");
		Assert.True(Shown("helpPanel"));
		// A time scale of 0 while help is shown is what pauses frame-based updates; closing help
		// must restore it to 1.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Yanlış harf 5 puan götürür ve komboyu bozar.", TextOf("falseHelpText"));
		Run("press ButtonHelpLevelMode");
		Assert.Equal("Tamamlanan kelimelerin her hedefi bir yıldız verir.", TextOf("trueHelpText"));
		Run("press ButtonHelpEndlessMode");
		Assert.Equal("Doğru harf kaybolur; biten kelime puan ve kombo getirir.", TextOf("trueHelpText"));
		Run("press ButtonCloseHelp");
		Assert.False(Shown("helpPanel"));
		Assert.Equal(1, Time.timeScale);
		// Escape must close help just like the close button, restore the time scale and leave the
		// panel state at MainMenu.
		Run("tap transientButtonHelp", "key Escape");
		Assert.False(Shown("helpPanel"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(PanelStateManager.PanelState.MainMenu, PanelStateManager.Instance.CurrentPanelState);
	}

	[Fact]
	public void HelpInGameFreezesTheClockAndTheBackKeyReturnsToTheGame()
	{
		// Without this flag, starting goes to the tutorial, as BackKeyInEachPanel shows, so
		// setting it lets the test reach the HUD.
		PlayerPrefs.SetInt("firstTimeEndless", 1);
		// The 1.1 second wait lets the game begin counting before help is opened.
		Run("press ButtonOpenChooseMode", "press ButtonStartAtMenu", "wait 1.1", "press ButtonOpenHelp");
		float left = GameManager.Instance.GameTime;
		Run("wait 1");
		// The clock must not move during a full second with help open.
		Assert.Equal(left, GameManager.Instance.GameTime);
		Run("key Escape", "wait 1");
		// GameTime counts down, so a smaller value proves the clock resumed after Escape returned
		// to the HUD.
		Assert.True(GameManager.Instance.GameTime < left);
		Assert.Equal(PanelStateManager.PanelState.HudPanel, PanelStateManager.Instance.CurrentPanelState);
	}

	[Fact]
	public void BackKeyAsksBeforeQuitting()
	{
		Run("key Escape");
		Assert.True(Shown("areYouSurePanel"));
		Run("press ButtonAreYouSureNo");
		Assert.False(Shown("areYouSurePanel"));
		Assert.False(Application.quitRequested);
		Run("key Escape", "press ButtonAreYouSureYes");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void BackKeyInEachPanel()
	{
		// Each Escape below goes back exactly one level: level info, then level select, then
		// choose mode, then the main menu.
		Run("press ButtonOpenChooseMode", "press ButtonLevelSelectionAtMenu", "tap 1/1");
		Run("key Escape");
		Assert.False(Shown("levelInfoPanel"));
		Assert.Equal(PanelStateManager.PanelState.LevelSelect, PanelStateManager.Instance.CurrentPanelState);
		Run("key Escape");
		Assert.True(Shown("chooseModePanel"));
		Run("key Escape", "wait 0.2");
		Assert.True(Shown("mainMenuPanel"));
		Run("tap transientButtonOptions", "key Escape");
		Assert.True(Shown("mainMenuPanel"));
		Assert.False(Shown("optionsPanel"));
		// Escape during a first start must not leave the tutorial, since the firstTimeEndless flag
		// is unset here.
		Run("press ButtonOpenChooseMode", "press ButtonStartAtMenu", "key Escape");
		Assert.True(Shown("tutorialPanel"));
		Assert.Equal(PanelStateManager.PanelState.Tutorial, PanelStateManager.Instance.CurrentPanelState);
	}

	[Fact]
	public void ConsoleShowsAndHidesTheFps()
	{
		Run("console FPSOPEN 1");
		Assert.True(Shown("fpsShow"));
		Run("console FPSOPEN 0");
		Assert.False(Shown("fpsShow"));
		// The malformed argument and the unknown command must not log engine errors, which Dispose
		// asserts, and the unknown command must be reported on the console.
		Run("console FPSOPEN x", "console NOPE");
		Assert.Contains("[Console] unknown command: NOPE", output.ToString());
	}

	[Fact]
	public void CloudsDriftLeftAndComeBackWhenShownAgain()
	{
		Transform cloud = scene.Find("cloud").transform;
		float x = cloud.position.x;
		Run("wait 1");
		// One second of drift moves the cloud 20 units left, compared to one decimal place.
		Assert.Equal(x - 20, cloud.position.x, 1);
		Run("press ButtonOpenChooseMode", "press ButtonBackMainMenuAtChooseMode");
		// Returning to the main menu places the cloud back between 199 and 200, whatever its drift
		// was.
		Assert.InRange(cloud.position.x, 199, 200);
	}
}

public class OptionsTests : SceneTest
{
	[Fact]
	public void SwitchesAreSavedAndTheLanguageChanges()
	{
		Run("tap transientButtonOptions", "wait 0.1");
		Assert.True(Shown("optionsPanel"));
		// All three switches are turned off in one run, and each saves 0 under its own key, whose
		// default is 1.
		Run("press ButtonChangeSoundOptionPanel", "press ButtonChangeMusicOptionPanel", "toggle");
		Assert.Equal(0, PlayerPrefs.GetInt("gameSound", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("gameMusic", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("gameVibration", 1));
		Assert.Equal("switchbtnOff", scene.Find("soundSwitchBtn").GetComponent<Image>().sprite.name);
		// The off state is also shown by the knob sitting at x = -40.
		Assert.Equal(-40, scene.Find("soundSwitchBtn").transform.localPosition.x);
		Run("toggle");
		// Switching vibration back on sends a vibrate call.
		Assert.Contains("[Handheld] vibrate", output.ToString());
		Run("press ButtonChangeLanguageOptionPanel");
		Assert.Equal("languageEN", scene.Find("languageImage").GetComponent<Image>().sprite.name);
		Assert.Equal("appNameEN", scene.Find("appNameImage").GetComponent<Image>().sprite.name);
		// A second press turns sound back on, so the switches alternate rather than only turning
		// off.
		Run("press ButtonChangeSoundOptionPanel");
		Assert.Equal(1, PlayerPrefs.GetInt("gameSound"));
		Run("press ButtonBackToMainMenuFromOptionMenu", "wait 0.2");
		Assert.True(Shown("mainMenuPanel"));
		Assert.Equal(3, scene.Find("optionsIcons").transform.childCount);
	}

	[Fact]
	public void PanelButtonsAreCreatedOnceAndActOnTheFirstTap()
	{
		// Reopening the panel must not add buttons, so three children remain after two openings.
		Run("tap transientButtonOptions", "wait 0.1", "press ButtonBackToMainMenuFromOptionMenu", "wait 0.2", "tap transientButtonOptions");
		Transform buttons = scene.Find("optionButton").transform;
		Assert.Equal(3, buttons.childCount);
		// UIManager holds the very button that was created, not a copy, so taps reach the live
		// object.
		Assert.Same(buttons.GetChild(0).GetComponent<Button>(), UIManager.Instance.ButtonSoundOptionsPanel);
		Run("tap transientButtonSound");
		// A single tap already mutes the listener.
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("musicOff", buttons.GetChild(0).GetComponent<Image>().sprite.name);
		Run("tap transientButtonMusic");
		Assert.Equal(0, scene.Find("themeMusic").GetComponent<AudioSource>().volume);
		Assert.Equal("themeMusicOff", buttons.GetChild(2).GetComponent<Image>().sprite.name);
		Run("tap transientButtonLanguage");
		// The language button switches the localization to English and relocalizes the panel
		// title.
		Assert.Equal("English", Localization.instance.currentLanguage);
		Assert.Equal("ENG", buttons.GetChild(1).GetComponent<Image>().sprite.name);
		Assert.Equal("OPTIONS", scene.Find("title").transform.GetChild(0).GetComponent<Text>().text);
	}

	[Fact]
	public void InGameMuteLeavesTheMusicButtonAlone()
	{
		Run("tap transientButtonOptions", "wait 0.1", "press ButtonBackToMainMenuFromOptionMenu", "wait 0.1");
		PlayerPrefs.SetInt("firstTimeEndless", 1);
		// Muting from inside the game changes only the sound button's sprite; the music button
		// keeps its on sprite.
		Run("press ButtonOpenChooseMode", "press ButtonStartAtMenu", "press ButtonSoundMute");
		Transform buttons = scene.Find("optionButton").transform;
		Assert.Equal("musicOff", buttons.GetChild(0).GetComponent<Image>().sprite.name);
		Assert.Equal("themeMusicOn", buttons.GetChild(2).GetComponent<Image>().sprite.name);
	}
}

public class PromotionTests : SceneTest
{
	[Fact]
	public void CodesAreRefusedAndStageFiveStaysShut()
	{
		// With no registered codes, any typed code is refused and the popup shows the wrong-code
		// sprite and text.
		Run("press ButtonDefaultPromotionCodeGet", "type SOMECODE", "press ButtonCompareCodes");
		Assert.True(Shown("busPromotionTrueFalseInfoPopUp"));
		Assert.Equal("promoteWrongSprite", scene.Find("promoteCompaleKeysImage").GetComponent<Image>().sprite.name);
		Assert.Equal("Yanlış kod", TextOf("promoteText"));
		Assert.Contains("[Promotion server] code refused", output.ToString());
		// Blank input gets the same wrong-code text and leaves stage five locked.
		Run("type   ", "press ButtonCompareCodes");
		Assert.Equal("Yanlış kod", TextOf("promoteText"));
		Assert.Equal(0, PlayerPrefs.GetInt("stageFiveOpen"));
		Run("press ButtonClosePromote");
		Assert.False(Shown("busPromotionPanel"));
	}

	[Fact]
	public void AnAcceptedCodeOpensStageFive()
	{
		Services.PromotionCodeServer.Register("TEST-ONLY");
		// The code is typed with spaces around it and is still accepted.
		Run("press ButtonDefaultPromotionCodeGet", "type  TEST-ONLY ", "press ButtonCompareCodes");
		Assert.Equal("promoteTrueSprite", scene.Find("promoteCompaleKeysImage").GetComponent<Image>().sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("stageFiveOpen"));
		Run("press ButtonClosePromote", "press ButtonOpenChooseMode", "press ButtonLevelSelectionAtMenu");
		// Opening stage five also writes this save value.
		Assert.Equal("0 0 1 5", Save("51"));
		Assert.True(Shown("5"));
		// Stage five's view is shown without its lock.
		Assert.False(Shown("lockedView"));
	}
}
