/*
 * Checks what the start shows: the loading panel before the first wait, then the main menu in
 * Turkish by default, or in the saved language when saves are given. Unloading the scene must also
 * remove the localization handler.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void StartShowsTheMainMenuInTheDefaultLanguage()
	{
		Assert.False(Shown("loadingPanel"));
		Assert.True(Shown("mainMenuPanel"));
		Assert.False(Shown("potraitGameScreenPanel"));
		Assert.Equal("appNameTR", scene.Find("appNameImage").GetComponent<Image>().sprite.name);
		Assert.True(Shown("busPromotionButton"));
		Assert.Equal(3, scene.Find("optionsIcons").transform.childCount);
		Assert.Equal(4, scene.Find("pluginsIcons").transform.childCount);
		Assert.Equal(PanelStateManager.PanelState.MainMenu, PanelStateManager.Instance.CurrentPanelState);
	}

	[Fact]
	public void LoadingShowsFirst()
	{
		// Clearing the engine and building a new scene without waiting captures the very first
		// frame.
		Engine.Clear();
		string shown = new Player(Scene.Build()).Show();
		Assert.Contains("loadingPanel", shown);
		Assert.DoesNotContain("mainMenuPanel", shown);
		Assert.DoesNotContain("potraitGameScreenPanel", shown);
	}

	[Fact]
	public void UnloadingTheSceneDropsItsLanguageHandler()
	{
		Engine.Clear();
		// The static event must be null after clearing, which shows the scene unsubscribed on
		// unload.
		Assert.Null(typeof(Localization).GetField("OnLocalizeChanged", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
	}
}

public class SavedLanguageStartTests : SceneTest
{
	/// <summary>
	/// These saves are written before the scene loads, so the start reads them.
	/// </summary>
	public SavedLanguageStartTests() : base("gameLanguage=English", "stageFiveOpen=1") { }

	[Fact]
	public void StartUsesTheSavedLanguageAndHidesThePromotionOnceStageFiveIsOpen()
	{
		Assert.Equal("appNameEN", scene.Find("appNameImage").GetComponent<Image>().sprite.name);
		Assert.Equal("Play >", scene.Find("play").transform.GetChild(0).GetComponent<Text>().text);
		Assert.False(Shown("busPromotionButton"));
	}
}
