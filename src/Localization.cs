using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Holds the current language's "KEY = value" entries from Resources/Localization. A new language
/// reloads them and tells every listener and every UILocalize label.
/// </summary>
public class Localization : MonoBehaviour
{
	private static Localization mInstance;
	private Dictionary<string, string> mDictionary = new Dictionary<string, string>();
	private string mLanguage;

	public static event System.Action OnLocalizeChanged;

	public static Localization instance
	{
		get
		{
			if (mInstance != null) return mInstance;
			mInstance = FindObjectOfType(typeof(Localization)) as Localization;
			if (mInstance != null) return mInstance;
			GameObject container = new GameObject("Localization");
			mInstance = container.AddComponent<Localization>();
			return mInstance;
		}
	}

	/// <summary>
	/// The saved language on first use, else Turkish.
	/// </summary>
	public string currentLanguage
	{
		get
		{
			if (mLanguage == null) currentLanguage = ObscuredPrefs.GetString("gameLanguage", GameStateManager.LanguageSetting.Turkish.ToString());
			return mLanguage;
		}

		set
		{
			TextAsset asset = Resources.Load<TextAsset>("Localization/" + value);
			if (asset == null)
			{
				Debug.LogError("Localization: no file for " + value);
				return;
			}
			mLanguage = value;
			mDictionary = new ByteReader(asset).ReadDictionary();
			if (OnLocalizeChanged != null) OnLocalizeChanged();
			foreach (UILocalize label in FindObjectsOfType<UILocalize>())
			{
				label.SendMessage("OnLocalize", this);
			}
		}
	}

	/// <summary>
	/// The key itself when the current language has no entry for it.
	/// </summary>
	public string Get(string key)
	{
		string value;
		if (currentLanguage != null && mDictionary.TryGetValue(key, out value)) return value;
		return key;
	}

	public static string Localize(string key)
	{
		return instance.Get(key);
	}
}
