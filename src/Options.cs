/*
 * Options panel controller that restores and toggles the vibration, sound, music and language
 * settings, saving each one through ObscuredPrefs. Start reads the saved flags and lays out the
 * switch sprites and positions to match. The internal On/Off and Language methods each flip one
 * setting, update its switch, set the AudioSource volume or language, and save at once. Each
 * switch's state is encoded twice, in its sprite and in the sign of its anchored x, so the layout
 * calls and the toggle calls must stay in step. The language methods share
 * Localization.instance.currentLanguage and the UIManager title image with the rest of the game.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class Options : MonoBehaviour
{
  

    public Toggle vibration;

    public Image soundSwitchBtn,soundSwitchTxt,musicSwitchBtn,musicSwitchTxt,languageImage;

    public Sprite switchbtnOn,switchtxtOn;

    public Sprite switchbtnOff,switchtxtOff;

    public Sprite languageTR,languageEN;

    public AudioSource themeMusic,generalSounds;

    /// <summary>
    /// Set true only when Start finds vibration enabled; it is static, so the value outlives any
    /// one instance, and nothing in this class sets it back to false.
    /// </summary>
    [HideInInspector]
    public static bool OptionsStarted =false;

    private static Options instance = null;
    /// <summary>
    /// Lazy singleton: returns the cached instance, else the first Options found in the scene, else
    /// a new GameObject with an added Options component, whose inspector fields are then
    /// unassigned.
    /// </summary>
    internal static Options Instance{
        get{
            if(null != instance)
                return instance;
            instance = FindObjectOfType(typeof(Options)) as Options;
            if(null != instance)
                return instance;
            GameObject singletonObject = new GameObject("Options");
            instance = singletonObject.AddComponent<Options>();
            return instance;
        }
    }


    /// <summary>
    /// Reads each saved flag with a default of 1, so a first run starts with vibration, sound and
    /// music on. Vibration is also written back, which stores the default on first run; sound and
    /// music are only shown on their switches here and are not applied to any AudioSource volume.
    /// </summary>
    private void Start()
    {
        if (ObscuredPrefs.GetInt("gameVibration", 1) == 1)
        {
            OptionsStarted = true;
            vibration.isOn = true;
            ObscuredPrefs.SetInt("gameVibration", 1);
        }
        else
        {
            vibration.isOn = false;
            ObscuredPrefs.SetInt("gameVibration", 0);
        }

        if (ObscuredPrefs.GetInt("gameSound", 1) == 1)
        {
            SetPositionSoundOn();
        }
        else
        {
           SetPositionSoundOff();
        }

        if (ObscuredPrefs.GetInt("gameMusic", 1) == 1)
        {
            SetPositionMusicOn();
        }
        else
        {
            SetPositionMusicOff();
        }

        // Language is read from Localization rather than from prefs, so Localization.instance must
        // already exist when this Start runs.
        SetLanguageImage();

      
    }

    private void SetLanguageImage()
    {
        // Any language string other than the exact "Turkish" shows the English flag.
        if (Localization.instance.currentLanguage == "Turkish")
        {
            languageImage.sprite = languageTR;
        }
        else
        {
            languageImage.sprite = languageEN;
        }

    }

    /// <summary>
    /// Shows the On sprites and writes each anchored position back with its current x and y, so an
    /// On switch keeps the position it had in the scene.
    /// </summary>
    private void SetPositionSoundOn()
    {
        soundSwitchBtn.sprite = switchbtnOn;
        soundSwitchBtn.GetComponent<RectTransform>().anchoredPosition = new Vector3(soundSwitchBtn.GetComponent<RectTransform>().anchoredPosition.x, soundSwitchBtn.GetComponent<RectTransform>().anchoredPosition.y, 0);
        soundSwitchTxt.sprite = switchtxtOn;
        soundSwitchTxt.GetComponent<RectTransform>().anchoredPosition = new Vector3(soundSwitchTxt.GetComponent<RectTransform>().anchoredPosition.x, soundSwitchTxt.GetComponent<RectTransform>().anchoredPosition.y, 0);
    }
    /// <summary>
    /// Mirrors each switch horizontally by negating its anchored x; for example x = 40 becomes -40,
    /// moving it to the mirrored side.
    /// </summary>
    private void SetPositionSoundOff()
    {
        soundSwitchBtn.sprite = switchbtnOff;
        soundSwitchBtn.GetComponent<RectTransform>().anchoredPosition = new Vector3(-1 * soundSwitchBtn.GetComponent<RectTransform>().anchoredPosition.x, soundSwitchBtn.GetComponent<RectTransform>().anchoredPosition.y, 0);
        soundSwitchTxt.sprite = switchtxtOff;
        soundSwitchTxt.GetComponent<RectTransform>().anchoredPosition = new Vector3(-1 * soundSwitchTxt.GetComponent<RectTransform>().anchoredPosition.x, soundSwitchTxt.GetComponent<RectTransform>().anchoredPosition.y, 0);
    }

    private void SetPositionMusicOn()
    {
        musicSwitchBtn.sprite = switchbtnOn;
        musicSwitchBtn.GetComponent<RectTransform>().anchoredPosition = new Vector3(musicSwitchBtn.GetComponent<RectTransform>().anchoredPosition.x, musicSwitchBtn.GetComponent<RectTransform>().anchoredPosition.y, 0);
        musicSwitchTxt.sprite = switchtxtOn;
        musicSwitchTxt.GetComponent<RectTransform>().anchoredPosition = new Vector3(musicSwitchTxt.GetComponent<RectTransform>().anchoredPosition.x, musicSwitchTxt.GetComponent<RectTransform>().anchoredPosition.y, 0);
    }
    private void SetPositionMusicOff()
    {
        musicSwitchBtn.sprite = switchbtnOff;
        musicSwitchBtn.GetComponent<RectTransform>().anchoredPosition = new Vector3(-1 * musicSwitchBtn.GetComponent<RectTransform>().anchoredPosition.x, musicSwitchBtn.GetComponent<RectTransform>().anchoredPosition.y, 0);
        musicSwitchTxt.sprite = switchtxtOff;
        musicSwitchTxt.GetComponent<RectTransform>().anchoredPosition = new Vector3(-1 * musicSwitchTxt.GetComponent<RectTransform>().anchoredPosition.x, musicSwitchTxt.GetComponent<RectTransform>().anchoredPosition.y, 0);
    }

    /// <summary>
    /// Negates x every time rather than setting a fixed side, so it expects the switch to be in the
    /// Off position; two SoundOn calls in a row would flip it back. The saved value is the volume
    /// cast to int, here 1, which Start later reads as on.
    /// </summary>
    internal void SoundOn()
    {
        soundSwitchBtn.sprite = switchbtnOn;
        soundSwitchBtn.GetComponent<RectTransform>().anchoredPosition = new Vector3(-1 * soundSwitchBtn.GetComponent<RectTransform>().anchoredPosition.x, soundSwitchBtn.GetComponent<RectTransform>().anchoredPosition.y, 0);
        soundSwitchTxt.sprite = switchtxtOn;
        soundSwitchTxt.GetComponent<RectTransform>().anchoredPosition = new Vector3(-1 * soundSwitchTxt.GetComponent<RectTransform>().anchoredPosition.x, soundSwitchTxt.GetComponent<RectTransform>().anchoredPosition.y, 0);
        generalSounds.volume = 1;
        
        ObscuredPrefs.SetInt("gameSound", (int)generalSounds.volume);
        ObscuredPrefs.Save();
    }
    /// <summary>
    /// Mirror of SoundOn: the same x negation, volume 0, and 0 saved under gameSound, a key that
    /// OptionsMenu.ChangeSound also reads and writes.
    /// </summary>
    internal void SoundOff()
    {
        soundSwitchBtn.sprite = switchbtnOff;
        soundSwitchBtn.GetComponent<RectTransform>().anchoredPosition = new Vector3(-1 * soundSwitchBtn.GetComponent<RectTransform>().anchoredPosition.x, soundSwitchBtn.GetComponent<RectTransform>().anchoredPosition.y, 0);
        soundSwitchTxt.sprite = switchtxtOff;
        soundSwitchTxt.GetComponent<RectTransform>().anchoredPosition = new Vector3(-1 * soundSwitchTxt.GetComponent<RectTransform>().anchoredPosition.x, soundSwitchTxt.GetComponent<RectTransform>().anchoredPosition.y, 0);
        generalSounds.volume = 0;
        
        ObscuredPrefs.SetInt("gameSound", (int)generalSounds.volume);
        ObscuredPrefs.Save();
    }

    /// <summary>
    /// Same pattern as SoundOn for the theme music: x is negated, the volume is set to 1, and 1 is
    /// saved under gameMusic, the key OptionsMenu.ChangeMusic also toggles.
    /// </summary>
    internal void MusicOn()
    {
        musicSwitchBtn.sprite = switchbtnOn;
        musicSwitchBtn.GetComponent<RectTransform>().anchoredPosition = new Vector3(-1 * musicSwitchBtn.GetComponent<RectTransform>().anchoredPosition.x, musicSwitchBtn.GetComponent<RectTransform>().anchoredPosition.y, 0);
        musicSwitchTxt.sprite = switchtxtOn;
        musicSwitchTxt.GetComponent<RectTransform>().anchoredPosition = new Vector3(-1 * musicSwitchTxt.GetComponent<RectTransform>().anchoredPosition.x, musicSwitchTxt.GetComponent<RectTransform>().anchoredPosition.y, 0);
        themeMusic.volume = 1;
       
        ObscuredPrefs.SetInt("gameMusic", (int)themeMusic.volume);
        ObscuredPrefs.Save();
    }
    internal void MusicOff()
    {
        musicSwitchBtn.sprite = switchbtnOff;
        musicSwitchBtn.GetComponent<RectTransform>().anchoredPosition = new Vector3(-1 * musicSwitchBtn.GetComponent<RectTransform>().anchoredPosition.x, musicSwitchBtn.GetComponent<RectTransform>().anchoredPosition.y, 0);
        musicSwitchTxt.sprite = switchtxtOff;
        musicSwitchTxt.GetComponent<RectTransform>().anchoredPosition = new Vector3(-1 * musicSwitchTxt.GetComponent<RectTransform>().anchoredPosition.x, musicSwitchTxt.GetComponent<RectTransform>().anchoredPosition.y, 0);
        themeMusic.volume = 0;
        
        ObscuredPrefs.SetInt("gameMusic", (int)themeMusic.volume);
        ObscuredPrefs.Save();
    }

    /// <summary>
    /// Updates the flag, the UIManager title image and Localization's current language together,
    /// storing the enum name "Turkish", the exact string that SetLanguageImage and OptionsMenu
    /// compare against.
    /// </summary>
    internal void LanguageTurkish()
    {
        languageImage.sprite = languageTR;
        UIManager.Instance.AppNameImage.sprite = UIManager.Instance.appNameTR;
        Localization.instance.currentLanguage = GameStateManager.LanguageSetting.Turkish.ToString();
        ObscuredPrefs.SetString("gameLanguage", Localization.instance.currentLanguage);
        ObscuredPrefs.Save();
    }

    /// <summary>
    /// English counterpart; the stored name "English" is what OptionsMenu.ChangeLanguage matches to
    /// toggle back.
    /// </summary>
    internal void LanguageEnglish()
    {
        languageImage.sprite = languageEN;
        UIManager.Instance.AppNameImage.sprite = UIManager.Instance.appNameEN;
        Localization.instance.currentLanguage = GameStateManager.LanguageSetting.English.ToString();
        ObscuredPrefs.SetString("gameLanguage", Localization.instance.currentLanguage);
        ObscuredPrefs.Save();
    }
}
