/*
 * Keeps one serialized PanelState that callers set as panels come forward and read later; the
 * property stores and returns it unchecked, and Instance reuses a scene component or creates one.
 */
using UnityEngine;

/// <summary>
/// Records which panel is in front, so the back key knows what to do.
/// </summary>
public class PanelStateManager : MonoBehaviour
{
	private static PanelStateManager instance;
	[SerializeField]private PanelState currentPanelState;

	internal static PanelStateManager Instance
	{
		get
		{
			if (instance != null) return instance;
			instance = FindObjectOfType(typeof(PanelStateManager)) as PanelStateManager;
			if (instance != null) return instance;
			GameObject container = new GameObject("PanelStateManager");
			instance = container.AddComponent<PanelStateManager>();
			return instance;
		}
	}

	internal PanelState CurrentPanelState
	{
		get
		{
			return currentPanelState;
		}

		set
		{
			currentPanelState = value;
		}
	}

	/// <summary>
	/// Until something sets it, the field holds the zero value, MainMenu.
	/// </summary>
	internal enum PanelState
	{
		MainMenu,
		Option,
		ChooseMode,
		LevelSelect,
		LevelInfo,
		Help,
		Tutorial,
		HudPanel,
		Pause,
		FinishGame
	}
}
