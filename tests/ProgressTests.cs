/*
 * Checks jerboaSystem's levels by key, the stats that UpdateStats derives from them, and their
 * round trip through the save file from shop to menu.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	[Fact]
	public void LevelsAreKeptByKeyAndTheStatsFollowThemOnUpdate()
	{
		foreach (string key in keys)
			jerboaSystem.IncreaseData(key);
		jerboaSystem.IncreaseData("speed");
		// An unknown key is ignored and reads back 0; speed keeps its level-0 value of 24 until
		// UpdateStats runs.
		jerboaSystem.IncreaseData("unknown");
		Assert.All(keys, key => Assert.Equal(key == "speed" ? 2 : 1, jerboaSystem.GetData(key)));
		Assert.Equal(0, jerboaSystem.GetData("unknown"));
		Assert.Equal(24, jerboaSystem.speed, 3);

		jerboaSystem.UpdateStats();
		Assert.Equal(31.2f, jerboaSystem.speed, 3);
		Assert.Equal(5.1f, jerboaSystem.turning, 3);
		Assert.Equal(10, jerboaSystem.feedingEfficiency, 3);
		Assert.Equal(0.041f, jerboaSystem.energyEfficiency, 4);
		Assert.Equal(32, jerboaSystem.damageTaken, 3);
		Assert.Equal(300, jerboaSystem.timeBonus, 3);
	}

	// The shop's SkillSaver writes exp and the levels; the menu's SkillLoader reads them.
	[Fact]
	public void TheShopSavesExpAndEveryLevelThatTheMenuLoadsBackFromTheFile()
	{
		jerboaSystem.pontuation = 1234;
		// Key i gets i % 5 + 1 levels, from 1 to 5, so none is above five and the loader keeps
		// them as stored.
		for (int i = 0; i < keys.Length; i++)
			for (int level = 0; level <= i % 5; level++)
				jerboaSystem.IncreaseData(keys[i]);
		Load("Shop Menu");

		ResetProgress();
		PlayerPrefs.UseFile(save);
		Load("Main Menu");
		Assert.Equal(1234, jerboaSystem.pontuation);
		for (int i = 0; i < keys.Length; i++)
			Assert.Equal(i % 5 + 1, jerboaSystem.GetData(keys[i]));
	}

	[Fact]
	public void TheLoaderHalvesTheEightSkillLevelsOnlyWhenAStoredOneIsAboveFive()
	{
		File.WriteAllLines(save, new[] { "exp=10", "feeding=5", "speed=4", "tailsize=9", "skins=8" });
		PlayerPrefs.UseFile(save);
		Load("Main Menu");
		Assert.Equal(new[] { 5, 4, 9, 8 }, new[] { jerboaSystem.feedingEfficiencyLv, jerboaSystem.speedLv, jerboaSystem.tailSizeLv, jerboaSystem.skinsLv });

		// Range at 6 is above five, so the eight skills halve, rounding down: feeding 5 to 2,
		// speed 4 to 2, range 6 to 3. Tailsize, skins and exp stay as stored.
		PlayerPrefs.SetInt("range", 6);
		Load("Main Menu");
		Assert.Equal(new[] { 2, 2, 3, 9, 8 }, new[] { jerboaSystem.feedingEfficiencyLv, jerboaSystem.speedLv, jerboaSystem.eatingRangeLv, jerboaSystem.tailSizeLv, jerboaSystem.skinsLv });
		Assert.Equal(10, jerboaSystem.pontuation);
	}
}
