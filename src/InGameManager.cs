using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The word play: a word falls as a row of letter buttons, and the player taps its letters in order.
/// </summary>
public class InGameManager : MonoBehaviour
{
	private static InGameManager instance;
	private GameStateManager gameStateMan;
	private GameManager gameManager;
	private UIManager uiManager;
	private SoundManager soundMan;
	private ControllerAnim contAnim;
	private StarBarController starBar;
	private LevelInfoProperty levelInfoPro;

	public GameObject prefabLetter;
	public RectTransform wordSpace;
	public float letterSpacing = 120;
	// Word speeds in the level table are in hundreds of units a second.
	public float speedScale = 100;
	public Color[] letterColors = new Color[] { new Color(0.9f, 0.2f, 0.2f), new Color(0.2f, 0.7f, 0.3f), new Color(0.2f, 0.4f, 0.9f), new Color(0.95f, 0.8f, 0.1f), new Color(0.7f, 0.3f, 0.8f) };

	[SerializeField]private int gameLevel = 1;
	private GameObject wordRow;
	private string currentWord;
	private int nextLetter;
	private int wordNumber;
	private int completedWords;
	private int levelWords;
	private int combo;

	internal static InGameManager Instance
	{
		get
		{
			if (instance != null) return instance;
			instance = FindObjectOfType(typeof(InGameManager)) as InGameManager;
			if (instance != null) return instance;
			GameObject container = new GameObject("InGameManager");
			instance = container.AddComponent<InGameManager>();
			return instance;
		}
	}

	internal int GameLevel
	{
		get { return gameLevel; }
		set { gameLevel = value; }
	}

	/// <summary>
	/// The level's stars: one for each of its three goals that the completed words reached.
	/// </summary>
	internal int Stars
	{
		get
		{
			int stars = 0;
			foreach (int quest in CurrentLevelValues().starQuests)
			{
				if (completedWords >= quest) stars++;
			}
			return stars;
		}
	}

	private void Awake()
	{
		gameStateMan = GameStateManager.Instance;
		gameManager = GameManager.Instance;
		uiManager = UIManager.Instance;
		soundMan = SoundManager.Instance;
		contAnim = ControllerAnim.Instance;
		starBar = StarBarController.Instance;
		levelInfoPro = LevelInfoProperty.Instance;
	}

	/// <summary>
	/// Level mode plays the chosen level's row. Endless and rival play the row of GameLevel, counted
	/// through the stages, and the last row past fifty.
	/// </summary>
	internal LevelInfoProperty.LevelValues CurrentLevelValues()
	{
		if (gameStateMan.CurrentGameMode == GameStateManager.GameMode.Level)
		{
			return levelInfoPro.levelInformation["" + (int)gameStateMan.CurrentCategoryState + (int)gameStateMan.CurrentLevelState];
		}
		int level = Mathf.Clamp(GameLevel, 1, 50);
		return levelInfoPro.levelInformation["" + ((level - 1) / 10 + 1) + ((level - 1) % 10 + 1)];
	}

	/// <summary>
	/// Shows Ready; play begins a moment later.
	/// </summary>
	internal void StartAfterReady()
	{
		contAnim.OpenReady();
		Invoke("BeginPlay", 1f);
	}

	private void BeginPlay()
	{
		contAnim.CloseReady();
		gameManager.IsPlaying = true;
		StartChooseWord();
	}

	/// <summary>
	/// Lays the next word out as a row of letter buttons at the start position of the word space.
	/// Letters may swap places, change colour or hide their letter, as the row's ratios roll.
	/// </summary>
	internal void StartChooseWord()
	{
		LevelInfoProperty.LevelValues row = CurrentLevelValues();
		if (gameStateMan.CurrentGameMode == GameStateManager.GameMode.Level)
		{
			currentWord = row.words[wordNumber];
		}
		else
		{
			currentWord = QuestionList.Instance.GetQuest(6, Localization.instance.currentLanguage);
		}
		nextLetter = 0;

		if (wordRow != null) Destroy(wordRow);
		wordRow = new GameObject("Word");
		wordRow.transform.SetParent(wordSpace, false);
		((RectTransform)wordRow.transform).anchoredPosition = new Vector2(0, uiManager.SetWordPosition());

		int[] slots = new int[currentWord.Length];
		for (int i = 0; i < slots.Length; i++) slots[i] = i;
		for (int i = 0; i < slots.Length; i++)
		{
			if (levelInfoPro.isTrue(row.letterChangeRatio))
			{
				int other = Random.Range(0, slots.Length);
				int slot = slots[i];
				slots[i] = slots[other];
				slots[other] = slot;
			}
		}

		for (int slot = 0; slot < slots.Length; slot++)
		{
			int letter = slots[slot];
			GameObject letterButton = Instantiate(prefabLetter);
			letterButton.name = currentWord[letter].ToString();
			letterButton.transform.SetParent(wordRow.transform, false);
			letterButton.GetComponent<RectTransform>().anchoredPosition = new Vector2((slot - (slots.Length - 1) / 2f) * letterSpacing, 0);

			int color = row.wordsColor[wordNumber % 10, letter];
			if (levelInfoPro.isTrue(row.colorChangeRatio))
			{
				color = (color + Random.Range(1, row.colorCount)) % row.colorCount;
			}
			letterButton.GetComponent<Image>().color = letterColors[color];

			Text letterText = letterButton.transform.GetComponentInChildren<Text>();
			letterText.text = letterButton.name;
			if (levelInfoPro.isTrue(row.invisible)) letterText.gameObject.SetActive(false);

			letterButton.GetComponent<Button>().onClick.AddListener(() => {
				TapLetter(letterButton);
			});
		}
		wordNumber++;
	}

	/// <summary>
	/// The row falls while playing, drifting with the wind; a word that leaves the word space is lost.
	/// </summary>
	private void Update()
	{
		if (!gameManager.IsPlaying || wordRow == null) return;
		LevelInfoProperty.LevelValues row = CurrentLevelValues();
		RectTransform rowRect = (RectTransform)wordRow.transform;
		float drift = row.isWindEffect ? row.windEffect * speedScale * Time.deltaTime : 0;
		rowRect.anchoredPosition = new Vector2(rowRect.anchoredPosition.x + drift, rowRect.anchoredPosition.y - row.wordSpeed * speedScale * Time.deltaTime);
		if (rowRect.anchoredPosition.y < -wordSpace.sizeDelta.y || System.Math.Abs(rowRect.anchoredPosition.x) > wordSpace.sizeDelta.x / 2)
		{
			Destroy(wordRow);
			wordRow = null;
			NextWord();
		}
	}

	private void TapLetter(GameObject letterButton)
	{
		if (!gameManager.IsPlaying || wordRow == null) return;
		if (letterButton.name == currentWord[nextLetter].ToString())
		{
			soundMan.SoundTrueWord();
			letterButton.SetActive(false);
			nextLetter++;
			if (nextLetter == currentWord.Length) CompleteWord();
		}
		else
		{
			soundMan.SoundWrongWord();
			gameManager.MyScore -= 5;
			combo = 0;
			uiManager.GetScoreText();
		}
	}

	/// <summary>
	/// Ten points a letter times the combo. In Level mode each star goal reached fills its star, and
	/// the third ends the game; in endless the level rises after its number of words.
	/// </summary>
	private void CompleteWord()
	{
		soundMan.SoundCompleteWord();
		Destroy(wordRow);
		wordRow = null;
		combo++;
		int points = 10 * currentWord.Length * combo;
		gameManager.MyScore += points;
		uiManager.WordPointText.gameObject.SetActive(true);
		uiManager.WordPointText.text = "+" + points;
		uiManager.GetScoreText();
		if (combo >= 2)
		{
			uiManager.ShowComboCount(combo);
			contAnim.StartComboTrueWord();
		}

		if (gameStateMan.CurrentGameMode == GameStateManager.GameMode.Level)
		{
			completedWords++;
			int[] quests = CurrentLevelValues().starQuests;
			int star = 0;
			if (completedWords == quests[0]) star = 1;
			else if (completedWords == quests[1]) star = 2;
			else if (completedWords == quests[2]) star = 3;
			starBar.FillStars(star, quests);
			ScoreStar.Instance.SetNewStar(star);
			if (star == 1)
			{
				soundMan.SoundOneStar();
			}
			else if (star == 2)
			{
				soundMan.SoundTwoStar();
			}
			else if (star == 3)
			{
				soundMan.SoundPerfect();
				gameStateMan.SetGameStateTo(GameStateManager.GameState.FinishGame);
				return;
			}
			NextWord();
		}
		else
		{
			levelWords++;
			if (levelWords >= QuestionList.Instance.GetLevelNumber(GameLevel - 1))
			{
				levelWords = 0;
				GameLevel++;
				uiManager.ChangeLevelUp();
				uiManager.StartLevelUp();
			}
			else
			{
				StartChooseWord();
			}
		}
	}

	/// <summary>
	/// After a word is done or lost: Level mode finishes when all its words have come, else brings
	/// the next; endless brings the next at once.
	/// </summary>
	private void NextWord()
	{
		if (gameStateMan.CurrentGameMode != GameStateManager.GameMode.Level)
		{
			StartChooseWord();
		}
		else if (wordNumber >= CurrentLevelValues().wordsCount)
		{
			gameStateMan.SetGameStateTo(GameStateManager.GameState.FinishGame);
		}
		else
		{
			uiManager.StartLevelUp();
		}
	}

	internal void ClearInGame()
	{
		if (wordRow != null) Destroy(wordRow);
		wordRow = null;
		uiManager.CancelStartNewSpaceInvoke();
		CancelInvoke();
		uiManager.NextLevelClearTexts();
		starBar.ClearFillAmount();
		contAnim.StopTimerAnim();
		soundMan.SoundStopTimer();
		gameManager.IsPlaying = false;
		wordNumber = 0;
		completedWords = 0;
		levelWords = 0;
		combo = 0;
	}
}
