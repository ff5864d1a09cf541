using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics and in one PlayerPrefs file, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from level 0 in every skill, no exp, a full gauge and its own empty save.
public abstract class GameTest : IDisposable
{
	protected static readonly string[] keys = { "feeding", "duration", "resistance", "damage", "turning", "speed", "bonus", "range", "tailsize", "skins" };
	protected readonly string save = Path.GetTempFileName();

	protected GameTest()
	{
		PlayerPrefs.UseFile(save);
		ResetProgress();
		Input.held.Clear();
	}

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

	public void Dispose() => File.Delete(save);
}
