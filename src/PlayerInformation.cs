/*
 * Keeps a running star total on one shared component: TotalCount adds each button's stars, and
 * ClearTotalStars sets it back to zero.
 */
using UnityEngine;

/// <summary>
/// Sums the stars of the level buttons as they load their saves.
/// </summary>
public class PlayerInformation : MonoBehaviour
{
	private static PlayerInformation instance;
	[SerializeField]private int totalStar;

	internal static PlayerInformation Instance
	{
		get
		{
			if (instance != null) return instance;
			instance = FindObjectOfType(typeof(PlayerInformation)) as PlayerInformation;
			if (instance != null) return instance;
			GameObject container = new GameObject("PlayerInformation");
			instance = container.AddComponent<PlayerInformation>();
			return instance;
		}
	}

	internal int TotalStar
	{
		get
		{
			return totalStar;
		}

		set
		{
			totalStar = value;
		}
	}

	internal void ClearTotalStars()
	{
		TotalStar = 0;
	}

	/// <summary>
	/// Stars only accumulate, so ClearTotalStars must run before the buttons load again, or each
	/// level's stars count twice.
	/// </summary>
	internal void TotalCount(int stars, int stage)
	{
		TotalStar += stars;
	}
}
