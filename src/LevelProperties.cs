/*
 * Drives one level-selection button, refreshing it from saved progress each time it is enabled.
 * Init takes the level number from the GameObject's name and the stage number from its parent's
 * name. It then loads the ObscuredPrefs record "stars score state stage" and sets the button
 * sprite, stars and lock icon from it. After that it applies the rules for level 1 of stage 1 and
 * level 1 of stage 5 and registers the click handler. Awake must have cached the singleton
 * managers before Init uses them, which Unity's Awake-before-OnEnable order provides.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class LevelProperties : MonoBehaviour
{
    public static string currentCategoryState;

    internal int LevelStage
    {
        get => levelStage;
        set
        {
            levelStage = value;
        }
    }

    internal int LevelNumber
    {
        get => levelNumber;
        set { levelNumber = value; }
    }

    internal int GeneralLevelStage
    {
        get => generalLevelStage;
        set
        {
            generalLevelStage = value;
        }
    }

    internal float LevelScore
    {
        get { return levelScore; }
        set { levelScore = value; }
    }

    internal int StarCount
    {
        get { return starCount; }
        set { starCount = value; }
    }

    internal ButtonStates LevelState
    {
        get { return levelState; }
        set { levelState = value; }
    }

    internal Text LevelText
    {
        get { return levelText; }
        set { levelText = value; }
    }

    public Image starOne, starTwo, starThree;

    public Image lockImage;


    #region Private Variables

    GameStateManager gameStateMng;
    ButtonManager buttonMan;
    UIManager uiManager;
    StageController stageController;
    Image image;
    UnityEngine.Events.UnityAction clickAction;

    /// <summary>
    /// Serialized backing fields; Init overwrites them from names and saved data on every enable,
    /// so Inspector values do not persist at runtime.
    /// </summary>
    [SerializeField]
    private int levelStage;
    [SerializeField]
    private int levelNumber;
    [SerializeField]
    private int generalLevelStage;
    [SerializeField]
    private float levelScore;
    [SerializeField]
    private int starCount;
    [SerializeField]
    private ButtonStates levelState;
    [SerializeField]
    private Text levelText;

    #endregion

    private void Awake()
    {
        gameStateMng = GameStateManager.Instance;

        buttonMan = ButtonManager.Instance;

        uiManager = UIManager.Instance;

        stageController = StageController.Instance;

        image = GetComponent<Image>();
    }

    private void OnEnable()
    {
        Init();
    }

    /// <summary>
    /// ClearLevelValues runs first so that the default record built in GetSavedDatas describes a
    /// locked level with zero stars. Names must parse as integers, e.g. a child "3" under a parent
    /// "2", or Convert.ToInt32 throws.
    /// </summary>
    void Init()
    {
        ClearLevelValues();

        LevelNumber = System.Convert.ToInt32(transform.name);
        GeneralLevelStage = System.Convert.ToInt32(transform.parent.name);

        LevelText.gameObject.SetActive(true);

        LevelText = GetComponentInChildren<Text>();
        LevelText.text = LevelNumber.ToString();
        
        GetSavedDatas();
        // Runs after GetSavedDatas because it branches on the LevelState just loaded.
        SpecialLevells();

        // Button eventleri 
                                                                                                // onclick olayını her seferinde tetikliyormuş.
        if (clickAction == null) clickAction = () => { ClickMethod(LevelNumber, GeneralLevelStage); };
        GetComponent<Button>().onClick.RemoveListener(clickAction);                         // her seferinde temizliyor.
        GetComponent<Button>().onClick.AddListener(clickAction); // tekrar

        transform.localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Acts only for a level with at least one star in a stage above 1, asking StageController to
    /// hide that stage's info text.
    /// </summary>
    void CheckOpenOtherStages(int star, int levelStage)
    {
        if (star != 0)
        {
            if (levelStage > 1) // İlk stage hariç diğerlerini gizliyorum.
            {
                stageController.CloseNextStageInfoText(levelStage);

            }

        }
    }

    void ClearLevelValues()
    {
        LevelState = ButtonStates.Lock;
        StarCount = 0;
    }

    

    /// <summary>
    /// Open and Played both open the level info panel and set the matching sprite. Lock does
    /// nothing, so clicking a locked button only updates the game-state fields in ClickMethod.
    /// </summary>
    private void SetStateTo(ButtonStates state)
    {
        LevelState = state;

        switch (LevelState)
        {
            case ButtonStates.Lock:
                break;
            case ButtonStates.Open:
                buttonMan.ButtonLevelInfoAtLevelSelection();
                LevelInfoProperty.Instance.Initialize();
                
                image.sprite = uiManager.openLevelButton;
                break;
            case ButtonStates.Played:
                buttonMan.ButtonLevelInfoAtLevelSelection();
                LevelInfoProperty.Instance.Initialize();

                
                image.sprite = uiManager.playedLevelButton;
                break;
            default:
                break;
        
        }
    }

    void GetSavedDatas()
    {
       
        // Stage and level numbers are concatenated, e.g. stage 2 level 13 gives key "213". The
        // default value for a fresh level then reads "0 0 0 2".
        string key = GeneralLevelStage + string.Empty + LevelNumber;
        string value = StarCount + " " +
                       LevelScore + " " +
                       (int)LevelState + " " +
                       GeneralLevelStage;

        // Get saved datas
        string savedLevelInfo = ObscuredPrefs.GetString(key, value);

        // Split
        string[] infoArray = savedLevelInfo.Split(' ');

        // Field order is stars, score, state ordinal (0 Lock, 1 Open, 2 Played), stage; writers
        // elsewhere in this class must keep it.
        StarCount = System.Convert.ToInt32(infoArray[0]);
        LevelScore = System.Convert.ToInt32(infoArray[1]);
        LevelState = (ButtonStates)System.Convert.ToInt32(infoArray[2]);
        LevelStage = System.Convert.ToInt32(infoArray[3]);

        // Total Stars 
        PlayerInformation.Instance.TotalCount(StarCount, LevelStage);

        // The visuals are applied only after all four fields are loaded; the stage 5 lock panel is
        // then synced to the new state.
        OpenLevelColorandStart();

        SetStarCount(StarCount);

        LockStageFive();

    }

    /// <summary>
    /// Only for level 1 of stage 5: the stage lock panel stays visible while that level is locked.
    /// </summary>
    void LockStageFive()
    {
        if (LevelNumber == 1 && GeneralLevelStage == 5)
        {
            if (LevelState == ButtonStates.Lock)
            {
                stageController.LockStagePanel.SetActive(true);
            }

            else
            {
                stageController.LockStagePanel.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Filled stars come first and empty slots follow, e.g. 2 gives star, star, slot. A count of 0
    /// or above 3 leaves the sprites unchanged.
    /// </summary>
    void SetStarCount(int starC)
    {
        switch (starC)
        {
            case 1:
                starOne.sprite = uiManager.star;
                starTwo.sprite = uiManager.starSlot;
                starThree.sprite = uiManager.starSlot;
                break;
            case 2:
                starOne.sprite = uiManager.star;
                starTwo.sprite = uiManager.star;
                starThree.sprite = uiManager.starSlot;
                break;
            case 3:
                starOne.sprite = uiManager.star;
                starTwo.sprite = uiManager.star;
                starThree.sprite = uiManager.star;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Open and Played differ only in the button sprite. Any other state hides the stars and number
    /// and shows the lock image.
    /// </summary>
    void OpenLevelColorandStart()
    {

            if (LevelState == ButtonStates.Open)
            {
                image.sprite = uiManager.openLevelButton;

                starOne.gameObject.SetActive(true);
                starTwo.gameObject.SetActive(true);
                starThree.gameObject.SetActive(true);

                lockImage.gameObject.SetActive(false);
            }

            else if (LevelState == ButtonStates.Played)
            {
                image.sprite = uiManager.playedLevelButton;

                starOne.gameObject.SetActive(true);
                starTwo.gameObject.SetActive(true);
                starThree.gameObject.SetActive(true);

                lockImage.gameObject.SetActive(false);
            }

            else
            {
                image.sprite = uiManager.lockLevelButton;

                starOne.gameObject.SetActive(false);
                starTwo.gameObject.SetActive(false);
                starThree.gameObject.SetActive(false);

                LevelText.gameObject.SetActive(false);

                lockImage.gameObject.SetActive(true);
                lockImage.sprite = uiManager.lockImage;
            }
        

    }

  

    /// <summary>
    /// The level and stage integers are cast directly onto the enums' underlying values, e.g. level
    /// 3 becomes the LevelStates member whose value is 3.
    /// </summary>
    void ClickMethod(int level, int levelStage)
    {
        gameStateMng.CurrentLevelState = (GameStateManager.LevelStates)level;
        gameStateMng.CurrentCategoryState = (GameStateManager.CategoryStates)levelStage;

        switch (LevelState)
        {
            case ButtonStates.Lock:
                SetStateTo(ButtonStates.Lock);
                break;
            case ButtonStates.Open:
                SetStateTo(ButtonStates.Open);
                break;
            case ButtonStates.Played:
                SetStateTo(ButtonStates.Played);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Level 1 of stage 1 is never left locked. On first load it is written as Open and reloaded.
    /// </summary>
    void SpecialLevells()
    {
        if ((LevelNumber == 1) && (LevelState == ButtonStates.Lock) && (GeneralLevelStage == 1))
        {
            LevelOneButtonStatePlayed();
            Debug.Log("Loaded Level One");
        }

        // Level 1 of stage 5 is gated by the "stageFiveOpen" flag. While locked, a flag of 1
        // unlocks it and shows Stage5's first child; otherwise the second child is shown. Once
        // unlocked, the flag is written as 1 so it stays set.
        if (LevelNumber == 1 && GeneralLevelStage == 5) // level 1 stage5
        {
            if (LevelState == ButtonStates.Lock) // innapp lock.
            {

                stageController.isOpenStageFive = false;

                if (ObscuredPrefs.GetInt("stageFiveOpen",0) == 1)
                {
                    stageController.isOpenStageFive = true;

                    OpenStageFive();

                    stageController.Stage5.transform.GetChild(0).gameObject.SetActive(true);
                    stageController.Stage5.transform.GetChild(1).gameObject.SetActive(false);
                    
                }

                else
                {
                    stageController.Stage5.transform.GetChild(0).gameObject.SetActive(false);
                    stageController.Stage5.transform.GetChild(1).gameObject.SetActive(true);
                }
            }

            else
            {
                stageController.isOpenStageFive = true;
                
                if (ObscuredPrefs.GetInt("stageFiveOpen",0) == 0)
                {
                    ObscuredPrefs.SetInt("stageFiveOpen", 1);
                    ObscuredPrefs.Save();
                }
                
                Debug.Log("Satın alma kapalı olacak. Normal hali işlenecek.");

                stageController.Stage5.transform.GetChild(0).gameObject.SetActive(true);
                stageController.Stage5.transform.GetChild(1).gameObject.SetActive(false);

            }

           

        }

    }

   

    void LevelOneButtonStatePlayed()
    {
      

        gameStateMng.CurrentCategoryState = GameStateManager.CategoryStates.Stage1;
        gameStateMng.CurrentLevelState = GameStateManager.LevelStates.One;
        LevelText.gameObject.SetActive(true);

        // The record is zero stars, zero score, state 1 (Open), stage 1. GetSavedDatas then
        // rereads it to redraw the button.
        ObscuredPrefs.SetString(LevelNumber + string.Empty + GeneralLevelStage, 0 + " " + 0 + " " + 1 + " " + 1);
        ObscuredPrefs.Save();

        GetSavedDatas();

        LevelText.gameObject.SetActive(true);

        return;
    }

    /// <summary>
    /// Writes level 1's record as Open in stage 5 ("0 0 1 5" under key "51") and hides the lock
    /// panel. The reload through GetSavedDatas then sees Open, so LockStageFive keeps the panel
    /// hidden.
    /// </summary>
    public void OpenStageFive()
    {
        LevelText.gameObject.SetActive(true);

        ObscuredPrefs.SetString(GeneralLevelStage + string.Empty + LevelNumber, 0 + " " + 0 + " " + 1 + " " + 5);
        ObscuredPrefs.Save();

        stageController.LockStagePanel.SetActive(false);

        GetSavedDatas();


        return;
    }

   

    /// <summary>
    /// The ordinals are stored in saved records, so reordering these members changes the meaning of
    /// existing saves.
    /// </summary>
    internal enum ButtonStates
    {
        Lock,
        Open,
        Played
    }


}
