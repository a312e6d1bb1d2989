/*
 * Opens the Play Games leaderboard screen for leaderboard_highs; Instance reuses a component found
 * in the scene or else creates a GameObject holding one, so callers need no scene reference.
 */
using UnityEngine;
using GooglePlayGames;
using KelimeAvcisi;

public class LeaderboardSystem : MonoBehaviour
{
	private static LeaderboardSystem instance;

	internal static LeaderboardSystem Instance
	{
		get
		{
			if (instance != null) return instance;
			instance = FindObjectOfType(typeof(LeaderboardSystem)) as LeaderboardSystem;
			if (instance != null) return instance;
			GameObject container = new GameObject("LeaderboardSystem");
			instance = container.AddComponent<LeaderboardSystem>();
			return instance;
		}
	}

	internal void ShowLeaderboard()
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_highs);
	}
}
