/*
 * Holds global game state as static fields: score, the shared energy gauge, the game-over flag,
 * the wave and the upgrade levels. Each upgrade has a level and a derived stat. UpdateStats
 * recomputes every stat from its level and must run after levels change, because the initialisers
 * evaluate only once. GetData and IncreaseData map string keys to levels; unknown keys return 0 or
 * are ignored.
 */
using System;

[System.Serializable]
public class jerboaSystem
{
	public static int pontuation;
	
	public static float gaugeFill = 100f;
	public static int killBonus = 500;
	public static bool gameOver;
	
	public static bool mute;
	
	public static int currentWave;
	
	public static int feedingEfficiencyLv;
	/// <summary>
	/// Each stat doubles its level before scaling, e.g. feeding level 2 gives 5 + 2.5×2×2 = 15.
	/// </summary>
	public static float feedingEfficiency = 5 + 2.5f*feedingEfficiencyLv*2;
	
	public static int energyEfficiencyLv;
	/// <summary>
	/// A higher duration level lowers this value: level 5 gives 0.05 - 0.045 = 0.005.
	/// </summary>
	public static float energyEfficiency = 0.05f - 0.0045f*energyEfficiencyLv*2;
	
	public static int damageTakenLv;
	/// <summary>
	/// Resistance lowers damage per hit by 3 per level: level 2 gives 35 - 6 = 29.
	/// </summary>
	public static float damageTaken = 35 - 1.5f*damageTakenLv*2;
	
	public static int tailDamageLv;
	public static float tailDamage = 15 + 6*tailDamageLv*2;
	
	public static int turningLv;
	public static float turning = (1.5f + 0.1f*turningLv*2)*3;
	
	public static int speedLv;
	/// <summary>
	/// Speed at level 0 is 8×3 = 24 units per second, and each level adds 0.6×2×3 = 3.6.
	/// </summary>
	public static float speed = (8 + 0.6f*speedLv*2)*3;
	
	public static int timeBonusLv;
	public static float timeBonus = 100 + 100*timeBonusLv*2;
	
	public static int eatingRangeLv;
	public static float eatingRange = 300 + 30*eatingRangeLv*2;
	
	public static int tailSizeLv;
	public static int skinsLv;
	public static int currentSkin;
	
	public static void UpdateStats()
	{
		feedingEfficiency = 5 + 2.5f*feedingEfficiencyLv*2;
		energyEfficiency = 0.05f - 0.0045f*energyEfficiencyLv*2;
		damageTaken = 35 - 1.5f*damageTakenLv*2;
		tailDamage = 15 + 6*tailDamageLv*2;
		turning = (1.5f + 0.1f*turningLv*2)*3;
		speed = (8 + 0.6f*speedLv*2)*3;
		timeBonus = 100 + 100*timeBonusLv*2;
		eatingRange = 300 + 30*eatingRangeLv*2;
	}
	
	public static void GameOver()
	{
		gameOver = true;
	}
	
	public static int GetData(string data)
	{
		if (data == "feeding")
		{
			return feedingEfficiencyLv;
		}
		else if (data == "duration")
		{
			return energyEfficiencyLv;
		}
		else if (data == "resistance")
		{
			return damageTakenLv;
		}
		else if (data == "damage")
		{
			return tailDamageLv;
		}
		else if (data == "turning")
		{
			return turningLv;
		}
		else if (data == "speed")
		{
			return speedLv;
		}
		else if (data == "bonus")
		{
			return timeBonusLv;
		}
		else if (data == "range")
		{
			return eatingRangeLv;
		}
		else if (data == "tailsize")
		{
			return tailSizeLv;
		}
		else if (data == "skins")
		{
			return skinsLv;
		}
		else
		{
			return 0;
		}
	}
	
	/// <summary>
	/// Every key is checked independently, but only one can match, so at most one level rises by
	/// one.
	/// </summary>
	public static void IncreaseData(string data)
	{
		if (data == "feeding")
		{
			feedingEfficiencyLv = feedingEfficiencyLv + 1;
		}
		if (data == "duration")
		{
			energyEfficiencyLv = energyEfficiencyLv + 1;
		}
		if (data == "resistance")
		{
			damageTakenLv = damageTakenLv + 1;
		}
		if (data == "damage")
		{
			tailDamageLv = tailDamageLv + 1;
		}
		if (data == "turning")
		{
			turningLv = turningLv + 1;
		}
		if (data == "speed")
		{
			speedLv = speedLv + 1;
		}
		if (data == "bonus")
		{
			timeBonusLv = timeBonusLv + 1;
		}
		if (data == "range")
		{
			eatingRangeLv = eatingRangeLv + 1;
		}
		if (data == "tailsize")
		{
			tailSizeLv = tailSizeLv + 1;
		}
		if (data == "skins")
		{
			skinsLv = skinsLv + 1;
		}
	}
}
