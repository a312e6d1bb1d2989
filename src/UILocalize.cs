/*
 * Localizes the string shown in a UI Text. After Start, and on each later enable once Localization
 * exists, it looks up the key and applies a case transform using the current language's culture.
 * It then applies an optional format string and writes the result into the Text component.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Add this script to any UI.Text to make it localized.
/// </summary>

public class UILocalize : MonoBehaviour
{

	public enum CaseType
	{
		None,
		AllLower,
		AllUpper,
		TitleCase,
	}

	public enum TextType
	{
		Text,
		Tooltip,
	}

	public string key;

	public string format;

	public CaseType LocaleCase;

	public TextType TextCase;

	private string mLanguage;
	/// <summary>
	/// OnEnable skips work until Start has set this, so the first localization happens in Start.
	/// </summary>
	private bool mStarted = false;

	private void OnLocalize (Localization loc)
	{
		Localize();
	}

	private void OnEnable ()
	{
		if (mStarted && Localization.instance != null)
		{
			Localize();
		}
	}

	private void Start ()
	{
		mStarted = true;
		if (Localization.instance != null)
		{
			Localize();
		}
	}

    /// <summary>
    /// Casing uses the current language's culture, so with Turkish "i" uppercases to "İ". TitleCase
    /// changes only the first character, e.g. "hello world" becomes "Hello world", and an empty
    /// string passes through unchanged. Every mode except None reads Localization.instance.
    /// </summary>
    public static string ProcessCaseType(string value, CaseType caseType)
    {
        var newValue = value;
        switch (caseType)
        {
            case CaseType.None:
                newValue = value;
                break;
            case CaseType.AllLower:
                newValue = value.ToLower(GetCultureInfo(Localization.instance.currentLanguage));
                break;
            case CaseType.AllUpper:
                newValue = value.ToUpper(GetCultureInfo(Localization.instance.currentLanguage));
                break;
            case CaseType.TitleCase:
                if (value.Length > 0)
                {
                    string v0 = value.Substring(0, 1).ToUpper(GetCultureInfo(Localization.instance.currentLanguage));
                    string v1 = value.Substring(1);
                    value = string.Format("{0}{1}", v0, v1);
                }
                newValue = value;
                break;
        }
        return newValue;
    }


    /// <summary>
    /// The language string is compared with LanguageSetting member names. An unknown name, or a
    /// culture that fails to construct (the error is logged), leaves InvariantCulture.
    /// </summary>
    public static CultureInfo GetCultureInfo(string language)
    {
        CultureInfo culture = CultureInfo.InvariantCulture;
        try
        {
            if (language == GameStateManager.LanguageSetting.English.ToString())
            {
                culture = new CultureInfo("en-US");
            }
            else if (language == GameStateManager.LanguageSetting.Turkish.ToString())
            {
                culture = new CultureInfo("tr-TR");
            }
            else if (language == GameStateManager.LanguageSetting.Portuguese.ToString())
            {
                culture = new CultureInfo("pt-BR");
            }
            else if (language == GameStateManager.LanguageSetting.Spanish.ToString())
            {
                culture = new CultureInfo("es-ES");
            }
            else if (language == GameStateManager.LanguageSetting.Thai.ToString())
            {
                culture = new CultureInfo("th-TH");
            }
            else if (language == GameStateManager.LanguageSetting.Korean.ToString())
            {
                culture = new CultureInfo("ko-KR");
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("CultureInfo Exception: " + ex.StackTrace);
        }
        return culture;
    }


	/// <summary>
	/// Set the UI text.
	/// </summary>

	public void Localize ()
	{
		Localization loc = Localization.instance;

		// If the key is empty, use the label's text as the key
		var text = GetComponent<Text>();
		// The Text's content is borrowed as the key only before the first localization. mLanguage
		// is set at the end, so later calls keep that key rather than reading back translated
		// text.
		if (string.IsNullOrEmpty(mLanguage) && string.IsNullOrEmpty(key) && text != null)
		{
			key = text.text;
		}

		// Localize the text
        
		string val = string.IsNullOrEmpty(key) ? string.Empty : loc.Get(key);
        val = ProcessCaseType(val, LocaleCase); // Block Character Fix with Local Turkish Characters

		// If we have a format string, then use it
		if (!string.IsNullOrEmpty(format))
		{
			// The localized value fills {0}, e.g. format "Level {0}" with value "One" gives "Level
			// One".
			val = string.Format(format, val);
		}

		// For Tooltip the value is still computed, but it is not written into the Text.
		if (text != null && TextCase == TextType.Text)
		{
			text.text = val;
		}
		mLanguage = loc.currentLanguage;
	}
}
