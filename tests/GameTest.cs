using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics and in one PlayerPrefs file, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from level 0 in every skill, no exp, a full gauge and its own empty save, and
// plays the example's scenes as the example does.
public abstract class GameTest : IDisposable
{
	protected static readonly string[] keys = Scenes.keys;
	protected readonly string save = Path.GetTempFileName();

	static GameTest() => Scenes.Register();

	protected GameTest()
	{
		PlayerPrefs.UseFile(save);
		ResetProgress();
		Input.held.Clear();
	}

	public void Dispose() => File.Delete(save);

	protected static void ResetProgress()
	{
		foreach (FieldInfo field in typeof(jerboaSystem).GetFields())
			if (field.Name.EndsWith("Lv"))
				field.SetValue(null, 0);
		jerboaSystem.pontuation = 0;
		jerboaSystem.gaugeFill = 100;
		jerboaSystem.gameOver = false;
		jerboaSystem.UpdateStats();
	}

	// Builds the scene and runs its first frame.
	protected static void Load(string scene)
	{
		Engine.Load(scene);
		Engine.Frame();
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	// Clicks the button of that label that the last frame drew, in the next frame.
	protected static void Click(string label)
	{
		Rect button = GUI.drawn.Find(drawn => drawn.label == label).rect;
		GUI.click = new Vector2(button.x + 1, button.y + 1);
		Engine.Frame();
	}

	protected static bool Drawn(string label) => GUI.drawn.Exists(drawn => drawn.label == label);
	protected static float Alpha(string label) => GUI.drawn.Find(drawn => drawn.label == label).alpha;
	protected static string Scene => Application.loadedLevelName;
	protected static T Get<T>(string path) where T : Component => GameObject.Find(path).GetComponent<T>();
}
