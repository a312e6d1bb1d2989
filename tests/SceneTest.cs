using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new scene built by the start, on empty saves, run until the main menu is shown.</summary>
public abstract class SceneTest : IDisposable
{
	protected readonly Scene scene;
	protected readonly Player player;
	protected readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected SceneTest() : this(null) { }

	/// <summary>Saves written before the scene loads, as "key=value" lines.</summary>
	protected SceneTest(params string[] saves)
	{
		Engine.Clear();
		Engine.Errors.Clear();
		PlayerPrefs.FilePath = null;
		foreach (string save in saves ?? new string[0])
			PlayerPrefs.SetString(save.Substring(0, save.IndexOf('=')), save.Substring(save.IndexOf('=') + 1));
		UnityEngine.Random.InitState(1);
		AudioListener.volume = 1;
		Application.quitRequested = false;
		Console.SetOut(output);
		scene = Scene.Build();
		player = new Player(scene);
		player.Wait(1);
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands) player.Run(command);
	}

	protected bool Shown(string name)
	{
		GameObject go = scene.Find(name);
		return go != null && go.activeInHierarchy;
	}

	protected string TextOf(string name)
	{
		return scene.Find(name).GetComponent<UnityEngine.UI.Text>().text;
	}

	/// <summary>The falling word, read from the game as the player reads it on screen.</summary>
	protected string CurrentWord()
	{
		return (string)typeof(InGameManager).GetField("currentWord", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(InGameManager.Instance);
	}

	/// <summary>Taps the falling word's letters in order.</summary>
	protected void TypeWord()
	{
		foreach (char letter in CurrentWord()) Run("tap Word/" + letter);
	}

	protected string Save(string key)
	{
		return PlayerPrefs.GetString(key, null);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.Empty(Engine.Errors);
	}
}
