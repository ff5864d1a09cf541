/*
 * Loads the saved experience and every upgrade level from PlayerPrefs into jerboaSystem when the
 * scene starts; keys that were never saved read as 0. If any of the checked upgrade levels is
 * above 5, eight of the levels are halved.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class SkillLoader : MonoBehaviour
{
    public virtual void Start()
    {
        // The key names match those SkillSaver writes.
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
        // tailsize and skins are neither checked nor halved. Halving uses integer division, so a
        // saved 7 becomes 3 and 11 becomes 5, while the values in PlayerPrefs stay as they were.
        if (PlayerPrefs.GetInt("feeding") > 5 || PlayerPrefs.GetInt("duration") > 5 || PlayerPrefs.GetInt("duration") > 5 || PlayerPrefs.GetInt("resistance") > 5 || PlayerPrefs.GetInt("damage") > 5 || PlayerPrefs.GetInt("turning") > 5 || PlayerPrefs.GetInt("speed") > 5 || PlayerPrefs.GetInt("bonus") > 5 || PlayerPrefs.GetInt("range") > 5)
        {
            jerboaSystem.feedingEfficiencyLv = PlayerPrefs.GetInt("feeding") / 2;
            jerboaSystem.energyEfficiencyLv = PlayerPrefs.GetInt("duration") / 2;
            jerboaSystem.damageTakenLv = PlayerPrefs.GetInt("resistance") / 2;
            jerboaSystem.tailDamageLv = PlayerPrefs.GetInt("damage") / 2;
            jerboaSystem.turningLv = PlayerPrefs.GetInt("turning") / 2;
            jerboaSystem.speedLv = PlayerPrefs.GetInt("speed") / 2;
            jerboaSystem.timeBonusLv = PlayerPrefs.GetInt("bonus") / 2;
            jerboaSystem.eatingRangeLv = PlayerPrefs.GetInt("range") / 2;
        }
    }
    public virtual void Main()
    {
    }
}
