using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Services;

/// <summary>
/// A game's score and clock, the one continue by video, the way on to the next level, and the
/// promotion code for stage five.
/// </summary>
public class GameManager : MonoBehaviour
{
	private static GameManager instance;
	private UIManager uiManager;
	private SoundManager soundMan;
	private ControllerAnim contAnim;
	private GameStateManager gameStateMan;
	private InGameManager inGameManager;

	[SerializeField]private int myScore;
	[SerializeField]private float gameTime;
	[SerializeField]private bool isPlaying;
	[SerializeField]private bool continueUsed;

	internal static GameManager Instance
	{
		get
		{
			if (instance != null) return instance;
			instance = FindObjectOfType(typeof(GameManager)) as GameManager;
			if (instance != null) return instance;
			GameObject container = new GameObject("GameManager");
			instance = container.AddComponent<GameManager>();
			return instance;
		}
	}

	internal int MyScore
	{
		get { return myScore; }
		set { myScore = value; }
	}

	internal int MyBestScore
	{
		get
		{
			return ObscuredPrefs.GetInt("bestScore", 0);
		}

		set
		{
			ObscuredPrefs.SetInt("bestScore", value);
			ObscuredPrefs.Save();
		}
	}

	/// <summary>
	/// Seconds left in the game.
	/// </summary>
	internal float GameTime
	{
		get { return gameTime; }
		set { gameTime = value; }
	}

	internal bool IsPlaying
	{
		get { return isPlaying; }
		set { isPlaying = value; }
	}

	/// <summary>
	/// A game has one continue by video.
	/// </summary>
	internal bool ContinueUsed
	{
		get { return continueUsed; }
		set { continueUsed = value; }
	}

	private void Awake()
	{
		uiManager = UIManager.Instance;
		soundMan = SoundManager.Instance;
		contAnim = ControllerAnim.Instance;
		gameStateMan = GameStateManager.Instance;
		inGameManager = InGameManager.Instance;
	}

	/// <summary>
	/// The clock runs while playing; the last five seconds animate and tick, and at zero the game ends.
	/// </summary>
	private void Update()
	{
		if (!IsPlaying) return;
		GameTime -= Time.deltaTime;
		uiManager.GetGameTimeText();
		if (GameTime <= 5)
		{
			contAnim.StartTimerAnim();
			soundMan.SoundStartTimer();
		}
		if (GameTime <= 0)
		{
			GameTime = 0;
			soundMan.SoundStopTimer();
			contAnim.StopTimerAnim();
			soundMan.SoundTimeOut();
			uiManager.GameTimeZeroText();
			gameStateMan.SetGameStateTo(GameStateManager.GameState.FinishGame);
		}
	}

	internal void ShowVideAdmob()
	{
		if (ContinueUsed)
		{
			uiManager.PassiveResumeButton();
			return;
		}
		RewardedVideo.Show(VideoRewarded);
	}

	/// <summary>
	/// The video's reward: twenty seconds more and play on with a new word.
	/// </summary>
	private void VideoRewarded()
	{
		GameTime += 20;
		ContinueUsed = true;
		uiManager.CloseGameOverPanel();
		PanelStateManager.Instance.CurrentPanelState = PanelStateManager.PanelState.HudPanel;
		contAnim.OpenHudScreenFromGameOver();
		contAnim.GetInWordSpace();
		inGameManager.StartChooseWord();
	}

	internal void GoStagePanel()
	{
		inGameManager.ClearInGame();
		PlayerInformation.Instance.ClearTotalStars();
		uiManager.OpenLevelSelectionPanel();
		PanelStateManager.Instance.CurrentPanelState = PanelStateManager.PanelState.LevelSelect;
	}

	/// <summary>
	/// The level after the current one, after level ten the next stage's first; true when its record
	/// is open.
	/// </summary>
	internal bool NextLevelOpen(out int stage, out int level)
	{
		stage = (int)gameStateMan.CurrentCategoryState;
		level = (int)gameStateMan.CurrentLevelState + 1;
		if (level > 10)
		{
			stage++;
			level = 1;
		}
		return stage <= 5 && NextLevel.Instance.Record(stage, level)[2] != "0";
	}

	/// <summary>
	/// Starts the next level when its record is open.
	/// </summary>
	internal void StartNextLevel()
	{
		int stage, level;
		if (!NextLevelOpen(out stage, out level)) return;
		gameStateMan.CurrentCategoryState = (GameStateManager.CategoryStates)stage;
		gameStateMan.CurrentLevelState = (GameStateManager.LevelStates)level;
		uiManager.CloseGameOverPanel();
		gameStateMan.SetGameStateTo(GameStateManager.GameState.Start);
	}

	/// <summary>
	/// The promotion server checks the typed code; an accepted one opens stage five.
	/// </summary>
	internal void PromotionCodeEqulas()
	{
		string code = uiManager.promoteCodeInputField.text.Trim();
		if (code.Length > 0 && PromotionCodeServer.Accepts(code))
		{
			ObscuredPrefs.SetInt("stageFiveOpen", 1);
			ObscuredPrefs.Save();
			uiManager.promoteCompaleKeysImage.sprite = uiManager.promoteTrueSprite;
			uiManager.promoteText.text = Localization.Localize("ID_PromoteTrue");
		}
		else
		{
			uiManager.promoteCompaleKeysImage.sprite = uiManager.promoteWrongSprite;
			uiManager.promoteText.text = Localization.Localize("ID_PromoteWrong");
		}
		uiManager.busPromotionTrueFalseInfoPopUp.gameObject.SetActive(true);
	}
}
