/*
 * GameStateManager is the game's state machine: SetGameStateTo records a state, restores normal
 * time except for Pause, and hands the work to the UI, animation, sound and panel-state managers
 * cached in Awake. StartGame resets the score and continue flag and sets the clock: from the
 * current level's row in level mode, or sixty seconds at level one otherwise. FinishGame reads the
 * stars before clearing the game, updates the best score, and fills the results panel; in level
 * mode a won game goes through SaveLevel, which writes the level's record into ObscuredPrefs and
 * may unlock the next level. Start opens the loading screen.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The game's state machine: menus, a game's start, pause and finish. Its Start is the program's
/// start.
/// </summary>
public class GameStateManager : MonoBehaviour
{
	private static GameStateManager instance;
	private UIManager uiManager;
	private GameManager gameManager;
	private InGameManager inGameManager;
	private ControllerAnim contAnim;
	private SoundManager soundMan;
	private PanelStateManager panelStateMng;
	private LevelInfoProperty levelInfoPro;

	[SerializeField]private GameState currentGameStates;
	[SerializeField]private GameMode currentGameMode;
	[SerializeField]private CategoryStates currentCategoryState = CategoryStates.Stage1;
	[SerializeField]private LevelStates currentLevelState = LevelStates.One;
	[SerializeField]private LanguageSetting currentGameLanguage = LanguageSetting.Turkish;

	/// <summary>
	/// The getter never returns null: it returns the cached component, else the first one in the
	/// scene, else a new GameObject carrying a fresh one.
	/// </summary>
	internal static GameStateManager Instance
	{
		get
		{
			if (instance != null) return instance;
			instance = FindObjectOfType(typeof(GameStateManager)) as GameStateManager;
			if (instance != null) return instance;
			GameObject container = new GameObject("GameStateManager");
			instance = container.AddComponent<GameStateManager>();
			return instance;
		}
	}

	internal GameState CurrentGameStates
	{
		get { return currentGameStates; }
		set { currentGameStates = value; }
	}

	internal GameMode CurrentGameMode
	{
		get { return currentGameMode; }
		set { currentGameMode = value; }
	}

	internal CategoryStates CurrentCategoryState
	{
		get { return currentCategoryState; }
		set { currentCategoryState = value; }
	}

	internal LevelStates CurrentLevelState
	{
		get { return currentLevelState; }
		set { currentLevelState = value; }
	}

	internal LanguageSetting CurrentGameLanguage
	{
		get { return currentGameLanguage; }
		set { currentGameLanguage = value; }
	}

	/// <summary>
	/// Each manager is cached through its own Instance getter, which finds the component in the
	/// scene or creates one.
	/// </summary>
	private void Awake()
	{
		uiManager = UIManager.Instance;
		gameManager = GameManager.Instance;
		inGameManager = InGameManager.Instance;
		contAnim = ControllerAnim.Instance;
		soundMan = SoundManager.Instance;
		panelStateMng = PanelStateManager.Instance;
		levelInfoPro = LevelInfoProperty.Instance;
	}

	private void Start()
	{
		uiManager.OpenLoading();
	}

	internal void SetGameStateTo(GameState state)
	{
		// The state is recorded before dispatch. Options changes the current state but not the
		// panel state.
		CurrentGameStates = state;
		// Every state but Pause lets time run again.
		if (state != GameState.Pause) Time.timeScale = 1;

		switch (state)
		{
		case GameState.MainMenu:
			inGameManager.ClearInGame();
			uiManager.OpenMainMenu();
			panelStateMng.CurrentPanelState = PanelStateManager.PanelState.MainMenu;
			break;
		case GameState.Options:
			uiManager.OpenOptionsPanel();
			break;
		case GameState.Tutorial:
			uiManager.OpenTutorialPanel();
			panelStateMng.CurrentPanelState = PanelStateManager.PanelState.Tutorial;
			break;
		case GameState.Start:
		case GameState.Restart:
			StartGame();
			break;
		case GameState.Pause:
			// With timeScale at zero, Time.deltaTime is zero, so GameManager's clock stops until
			// another state sets it back to 1.
			Time.timeScale = 0;
			uiManager.OpenPauseMenu();
			contAnim.OpenPausePanel();
			soundMan.SoundPauseInGame();
			panelStateMng.CurrentPanelState = PanelStateManager.PanelState.Pause;
			break;
		case GameState.Resume:
			uiManager.LeftThePauseMenu();
			contAnim.ClosePausePanel();
			panelStateMng.CurrentPanelState = PanelStateManager.PanelState.HudPanel;
			break;
		case GameState.FinishGame:
			FinishGame();
			panelStateMng.CurrentPanelState = PanelStateManager.PanelState.FinishGame;
			break;
		}
	}

	/// <summary>
	/// A new game of the current mode: the HUD, the level's row, the clock, then Ready.
	/// </summary>
	private void StartGame()
	{
		inGameManager.ClearInGame();
		uiManager.OpenHudPotraintPanel();
		panelStateMng.CurrentPanelState = PanelStateManager.PanelState.HudPanel;
		contAnim.StartHudScreen();
		gameManager.MyScore = 0;
		gameManager.ContinueUsed = false;
		uiManager.ScoreTextZeroText();
		uiManager.ClearTimeSlider();
		// The level table is built lazily, once, on the first game.
		if (levelInfoPro.levelInformation.Count == 0) levelInfoPro.CreatLevelInformation();

		if (CurrentGameMode == GameMode.Level)
		{
			LevelInfoProperty.LevelValues row = inGameManager.CurrentLevelValues();
			gameManager.GameTime = row.levelTime;
			uiManager.StarSlider.SetActive(true);
			StarBarController.Instance.SetStarBar(row.starQuests);
			ScoreStar.Instance.OpenStarImages();
			WriteLevelInfo();
		}
		else
		{
			inGameManager.GameLevel = 1;
			// Modes other than Level start at level one with sixty seconds and no star bar.
			gameManager.GameTime = 60;
			uiManager.StarSlider.SetActive(false);
			ScoreStar.Instance.OpenScoreText();
			uiManager.ChangeLevelUp();
		}
		uiManager.GetGameTimeText();
		inGameManager.StartAfterReady();
	}

	/// <summary>
	/// Play stops and the results panel shows the score; a level with a star is saved and opens the next.
	/// </summary>
	private void FinishGame()
	{
		bool levelMode = CurrentGameMode == GameMode.Level;
		// Stars are taken before ClearInGame. Every other mode counts zero stars, so it always
		// shows the game-over text, never the win text.
		int stars = levelMode ? inGameManager.Stars : 0;
		inGameManager.ClearInGame();
		uiManager.LeftThePauseMenu();
		contAnim.ClosePausePanel();
		// Only a strictly higher score counts: with a best of 120, a score of 120 shows no new
		// record.
		bool newRecord = gameManager.MyScore > gameManager.MyBestScore;
		if (newRecord) gameManager.MyBestScore = gameManager.MyScore;
		uiManager.NewRecord.SetActive(newRecord);
		uiManager.GetFinalScoreText();
		uiManager.GetBestFinalScoreText();
		uiManager.LevelGameOverText.gameObject.SetActive(!levelMode);
		uiManager.LevelInfoAtGameOverForLevelText.gameObject.SetActive(levelMode);
		uiManager.SetPanelStateTo(UIManager.PanelState.YouWin);

		bool won = stars > 0;
		uiManager.YouWinText.gameObject.SetActive(won);
		uiManager.GameoverText.gameObject.SetActive(!won);
		if (!won) uiManager.GameoverText.text = Localization.Localize("ID_GameOver");
		if (levelMode)
		{
			uiManager.LevelInfoAtGameOverForLevelText.text = inGameManager.CurrentLevelValues().levelInfo;
			uiManager.StarCountText.text = stars.ToString();
			if (won)
			{
				uiManager.YouWinText.text = Localization.Localize("ID_YouWin");
				soundMan.SoundWinGame();
				// The next-level button shows only when SaveLevel reports the next level open.
				if (SaveLevel(stars)) uiManager.OpenNextLevelButton();
				else uiManager.CloseNextLevelButton();
			}
			else
			{
				uiManager.CloseNextLevelButton();
			}
		}
		else
		{
			uiManager.GetLevelText();
			// Only endless continues by video; ButtonNextLevel does nothing in the other modes.
			if (CurrentGameMode != GameMode.SinglePlayer)
			{
				uiManager.CloseNextLevelButton();
			}
			else if (!gameManager.ContinueUsed)
			{
				uiManager.OpenVideoButton();
				uiManager.ActiveResumeButton();
			}
			else
			{
				uiManager.PassiveResumeButton();
			}
		}
	}

	/// <summary>
	/// Saves "stars score 2 stage", keeping the best stars and score, and opens the next level
	/// ("0 0 1 stage") when it is still locked. After level ten the next stage's first level opens,
	/// but never stage five's, which only its purchase opens. True when the next level is open.
	/// </summary>
	private bool SaveLevel(int stars)
	{
		int stage = (int)CurrentCategoryState;
		int level = (int)CurrentLevelState;
		// The record key is the stage and level written together, e.g. stage 2, level 10 gives
		// "210". Each field is kept at its best: old "1 300 ..." and a new game of 2 stars and 250
		// points saves "2 300 <Played> 2".
		string[] old = NextLevel.Instance.Record(stage, level);
		int bestStars = System.Math.Max(stars, System.Convert.ToInt32(old[0]));
		int bestScore = System.Math.Max(gameManager.MyScore, System.Convert.ToInt32(old[1]));
		ObscuredPrefs.SetString(stage + "" + level, bestStars + " " + bestScore + " " + (int)LevelProperties.ButtonStates.Played + " " + stage);

		// NextLevelOpen overwrites stage and level with the following level: stage 2, level 10
		// becomes stage 3, level 1.
		bool nextOpen = gameManager.NextLevelOpen(out stage, out level);
		// Stage 4, level 10 leads to stage 5, which is never unlocked here; stage 5, level 10
		// leads to stage 6, past the last one, so both return false.
		if (!nextOpen && stage < (int)CategoryStates.Stage5)
		{
			ObscuredPrefs.SetString(stage + "" + level, 0 + " " + 0 + " " + (int)LevelProperties.ButtonStates.Open + " " + stage);
			nextOpen = true;
		}
		// One Save covers both the played record and the unlocked one.
		ObscuredPrefs.Save();
		return nextOpen;
	}

	internal void WriteLevelInfo()
	{
		uiManager.LevelText.text = inGameManager.CurrentLevelValues().levelInfo;
	}

	/// <summary>
	/// The pause menu's restart: the pause panel closes, then the game starts again.
	/// </summary>
	internal void InGameRestart()
	{
		// The pause panel is closed first; Restart is not Pause, so SetGameStateTo also sets
		// timeScale back to 1.
		uiManager.LeftThePauseMenu();
		contAnim.ClosePausePanel();
		SetGameStateTo(GameState.Restart);
	}

	internal enum GameState
	{
		MainMenu,
		Options,
		Tutorial,
		Start,
		Pause,
		Resume,
		Restart,
		FinishGame
	}

	internal enum GameMode
	{
		/// <summary>
		/// The only mode FinishGame offers a continue by video.
		/// </summary>
		SinglePlayer,
		MultiPlayer,
		Level,
		CashPlay
	}

	internal enum CategoryStates
	{
		/// <summary>
		/// Numbering starts at 1 so that the int cast gives the stage number used in record keys;
		/// LevelStates does the same for levels.
		/// </summary>
		Stage1 = 1,
		Stage2 = 2,
		Stage3 = 3,
		Stage4 = 4,
		Stage5 = 5
	}

	internal enum LevelStates
	{
		One = 1,
		Two = 2,
		Three = 3,
		Four = 4,
		Five = 5,
		Six = 6,
		Seven = 7,
		Eight = 8,
		Nine = 9,
		Ten = 10
	}

	internal enum LanguageSetting
	{
		English,
		Turkish,
		Portuguese,
		Spanish,
		Thai,
		Korean
	}
}
