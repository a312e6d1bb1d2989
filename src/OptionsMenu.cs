/*
 * Builds the options panel's sound, language and music buttons under UIManager.OptionButton,
 * handles their clicks, and maps the Escape key to a back action for the current panel. Awake
 * caches the manager singletons so that Start and the click handlers can use them. Each click
 * handler reads the saved or current setting, flips it, updates the button sprite and the affected
 * volume or language, then saves. The gameSound, gameMusic and gameLanguage keys are the same ones
 * the Options class writes, so the saved prefs are the shared record of each setting.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsMenu : MonoBehaviour
{
    private static OptionsMenu instance;
    internal static OptionsMenu Instance
    {
        get
        {
            if (null != instance)
                return instance;
            instance = FindObjectOfType(typeof(OptionsMenu)) as OptionsMenu;
            if (null != instance)
                return instance;
            GameObject singletonObject = new GameObject("OptionsMenu");
            instance = singletonObject.AddComponent<OptionsMenu>();
            return instance;
        }
    }
    
    public Slider soundSlider;
    public Sprite TR;
    public Sprite ENG;
    public Sprite musicOn;
    public Sprite musicOff;
    public Sprite themeMusicOn;
    public Sprite themeMusicOff;
    public GameObject prefabSoundButton;
    public GameObject prefabLanguageButton;
    public GameObject prefabMusicButton;
    public AudioSource themeMusic;

    

    GameStateManager gameStateMan;
    InGameManager ingameManager;
    AudioListener audioList;
    UIManager Uimanager;
    PanelStateManager panelStateMng;


      
    /// <summary>
    /// Awake runs before this object's Start, so Uimanager and the other cached references are set
    /// before CreatDinamicButton uses them.
    /// </summary>
    private void Awake()
    {
        gameStateMan = GameStateManager.Instance;
        ingameManager = InGameManager.Instance;
        Uimanager = UIManager.Instance;
        panelStateMng = PanelStateManager.Instance;
    }
    /// <summary>
    /// The options panel's sound, language and music buttons are created once.
    /// </summary>
    private void Start()
    {
        CreatDinamicButton();
    }

    /// <summary>
    /// Escape, which Unity also reports for the Android back button, steps back one level depending
    /// on PanelStateManager's current panel.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            switch (panelStateMng.CurrentPanelState)
            {
                case PanelStateManager.PanelState.MainMenu:
                    Uimanager.OpenAreYouSurePanel();
                    break;
                case PanelStateManager.PanelState.Option:
                case PanelStateManager.PanelState.ChooseMode:
                    gameStateMan.SetGameStateTo(GameStateManager.GameState.MainMenu);
                    break;
                case PanelStateManager.PanelState.Help:
                    // After help closes, the panel state returns to MainMenu if the game is still
                    // in the main menu, otherwise to the in-game HUD.
                    ButtonManager.Instance.ButtonCloseHelp();
                    if (GameStateManager.Instance.CurrentGameStates == GameStateManager.GameState.MainMenu) panelStateMng.CurrentPanelState = PanelStateManager.PanelState.MainMenu;
                    else panelStateMng.CurrentPanelState = PanelStateManager.PanelState.HudPanel;
                    break;
                case PanelStateManager.PanelState.Pause:
                // Going back from either the pause panel or the finish panel moves the game state
                // to FinishGame.
                case PanelStateManager.PanelState.FinishGame:
                    gameStateMan.SetGameStateTo(GameStateManager.GameState.FinishGame);
                    break;
                case PanelStateManager.PanelState.LevelSelect:
                    Uimanager.BackChooseModeAtLevelSelectionP();
                    break;
                case PanelStateManager.PanelState.LevelInfo:
                    Uimanager.BackLevelSelectionAtLevelInfoPanel();
                    break;
                // Escape is ignored during the tutorial.
                case PanelStateManager.PanelState.Tutorial:

                    break;
                case PanelStateManager.PanelState.HudPanel:
                    // Pausing is skipped in CashPlay and MultiPlayer modes, so Escape does nothing
                    // on their HUD.
                    if (gameStateMan.CurrentGameMode != GameStateManager.GameMode.CashPlay && gameStateMan.CurrentGameMode != GameStateManager.GameMode.MultiPlayer)
                    {
                        gameStateMan.SetGameStateTo(GameStateManager.GameState.Pause);
                    }

                    break;
                default:
                    break;
            }
        }
    }


    /// <summary>
    /// Toggles between Turkish and English by comparing Localization's current language with the
    /// enum names. If it holds any other string, neither branch runs and that value is saved
    /// unchanged. The result is stored under gameLanguage, the same key that Options' language
    /// methods write.
    /// </summary>
    internal void ChangeLanguage(GameObject buttonOptions)
    {
        Debug.Log("Localization.instance.currentLanguage : " + Localization.instance.currentLanguage);
        Debug.Log("GameStateManager.LanguageSetting : " + gameStateMan.CurrentGameLanguage.ToString());
        if (Localization.instance.currentLanguage == GameStateManager.LanguageSetting.Turkish.ToString())
        {
            Debug.Log("English");
            Localization.instance.currentLanguage = GameStateManager.LanguageSetting.English.ToString();
            buttonOptions.GetComponent<Image>().sprite = ENG;
            Uimanager.AppNameImage.sprite = Uimanager.appNameEN;
        }
        
        else if (Localization.instance.currentLanguage == GameStateManager.LanguageSetting.English.ToString())
        {
            Debug.Log("Turkish");
            Localization.instance.currentLanguage = GameStateManager.LanguageSetting.Turkish.ToString();
            buttonOptions.GetComponent<Image>().sprite = TR;
            Uimanager.AppNameImage.sprite = Uimanager.appNameTR;
        }

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("gameLanguage", Localization.instance.currentLanguage);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Save();
    }
    

    /// <summary>
    /// Decides from the saved gameSound flag, defaulting to 1, not from the current volume. When
    /// the flag is on, it mutes the global AudioListener.volume, silencing every source, while
    /// Options sets only generalSounds.volume under the same key. The saved value is the volume
    /// cast to int, so it is 0 or 1.
    /// </summary>
    public void ChangeSound(GameObject soundButton)
    {
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("gameSound", 1) == 1)
        {
            soundButton.GetComponent<Image>().sprite = musicOff;
            AudioListener.volume = 0f;
        }
        else
        {
            soundButton.GetComponent<Image>().sprite = musicOn;
            AudioListener.volume = 1f;
        }

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("gameSound", (int)AudioListener.volume);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Save();
    }

    /// <summary>
    /// Same flip as ChangeSound, but it changes only themeMusic, saving 1 for on and 0 for off
    /// under gameMusic.
    /// </summary>
    void ChangeMusic(GameObject musicButton)
    {
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("gameMusic", 1) == 1)
        {
            musicButton.GetComponent<Image>().sprite = themeMusicOff;
            themeMusic.volume = 0f;
        }
        else
        {
            musicButton.GetComponent<Image>().sprite = themeMusicOn;
            themeMusic.volume = 1f;
        }

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("gameMusic", (int)themeMusic.volume);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Save();
    }

    /// <summary>
    /// Creation order sets the sibling order under OptionButton: sound, then language, then music.
    /// </summary>
    internal void CreatDinamicButton()
    {
        SoundButton();
        LanguageButton();
        MusicButton();
    }

    void MusicButton()
    {
        GameObject musicButton = Instantiate(prefabMusicButton);
        musicButton.name = "transientButtonMusic";
        // Parented without keeping world position, scaled up to 1.4, and given a y taken from
        // OptionButton's anchored x.
        musicButton.transform.SetParent(Uimanager.OptionButton.transform, false);
        musicButton.transform.localScale = new Vector3(1.4f, 1.4f, 1f);
        musicButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, Uimanager.OptionButton.GetComponent<RectTransform>().anchoredPosition.x, 0);

        // The initial sprite follows the saved flag, defaulting to on when no value is stored.
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("gameMusic", 1) == 1)
        {
            musicButton.GetComponent<Image>().sprite = themeMusicOn;
        }
        else
        {
            musicButton.GetComponent<Image>().sprite = themeMusicOff;
        }

        Button newButton = musicButton.GetComponent<Button>();

        // The lambda captures this button object, so the handler swaps the sprite on the button
        // that was clicked.
        newButton.onClick.AddListener(() => {
            ChangeMusic(musicButton);
        });

    }


    void SoundButton()
    {
        GameObject soundButton = Instantiate(prefabSoundButton);
        soundButton.name = "transientButtonSound";
        soundButton.transform.SetParent(Uimanager.OptionButton.transform, false);
        soundButton.transform.localScale = new Vector3(1.4f, 1.4f, 1f);
        soundButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, Uimanager.OptionButton.GetComponent<RectTransform>().anchoredPosition.x, 0);

        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("gameSound",1) == 1)
        {
            soundButton.GetComponent<Image>().sprite = musicOn;
        }
        else
        {
            soundButton.GetComponent<Image>().sprite = musicOff;
        }

        Button newButton = soundButton.GetComponent<Button>();
        // Exposes the sound button to UIManager as ButtonSoundOptionsPanel.
        Uimanager.ButtonSoundOptionsPanel = newButton;

        newButton.onClick.AddListener(() => {
            ChangeSound(soundButton);
        });

    }



    void LanguageButton()
    {
        GameObject languageButton = Instantiate(prefabLanguageButton);
        languageButton.name = "transientButtonLanguage";
        languageButton.transform.SetParent(Uimanager.OptionButton.transform, false);
        // The language button keeps scale 1, unlike the 1.4 used for the sound and music buttons.
        languageButton.transform.localScale = new Vector3(1f, 1f, 1f);
        languageButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, Uimanager.OptionButton.GetComponent<RectTransform>().anchoredPosition.x, 0);

        Button newButton = languageButton.GetComponent<Button>();

        newButton.onClick.AddListener(() => {
            ChangeLanguage(languageButton);
        });

        Debug.Log("Switch Language" + CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("gameLanguage"));
        // The initial flag comes from Localization's current language, not from the saved
        // gameLanguage value, which is only logged above.
        if (Localization.instance.currentLanguage == GameStateManager.LanguageSetting.Turkish.ToString())
        {
            languageButton.GetComponent<Image>().sprite = TR;
        }
        else
        {
            languageButton.GetComponent<Image>().sprite = ENG;
        }


    }
 


}
