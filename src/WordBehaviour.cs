using UnityEngine;

/// <summary>
/// Base of the HUD behaviours that move their own RectTransform.
/// </summary>
public class WordBehaviour : MonoBehaviour
{
	internal RectTransform RectTransform
	{
		get
		{
			return GetComponent<RectTransform>();
		}
	}
}
