/*
 * Routes UI button and toggle events to the game's singleton managers. Each public method plays a
 * sound, switches a panel or game state, or writes a preference. Awake caches the manager
 * singletons once, and most handlers then use those cached fields, so handlers rely on Awake
 * having run first. The game mode set here (Level, SinglePlayer or MultiPlayer) decides later
 * branches, such as which help texts, next-level action or game-over path apply. First-run flags
 * in ObscuredPrefs send the first start of each mode to the Tutorial state instead of the Start
 * state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GooglePlayGames;
using CodeStage.AntiCheat.ObscuredTypes;

public class ButtonManager : MonoBehaviour {
    /// <summary>
    /// Cached singleton, filled by the first read of Instance.
    /// </summary>
    private static ButtonManager instance;
    private GameStateManager gameStateMan;
    private InGameManager inGameManager;
    private GameManager gameMan;
    private ControllerAnim contAnim;
    private SoundManager soundMan;
    private UIManager UIMan;
    private OptionsMenu optionsMenu;
    private LevelInfoProperty levelInfoPro;
    private PanelStateManager panelStateMng;

    /// <summary>
    /// Lazy lookup: returns the cached component, else the first ButtonManager found in the scene,
    /// else a new GameObject named ButtonManager with the component added, so each read returns a
    /// component.
    /// </summary>
    internal static ButtonManager Instance {
        get {
            if (instance != null) return instance;
            instance = FindObjectOfType(typeof(ButtonManager)) as ButtonManager;
            if (instance != null)
                return instance;
            GameObject obj = new GameObject("ButtonManager");
            instance = obj.AddComponent<ButtonManager>();
            return instance;
        }
    }

    /// <summary>
    /// Caches every manager through its Instance property once, so the handlers below can use the
    /// fields without repeating the lookups.
    /// </summary>
    void Awake() {
        gameStateMan = GameStateManager.Instance;
        inGameManager = InGameManager.Instance;
        gameMan = GameManager.Instance;
        contAnim = ControllerAnim.Instance;
        soundMan = SoundManager.Instance;
        UIMan = UIManager.Instance;
        optionsMenu = OptionsMenu.Instance;
        levelInfoPro = LevelInfoProperty.Instance;
        panelStateMng = PanelStateManager.Instance;
    }

    public void ButtonLevelSelectionAtMenu() {
        // Clears the player's star total first, then sets the panel state and opens the panel; the
        // current category is stored as its enum name string, and the mode is switched to Level
        // last.
        PlayerInformation.Instance.ClearTotalStars ();
        panelStateMng.CurrentPanelState = PanelStateManager.PanelState.LevelSelect;
        soundMan.SoundSinglePlayer();
        UIMan.OpenLevelSelectionPanel(); 
        LevelProperties.currentCategoryState = gameStateMan.CurrentCategoryState.ToString();
        gameStateMan.CurrentGameMode = GameStateManager.GameMode.Level;
    }
    public void ButtonLevelInfoAtLevelSelection() {
        panelStateMng.CurrentPanelState = PanelStateManager.PanelState.LevelInfo;
        soundMan.SoundButtonClick();
        // CreatLevelInformation runs before the panel is opened and Initialize runs only after it
        // is shown; keep this order when changing the sequence.
        levelInfoPro.CreatLevelInformation();
        UIMan.OpenLevelInfoPanel();
        levelInfoPro.Initialize();
    }
    public void ButtonStartLevelGameAtLevelInfoPanel() {
        soundMan.SoundSinglePlayer();
        // Any value other than 1, including an unset key, takes the else branch, which stores 1,
        // saves, and enters Tutorial; from then on, every call hides the info panel and enters
        // Start. The first-run branch neither hides the panel nor plays the ready sound.
        if (ObscuredPrefs.GetInt("firstTimeLevel") == 1) {
            UIManager.Instance.LevelInfoPanel.SetActive(false);
            soundMan.SoundReady();
            gameStateMan.SetGameStateTo(GameStateManager.GameState.Start);
        }
        else {
            ObscuredPrefs.SetInt("firstTimeLevel", 1);
            ObscuredPrefs.Save();
            gameStateMan.SetGameStateTo(GameStateManager.GameState.Tutorial);
        }
    }
    public void ButtonClickTutorial() {
        Debug.Log("ClickTutorial");
        // Re-enters the matching start method. Because that method already stored its first-run
        // flag as 1, this second call takes the Start branch. In MultiPlayer the route goes
        // through ButtonStartAtMenu, which resets the mode to SinglePlayer.
        if (gameStateMan.CurrentGameMode == GameStateManager.GameMode.SinglePlayer || gameStateMan.CurrentGameMode == GameStateManager.GameMode.MultiPlayer)
            ButtonStartAtMenu();
        else if (gameStateMan.CurrentGameMode == GameStateManager.GameMode.Level)
            ButtonStartLevelGameAtLevelInfoPanel();
    }
    public void ButtonStartAtMenu() {//Endless
        soundMan.SoundSinglePlayer();
        gameStateMan.CurrentGameMode = GameStateManager.GameMode.SinglePlayer;
        // Same first-run rule as the level start, keyed by firstTimeEndless; here the mode is
        // forced to SinglePlayer before the flag is checked.
        if (ObscuredPrefs.GetInt("firstTimeEndless") == 1) {
            gameStateMan.SetGameStateTo(GameStateManager.GameState.Start);
            soundMan.SoundReady();
        }
        else {
            ObscuredPrefs.SetInt("firstTimeEndless", 1);
            ObscuredPrefs.Save();
            gameStateMan.SetGameStateTo(GameStateManager.GameState.Tutorial);           
        }
    }
    public void ButtonStartNextPeer() {
        soundMan.SoundButtonClick();
        gameStateMan.SetGameStateTo(GameStateManager.GameState.Start);
        contAnim.StartMainMenuButtonsMoveOut();
        contAnim.StartHudScreen();
        contAnim.StartHUdMenuCloseMenu();
        Debug.Log("StartButtonu");
    }
    public void ButtonMultiplayerAtMenu() {
        contAnim.StartMainMenuButtonsMoveOut();
        gameStateMan.CurrentGameMode = GameStateManager.GameMode.MultiPlayer;
        Debug.Log("Current Mode " + gameStateMan.CurrentGameMode.ToString());
    }
    public void ButtonRateUsAtMenu() {
        soundMan.SoundButtonClick();
        UIMan.RateUsPanel.SetActive(true);
    }
    public void ButtonRateUsRate() {
        soundMan.SoundButtonClick();
        // Opens the store page at the fixed market URI; the rate-us panel stays open.
        Application.OpenURL("market://details?id=com.qualerel.wordrain");

    }
    public void ButtonRateUsLater() {
        soundMan.SoundButtonClick();
        UIMan.RateUsPanel.SetActive(false);

    }
    public void ButtonOptionsAtMenu() {
        soundMan.SoundButtonClick();
        gameStateMan.SetGameStateTo(GameStateManager.GameState.Options);
    }
    public void ButtonOpenLeaderBoard() {
        Debug.Log("Opening LeaderBoard");
        LeaderboardSystem.Instance.ShowLeaderboard();
    }
    public void ButtonOpenAchievement() {
        PlayGamesPlatform.Instance.ShowAchievementsUI();
    }
    public void ButtonResumeAtGameTimePanel() {
        soundMan.SoundButtonClick();
        gameMan.ShowVideAdmob();
    }
    public void ButtonGameOverAtGameTimePanel() {
        soundMan.SoundButtonClick();
        // Level mode returns to the stage panel; SinglePlayer and MultiPlayer both end the game
        // through the FinishGame state.
        if (gameStateMan.CurrentGameMode == GameStateManager.GameMode.Level)
            gameMan.GoStagePanel();

        else
            gameStateMan.SetGameStateTo(GameStateManager.GameState.FinishGame);


    }
    public void ButtonAreYouSureYes() {
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }
    public void ButtonAreYouSureNo() {
        UIMan.AreYouSurePanel.SetActive(false);
    }

    public void ButtonTryAgainAtGameOverPanel() {
        soundMan.SoundButtonClick();
        gameStateMan.SetGameStateTo(GameStateManager.GameState.Restart);
        contAnim.StartHudScreenFromTryAgain();
        UIMan.YouWinPanel.SetActive(false);
    }
    public void ButtonBackToMainMenu() {
        soundMan.SoundButtonClick();
        gameStateMan.SetGameStateTo(GameStateManager.GameState.MainMenu);
    }
    public void ButtonBackToMainMenuFromOptionMenu() {
        // Does nothing while the main menu panel is already active, so a repeated press does not
        // set MainMenu again.
        if (UIManager.Instance.MainMenuPanel.activeInHierarchy) return;
        UIMan.OptionsPanel.SetActive(false);
        gameStateMan.SetGameStateTo(GameStateManager.GameState.MainMenu);
    }

    public void ButtonPauseMenuInGame() {
        soundMan.SoundButtonClick();
        gameStateMan.SetGameStateTo(GameStateManager.GameState.Pause);
    }
    public void ButtonResumeMenuInGame() {
        soundMan.SoundButtonClick();
        gameStateMan.SetGameStateTo(GameStateManager.GameState.Resume);
    }
    public void ButtonSoundMute() {
        // Only an exact volume of 1.0 counts as on; any other value, such as 0.5, is set back to
        // 1.0 and shows the music-on sprite.
        if (AudioListener.volume == 1.0f) {
            AudioListener.volume = 0.0f;
            UIMan.ButtonSoundInGamePanel.GetComponent<Image>().sprite = soundMan.musicOff;
            // The options-panel sound button may be absent and is checked for null; the in-game
            // button is used without a check.
            if (UIMan.ButtonSoundOptionsPanel != null)
                UIMan.ButtonSoundOptionsPanel.GetComponent<Image>().sprite = soundMan.musicOff;
        }
        else {
            AudioListener.volume = 1.0f;
            UIMan.ButtonSoundInGamePanel.GetComponent<Image>().sprite = soundMan.musicOn;
            if (UIMan.ButtonSoundOptionsPanel != null)
                UIMan.ButtonSoundOptionsPanel.GetComponent<Image>().sprite = soundMan.musicOn;
        }
        Debug.Log("Audio : " + AudioListener.volume);
    }
    public void ButtonLeaveGameInGame() {
        inGameManager.ClearInGame();

    }

    public void ButtonTutorial() {
        soundMan.SoundButtonClick();
        UIMan.OpenTutorialPanel();
        Debug.Log(" Call 911 ");
    }
    public void ButtonCloseTutorial() {
        Debug.Log("Close");
        soundMan.SoundReady();
        UIMan.CloseTutorialPanel();
    }

    public void ButtonOpenMiniPanel() {
        soundMan.SoundButtonClick();
        OptionsGenerator.Instance.GenerateOptions();
    }

    public void ButtonOpenHelp() {
        soundMan.SoundButtonClick();
        panelStateMng.CurrentPanelState = PanelStateManager.PanelState.Help;
        // Every mode other than Level, including MultiPlayer, gets the endless-mode help texts.
        if (GameStateManager.Instance.CurrentGameMode != GameStateManager.GameMode.Level) {
            UIMan.TrueHelpText.text = Localization.Localize("ID_TutorialTrueEnd");
            UIMan.FalseHelpText.text = Localization.Localize("ID_TutorialFalseEnd");
            UIMan.MainHelpText.text = Localization.Localize("ID_TutorialCompleteEnd");
        }
        else {
            UIMan.TrueHelpText.text = Localization.Localize("ID_TutorialTrueLvl");
            UIMan.FalseHelpText.text = Localization.Localize("ID_TutorialFalseLvl");
            UIMan.MainHelpText.text = Localization.Localize("ID_TutorialCompleteLvl");
        }
        // A time scale of 0 freezes time-scaled updates and animation while help is shown;
        // ButtonCloseHelp sets it back to 1.
        Time.timeScale = 0f;
        UIMan.HelpPanel.SetActive(true);

    }

    public void ButtonCloseHelp() {
        soundMan.SoundButtonClick();
        // Sets the panel state to MainMenu whichever panel state was active before help opened.
        panelStateMng.CurrentPanelState = PanelStateManager.PanelState.MainMenu;
        UIMan.HelpPanel.SetActive(false);
        Time.timeScale = 1f;
    }

    public void ButtonNextLevel() {
        // Level starts the next level and SinglePlayer shows the video ad; in MultiPlayer the
        // button does nothing.
        if (gameStateMan.CurrentGameMode == GameStateManager.GameMode.Level)
            gameMan.StartNextLevel();
        else if (gameStateMan.CurrentGameMode == GameStateManager.GameMode.SinglePlayer) {
            gameMan.ShowVideAdmob();
        }
    }
    public void VideoInfoToggle() {
        // Written with plain PlayerPrefs, not ObscuredPrefs, so it must be read back through
        // PlayerPrefs.
        PlayerPrefs.SetInt("videoInfo", 1);
        PlayerPrefs.Save();
    }

    public void ButtonPluginsGenerator() {
        soundMan.SoundButtonClick();
        PluginsGenerator.Instance.GeneratePlugings();
    }


    /// <summary>
    /// The mehtod of opening choose panel. We clear the UI.
    /// </summary>
    public void ButtonOpenChooseMode() {
        // Generated options and plugins are cleared before all panels close and the choose-mode
        // panel opens.
        OptionsGenerator.Instance.ClearOptions();
        PluginsGenerator.Instance.ClearPlugins();
        UIMan.CloseAllPanel();
        soundMan.SoundButtonClick();
        panelStateMng.CurrentPanelState = PanelStateManager.PanelState.ChooseMode;
        UIMan.OpenChooseModePanel();

    }
    public void ButtonChangeSoundOptionPanel() {
        // An unset key defaults to 1, so the first press turns sound off. The click sound plays
        // only in the turn-on branch, after SoundOn.
        if (ObscuredPrefs.GetInt("gameSound", 1) == 1)
            Options.Instance.SoundOff();
        else {
            Options.Instance.SoundOn();
            soundMan.SoundButtonClick();
        }
    }

    public void ButtonChangeMusicOptionPanel() {
        if (ObscuredPrefs.GetInt("gameMusic", 1) == 1)
            Options.Instance.MusicOff();
        else
            Options.Instance.MusicOn();
    }

    public void ButtonChangeLanguageOptionPanel() {
        soundMan.SoundButtonClick();
        // Only an exact match on "Turkish" switches to English; any other current language
        // switches to Turkish.
        if (Localization.instance.currentLanguage == "Turkish")
            Options.Instance.LanguageEnglish();
        else
            Options.Instance.LanguageTurkish();

    }
    public void ButtonBackLevelStage() {
        soundMan.SoundButtonClick();
        StageController.Instance.BackStage();
    }
    public void ButtonNextLevelStage() {
        soundMan.SoundButtonClick();
        StageController.Instance.NextStage();
    }
    public void ButtonBackChooseModeAtLevelSelectionPanel() {
        soundMan.SoundButtonClick();
        UIMan.BackChooseModeAtLevelSelectionP();
    }
    public void ButtonBackMainMenuAtChooseMode() {
        soundMan.SoundButtonClick();
        GameStateManager.Instance.SetGameStateTo(GameStateManager.GameState.MainMenu);
    }
    public void ButtonBackLevelSelectionAtLevelInfoPanel() {
        soundMan.SoundButtonClick();
        UIMan.BackLevelSelectionAtLevelInfoPanel();
    }

    public void ButtonHelpEndlessMode() {
        UIMan.MainHelpText.text = Localization.Localize("ID_TutorialCompleteEnd");
        UIMan.TrueHelpText.text = Localization.Localize("ID_TutorialTrueEnd");
        UIMan.FalseHelpText.text = Localization.Localize("ID_TutorialFalseEnd");
    }
    public void ButtonHelpLevelMode() {
        UIMan.TrueHelpText.text = Localization.Localize("ID_TutorialTrueLvl");
        UIMan.FalseHelpText.text = Localization.Localize("ID_TutorialFalseLvl");
        UIMan.MainHelpText.text = Localization.Localize("ID_TutorialCompleteLvl");
    }

    public void OpenAllLevels() {
        // Writes 50 entries, categories 1 to 5 and levels 1 to 10. The key joins the two numbers
        // as text, for example category 2 and level 10 give key "210" with value "0 0 1 2".
        for (int category = 1; category <= 5; category++) {
            for (int level = 1; level <= 10; level++) {
                string key = category.ToString() + level.ToString();
                string value = "0 0 1 " + category.ToString();
                ObscuredPrefs.SetString(key, value);
            }
        }
    }

    public void ButtonRestarInGame() {
        gameStateMan.InGameRestart();

    }
    public void ButtonCashPlay() {
    }
    public void ToggleVibration() {
        // The first on-event after Options.OptionsStarted is set only clears that flag; later
        // on-events vibrate. The preference is written in both branches without calling Save.
        if (Options.Instance.vibration.isOn) {
            ObscuredPrefs.SetInt("gameVibration", 1);
            if (Options.OptionsStarted) {
                Options.OptionsStarted = false;
            }
            else {
                Handheld.Vibrate();

            }
        }
        else {
            ObscuredPrefs.SetInt("gameVibration", 0);
        }

    }

    public void ButtonCashPlayAtGameOver() {
        gameStateMan.SetGameStateTo(GameStateManager.GameState.FinishGame);
    }
    #region Cheats
    public void Give20Sec() {
        // Adds 20 to GameManager.GameTime directly.
        gameMan.GameTime += 20;
    }
    public void ButtonFenroria() {
        // Uses the same key format as OpenAllLevels, so it overwrites keys "11" to "110" and "21"
        // to "210" with values such as "3 0 2 1", then saves.
        for (int categor = 1; categor <= 2; categor++) {
            for (int level = 1; level <= 10; level++) {
                string key = categor.ToString() + level.ToString();
                string value = "3 0 2 " + categor.ToString();
                ObscuredPrefs.SetString(key, value);
            }
        }
        ObscuredPrefs.Save();
    }
    #endregion
    #region BusPromotion
    public void ButtonClosePromote() {
        UIMan.busPromotionPanel.gameObject.SetActive(false);
    }
    public void ButtonBusPromotionGet() {
        UIMan.busPromotionInfoPopUp.gameObject.SetActive(false);
    }
    public void ButtonDefaultPromotionCodeGet() {
        // Generated plugins and options are cleared before the promotion panel is shown.
        PluginsGenerator.Instance.ClearPlugins();
        OptionsGenerator.Instance.ClearOptions();
        UIMan.busPromotionPanel.gameObject.SetActive(true);
    }
    public void ButtonCompareCodes() {
        gameMan.PromotionCodeEqulas();
    }

    #endregion
}
