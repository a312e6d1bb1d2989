/*
 * Drives whole games through the scene host that SceneTest supplies, then checks shown panels,
 * texts, sprites, the GameManager counters and the saved level records. Run takes commands:
 * "press" names the handler that a shown button calls, "tap" a scene object, "wait" seconds of
 * game time and "key" a key press. Level tests reach a level through the menus and endless tests
 * start from the choose-mode panel. The last group covers rival mode, pausing, muting and leaving.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelGameTests : SceneTest
{
	/// <summary>
	/// Reaches a level's info panel from the main menu. The digit before the slash sets how many
	/// times next-stage is pressed, so "4/10" presses it three times, and the tap names the stage
	/// panel and level button. Only a one-digit stage works, since just the first character is
	/// read.
	/// </summary>
	void OpenLevel(string stageAndLevel)
	{
		Run("press ButtonOpenChooseMode", "press ButtonLevelSelectionAtMenu");
		for (int stage = 1; stage < stageAndLevel[0] - '0'; stage++) Run("press ButtonNextLevelStage");
		Run("tap " + stageAndLevel);
	}

	void StartLevel(string stageAndLevel)
	{
		// Setting firstTimeLevel lets the start go straight to play, without the tutorial panel
		// that the first test has to dismiss. The 1.1-second wait is the same pause that test
		// leaves before it finds IsPlaying true.
		PlayerPrefs.SetInt("firstTimeLevel", 1);
		OpenLevel(stageAndLevel);
		Run("press ButtonStartLevelGameAtLevelInfoPanel", "wait 1.1");
	}

	/// <summary>Types this many falling words, a second apart.</summary>
	void TypeWords(int count)
	{
		for (int word = 0; word < count; word++)
		{
			TypeWord();
			Run("wait 1");
		}
	}

	[Fact]
	public void LevelIsPlayedToItsResultsAndOpensTheNextLevel()
	{
		OpenLevel("1/1");
		// Without firstTimeLevel set, starting the level first shows the tutorial, and play begins
		// only after it is dismissed and the start delay passes.
		Run("press ButtonStartLevelGameAtLevelInfoPanel");
		Assert.True(Shown("tutorialPanel"));
		Run("press ButtonClickTutorial", "wait 1.1");
		Assert.True(GameManager.Instance.IsPlaying);
		TypeWords(3);
		// Three typed words meet all three goals of level 1. The score of 360 is 60 for the first
		// word, 120 for the second and 180 for the third, the same climb that the wrong-tap test
		// checks.
		Assert.True(Shown("youWinPanel"));
		Assert.Equal("3", TextOf("starCountText"));
		Assert.Equal("starImage", scene.Find("starSlot3").GetComponent<Image>().sprite.name);
		Assert.Equal("Kazandın!", TextOf("youWinText"));
		Assert.Equal("Bölüm 1", TextOf("levelInfoAtGameOverForLevelText"));
		Assert.False(Shown("levelGameOverText"));
		Assert.True(Shown("newRecord"));
		// Save reads a level's stored record, keyed by stage digit and level number ("11" is stage
		// 1 level 1). The record holds stars, score, a field that is 2 on played levels and 1 on
		// levels only opened, and the stage. Winning level 1 also writes the opened record of
		// level 2.
		Assert.Equal("3 360 2 1", Save("11"));
		Assert.Equal("0 0 1 1", Save("12"));

		Run("press ButtonNextLevel", "wait 1.1");
		Assert.Equal("Bölüm 2", TextOf("levelText"));
		Assert.Equal("slotImage", scene.Find("starSlot1").GetComponent<Image>().sprite.name);
		Assert.Equal(GameStateManager.LevelStates.Two, GameStateManager.Instance.CurrentLevelState);
		// With no word typed, forty seconds run level 2 out of time, which gives no stars, the
		// game-over title, no record and a disabled next-level button, and leaves level 2's opened
		// record unchanged.
		Run("wait 40");
		Assert.Equal("0", TextOf("starCountText"));
		Assert.Equal("Oyun bitti", TextOf("gameoverText"));
		Assert.Equal("Bölüm 2", TextOf("levelInfoAtGameOverForLevelText"));
		Assert.False(Shown("newRecord"));
		Assert.False(scene.Find("buttonNextLevel").GetComponent<Button>().interactable);
		Assert.Equal("0 0 1 1", Save("12"));

		Run("press ButtonGameOverAtGameTimePanel");
		Assert.True(Shown("levelSelectionPanel"));
		Assert.False(Shown("potraitGameScreenPanel"));
		// Leaving from the game-over panel returns to level selection, where level 1's button now
		// shows as played and stage 1 counts its 3 of 30 stars.
		Assert.Equal("playedLevelButton", scene.Find("1").transform.GetChild(0).GetComponent<Image>().sprite.name);
		Assert.Equal("3/30", TextOf("stageOneStarCount"));
	}

	[Fact]
	public void StarsFollowTheGoalsAndTheLastWordFinishes()
	{
		StartLevel("1/1");
		// One word fills the first goal marker and the first star slot at once, before the level
		// ends.
		TypeWord();
		Assert.Equal("fullStar", scene.Find("marker1").GetComponent<Image>().sprite.name);
		Assert.Equal("starImage", scene.Find("starSlot1").GetComponent<Image>().sprite.name);
		Run("wait 1");
		// The word left untyped for ten seconds is replaced by another, and losing it does not end
		// the level. The next typed word then finishes it with 2 stars and 60 + 120 = 180 points.
		string lost = CurrentWord();
		Run("wait 10");
		Assert.NotEqual(lost, CurrentWord());
		Assert.False(Shown("youWinPanel"));
		TypeWord();
		Run("wait 0.1");
		Assert.True(Shown("youWinPanel"));
		Assert.Equal("2", TextOf("starCountText"));
		Assert.Equal("2 180 2 1", Save("11"));
	}

	[Fact]
	public void AfterAnEndlessTimeOutALevelShowsEmptySlotsAndWinsWithNoVideoLabel()
	{
		PlayerPrefs.SetInt("firstTimeEndless", 1);
		Run("press ButtonOpenChooseMode", "press ButtonStartAtMenu", "wait 1.1");
		// Endless mode shows no star slots. After it times out and the player goes back, a level
		// started next still shows its empty slots, and its win offers the green next-level button
		// with no continue label.
		Assert.False(Shown("starSlot1"));
		Run("wait 62");
		Assert.True(Shown("resumeImage"));
		Run("press ButtonBackToMainMenu", "wait 0.5");
		StartLevel("1/1");
		Assert.True(Shown("starSlot3"));
		Assert.Equal("slotImage", scene.Find("starSlot3").GetComponent<Image>().sprite.name);
		TypeWords(3);
		Assert.Equal("buttonNextLevelGreenButton", scene.Find("buttonNextLevel").GetComponent<Image>().sprite.name);
		Assert.False(Shown("resumeImage"));
	}

	[Fact]
	public void LevelTenOpensTheNextStageAndTheBestResultIsKept()
	{
		// The stored record already has 3 stars and 999 points, so the later 1-star result must
		// not replace it. Finishing level 10 of stage 1 opens stage 2 level 1 as "0 0 1 2".
		PlayerPrefs.SetString("110", "3 999 2 1");
		StartLevel("1/10");
		TypeWords(3);
		Run("wait 30");
		Assert.Equal("1", TextOf("starCountText"));
		Assert.Equal("3 999 2 1", Save("110"));
		Assert.Equal("0 0 1 2", Save("21"));
	}

	[Fact]
	public void StageFourLevelTenNeverOpensStageFive()
	{
		// Winning the tenth level of stage 4 updates its own record but opens no stage 5 level,
		// and the next-level button stays disabled.
		PlayerPrefs.SetString("410", "0 0 1 4");
		StartLevel("4/10");
		TypeWords(5);
		Run("wait 60");
		Assert.Equal("Kazandın!", TextOf("youWinText"));
		Assert.Equal("1", Save("410").Split(' ')[0]);
		Assert.Null(Save("51"));
		Assert.False(scene.Find("buttonNextLevel").GetComponent<Button>().interactable);
	}
}

public class EndlessGameTests : SceneTest
{
	[Fact]
	public void EndlessRunsToItsTimeOutWithOneContinue()
	{
		Run("press ButtonOpenChooseMode", "press ButtonStartAtMenu");
		Assert.True(Shown("tutorialPanel"));
		Run("press ButtonClickTutorial", "wait 1.1");
		Assert.Equal("Seviye 1", TextOf("levelText"));
		// Three words lift endless mode to level 2 and 360 points (60 + 120 + 180), which become
		// the new best score when the round times out within the 62-second wait.
		for (int word = 0; word < 3; word++) TypeWord();
		Assert.Equal(2, InGameManager.Instance.GameLevel);
		Assert.Equal("Seviye 2", TextOf("levelUpText"));
		Run("wait 1.3");
		Assert.True(GameManager.Instance.IsPlaying);
		Run("wait 62");
		Assert.True(Shown("youWinPanel"));
		Assert.Equal("360", TextOf("scoreFinalText"));
		Assert.Equal("En iyi puan 360", TextOf("bestScoreFinalText"));
		Assert.Equal("Seviye: 2", TextOf("levelGameOverText"));
		Assert.False(Shown("levelInfoAtGameOverForLevelText"));
		Assert.True(Shown("newRecord"));
		Assert.Equal(360, PlayerPrefs.GetInt("bestScore"));
		Assert.Equal("buttonWatchVideo", scene.Find("buttonNextLevel").GetComponent<Image>().sprite.name);

		// In endless mode the next-level button offers one rewarded video. Watching it resumes
		// play with 20 seconds, and the second time-out shows that no continue is left and
		// disables the button.
		Run("press ButtonNextLevel");
		Assert.Contains("[Ads] rewarded video played", output.ToString());
		Assert.False(Shown("youWinPanel"));
		Assert.True(GameManager.Instance.IsPlaying);
		// The precision argument 1 compares GameTime to 20 at one decimal place.
		Assert.Equal(20, GameManager.Instance.GameTime, 1);
		Run("wait 21");
		Assert.True(Shown("youWinPanel"));
		Assert.False(Shown("newRecord"));
		Assert.Equal("Devam hakkın kalmadı", scene.Find("resumeImage").transform.GetChild(0).GetComponent<Text>().text);
		Assert.False(scene.Find("buttonNextLevel").GetComponent<Button>().interactable);
	}

	[Fact]
	public void WrongTapCostsFivePointsAndBreaksTheCombo()
	{
		PlayerPrefs.SetInt("firstTimeEndless", 1);
		Run("press ButtonOpenChooseMode", "press ButtonStartAtMenu", "wait 1.1");
		TypeWord();
		Assert.Equal(60, GameManager.Instance.MyScore);
		TypeWord();
		Assert.Equal(180, GameManager.Instance.MyScore);
		Assert.Equal("+120", TextOf("wordPointText"));
		Assert.True(Shown("comboCountText"));
		string word = CurrentWord();
		// Tapping the word's last letter is wrong unless that letter is also its first, which is
		// why the score check is guarded. The 5-point loss also resets the combo, so the next word
		// earns 60 again (175 + 60 = 235).
		Run("tap Word/" + word[word.Length - 1]);
		if (word[0] != word[word.Length - 1]) Assert.Equal(175, GameManager.Instance.MyScore);
		Assert.Equal("Puan: 175", TextOf("scoreText"));
		TypeWord();
		Assert.Equal(235, GameManager.Instance.MyScore);
	}

	[Fact]
	public void TheLastFiveSecondsTickAndTheTimeOutStopsThem()
	{
		PlayerPrefs.SetInt("firstTimeEndless", 1);
		Run("press ButtonOpenChooseMode", "press ButtonStartAtMenu", "wait 1");
		// The waits total 55, 57 and 62 seconds from the start. The last-five-seconds flag and
		// tick sound are off at 55, on at 57 and off again after the time-out, when the counter
		// reads " 0" with its leading space.
		Animator timer = scene.Find("gameTime").GetComponent<Animator>();
		Run("wait 54");
		Assert.False(timer.GetBool("Last5Sec"));
		Run("wait 2");
		Assert.True(timer.GetBool("Last5Sec"));
		Assert.True(scene.Find("timeSlider").GetComponent<AudioSource>().isPlaying);
		Run("wait 5");
		Assert.False(timer.GetBool("Last5Sec"));
		Assert.False(scene.Find("timeSlider").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(" 0", TextOf("gameTimeText"));
	}

	[Fact]
	public void TheTimerPanelGoesDownBeforeItClimbs()
	{
		PlayerPrefs.SetInt("firstTimeEndless", 1);
		Run("press ButtonOpenChooseMode", "press ButtonStartAtMenu", "wait 1");
		RectTransform timer = (RectTransform)scene.Find("timer").transform;
		// Only bounds are checked, a tenth of a second and three seconds into the movement, so any
		// path passes that is below 150 early and above 100 later.
		TimerController.Instance.StartMovementAnimation(50, 100);
		Run("wait 0.1");
		Assert.True(timer.anchoredPosition.y < 150);
		Run("wait 3");
		Assert.True(timer.anchoredPosition.y > 100);
	}
}

public class RivalAndInGameTests : SceneTest
{
	[Fact]
	public void RivalGameIsNotPausedByTheBackKey()
	{
		Run("press ButtonOpenChooseMode", "press ButtonMultiplayerAtMenu", "wait 1.1");
		Assert.Equal(GameStateManager.GameMode.MultiPlayer, GameStateManager.Instance.CurrentGameMode);
		Assert.True(GameManager.Instance.IsPlaying);
		// Escape in multiplayer neither opens the pause panel nor stops time. The 61-second round
		// then ends with no continue offer and a disabled next-level button.
		Run("key Escape");
		Assert.False(Shown("pauseHUDPanel"));
		Assert.Equal(1, Time.timeScale);
		Run("wait 61");
		Assert.True(Shown("youWinPanel"));
		Assert.False(Shown("resumeImage"));
		Assert.False(scene.Find("buttonNextLevel").GetComponent<Button>().interactable);
	}

	[Fact]
	public void PauseResumeRestartMuteAndLeave()
	{
		PlayerPrefs.SetInt("firstTimeEndless", 1);
		Run("press ButtonOpenChooseMode", "press ButtonStartAtMenu", "wait 1.1");
		TypeWord();
		Run("press ButtonPauseMenuInGame");
		Assert.True(Shown("panelPause"));
		// Pausing sets Time.timeScale to 0, so two seconds of host time leave GameTime unchanged.
		Assert.Equal(0, Time.timeScale);
		float left = GameManager.Instance.GameTime;
		Run("wait 2");
		Assert.Equal(left, GameManager.Instance.GameTime);
		Run("press ButtonResumeMenuInGame");
		Assert.False(Shown("pauseHUDPanel"));
		Assert.Equal(1, Time.timeScale);
		Run("key Escape");
		Assert.True(Shown("panelPause"));
		// A second Escape while paused does not resume play but ends the game, showing the results
		// panel with the pause panel closed.
		Run("key Escape");
		Assert.True(Shown("youWinPanel"));
		Assert.False(Shown("pauseHUDPanel"));
		Run("press ButtonTryAgainAtGameOverPanel", "wait 1.1");
		Assert.Equal(0, GameManager.Instance.MyScore);
		Assert.True(GameManager.Instance.IsPlaying);

		Run("press ButtonSoundMute");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("musicOff", scene.Find("buttonSoundInGamePanel").GetComponent<Image>().sprite.name);
		Run("press ButtonSoundMute");
		Assert.Equal(1, AudioListener.volume);

		// Restart from the pause menu closes it and restores time scale 1. Leaving removes the
		// falling Word object along with the game screen.
		Run("press ButtonPauseMenuInGame", "press ButtonRestarInGame");
		Assert.False(Shown("pauseHUDPanel"));
		Assert.Equal(1, Time.timeScale);
		Run("press ButtonPauseMenuInGame", "press ButtonLeaveGameInGame", "wait 0.5");
		Assert.True(Shown("mainMenuPanel"));
		Assert.False(Shown("potraitGameScreenPanel"));
		Assert.False(GameManager.Instance.IsPlaying);
		Assert.Null(scene.Find("Word"));
	}
}
