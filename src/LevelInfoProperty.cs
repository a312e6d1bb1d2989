/*
 * Builds a table of gameplay settings for each level, keyed by a category-and-level string, and
 * writes the current level's title and three quest lines to UI text. One shared instance is
 * reached through a lazy singleton. Awake caches the game state and UI managers.
 * CreatLevelInformation must fill the table before Initialize runs; Initialize reads the current
 * category and level, builds the key, and looks up the entry. Color grids and word lists are drawn
 * at random while the table is built, so each rebuild gives every level new colors and words.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelInfoProperty : MonoBehaviour
{
    /// <summary>
    /// Backing field for Instance; only the getter assigns it, Awake does not.
    /// </summary>
    private static LevelInfoProperty instance;
    /// <summary>
    /// Set in Awake through InitializeInstances and null before then, so Initialize depends on
    /// Awake having run.
    /// </summary>
    private GameStateManager gameStateManager;
    private UIManager uiManager;
    /// <summary>
    /// Target for the level title that WriteLevelInfo writes; it is not assigned anywhere in this
    /// class.
    /// </summary>
    public Text levelInfoTxt;
    /// <summary>
    /// Each key is the category number followed directly by the level number, with no separator or
    /// padding: category 1 level 10 is "110" and category 2 level 1 is "21". CreatLevelInformation
    /// fills it and Initialize reads it.
    /// </summary>
    public Dictionary<string, LevelValues> levelInformation = new Dictionary<string, LevelValues>();
    public List<LevelValues> levelValues = new List<LevelValues>();

	#region Singleton
	/// <summary>
	/// The lookup runs in order: the cached field, then an active LevelInfoProperty found in the
	/// scene, and only if both are null a new GameObject carrying a fresh component. A component
	/// created that way has no levelInfoTxt from the inspector.
	/// </summary>
	internal static LevelInfoProperty Instance
	{
		get
		{
			if (instance != null)
				return instance;
			instance = FindObjectOfType(typeof(LevelInfoProperty)) as LevelInfoProperty;
			if (instance != null)
				return instance;
			GameObject levelInfoPropertyObje = new GameObject("LevelInfoProperty");
			// AddComponent runs Awake on the new component at once, so the managers are cached
			// before the instance is returned.
			instance = levelInfoPropertyObje.AddComponent<LevelInfoProperty>();
			return instance;
		}
	}
	#endregion

    void Awake()
    {
        InitializeInstances();
    }

	// ---------------------TRIPLE VALUES -------------------------
    private int[,] SetTripleColors()
    {
        // Builds a 10-row by 6-column grid in which every cell is an independent CreatColor(3)
        // draw, so each cell is 0, 1 or 2. Levels that use this grid pass colorCount 3 to match.
        return new int[,] { { CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3) }, 
            { CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3) }, 
            { CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3) },
            { CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3) }, 
            { CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3) }, 
            { CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3) }, 
            { CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3) },
            { CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3) },
            { CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3) },
            { CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3), CreatColor(3) } };
    }
	// ---------------------QUADRA VALUES -------------------------
	private int[,] SetQuadraColors()
    {
        // Same 10 by 6 shape, with each cell drawn from 0 to 3; it is paired with colorCount 4.
        return new int[,] { { CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4) }, 
            { CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4) }, 
            { CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4) },
            { CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4) }, 
            { CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4) }, 
            { CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4) }, 
            { CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4) },
            { CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4) },
            { CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4) },
            { CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4), CreatColor(4) } };
    }
	// ---------------------PENTA VALUES -------------------------

	private int[,] SetPentaColors()
    {
        // Same 10 by 6 shape, with each cell drawn from 0 to 4; it is paired with colorCount 5.
        return new int[,] { { CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5) }, 
            { CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5) }, 
            { CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5) },
            { CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5) }, 
            { CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5) }, 
            { CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5) }, 
            { CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5) },
            { CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5) },
            { CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5) },
            { CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5), CreatColor(5) } };
    }
	// ---------------------WORD VALUES -------------------------

	private List<string> SetTripleWords()
    {
        // Each CreatWords call is a separate request to QuestionList, so the list holds exactly
        // three entries. Every level that uses it passes WordCount(3), which keeps wordsCount
        // equal to the list length.
        return new List<string>() { CreatWords(), CreatWords(), CreatWords() };
    }

    private List<string> SetQuadraWords()
    {
        // Four separate word requests, paired with WordCount(4) in the table.
        return new List<string>() { CreatWords(), CreatWords(), CreatWords(), CreatWords() };
    }

    private List<string> SetPentaWords()
    {
        // Five separate word requests, paired with WordCount(5) in the table.
        return new List<string>() { CreatWords(), CreatWords(), CreatWords(), CreatWords(), CreatWords() };
    }

    private List<string> SetOctaWords()
    {
        // Eight separate word requests, used by every category 2 entry with WordCount(8).
        return new List<string>() { CreatWords(), CreatWords(), CreatWords(), CreatWords(), CreatWords(), CreatWords(), CreatWords(), CreatWords() };
    }

    private List<string> SetDecaWords()
    {
        // Ten separate word requests, used by categories 3 to 5 with WordCount(10).
        return new List<string>() { CreatWords(), CreatWords(), CreatWords(), CreatWords(), CreatWords(), CreatWords(), CreatWords(), CreatWords(), CreatWords(), CreatWords() };
    }

    // ---------------------QUST VALUES -------------------------

	private int WordCount(int wordCount)
    {
        // Returns its argument unchanged; it only marks the word count argument in the long
        // constructor calls.
        return wordCount;
    }

    private float NextWordLagLastValue()
    {
        // Fixed wordLagNext used by every entry from "26" onward, in place of a literal in each
        // call.
        return 0.190f;
    }

    private string[] SetStandartQuest(int level1, int level2, int level3)
    {
        // Formats the same localized template three times, once with each number. The template
        // must contain a {0} placeholder, or the number does not appear. The result always has
        // three elements, which WriteLevelInfo depends on.
        return new string[] { string.Format(Localization.Localize("ID_CompleteWord"), level1), string.Format(Localization.Localize("ID_CompleteWord"), level2), string.Format(Localization.Localize("ID_CompleteWord"), level3) };
    }

    private int[] SetStarQuests(int star1, int star2, int star3)
    {
        // Keeps the argument order. In every entry the three star values equal the numbers passed
        // to SetStandartQuest.
        return new int[] { star1, star2, star3 };
    }

    private string GetLevelText(int levelNumber)
    {
        // The localized title template is filled with the overall level number, not with the
        // dictionary key.
        return string.Format(Localization.Localize("ID_LevelProperty"), levelNumber);
    }

    /// <summary>
    /// Clear comes first so that a second call rebuilds the table; Dictionary.Add would otherwise
    /// throw ArgumentException on the first repeated key. Each call rolls new color grids and
    /// requests new words for every entry. Constructor argument order: title, speed, lag random,
    /// lag current, lag next, isWordXAmp, x ratio, y ratio, wind flag, wind value, words, color
    /// grid, color count, word count, time, color change ratio, letter change ratio, quests, star
    /// quests, invisible.
    /// </summary>
    internal void CreatLevelInformation()
    {
        levelInformation.Clear();

		// The level number given to GetLevelText is (category - 1) * 10 + level. For example, key
		// "22" gets GetLevelText(12) because (2 - 1) * 10 + 2 = 12, and key "510" gets 50.
		levelInformation.Add("11", new LevelValues(GetLevelText(1), 1.8f, 0.8f, 0.5f, 0.43f, 0, 0, 0, false, 0, SetTripleWords(), SetTripleColors(), 3, WordCount(3), GameTime(35),0f,0f,SetStandartQuest(1,2,3), SetStarQuests(1,2,3),0));
		levelInformation.Add("12", new LevelValues(GetLevelText(2), 1.8f, 0.7f, 0.5f, 0.38f, 0, 0, 0, false, 0, SetTripleWords(), SetTripleColors(), 3, WordCount(3), GameTime(35),0,0, SetStandartQuest(1,2,3), SetStarQuests(1,2,3),0));
		// Worked example for "13": four word strings with WordCount(4), a triple color grid with
		// colorCount 3, and quests and stars of 2, 3 and 4.
		levelInformation.Add("13", new LevelValues(GetLevelText(3), 1.8f, 0.62f, 0.5f, 0.33f, 2, 50, 0, false, 0, SetQuadraWords(), SetTripleColors(), 3, WordCount(4), GameTime(35),0,0, SetStandartQuest(2,3,4), SetStarQuests(2,3,4),0));
		levelInformation.Add("14", new LevelValues(GetLevelText(4), 1.8f, 0.62f, 0.5f, 0.33f, 2, 50, 0, false, 0, SetQuadraWords(), SetTripleColors(), 3, WordCount(4), GameTime(30),0,0, SetStandartQuest(2,3,4), SetStarQuests(2,3,4),0));
		levelInformation.Add("15", new LevelValues(GetLevelText(5), 1.8f, 0.62f, 0.5f, 0.33f, 3, 50, 0, false, 0, SetQuadraWords(), SetTripleColors(), 3, WordCount(4), GameTime(30),0,0, SetStandartQuest(2,3,4), SetStarQuests(2,3,4),0));
        //----------------------------------------
		levelInformation.Add("16", new LevelValues(GetLevelText(6), 2.0f, 0.56f, 0.5f, 0.3f, 3, 50, 0, false, 0, SetPentaWords(), SetTripleColors(), 3, WordCount(5),GameTime(30),0,0,SetStandartQuest(3,4,5),SetStarQuests(3,4,5),0));
		levelInformation.Add("17", new LevelValues(GetLevelText(7), 2.0f, 0.509f, 0.5f, 0.27f, 3, 50, 0, false, 0, SetPentaWords(), SetTripleColors(), 3, WordCount(5),GameTime(20),0,0, SetStandartQuest(3,4,5),SetStarQuests(3,4,5),0));
		levelInformation.Add("18", new LevelValues(GetLevelText(8), 2.2f, 0.466f, 0.5f, 0.25f, 3, 50, 0, false, 0, SetPentaWords(), SetTripleColors(), 3, WordCount(5),GameTime(20),0,0, SetStandartQuest(3,4,5),SetStarQuests(3,4,5),0));
		// The wind flag and the wind value go together. Where the flag is false the value is 0,
		// and where it is true the value is a nonzero signed number such as 1, -1, -2 or 3.
		// Neighbouring wind levels often use opposite signs, as here with "19" at 1 and "110" at
		// -1.
		levelInformation.Add("19", new LevelValues(GetLevelText(9), 2.2f, 0.466f, 0.5f, 0.25f, 3, 50, 0, true, 1, SetPentaWords(), SetTripleColors(), 3, WordCount(5),GameTime(20),0,0, SetStandartQuest(3,4,5),SetStarQuests(3,4,5),0));
        //-----------------------------------------
		levelInformation.Add("110", new LevelValues(GetLevelText(10), 2.2f, 0.466f, 0.5f, 0.25f, 4, 50, 0, true, -1, SetPentaWords(), SetQuadraColors(), 4, WordCount(5),GameTime(20),0,0, SetStandartQuest(3,4,5),SetStarQuests(3,4,5),0));
        //-----------------------------------------
		levelInformation.Add("21", new LevelValues(GetLevelText(11), 2.4f, 0.43f, 0.375f, 0.23f, 0, 0, 0, false, 0, SetOctaWords(), SetQuadraColors(), 4, WordCount(8),GameTime(40),0,25, SetStandartQuest(4,6,8),SetStarQuests(4,6,8),0));
		// Category 2 raises speed step by step from 2.4 to 3.2 and lowers the game time from 40 to
		// 20, while each entry keeps eight words, four colors and a letterChangeRatio of 25.
		levelInformation.Add("22", new LevelValues(GetLevelText(12), 2.5f, 0.4f, 0.375f, 0.21f, 0, 0, 0, false, 0, SetOctaWords(), SetQuadraColors(), 4, WordCount(8),GameTime(35),0,25, SetStandartQuest(4,6,8),SetStarQuests(4,6,8),0));
		levelInformation.Add("23", new LevelValues(GetLevelText(13), 2.6f, 0.373f, 0.375f, 0.2f, 0, 0, 0, false, 0, SetOctaWords(), SetQuadraColors(), 4, WordCount(8),GameTime(30),0,25, SetStandartQuest(4,6,8),SetStarQuests(4,6,8),0));
		levelInformation.Add("24", new LevelValues(GetLevelText(14), 2.7f, 0.373f, 0.375f, 0.2f, 0, 0, 0, true, 1, SetOctaWords(), SetQuadraColors(), 4, WordCount(8),GameTime(28),0,25, SetStandartQuest(4,6,8),SetStarQuests(4,6,8),0));
		levelInformation.Add("25", new LevelValues(GetLevelText(15), 2.8f, 0.373f, 0.375f, 0.2f, 0, 0, 0, true, -1, SetOctaWords(), SetQuadraColors(), 4, WordCount(8),GameTime(27),0,25, SetStandartQuest(4,6,8),SetStarQuests(4,6,8),0));
		// From this entry on, the fourth float comes from NextWordLagLastValue instead of a
		// literal.
		levelInformation.Add("26", new LevelValues(GetLevelText(16), 2.9f, 0.35f, 0.375f, NextWordLagLastValue(), 0, 0, 0, false, 0, SetOctaWords(), SetQuadraColors(), 4, WordCount(8),GameTime(26),0,25, SetStandartQuest(4,6,8),SetStarQuests(4,6,8),0));
		levelInformation.Add("27", new LevelValues(GetLevelText(17), 3.0f, 0.35f, 0.375f, NextWordLagLastValue(), 0, 0, 0, false, 0, SetOctaWords(), SetQuadraColors(), 4, WordCount(8),GameTime(25),0,25, SetStandartQuest(4,6,8),SetStarQuests(4,6,8),0));
		levelInformation.Add("28", new LevelValues(GetLevelText(18), 3.2f, 0.35f, 0.3f, NextWordLagLastValue(), 2, 25, 0, true, -2, SetOctaWords(), SetQuadraColors(), 4, WordCount(8),GameTime(25),0,25, SetStandartQuest(4,6,8),SetStarQuests(4,6,8),0));
		levelInformation.Add("29", new LevelValues(GetLevelText(19), 3.2f, 0.35f, 0.3f, NextWordLagLastValue(), 2, 25, 0, true, 2, SetOctaWords(), SetQuadraColors(), 4, WordCount(8),GameTime(20),0,25, SetStandartQuest(4,6,8),SetStarQuests(4,6,8),0));
		// This is the first entry with a nonzero final invisible argument. It is 25 here, 50
		// through "37", and 75 for "38" through "310", "58", "59" and "510".
		levelInformation.Add("210", new LevelValues(GetLevelText(20), 3.2f, 0.35f, 0.3f, NextWordLagLastValue(), 3, 50, 0, false, 0, SetOctaWords(), SetQuadraColors(), 4, WordCount(8),GameTime(20),0,25, SetStandartQuest(4,6,8),SetStarQuests(4,6,8),25));
		// Category 3 starts with ten words and 45 seconds. The time drops by 2 per level to 33 at
		// "37" and then stays at 33 through "310".
		levelInformation.Add("31", new LevelValues(GetLevelText(21), 2.7f, 0.35f, 0.3f, NextWordLagLastValue(), 4, 50, 0, false, 0, SetDecaWords(), SetQuadraColors(), 4, WordCount(10),GameTime(45),0,25, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("32", new LevelValues(GetLevelText(22), 2.7f, 0.35f, 0.3f, NextWordLagLastValue(), 4, 50, 0, false, 0, SetDecaWords(), SetQuadraColors(), 4, WordCount(10),GameTime(43),0,25, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("33", new LevelValues(GetLevelText(23), 2.7f, 0.35f, 0.3f, NextWordLagLastValue(), 4, 50, 0, false, 0, SetDecaWords(), SetQuadraColors(), 4, WordCount(10),GameTime(41),0,50, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("34", new LevelValues(GetLevelText(24), 2.7f, 0.35f, 0.3f, NextWordLagLastValue(), 4, 50, 0, true, -3, SetDecaWords(), SetQuadraColors(), 4, WordCount(10),GameTime(39),0,50, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("35", new LevelValues(GetLevelText(25), 2.7f, 0.35f, 0.3f, NextWordLagLastValue(), 4, 50, 0, true, 3, SetDecaWords(), SetQuadraColors(), 4, WordCount(10),GameTime(37),0,50,SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("36", new LevelValues(GetLevelText(26), 2.7f, 0.35f, 0.3f, NextWordLagLastValue(), 4, 50, 0, false, 0, SetDecaWords(), SetQuadraColors(), 4, WordCount(10),GameTime(35),0,50, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		// From here the table switches to penta color grids with colorCount 5, the first entries
		// where each cell can be 0 to 4.
		levelInformation.Add("37", new LevelValues(GetLevelText(27), 2.9f, 0.35f, 0.3f, NextWordLagLastValue(), 4, 50, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(33),0,50, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("38", new LevelValues(GetLevelText(28), 2.9f, 0.35f, 0.3f, NextWordLagLastValue(), 4, 50, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(33),0,50, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),75));
		// colorChangeRatio becomes nonzero for the first time here, at 25, and rises to 50 in
		// "310".
		levelInformation.Add("39", new LevelValues(GetLevelText(29), 2.9f, 0.35f, 0.3f, NextWordLagLastValue(), 4, 50, 0, true, 3, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(33),25,50, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),75));
		levelInformation.Add("310", new LevelValues(GetLevelText(30), 2.9f, 0.35f, 0.3f, NextWordLagLastValue(), 4, 50, 0, true, -3, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(33),50,50, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),75));
		// Category 4 holds the game time at 50 and then 45. It keeps colorChangeRatio between 50
		// and 75 and sets letterChangeRatio to 0 in every entry except "410", which has 25.
		levelInformation.Add("41", new LevelValues(GetLevelText(31), 2.7f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 50, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(50),50,0, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("42", new LevelValues(GetLevelText(32), 2.7f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 50, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(50),50,0, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("43", new LevelValues(GetLevelText(33), 2.7f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 50, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(50),50,0, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("44", new LevelValues(GetLevelText(34), 2.7f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 50, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(50),50,0, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("45", new LevelValues(GetLevelText(35), 2.7f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 50, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(50),50,0, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("46", new LevelValues(GetLevelText(36), 2.7f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 50, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(50),50,0, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("47", new LevelValues(GetLevelText(37), 2.7f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 50, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(50),60,0, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		//----------------------------
		levelInformation.Add("48", new LevelValues(GetLevelText(38), 2.7f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 50, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(45),65,0, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("49", new LevelValues(GetLevelText(39), 2.7f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 50, 0, true, 3, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(45),70,0, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("410", new LevelValues(GetLevelText(40), 2.7f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 50, 0, true, -3, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(45),75,25, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		// Category 5 doubles wordXRatio from 50 to 100. Its time falls by one second per level,
		// from 50 at "51" to 41 at "510".
		levelInformation.Add("51", new LevelValues(GetLevelText(41), 3.2f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 100, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(50),0,50, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("52", new LevelValues(GetLevelText(42), 3.2f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 100, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(49),25,50, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("53", new LevelValues(GetLevelText(43), 3.2f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 100, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(48),25,50, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("54", new LevelValues(GetLevelText(44), 3.2f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 100, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(47),25,50, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("55", new LevelValues(GetLevelText(45), 3.2f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 100, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(46),25,50, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("56", new LevelValues(GetLevelText(46), 3.2f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 100, 0, true, -1, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(45),25,50, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("57", new LevelValues(GetLevelText(47), 3.2f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 100, 0, true, 1, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(44),50,60, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),50));
		levelInformation.Add("58", new LevelValues(GetLevelText(48), 3.2f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 100, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(43),50,65, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),75));
		levelInformation.Add("59", new LevelValues(GetLevelText(49), 3.2f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 100, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(42),50,70, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),75));
		levelInformation.Add("510", new LevelValues(GetLevelText(50), 3.2f, 0.35f, 0.3f, NextWordLagLastValue(), 5, 100, 0, false, 0, SetDecaWords(), SetPentaColors(), 5, WordCount(10),GameTime(41),75,75, SetStandartQuest(5,7,10),SetStarQuests(5,7,10),75));
    }

	// ---------------------------- OTHER VALUES -----------------------

    private float GameTime(int time)
    {
        // Returns the int as a float without changing it; it marks the level time argument.
        return time;
    }

    /// <summary>
    /// Random.Range with int arguments excludes the maximum, so CreatColor(3) returns 0, 1 or 2 and
    /// never 3. An index of 0 or 1 always returns 0.
    /// </summary>
    private int CreatColor(int index)
    {
        return Random.Range(0, index);
    }

    private string CreatWords()
    {
        // Asks the QuestionList singleton for one entry in the language Localization currently
        // reports, so the words depend on the language set when the table is built.
        return QuestionList.Instance.GetQuest(6, Localization.instance.currentLanguage);
    }

    /// <summary>
    /// Call this only after CreatLevelInformation has filled the table and Awake has cached the
    /// managers.
    /// </summary>
    internal void Initialize()
    {
        // Both enum states are cast to their int values and joined as text. For example, category
        // 2 and level 10 give "210". A key that is not in the table makes the indexer in
        // WriteLevelInfo throw KeyNotFoundException.
        string dicKey = "" + (int)gameStateManager.CurrentCategoryState + "" + (int)gameStateManager.CurrentLevelState;
        WriteLevelInfo(dicKey);
    }

    private void WriteLevelInfo(string dicKey)
    {
        // Each line repeats the lookup for the same key. quests must hold at least three elements,
        // which SetStandartQuest always provides.
        levelInfoTxt.text = levelInformation[dicKey].levelInfo;
        uiManager.QuestOneText.text = levelInformation[dicKey].quests[0];
        uiManager.QuestTwoText.text = levelInformation[dicKey].quests[1];
        uiManager.QuestThreeText.text = levelInformation[dicKey].quests[2];
    }

    /// <summary>
    /// Random.Range(1, 100) on ints gives a value from 1 to 99. The method returns true when that
    /// value is below ratio. For example, a ratio of 50 succeeds for 1 through 49, which is 49 of
    /// 99 outcomes. A ratio of 1 or less never succeeds, and a ratio above 99 always does.
    /// </summary>
    internal bool isTrue(float ratio)
    {
        int rastgeleSayi = UnityEngine.Random.Range(1, 100);
        if (rastgeleSayi < ratio)
            return true;
        else
            return false;
    }

    private void InitializeInstances()
    {
        // Both come from the other managers' static Instance properties and are cached here for
        // Initialize and WriteLevelInfo.
        gameStateManager = GameStateManager.Instance;
        uiManager = UIManager.Instance;
    }

    /// <summary>
    /// Holds one level's settings. Every field is public and mutable, and the words list and arrays
    /// are the same objects the constructor was given.
    /// </summary>
    public class LevelValues
    {
        public string levelInfo;
        public List<string> words = new List<string>();
        public float wordSpeed;
        public float wordLagRandom;
        public float wordLagCurrent;
        public float wordLagNext;
        public float isWordXAmp;
        public float wordXRatio;
        public float wordYRatio;
        public bool isWindEffect;
        public float windEffect;
        /// <summary>
        /// The 2 by 5 default is always replaced, because the only constructor assigns the grid it
        /// is passed. In the table that grid is always 10 by 6.
        /// </summary>
        public int[,] wordsColor = new int[2, 5];
        public int colorCount;
        public int wordsCount;
        public float levelTime;
        public float colorChangeRatio;
        public float letterChangeRatio;
        /// <summary>
        /// The two-element defaults for quests and starQuests are overwritten by the constructor.
        /// Table entries pass three-element arrays.
        /// </summary>
        public string[] quests = new string[2];
        public int[] starQuests = new int[2];
        public int invisible;

        /// <summary>
        /// Assigns each argument to its field, in the same order as the parameter list.
        /// </summary>
        public LevelValues(string levelInfoo, float wordSpeedd, float wordLagRandomm, float wordLagCurrentt, float wordLagNextt, float isWordXAmpp, float wordXRatioo, float wordYRatioo, bool isWindEffectt, float windEffectt, List<string> wordss, int[,] wordColorr, int colorCountt, int wordsCountt, float levelTimee, float colorChangeRatioo, float letterChangeRatioo, string[] questss, int[] starQuestss, int inVisiblee)
        {
            levelInfo = levelInfoo;
            wordSpeed = wordSpeedd;
            wordLagRandom = wordLagRandomm;
            wordLagCurrent = wordLagCurrentt;
            wordLagNext = wordLagNextt;
            isWordXAmp = isWordXAmpp;
            wordXRatio = wordXRatioo;
            wordYRatio = wordYRatioo;
            isWindEffect = isWindEffectt;
            windEffect = windEffectt;
            // The list reference is stored, not copied, so later changes made through either
            // reference are seen by both.
            words = wordss;
            wordsColor = wordColorr;
            colorCount = colorCountt;
            wordsCount = wordsCountt;
            levelTime = levelTimee;
            colorChangeRatio = colorChangeRatioo;
            letterChangeRatio = letterChangeRatioo;
            quests = questss;
            starQuests = starQuestss;
            invisible = inVisiblee;
        }
    }
}
