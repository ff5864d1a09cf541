/*
 * On start, writes the experience and all upgrade levels from jerboaSystem to PlayerPrefs under
 * the same keys SkillLoader reads, then reads every key straight back into jerboaSystem.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class SkillSaver : MonoBehaviour
{
    public virtual void Start()
    {
        // This runs once per scene load, so whatever jerboaSystem holds when the scene opens
        // becomes the saved state and replaces earlier saves.
        PlayerPrefs.SetInt("exp", jerboaSystem.pontuation);
        PlayerPrefs.SetInt("feeding", jerboaSystem.feedingEfficiencyLv);
        PlayerPrefs.SetInt("duration", jerboaSystem.energyEfficiencyLv);
        PlayerPrefs.SetInt("resistance", jerboaSystem.damageTakenLv);
        PlayerPrefs.SetInt("damage", jerboaSystem.tailDamageLv);
        PlayerPrefs.SetInt("turning", jerboaSystem.turningLv);
        PlayerPrefs.SetInt("speed", jerboaSystem.speedLv);
        PlayerPrefs.SetInt("bonus", jerboaSystem.timeBonusLv);
        PlayerPrefs.SetInt("range", jerboaSystem.eatingRangeLv);
        PlayerPrefs.SetInt("tailsize", jerboaSystem.tailSizeLv);
        PlayerPrefs.SetInt("skins", jerboaSystem.skinsLv);
        // Reading back right after writing leaves jerboaSystem holding exactly the stored ints,
        // the same values SkillLoader would load before any halving.
        jerboaSystem.pontuation = PlayerPrefs.GetInt("exp");
        jerboaSystem.feedingEfficiencyLv = PlayerPrefs.GetInt("feeding");
        jerboaSystem.energyEfficiencyLv = PlayerPrefs.GetInt("duration");
        jerboaSystem.damageTakenLv = PlayerPrefs.GetInt("resistance");
        jerboaSystem.tailDamageLv = PlayerPrefs.GetInt("damage");
        jerboaSystem.turningLv = PlayerPrefs.GetInt("turning");
        jerboaSystem.speedLv = PlayerPrefs.GetInt("speed");
        jerboaSystem.timeBonusLv = PlayerPrefs.GetInt("bonus");
        jerboaSystem.eatingRangeLv = PlayerPrefs.GetInt("range");
        jerboaSystem.tailSizeLv = PlayerPrefs.GetInt("tailsize");
        jerboaSystem.skinsLv = PlayerPrefs.GetInt("skins");
    }
    public virtual void Main()
    {
    }
}
