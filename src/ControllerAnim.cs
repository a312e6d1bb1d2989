using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Control all animations in Game
/// </summary>
public class ControllerAnim : MonoBehaviour {
    private static ControllerAnim instance;
    private SoundManager soundMan;
    private GUIAnimSystem geAnim;
    private UIManager UIMan;
    [Header("MainMenuIn")]
    public GEAnim buttonSinglePlayer;

    [Header("PANELS")]
    public GEAnim panelMainMenu;
    public GEAnim panelHUD;
    public GEAnim panelPause;

    [Header("HUDScreen")]
    public GEAnim panelWordSpaceArea;
    public GEAnim panelGameTimeArea;
    public GEAnim TextCountTime;
    public GEAnim timer;
    public GEAnim levelUp;
    public GEAnim levelInfo;
    public GEAnim comboTextTrueWord;
    public GEAnim comboCountText;
    public GEAnim ready;
    public Transform empty;
    private Animator anim;
    internal static ControllerAnim Instance {
        get {
            if (instance != null) return instance;
            instance = FindObjectOfType(typeof(ControllerAnim)) as ControllerAnim;
            if (instance != null)
                return instance;
            GameObject obj = new GameObject("ControllerAnim");
            instance = obj.AddComponent<ControllerAnim>();
            return instance;
        }
    }

    /// <summary>
    /// The Animator comes from UIManager's GameTime object, which must have one. StartTimerAnim and
    /// StopTimerAnim rely on it.
    /// </summary>
    void Awake() {
        geAnim = GUIAnimSystem.Instance;
        UIMan = UIManager.Instance;
        anim = UIMan.GameTime.GetComponent<Animator>();
        soundMan = SoundManager.Instance;
    }

    /// <summary>
    /// Auto animation is turned off, so panels move only when one of the methods below calls MoveIn
    /// or MoveOut.
    /// </summary>
    void Start() {
        geAnim.m_GUISpeed = 1;
        geAnim.m_AutoAnimation = false;
    }

    /// <summary>
    /// When true words are exist, the "Ready" animation is activated
    /// </summary>
    public void OpenReady() {
        soundMan.SoundReady();
        geAnim.MoveIn(ready.transform, true);

    }
    /// <summary>
    /// When true words are ended, the "Ready" animation is inactivated
    /// </summary>
    public void CloseReady() {
        geAnim.MoveOut(ready.transform, true);
    }
    /// <summary>
    /// Move in the main menu buttons
    /// </summary>
    public void StartMainMenuButtonsMoveIn() {
    }

    /// <summary>
    /// Move out the main menu buttons
    /// </summary>
    public void StartMainMenuButtonsMoveOut() {
    }
    /// <summary>
    /// Close the main menu
    /// </summary>
    public void StartHUdMenuCloseMenu() {
    }
    /// <summary>
    /// Open the main game distrubution(words, panel,time etc.)
    /// </summary>
    public void StartHudScreen() {
        geAnim.MoveIn(panelWordSpaceArea.transform, true);
        geAnim.MoveIn(panelGameTimeArea.transform, true);
        geAnim.MoveIn(TextCountTime.transform, true);


        // Endless and multiplayer use one timer movement and a start position at the origin. Level
        // mode uses other values and moves the start position 70 units down.
        if (GameStateManager.Instance.CurrentGameMode != GameStateManager.GameMode.Level) {
            TimerController.Instance.StartMovementAnimation(-300, -260);
            UIMan.StartPosition.anchoredPosition = new Vector2(0, 0);
        }

        else {
            TimerController.Instance.StartMovementAnimation(-350, -330);
            UIMan.StartPosition.anchoredPosition = new Vector2(0, -70);
        }
    }
    /// <summary>
    /// Close Time Percentage area in the panel(when lost...)
    /// </summary>
    public void CloseGameTimeArea() {
        geAnim.MoveOut(panelGameTimeArea.transform, false);
    }

    /// <summary>
    /// Open GameOverPanel in the game
    /// </summary>
    public void StartGameOverPanelFromTimer() {
    }
    /// <summary>
    /// In here we open Main Game Hud after "Player want play again"
    /// </summary>
    public void StartHudScreenFromTryAgain() {
        StartHudScreen();
    }
    /// <summary>
    /// This method is being used when you open main game screen
    /// </summary>
    public void OpenHudScreenFromGameOver() {
        StartHudScreen();
    }
    /// <summary>
    /// close the options panel in the main game
    /// </summary>
    public void CloseOptionsMenuAnim() {
    }
    /// <summary>
    /// Open the pause menu in the game(with words, points, area...)
    /// </summary>
    public void OpenPausePanel() {
        geAnim.MoveIn(panelPause.transform, true);
    }
    /// <summary>
    /// Close the pause menu in the game
    /// </summary>
    public void ClosePausePanel() {
        geAnim.MoveOut(panelPause.transform, true);
    }
    public void OpenMainMenuFromOptionsPanel() {
    }
    /// <summary>
    /// Main menu buttons(You can play <-> You can open options) move (start-本本本)
    /// </summary>
    public void OpenOptionsMenuFromMainMenuPanel() {
        StartMainMenuButtonsMoveOut();
        geAnim.MoveOut(panelMainMenu.transform, true);
    }
    /// <summary>
    /// Main menu buttons(You can play <-> You can open options) move (本本本-start)
    /// </summary>
    public void OpenChooseModeFromMainMenuPanel() {
        StartMainMenuButtonsMoveOut();
        geAnim.MoveOut(panelMainMenu.transform, true);

    }
    /// <summary>
    /// Close the main area where the words are falling
    /// </summary>
    public void CloseTheHudScreen() {
        geAnim.MoveOut(panelWordSpaceArea.transform, true);
    }
    
    /// <summary>
    /// When player win, this panel is shown
    /// </summary>
    internal void StartAnimLevelUp() {
        // Invoke finds the method by its name string, so renaming LeaveLevelUp stops the panel
        // closing with no compile error. Each call queues one more close after 0.91 seconds.
        geAnim.MoveIn(levelUp.transform, true);
        Invoke("LeaveLevelUp", 0.91f);
    }
    /// <summary>
    /// Closes the "LevelUpPanel" after its delay
    /// </summary>
    private void LeaveLevelUp() {
        LeaveLevelInfo();
    }
    /// <summary>
    /// Here is where the "LevelUpPanel" is being closed
    /// </summary>
    internal void LeaveLevelInfo() {
        geAnim.MoveOut(levelUp.transform, true);
    }
    private void MoveOutLevelInfo() {
        geAnim.MoveOut(levelInfo.transform, true);
    }

    /// <summary>
    /// when you are buying score..
    /// </summary>
    internal void GetOutWordSpace() {
        // Must be paired with GetInWordSpace. Until then play stays stopped and IgnorePanel stays
        // shown.
        geAnim.MoveOut(panelWordSpaceArea.transform, true);
        GameManager.Instance.IsPlaying = false;
        UIMan.IgnorePanel.SetActive(true);
    }
    internal void GetInWordSpace() {
        geAnim.MoveIn(panelWordSpaceArea.transform, true);
        GameManager.Instance.IsPlaying = true;
        UIMan.IgnorePanel.SetActive(false);
    }
    /// <summary>
    /// When player write the true words,this animation activate
    /// </summary>
    internal void StartComboTrueWord() {
        geAnim.MoveIn(comboTextTrueWord.transform, false);
    }
    /// <summary>
    /// Here it is being closed when anim start...
    /// </summary>
    internal void CloseComboCountText() {
        geAnim.MoveOut(comboCountText.transform, true);

    }
    internal void OpenComboCountText() {
        geAnim.MoveIn(comboCountText.transform, true);
        // Closes by the method's name string one second later. Repeated calls each queue their own
        // close.
        Invoke("CloseComboCountText", 1f);
    }

    internal void StartTimerAnim() {

        // "Last5Sec" must match a bool parameter in the GameTime Animator controller. Unity only
        // logs a warning when it does not.
        anim.SetBool("Last5Sec", true);
    }
    internal void StopTimerAnim() {
        anim.SetBool("Last5Sec", false);
    }
}
