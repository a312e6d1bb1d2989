// Small working replacements of outside libraries that can't be had here: CodeStage's ObscuredPrefs (stores
// through PlayerPrefs, without obscuring), GUIAnimator (MoveIn shows, MoveOut hides), and a stand-in for the
// Google Play Games sign-in service, which prints what it would show.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		public static int GetInt(string key, int defaultValue = 0) { return PlayerPrefs.GetInt(key, defaultValue); }
		public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
		public static string GetString(string key, string defaultValue = "") { return PlayerPrefs.GetString(key, defaultValue); }
		public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
		public static void Save() { PlayerPrefs.Save(); }
	}
}

namespace GUIAnimator
{
	/// <summary>UIManager imports this namespace; the library's classes that the scripts call stand outside it.</summary>
	public static class Namespace { }
}

/// <summary>Marks an animated panel.</summary>
public class GEAnim : MonoBehaviour { }

public class GUIAnimSystem
{
	static GUIAnimSystem instance;
	public static GUIAnimSystem Instance { get { return instance ?? (instance = new GUIAnimSystem()); } }

	public float m_GUISpeed = 1;
	public bool m_AutoAnimation = true;

	public void MoveIn(Transform trans, bool moveInChildren) { trans.gameObject.SetActive(true); }
	public void MoveOut(Transform trans, bool moveOutChildren) { trans.gameObject.SetActive(false); }
}

namespace GooglePlayGames
{
	/// <summary>Stand-in for the Play Games service: prints what it would show.</summary>
	public class PlayGamesPlatform
	{
		static PlayGamesPlatform instance;
		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

		public void ShowAchievementsUI() { System.Console.WriteLine("[Play Games] achievements"); }
		public void ShowLeaderboardUI(string leaderboardId) { System.Console.WriteLine("[Play Games] leaderboard " + leaderboardId); }
	}
}
