/*
 * Builds and switches the game's screens. It holds the panels, texts, buttons and sprites assigned
 * in the inspector and turns them on or off as the game's flow asks. Most "Open" methods first
 * call CloseAllPanel and then activate one panel. The overlay methods (choose mode, level info,
 * pause, tutorial, you win, star) activate on top of whatever is already showing. Text methods
 * read the score, time and level from GameManager and InGameManager, which Awake caches, and build
 * labels through Localization, so they need Awake to have run first. Timed steps use Invoke by
 * method name: OpenLoading hands off to GoMainMenu, and StartLevelUp hands off to StartNewSpace.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using GUIAnimator;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour 
{
	/// <summary>
	/// Backing field for Instance. It is filled lazily the first time the getter runs and is reused
	/// on every later call.
	/// </summary>
	private static UIManager instance;
	/// <summary>
	/// Awake calls GetComponent on this reference to fill rectStart, so it must be assigned in the
	/// inspector. SetWordPosition later returns its anchored y.
	/// </summary>
	[SerializeField]public RectTransform StartPosition;
	public Sprite tutorialTR;
	public Sprite tutorialENG;
	/// <summary>
	/// SetAppName picks between appNameTR and appNameEN according to the current language.
	/// </summary>
	public Sprite appNameTR;
	public Sprite appNameEN;
	[Header("LEVELS")]
	public Sprite lockLevelButton;
	public Sprite openLevelButton;
	public Sprite playedLevelButton;
	public Sprite starSlot;
	public Sprite star;
	public Sprite lockImage;

	/// <summary>
	/// ClearTimeSlider resets both slider images to white.
	/// </summary>
	public Image SliderBackground;
	public Image SliderImage;
	public Image AdMobPanel;

	/// <summary>
	/// Filled once in Awake from the other managers' singletons. The methods below read these
	/// cached copies rather than the Instance properties.
	/// </summary>
	private ControllerAnim contAnim;
	private GameManager gameManager;
	private InGameManager inGameManager;
	private RectTransform rectStart;

	[Header("IN MAIN MENU")]
	public RectTransform play;
	public RectTransform plugins;
	public RectTransform options;
	/// <summary>
	/// Promotions hides the info pop-up and the panel and shows or hides busPromotionButton each
	/// time the main menu opens.
	/// </summary>
	public RectTransform busPromotionInfoPopUp;
	public RectTransform busPromotionPanel;
    public RectTransform busPromotionButton;
	public RectTransform busPromotionTrueFalseInfoPopUp;

    public  Text promoteText;
    public InputField promoteCodeInputField;
    public Image promoteCompaleKeysImage;
    public Sprite promoteTrueSprite;
	public Sprite promoteWrongSprite;


	[Header("IN OPTIONS")]
	public RectTransform optionBackGround;

	/// <summary>
	/// Resolves the instance in three steps: the cached field, then any active UIManager found in
	/// the loaded scenes, then a new GameObject with a fresh component. A component created in the
	/// last step has none of its inspector references set, so the panel and text methods depend on
	/// a scene copy being found.
	/// </summary>
	internal static UIManager Instance
	{
		get
		{
			if (instance != null) return instance;

			// The "as" cast yields null when nothing is found, which falls through to the creation
			// step below.
			instance = FindObjectOfType(typeof(UIManager)) as UIManager;

			if (instance != null) return instance;
			
			var container = new GameObject("UIManager");
			
			instance = container.AddComponent<UIManager>();
			
			return instance;
		}
	}

	[Header("MAIN MENU")]
	[SerializeField]private PanelState currentPanelState;
	[SerializeField]private GameObject loadingPanel;
	[SerializeField]private GameObject mainMenuPanel;
	[SerializeField]private GameObject chooseModePanel;
	[SerializeField]private GameObject optionsPanel;
	[SerializeField]private GameObject levelSelectionPanel;
	[SerializeField]private GameObject levelInfoPanel;
	[SerializeField]private GameObject potraitGameScreenPanel;
	[SerializeField]private GameObject pauseHUDPanel;
	[SerializeField]private GameObject youWinPanel;
	[SerializeField]private GameObject areYouSurePanel;
	[SerializeField]private GameObject videoInfoPanel;
	[SerializeField]private Image appNameImage;
	[SerializeField]private GameObject readyObject;
	[SerializeField]private GameObject rateUsPanel;
	[SerializeField]private GameObject newRecord;
	[SerializeField]private GameObject gameTime;



	/// <summary>
	/// SetPanelStateTo is the path that also triggers a panel action; assigning this property
	/// directly only stores the value.
	/// </summary>
	internal PanelState CurrentPanelState
	{
		get
		{
			return currentPanelState;
		}

		set
		{
			currentPanelState = value;
		}
	}

	internal GameObject LoadingPanel
	{
		get
		{
			return loadingPanel;
		}

		set
		{
			loadingPanel = value;
		}
	}

	internal GameObject MainMenuPanel
	{
		get
		{
			return mainMenuPanel;
		}

		set
		{
			mainMenuPanel = value;
		}
	}

	internal GameObject ChooseModePanel
	{
		get
		{
			return chooseModePanel;
		}

		set
		{
			chooseModePanel = value;
		}
	}

	internal GameObject OptionsPanel
	{
		get
		{
			return optionsPanel;
		}

		set
		{
			optionsPanel = value;
		}
	}

	internal GameObject LevelSelectionPanel
	{
		get
		{
			return levelSelectionPanel;
		}

		set
		{
			levelSelectionPanel = value;
		}
	}

	internal GameObject LevelInfoPanel
	{
		get
		{
			return levelInfoPanel;
		}

		set
		{
			levelInfoPanel = value;
		}
	}

	internal GameObject PotraitGameScreenPanel
	{
		get
		{
			return potraitGameScreenPanel;
		}

		set
		{
			potraitGameScreenPanel = value;
		}
	}

	internal GameObject PauseHUDPanel
	{
		get
		{
			return pauseHUDPanel;
		}

		set
		{
			pauseHUDPanel = value;
		}
	}

	internal GameObject YouWinPanel
	{
		get
		{
			return youWinPanel;
		}

		set
		{
			youWinPanel = value;
		}
	}

	internal GameObject AreYouSurePanel
	{
		get
		{
			return areYouSurePanel;
		}

		set
		{
			areYouSurePanel = value;
		}
	}

	internal GameObject VideoInfoPanel
	{
		get
		{
			return videoInfoPanel;
		}

		set
		{
			videoInfoPanel = value;
		}
	}

	internal Image AppNameImage
	{
		get
		{
			return appNameImage;
		}

		set
		{
			appNameImage = value;
		}
	}

	internal GameObject ReadyObject
	{
		get
		{
			return readyObject;
		}

		set
		{
			readyObject = value;
		}
	}

	internal GameObject RateUsPanel
	{
		get
		{
			return rateUsPanel;
		}

		set
		{
			rateUsPanel = value;
		}
	}

	internal GameObject NewRecord
	{
		get
		{
			return newRecord;
		}

		set
		{
			newRecord = value;
		}
	}

	internal GameObject GameTime
	{
		get
		{
			return gameTime;
		}

		set
		{
			gameTime = value;
		}
	}

    [Header("YouWinPanel")]
    [SerializeField]private Text youWinText;
    [SerializeField]private Text scoreFinishText;
    [SerializeField]private Text starCountText;
    [SerializeField]private Text gameoverText;

    internal Text YouWinText
    {
        get
        {
            return youWinText;
        }

        set
        {
            youWinText = value;
        }
    }

    internal Text ScoreFinishText
    {
        get
        {
            return scoreFinishText;
        }

        set
        {
            scoreFinishText = value;
        }
    }

    internal Text StarCountText
    {
        get
        {
            return starCountText;
        }

        set
        {
            starCountText = value;
        }
    }

	internal Text GameoverText
	{
		get
		{
			return gameoverText;
		}

		set
		{
			gameoverText = value;
		}
	}

	[Header("PANELS")]
	[SerializeField]private GameObject starPanel;
	[SerializeField]private GameObject ignorePanel;
	[SerializeField]private GameObject tutorialPanel;
	[SerializeField]private GameObject helpPanel;
    [SerializeField]private GameObject panelCashPlay;

    internal GameObject StarPanel
	{
		get
		{
			return starPanel;
		}

		set
		{
			starPanel = value;
		}
	}

	internal GameObject IgnorePanel
	{
		get
		{
			return ignorePanel;
		}

		set
		{
			ignorePanel = value;
		}
	}

	internal GameObject TutorialPanel
	{
		get
		{
			return tutorialPanel;
		}

		set
		{
			tutorialPanel = value;
		}
	}

	internal GameObject HelpPanel
	{
		get
		{
			return helpPanel;
		}

		set
		{
			helpPanel = value;
		}
	}

    internal GameObject PanelCashPlay
    {
        get
        {
            return panelCashPlay;
        }

        set
        {
            panelCashPlay = value;
        }
    }

	[Header("BUTTON")]
	[SerializeField]private Button optionButton;
	[SerializeField]private Button helpButton;
	[SerializeField]private Button resumeGameButton;
	[SerializeField]private Button pauseButtonInGame;
	
	[Space(20)][SerializeField][Header("TEXT")]private Text pauseTime;
	[SerializeField]private Text gameTimeText;
	[SerializeField]private Text scoreText;
	[SerializeField]private Text countTimeText;
	[SerializeField]private Text scoreFinalText;
	[SerializeField]private Text bestScoreFinalText;
	[SerializeField]private Text levelInfoAtGameOverForLevelText;
	[SerializeField]private Text endGameText;
	[SerializeField]private Text levelUpText;
	[SerializeField]private Text levelInfoText;
	[SerializeField]private Text levelText;
	[SerializeField]private Text levelGameOverText;
	[SerializeField]private Text wordPointText;
	[SerializeField]private Text comboCountText;

	/// <summary>
	/// SerializeField keeps the value in the serialized data while HideInInspector stops it from
	/// being shown, so it can't be reassigned in the inspector.
	/// </summary>
	[SerializeField][HideInInspector]private Button buttonSoundOptionsPanel;

	[SerializeField]private Button buttonSoundInGamePanel;

	[Header("GAME OVER")]
	[SerializeField]private Button buttonNextLevel;
	 /// <summary>
	 /// The gray and green sprites back the two looks of buttonNextLevel that CloseNextLevelButton
	 /// and OpenNextLevelButton set. OpenVideoButton uses the watch-video sprite.
	 /// </summary>
	 [SerializeField]private  Sprite buttonNextLevelGrayButton;
	 [SerializeField]private  Sprite buttonNextLevelGreenButton;
     [SerializeField]private  Sprite buttonWatchVideo;
     [SerializeField]private Image resumeImage;

	internal Button OptionButton
	{
		get
		{
			return optionButton;
		}

		set
		{
			optionButton = value;
		}
	}

	internal Button HelpButton
	{
		get
		{
			return helpButton;
		}

		set
		{
			helpButton = value;
		}
	}

	internal Button ResumeGameButton
	{
		get
		{
			return resumeGameButton;
		}

		set
		{
			resumeGameButton = value;
		}
	}

	internal Button PauseButtonInGame
	{
		get
		{
			return pauseButtonInGame;
		}

		set
		{
			pauseButtonInGame = value;
		}
	}

	internal Text PauseTime
	{
		get
		{
			return pauseTime;
		}


		set
		{
			pauseTime = value;
		}
	}

	internal Text GameTimeText
	{
		get
		{
			return gameTimeText;
		}

		set
		{
			gameTimeText = value;
		}
	}

	internal Text ScoreText
	{
		get
		{
			return scoreText;
		}

		set
		{
			scoreText = value;
		}
	}

	internal Text CountTimeText
	{
		get
		{
			return countTimeText;
		}

		set
		{
			countTimeText = value;
		}
	}

	internal Text ScoreFinalText
	{
		get
		{
			return scoreFinalText;
		}

		set
		{
			scoreFinalText = value;
		}
	}

	internal Text BestScoreFinalText
	{
		get
		{
			return bestScoreFinalText;
		}

		set
		{
			bestScoreFinalText = value;
		}
	}

	internal Text LevelInfoAtGameOverForLevelText
	{
		get
		{
			return levelInfoAtGameOverForLevelText;
		}

		set
		{
			levelInfoAtGameOverForLevelText = value;
		}
	}

	internal Text EndGameText
	{
		get
		{
			return endGameText;
		}

		set
		{
			endGameText = value;
		}
	}

	internal Text LevelUpText
	{
		get
		{
			return levelUpText;
		}

		set
		{
			levelUpText = value;
		}
	}

	internal Text LevelInfoText
	{
		get
		{
			return levelInfoText;
		}

		set
		{
			levelInfoText = value;
		}
	}

	internal Text LevelText
	{
		get
		{
			return levelText;
		}

		set
		{
			levelText = value;
		}
	}

	internal Text LevelGameOverText
	{
		get
		{
			return levelGameOverText;
		}

		set
		{
			levelGameOverText = value;
		}
	}

	internal Text WordPointText
	{
		get
		{
			return wordPointText;
		}

		set
		{
			wordPointText = value;
		}
	}

	internal Text ComboCountText
	{
		get
		{
			return comboCountText;
		}

		set
		{
			comboCountText = value;
		}
	}

	internal Button ButtonSoundOptionsPanel
	{
		get
		{
			return buttonSoundOptionsPanel;
		}

		set
		{
			buttonSoundOptionsPanel = value;
		}
	}

	internal Button ButtonSoundInGamePanel
	{
		get
		{
			return buttonSoundInGamePanel;
		}

		set
		{
			buttonSoundInGamePanel = value;
		}
	}

	internal Button ButtonNextLevel
	{
		get
		{
			return buttonNextLevel;
		}

		set
		{
			buttonNextLevel = value;
		}
	}

	internal Sprite ButtonNextLevelGrayButton
	{
		get
		{
			return buttonNextLevelGrayButton;
		}

		set
		{
			buttonNextLevelGrayButton = value;
		}
	}

	internal Sprite ButtonNextLevelGreenButton
	{
		get
		{
			return buttonNextLevelGreenButton;
		}

		set
		{
			buttonNextLevelGreenButton = value;
		}
	}

	internal Sprite ButtonWatchVideo
	{
		get
		{
			return buttonWatchVideo;
		}

		set
		{
			buttonWatchVideo = value;
		}
	}

	internal Image ResumeImage
	{
		get
		{
			return resumeImage;
		}

		set
		{
			resumeImage = value;
		}
	}

	[SerializeField][Header("QUEST")]private Text questOneText;
	[SerializeField]private Text questTwoText;
	[SerializeField]private Text questThreeText;

	internal Text QuestOneText
	{
		get
		{
			return questOneText;
		}

		set
		{
			questOneText = value;
		}
	}

	internal Text QuestTwoText
	{
		get
		{
			return questTwoText;
		}

		set
		{
			questTwoText = value;
		}
	}

	internal Text QuestThreeText
	{
		get
		{
			return questThreeText;
		}

		set
		{
			questThreeText = value;
		}
	}

	[Header("TUTORIAL")]
	[SerializeField]private Text mainTutorialText;
	[SerializeField]private Text trueTutorialText;
	[SerializeField]private Text falseTutorialText;

	internal Text MainTutorialText
	{
		get
		{
			return mainTutorialText;
		}

		set
		{
			mainTutorialText = value;
		}
	}

	internal Text TrueTutorialText
	{
		get
		{
			return trueTutorialText;
		}

		set
		{
			trueTutorialText = value;
		}
	}

	internal Text FalseTutorialText
	{
		get
		{
			return falseTutorialText;
		}

		set
		{
			falseTutorialText = value;
		}
	}

	[Header("Help")]
	[SerializeField]private Text mainHelpText;
	[SerializeField]private Text falseHelpText;
	[SerializeField]private Text trueHelpText;

	internal Text MainHelpText
	{
		get
		{
			return mainHelpText;
		}

		set
		{
			mainHelpText = value;
		}
	}

	internal Text FalseHelpText
	{
		get
		{
			return falseHelpText;
		}

		set
		{
			falseHelpText = value;
		}
	}

	internal Text TrueHelpText
	{
		get
		{
			return trueHelpText;
		}

		set
		{
			trueHelpText = value;
		}
	}

	[SerializeField][Header("InGame")]private GameObject timeSlider;
	[SerializeField]private GameObject starSlider;

	internal GameObject TimeSlider
	{
		get
		{
			return timeSlider;
		}

		set
		{
			timeSlider = value;
		}
	}

	internal GameObject StarSlider
	{
		get
		{
			return starSlider;
		}

		set
		{
			starSlider = value;
		}
	}

	/// <summary>
	/// Caches the other managers before any Start runs. This is also where an unassigned
	/// StartPosition would fail.
	/// </summary>
	private void Awake ()
	{
		contAnim = ControllerAnim.Instance;
		gameManager = GameManager.Instance;
		inGameManager = InGameManager.Instance;
		rectStart = StartPosition.GetComponent<RectTransform>();
	}

	private void Start()
	{
		// Subscribing adds LocalizationChanged to a static event, so the handler stays attached
		// until OnDestroy removes it from that event.
		Localization.OnLocalizeChanged += LocalizationChanged;

	}

	private void OnDestroy()
	{
		Localization.OnLocalizeChanged -= LocalizationChanged;
	}

	/// <summary>
	/// Stores the state, then acts on it. Only YouWin opens something, through StartYouWin; the
	/// other states are recorded without changing any panel, and GameTime has no case at all.
	/// </summary>
	internal void SetPanelStateTo(PanelState panel)
	{
		CurrentPanelState = panel;

		switch (CurrentPanelState)
		{
		case PanelState.Start:
			break;
		case PanelState.Multiplayer:
			break;
		case PanelState.Options:
			break;
		case PanelState.PotraitPanel:
			break;
		case PanelState.LandSpace:
			break;
		case PanelState.GameOver:
			break;
		case PanelState.YouWin:
			StartYouWin();
			break;
		}
	}

	/// <summary>
	/// Clears every screen and shows the loading panel for 0.1 seconds. The Invoke string must
	/// match the method's name exactly, or the switch to the main menu never happens.
	/// </summary>
	internal void OpenLoading()
	{
		CloseAllPanel();
		LoadingPanel.SetActive(true);
		Invoke("GoMainMenu", 0.1f);

	}

	/// <summary>
	/// Ends the loading step by hiding the panel and handing control to GameStateManager, which
	/// moves the game to MainMenu.
	/// </summary>
	private void GoMainMenu()
	{
		LoadingPanel.SetActive(false);
		GameStateManager.Instance.SetGameStateTo(GameStateManager.GameState.MainMenu);
	}

	/// <summary>
	/// Hides the ten main screens. The star, ignore, help, video info, rate-us, cash-play and
	/// loading panels are left as they are. A missing reference here stops the remaining lines from
	/// running.
	/// </summary>
	internal void CloseAllPanel()
	{
		MainMenuPanel.SetActive(false);
		OptionsPanel.SetActive(false);
		ChooseModePanel.SetActive(false);
		LevelSelectionPanel.SetActive(false);
		LevelInfoPanel.SetActive(false);
		PotraitGameScreenPanel.SetActive(false);
		TutorialPanel.SetActive(false);
		YouWinPanel.SetActive(false);
		PauseHUDPanel.SetActive(false);
		AreYouSurePanel.SetActive(false);
	}

	/// <summary>
	/// The order matters: every screen is closed before the menu shows. After that, the title
	/// sprite, the mini panels and the promotion visibility are refreshed on each visit.
	/// </summary>
	internal void OpenMainMenu()
	{
		CloseAllPanel();
		MainMenuPanel.SetActive(true);
		SetAppName();
		OpenMiniPanels();
        Promotions();
	}

	/// <summary>
	/// Does not close other panels, so the choose-mode screen appears over whatever is active.
	/// BackChooseModeAtLevelSelectionP is the variant that clears first.
	/// </summary>
	internal void OpenChooseModePanel()
	{
		ChooseModePanel.SetActive(true);
	}

	/// <summary>
	/// Clears the generated plugin and option entries before showing the options screen, so the
	/// screen can start from an empty list. Records Option in PanelStateManager, not in
	/// currentPanelState.
	/// </summary>
	internal void OpenOptionsPanel()
	{
		PluginsGenerator.Instance.ClearPlugins();
		OptionsGenerator.Instance.ClearOptions();
		CloseAllPanel();
		PanelStateManager.Instance.CurrentPanelState = PanelStateManager.PanelState.Option;
		OptionsPanel.SetActive(true);
	}

	internal void OpenLevelSelectionPanel()
	{
		CloseAllPanel();
		LevelSelectionPanel.SetActive(true);
	}

	/// <summary>
	/// Opens over the level selection screen without closing it. BackLevelSelectionAtLevelInfoPanel
	/// hides only this panel, leaving selection visible.
	/// </summary>
	internal void OpenLevelInfoPanel()
	{
		LevelInfoPanel.SetActive(true);
	}

	internal void OpenHudPotraintPanel()
	{
		CloseAllPanel();
		PotraitGameScreenPanel.SetActive(true);
	}

	internal void OpenGameOverPanel()
	{

	}

	internal void OpenYouWinPanel()
	{
		YouWinPanel.SetActive(true);
	}

	internal void OpenAreYouSurePanel()
	{
		AreYouSurePanel.SetActive(true);
	}

	private void StartGameOver()
	{
		OpenGameOverPanel();
	}

	public void StartYouWin()
	{
		OpenYouWinPanel();
	}

	/// <summary>
	/// Hides YouWinPanel, the same object StartYouWin and OpenYouWinPanel activate.
	/// </summary>
	internal void CloseGameOverPanel()
	{
		YouWinPanel.SetActive(false);
	}

	internal void OpenPauseMenu()
	{
		PauseHUDPanel.SetActive(true);
	}

	internal void LeftThePauseMenu()
	{
		PauseHUDPanel.SetActive(false);
	}

	/// <summary>
	/// Fills the three tutorial texts with one of two key sets. Level mode uses the "Lvl" keys, and
	/// every other game mode uses the "End" keys.
	/// </summary>
	internal void OpenTutorialPanel()
	{
		TutorialPanel.SetActive(true);
		if(GameStateManager.Instance.CurrentGameMode != GameStateManager.GameMode.Level)
		{
			FalseTutorialText.text = Localization.Localize("ID_TutorialFalseEnd");
			TrueTutorialText.text = Localization.Localize("ID_TutorialTrueEnd");
			MainTutorialText.text = Localization.Localize("ID_TutorialCompleteEnd");
		}else
		{
			MainTutorialText.text = Localization.Localize("ID_TutorialCompleteLvl");
			FalseTutorialText.text = Localization.Localize("ID_TutorialFalseLvl");
			TrueTutorialText.text = Localization.Localize("ID_TutorialTrueLvl");
		}
	}

	internal void CloseTutorialPanel()
	{
		TutorialPanel.SetActive(false);
	}

	internal void LocalizationChanged()
	{
		
	}

	internal void GetScoreText()
	{
		// A negative score is reset to 0 before it is shown.
		if (gameManager.MyScore < 0) 
		{
			// The reset writes into gameManager.MyScore itself, so later reads such as
			// GetFinalScoreText also see 0. For example, -5 becomes 0 and the label shows the
			// localized "Score" word followed by ": 0".
			gameManager.MyScore = 0;
		}
		ScoreText.text = Localization.Localize("ID_Score") + ": " + gameManager.MyScore;
	}

	internal void ScoreTextZeroText()
	{
		ScoreText.text = Localization.Localize("ID_Score") + ": 0";
	}

	internal void GetGameTimeText()
	{
		// The int cast drops the fraction toward zero, so a time of 12.9 is shown as 12.
		CurrentGameTime((int)gameManager.GameTime);
	}

	internal void GameTimeZeroText()
	{
		GameTimeText.text =  " 0";
	}

	internal void GetFinalScoreText()
	{
		ScoreFinalText.text = gameManager.MyScore.ToString();
	}

	internal void GetBestFinalScoreText()
	{
		// Joins the localized label, a space and the best score from GameManager.
		BestScoreFinalText.text = Localization.Localize("ID_BestScore") + " " + gameManager.MyBestScore; 
	}

	internal void GetLevelText()
	{
		// Writes to the game-over level text using the current level from InGameManager, for
		// example ": 4" after the localized label at level 4.
		levelGameOverText.text = Localization.Localize("ID_GameLevel") + ": " + inGameManager.GameLevel;
	}

	internal void GetLevelZeroText()
	{

	}

	internal void ActiveResumeButton() {
        // Makes buttonNextLevel clickable again. It is the same button that PassiveResumeButton
        // disables and the next-level methods restyle.
        buttonNextLevel.GetComponent<Button>().interactable = true;
	}

    internal void OpenVideoInfo()
    {
        VideoInfoPanel.SetActive(true);
    }

    internal void CloseVideoInfo()
    {
        VideoInfoPanel.SetActive(false);
    }

	internal void PassiveResumeButton() {
        // GetComponentInChildren returns the first Text found on ResumeImage's object or its
        // children, and that label receives the no-more-continues message. The button is then made
        // unclickable.
        ResumeImage.GetComponentInChildren<Text>().text = Localization.Localize("ID_NoMoreCont");
		ButtonNextLevel.GetComponent<Button>().interactable = false;
	}

    internal void ResetResumeButtonText()
    {
        // Restores the watch-video label on the same child Text that PassiveResumeButton
        // overwrites.
        ResumeImage.GetComponentInChildren<Text>().text = Localization.Localize("ID_WatchVideo");
    }

	internal float SetWordPosition()
	{
		// Returns the anchored y of StartPosition as cached in Awake, in the parent's anchor
		// space.
		return rectStart.anchoredPosition.y;
	}

	internal void CloseGameTimeText()
	{
		GameTimeText.gameObject.SetActive (false);
	}

	internal void ChangeLevelUp()
	{
		// Outside Level mode the level label shows the localized "Level" word and the number. In
		// Level mode GameStateManager writes the level info instead.
		if (GameStateManager.Instance.CurrentGameMode != GameStateManager.GameMode.Level) 
		{
			levelText.text = Localization.Localize("ID_Level") + " " + inGameManager.GameLevel;
		}else
		{
			GameStateManager.Instance.WriteLevelInfo ();
		}
	}

	internal void StartLevelUp()
	{
		// The word space is animated out first in both modes. StartNewSpace then brings it back
		// after 1.2 seconds when the level-up banner plays, or after 0.7 seconds in Level mode,
		// which skips the banner.
		ControllerAnim.Instance.GetOutWordSpace();
		if (GameStateManager.Instance.CurrentGameMode != GameStateManager.GameMode.Level) {
			LevelUpText.gameObject.SetActive (true);
			LevelUpText.GetComponent<Text> ().text = Localization.Localize ("ID_Level") + " " + inGameManager.GameLevel;
			contAnim.StartAnimLevelUp ();
			// Each call schedules another StartNewSpace. Two calls before the first one fires
			// would run it twice unless CancelStartNewSpaceInvoke clears them.
			Invoke ("StartNewSpace", 1.2f);
		}else
		{
			Invoke ("StartNewSpace", 0.7f);
		}
	}

	internal void CancelStartNewSpaceInvoke()
	{
		// CancelInvoke removes every pending StartNewSpace call on this component, not just the
		// latest one.
		CancelInvoke ("StartNewSpace");
	}

	public void OpenStarPanel()
	{
		StarPanel.SetActive (true);
	}

	public void CloseStarPanel()
	{
		StarPanel.SetActive (false);
	}

	void SetAppName()
	{
		// The language names are compared exactly. Any other value leaves the sprite that is
		// already on AppNameImage.
		if (Localization.instance.currentLanguage == "Turkish")
		{
			AppNameImage.sprite = appNameTR;
		}
		else if (Localization.instance.currentLanguage == "English")
		{
			AppNameImage.sprite = appNameEN;
		}
	}
	/// <summary>
	/// Second half of the level-up sequence: the word space returns, then InGameManager starts
	/// choosing the next word.
	/// </summary>
	void StartNewSpace()
	{
		ControllerAnim.Instance.GetInWordSpace();
		inGameManager.StartChooseWord();
	}

	internal void ShowComboCount(int combo)
	{
		// Shows the text and starts its animation before setting the message. The message is a
		// fixed literal with the combo count inserted, so a combo of 3 puts 3 right after the "x".
		ComboCountText.gameObject.SetActive(true);
		contAnim.OpenComboCountText();
		ComboCountText.text = "Şimdi x" + combo + " kat daha fazla puan kazan";
	}

	internal void NextLevelClearTexts()
	{
		// Hides the four transient in-game texts (word points, level info, combo, level up) before
		// the next level.
		WordPointText.gameObject.SetActive (false);
		LevelInfoText.gameObject.SetActive (false);
		ComboCountText.gameObject.SetActive (false);
		LevelUpText.gameObject.SetActive (false);


	}

	/// <summary>
	/// buttonNextLevel has three looks: green and clickable (OpenNextLevelButton), gray and
	/// unclickable (CloseNextLevelButton), both with ResumeImage hidden, and the watch-video sprite
	/// (OpenVideoButton).
	/// </summary>
	internal void OpenNextLevelButton()
	{
		buttonNextLevel.GetComponent<Button> ().interactable = true;
		buttonNextLevel.image.sprite = ButtonNextLevelGreenButton;
		ResumeImage.gameObject.SetActive(false);
	}

	internal void CloseNextLevelButton()
	{
		buttonNextLevel.GetComponent<Button> ().interactable = false;
		buttonNextLevel.image.sprite = ButtonNextLevelGrayButton;
		ResumeImage.gameObject.SetActive(false);
	}

    /// <summary>
    /// Leaves the interactable flag as the previous call set it and only swaps the sprite. It also
    /// shows ResumeImage and resets its label to the watch-video text.
    /// </summary>
    internal void OpenVideoButton()
    {
        ResumeImage.gameObject.SetActive(true);
        buttonNextLevel.image.sprite = ButtonWatchVideo;
        ResetResumeButtonText();
    }

	internal void OpenMiniPanels()
	{
		// Delegates to ButtonManager, first opening the mini panel and then generating the plugin
		// buttons.
		ButtonManager.Instance.ButtonOpenMiniPanel();
		ButtonManager.Instance.ButtonPluginsGenerator();
	}

	internal void BackChooseModeAtLevelSelectionP()
	{
		// Unlike OpenChooseModePanel, this clears every screen first and records ChooseMode in
		// PanelStateManager.
		CloseAllPanel();
		ChooseModePanel.SetActive(true);
		PanelStateManager.Instance.CurrentPanelState = PanelStateManager.PanelState.ChooseMode;
	}

	internal void BackMainMenuAtChooseMode()
	{
		// Only hides the screens. It opens nothing itself, so the next screen has to be shown by
		// the caller.
		CloseAllPanel();
	}

	internal void BackLevelSelectionAtLevelInfoPanel()
	{
		// Records LevelSelect before hiding the info panel. The selection screen underneath stays
		// active because OpenLevelInfoPanel never closed it.
		PanelStateManager.Instance.CurrentPanelState = PanelStateManager.PanelState.LevelSelect;
		LevelInfoPanel.SetActive(false);
	}

	internal void CurrentGameTime(int gameT)
	{
		// The localized "ID_Second" string is used as a format pattern with the time as argument
		// {0}. If the translation has no {0} placeholder, the number does not appear.
		GameTimeText.text = string.Format(Localization.Localize("ID_Second"), gameT);
	}

	internal void ClearTimeSlider()
	{
		SliderBackground.color = Color.white;
		SliderImage.color = Color.white; 
	}

	void Promotions()
	{
		// The key defaults to 0 when missing, so the promotion button shows until a nonzero value
		// is stored. Any nonzero value hides it.
		if(ObscuredPrefs.GetInt("stageFiveOpen", 0) == 0)
		{
            busPromotionButton.gameObject.SetActive(true);
        }
        else
        {
            busPromotionButton.gameObject.SetActive(false);
        }
		// The pop-up and the promotion panel are hidden on every main menu opening, whatever the
		// flag says.
		busPromotionInfoPopUp.gameObject.SetActive(false);
		busPromotionPanel.gameObject.SetActive(false);
	}

	/// <summary>
	/// Values for currentPanelState. SetPanelStateTo reacts only to YouWin.
	/// </summary>
	internal enum PanelState
	{
		Start,
		Multiplayer,
		Options,
		PotraitPanel,
		LandSpace,
		GameTime,
		GameOver,
		YouWin
	}
}
