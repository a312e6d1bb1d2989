/*
 * Checks the level-selection screens against seeded progress. The first class starts with records
 * for levels 1 to 3 of stage 1 and level 1 of stage 2, and checks stage browsing, the locked fifth
 * stage, button sprites, star counts and the level info panel. StageLabelTests varies which stages
 * are open, and CheatTests uses option-panel cheats to fill stage 2 and add game time. Records are
 * keyed by stage digit and level number, so "21" is stage 2 level 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : SceneTest
{
	/// <summary>
	/// Each argument is a key and its record. Level 13 has an opened record with no stars, and
	/// level 14 has none, so it stays locked.
	/// </summary>
	public LevelSelectionTests() : base("11=3 100 2 1", "12=1 50 2 1", "13=0 0 1 1", "21=2 10 2 2") { }

	/// <summary>
	/// Walks a slash path: the first part is found in the scene and each later part is a child
	/// found by name, so "1/2/starTwo" is the child starTwo of button 2 under panel 1. A missing
	/// sprite gives null.
	/// </summary>
	string Sprite(string path)
	{
		Transform t = scene.Find(path.Split('/')[0]).transform;
		foreach (string part in path.Split('/')[1..]) t = Child(t, part);
		return t.GetComponent<Image>().sprite?.name;
	}

	/// <summary>
	/// Gives the first direct child with that name, or null when none matches.
	/// </summary>
	static Transform Child(Transform parent, string name)
	{
		foreach (Transform child in parent)
			if (child.name == name) return child;
		return null;
	}

	void OpenLevelSelection()
	{
		Run("press ButtonOpenChooseMode", "press ButtonLevelSelectionAtMenu");
	}

	[Fact]
	public void StagesAreBrowsedAndStageFiveIsShutWithTheTotalStars()
	{
		OpenLevelSelection();
		Assert.Equal(PanelStateManager.PanelState.LevelSelect, PanelStateManager.Instance.CurrentPanelState);
		Assert.Equal(0, scene.Find("Stage1").transform.localPosition.x);
		Assert.Equal("Aşama 1", TextOf("StageOneText"));
		// Five presses of next-stage end on stage 5 at x 0, with stage 4 moved to 5000, so a press
		// past the last stage leaves it in place.
		for (int i = 0; i < 5; i++) Run("press ButtonNextLevelStage");
		Assert.Equal(0, scene.Find("Stage5").transform.localPosition.x);
		Assert.Equal(5000, scene.Find("Stage4").transform.localPosition.x);
		Assert.False(Shown("5"));
		Assert.True(Shown("LockStagePanel"));
		// Stage 5 hides its level panel and shows a lock naming the player's total, 6 stars from
		// the seeded records.
		Assert.Equal("Promosyon koduyla açılır. Yıldızların: 6", TextOf("stageFiveStarCount"));
		Run("press ButtonBackLevelStage");
		Assert.Equal(0, scene.Find("Stage4").transform.localPosition.x);
		Run("press ButtonBackChooseModeAtLevelSelectionPanel");
		Assert.True(Shown("chooseModePanel"));
		Assert.False(Shown("levelSelectionPanel"));
		Run("press ButtonLevelSelectionAtMenu", "press ButtonBackChooseModeAtLevelSelectionPanel", "press ButtonBackMainMenuAtChooseMode", "wait 0.2");
		Assert.True(Shown("mainMenuPanel"));
		Assert.Equal(3, scene.Find("optionsIcons").transform.childCount);
	}

	[Fact]
	public void LevelButtonsShowTheirSavedStateAndStars()
	{
		OpenLevelSelection();
		Assert.Equal("playedLevelButton", Sprite("1/1"));
		// Level 11 has 3 stars and level 12 has one, so their star images fill from the first.
		Assert.Equal(new[] { "star", "star", "star" }, new[] { Sprite("1/1/starOne"), Sprite("1/1/starTwo"), Sprite("1/1/starThree") });
		Assert.Equal(new[] { "star", "starSlot", "starSlot" }, new[] { Sprite("1/2/starOne"), Sprite("1/2/starTwo"), Sprite("1/2/starThree") });
		Assert.Equal("openLevelButton", Sprite("1/3"));
		// Children are counted from 0, so GetChild(2) is level 3 and GetChild(3) is level 4. Child
		// 4 of a level button is shown only on the locked one, which also hides children 0 and 1.
		Assert.False(scene.Find("1").transform.GetChild(2).GetChild(4).gameObject.activeSelf);
		Assert.Equal("lockLevelButton", Sprite("1/4"));
		Transform locked = scene.Find("1").transform.GetChild(3);
		Assert.True(locked.GetChild(4).gameObject.activeSelf);
		Assert.False(locked.GetChild(0).gameObject.activeSelf);
		Assert.False(locked.GetChild(1).gameObject.activeSelf);
		// The stage sums are 3 + 1 + 0 = 4 for stage 1 and 2 for stage 2. Reopening the screen
		// leaves TotalStar at 6 rather than adding the stars again.
		Assert.Equal("4/30", TextOf("stageOneStarCount"));
		Assert.Equal("2/30", TextOf("stageTwoStarCount"));
		Assert.Equal(6, PlayerInformation.Instance.TotalStar);
		Run("press ButtonBackChooseModeAtLevelSelectionPanel", "press ButtonLevelSelectionAtMenu");
		Assert.Equal(6, PlayerInformation.Instance.TotalStar);
	}

	[Fact]
	public void LevelInfoShowsTheTitleAndGoalsAndLockedLevelsDoNothing()
	{
		OpenLevelSelection();
		// Tapping a locked level opens nothing. Level 1 of stage 2 is level 11 overall, with goals
		// of 4, 6 and 8 words, and opening it sets the category state to stage 2.
		Run("tap 1/4");
		Assert.False(Shown("levelInfoPanel"));
		Run("press ButtonNextLevelStage", "tap 2/1");
		Assert.True(Shown("levelInfoPanel"));
		Assert.Equal("Bölüm 11", TextOf("levelInfoTxt"));
		Assert.Equal(new[] { "4 kelime tamamla", "6 kelime tamamla", "8 kelime tamamla" }, new[] { TextOf("questOneText"), TextOf("questTwoText"), TextOf("questThreeText") });
		Assert.Equal(GameStateManager.CategoryStates.Stage2, GameStateManager.Instance.CurrentCategoryState);
		Run("press ButtonBackLevelSelectionAtLevelInfoPanel");
		Assert.False(Shown("levelInfoPanel"));
		Assert.Equal(PanelStateManager.PanelState.LevelSelect, PanelStateManager.Instance.CurrentPanelState);
	}
}

public class StageLabelTests : SceneTest
{
	[Theory]
	[InlineData(0, "0/30", "Açmak için 1. aşamayı bitir", "Açmak için 2. aşamayı bitir", "Açmak için 3. aşamayı bitir")]
	[InlineData(2, "0/30", "0/30", "Açmak için 2. aşamayı bitir", "Açmak için 3. aşamayı bitir")]
	[InlineData(3, "0/30", "0/30", "0/30", "Açmak için 3. aşamayı bitir")]
	[InlineData(4, "0/30", "0/30", "0/30", "0/30")]
	public void StageLabelsShowStarsUpToTheOpenStages(int openStages, params string[] labels)
	{
		// A stage is opened by giving its first level (key n + "1") an opened record. With
		// openStages 2, stages 1 and 2 show 0/30 and each later label asks to finish the stage
		// before it. Stage 1 shows its count even with no record.
		for (int stage = 1; stage <= openStages; stage++) PlayerPrefs.SetString(stage + "1", "0 0 1 " + stage);
		Run("press ButtonOpenChooseMode", "press ButtonLevelSelectionAtMenu");
		Assert.Equal(labels, new[] { TextOf("stageOneStarCount"), TextOf("stageTwoStarCount"), TextOf("stageThreeStarCount"), TextOf("stageFourStarCount") });
	}

	[Fact]
	public void StarSumsCountEachLevelOfTheStage()
	{
		// hasStars adds the first field over a stage's levels, including level 10 under key "310":
		// 3 + 2 + 1 = 6 for stage 3, 3 for stage 4 and 0 for a stage with no records.
		PlayerPrefs.SetString("31", "3 0 2 3");
		PlayerPrefs.SetString("35", "2 0 2 3");
		PlayerPrefs.SetString("310", "1 0 2 3");
		PlayerPrefs.SetString("41", "3 0 2 4");
		Assert.Equal(6, NextLevel.Instance.hasStars(3));
		Assert.Equal(3, NextLevel.Instance.hasStars(4));
		Assert.Equal(0, NextLevel.Instance.hasStars(2));
	}
}

public class CheatTests : SceneTest
{
	[Fact]
	public void CheatsPlayStagesOneAndTwoAndAddTime()
	{
		// OpenAllLevels has no shown button while options are open, so the press only reports
		// that. ButtonFenroria then stores 3-star records for stage 2, giving 30/30 while stage 3
		// stays locked.
		Run("tap transientButtonOptions", "press OpenAllLevels");
		Assert.Contains("no shown button calls OpenAllLevels", output.ToString());
		Run("press ButtonFenroria");
		Assert.Equal("3 0 2 2", PlayerPrefs.GetString("210"));
		Run("press ButtonBackToMainMenuFromOptionMenu", "press ButtonOpenChooseMode", "press ButtonLevelSelectionAtMenu");
		Assert.Equal("30/30", TextOf("stageTwoStarCount"));
		Assert.Equal("Açmak için 2. aşamayı bitir", TextOf("stageThreeStarCount"));
		Assert.Equal("playedLevelButton", scene.Find("2").transform.GetChild(9).GetComponent<Image>().sprite.name);
		Run("press ButtonNextLevelStage", "tap 2/10", "press ButtonStartLevelGameAtLevelInfoPanel", "press ButtonClickTutorial", "wait 1.1");
		float left = GameManager.Instance.GameTime;
		// Give20Sec adds 20 seconds to the remaining time; the check accepts up to a tenth of a
		// second below the exact sum.
		Run("press Give20Sec");
		Assert.InRange(GameManager.Instance.GameTime, left + 19.9f, left + 20);
	}
}
