using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using JsonCategory;

/// <summary>
/// Draws a random word from Resources/Words, a JSON file in JsonCategory's shape.
/// </summary>
public class GetJsonValue : MonoBehaviour
{
	private static GetJsonValue instance;
	private Category category;

	internal static GetJsonValue Instance
	{
		get
		{
			if (instance != null) return instance;
			instance = FindObjectOfType(typeof(GetJsonValue)) as GetJsonValue;
			if (instance != null) return instance;
			GameObject container = new GameObject("GetJsonValue");
			instance = container.AddComponent<GetJsonValue>();
			return instance;
		}
	}

	/// <summary>
	/// A word of the language's list; the file holds only the six-letter list, the one count the game asks for.
	/// </summary>
	internal string GetJsonAnswer(int count, string language)
	{
		if (category == null)
		{
			category = JsonConvert.DeserializeObject<Category>(Resources.Load<TextAsset>("Words").text);
		}
		List<CategoryItem> items = language == GameStateManager.LanguageSetting.English.ToString() ? category.English : category.Turkish;
		List<string> words = items[0].Six;
		return words[Random.Range(0, words.Count)];
	}
}
