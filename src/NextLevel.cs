using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Reads the saved level records, "stars score state stage" under the key "{stage}{level}".
/// </summary>
public class NextLevel : MonoBehaviour
{
	private static NextLevel instance;

	internal static NextLevel Instance
	{
		get
		{
			if (instance != null) return instance;
			instance = FindObjectOfType(typeof(NextLevel)) as NextLevel;
			if (instance != null) return instance;
			GameObject container = new GameObject("NextLevel");
			instance = container.AddComponent<NextLevel>();
			return instance;
		}
	}

	/// <summary>
	/// The saved stars of the stage's ten levels; a level with no record counts 0.
	/// </summary>
	internal int hasStars(int stage)
	{
		int stars = 0;
		for (int level = 1; level <= 10; level++)
		{
			stars += System.Convert.ToInt32(Record(stage, level)[0]);
		}
		return stars;
	}

	/// <summary>
	/// A level's saved fields: stars, score, state (0 locked, 1 open, 2 played) and stage; a level with
	/// no record reads as locked with no stars.
	/// </summary>
	internal string[] Record(int stage, int level)
	{
		return ObscuredPrefs.GetString(stage + "" + level, "0 0 0 " + stage).Split(' ');
	}
}
