/*
 * Checks localization: labels switching between Turkish and English, the saved language choice,
 * Turkish-aware casing, the fallbacks for a missing key or an unknown language, and ByteReader's
 * parsing of key=value text.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine.UI;
using Xunit;

public class LocalizationTests : SceneTest
{
	string Label(string parent)
	{
		return scene.Find(parent).transform.GetChild(0).GetComponent<Text>().text;
	}

	[Fact]
	public void LabelsFollowTheLanguageWithCasingAndFormat()
	{
		Assert.Equal("Oyna >", Label("play"));
		Run("tap transientButtonOptions");
		Assert.Equal("SEÇENEKLER", Label("title"));
		bool changed = false;
		System.Action listener = () => changed = true;
		// The listener is removed right after the press so that it does not stay subscribed to the
		// static event for later tests.
		Localization.OnLocalizeChanged += listener;
		Run("press ButtonChangeLanguageOptionPanel");
		Localization.OnLocalizeChanged -= listener;
		Assert.True(changed);
		Assert.Equal("OPTIONS", Label("title"));
		Run("press ButtonBackToMainMenuFromOptionMenu", "wait 0.5");
		Assert.Equal("Play >", Label("play"));
		Run("press ButtonOpenChooseMode");
		Assert.Equal("Endless", Label("endless"));
		Assert.Equal("English", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("gameLanguage"));
	}

	[Fact]
	public void TurkishCasingUsesDottedCapitals()
	{
		Assert.Equal("İKİ", UILocalize.ProcessCaseType("iki", UILocalize.CaseType.AllUpper));
		Assert.Equal("ılık", UILocalize.ProcessCaseType("ILIK", UILocalize.CaseType.AllLower));
		Assert.Equal("İyi gün", UILocalize.ProcessCaseType("iyi gün", UILocalize.CaseType.TitleCase));
		Assert.Equal("", UILocalize.ProcessCaseType("", UILocalize.CaseType.TitleCase));
		Localization.instance.currentLanguage = "English";
		Assert.Equal("IKI", UILocalize.ProcessCaseType("iki", UILocalize.CaseType.AllUpper));
	}

	[Fact]
	public void MissingKeyShowsTheKeyAndAnUnknownLanguageIsRefused()
	{
		// A missing key comes back as itself. An unknown language is refused, Turkish stays, and
		// the last output line is the logged error.
		Assert.Equal("ID_Nothing", Localization.Localize("ID_Nothing"));
		Localization.instance.currentLanguage = "Klingon";
		Assert.Equal("Turkish", Localization.instance.currentLanguage);
		Assert.Equal("Puan", Localization.Localize("ID_Score"));
		Assert.Equal("Error: Localization: no file for Klingon", output.ToString().Trim().Split('\n')[^1].Trim());
	}

	[Fact]
	public void ByteReaderReadsKeyValueLines()
	{
		// The input mixes \r\n and \n endings with a // line, a blank line and a line with no =,
		// and only four pairs are kept. Each is split at the first =, with the surrounding spaces
		// trimmed, and \\n in a value becomes a newline.
		byte[] bytes = Encoding.UTF8.GetBytes("// comment\r\nC = x = 1\r\n\r\nno pair\nB=two\\nlines\nA=again\nÇ = ş");
		Dictionary<string, string> dict = new ByteReader(bytes).ReadDictionary();
		Assert.Equal(4, dict.Count);
		Assert.Equal("x = 1", dict["C"]);
		Assert.Equal("again", dict["A"]);
		Assert.Equal("two\nlines", dict["B"]);
		Assert.Equal("ş", dict["Ç"]);
	}
}
