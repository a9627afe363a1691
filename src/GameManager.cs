using UnityEngine;
using System.Reflection;

/// <summary>
/// The game's start, held by the first scene: loads the save slot and fills the spell, item and
/// troop tables.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static Leonidas _Leonidas;

	// The GlobalVar values kept in the save slot.
	static string[] slot = {
		"myGold", "myYinbi", "YinbiLever", "LeonidasLevel",
		"Mag_WildAttackLevel", "Mag_MagicArrowLevel", "Mag_FierySoulsLevel", "Mag_ProtectionLevel",
		"Mag_WildAttackjingyan", "Mag_MagicArrowjingyan", "Mag_FierySoulsjingyan", "Mag_Protectionjingyan",
		"Itm_MysteryWaterLevel", "Itm_FlurryLevel", "Itm_SpartanSoulsLevel", "Itm_StandbyLevel", "Itm_BoulderLevel",
		"Itm_MysteryWaterCount", "Itm_FlurryCount", "Itm_SpartanSoulsCount", "Itm_StandbyCount", "Itm_BoulderCount",
		"Arm_Swordsman", "Arm_Archer", "Arm_Pikeman", "Arm_Armored_Swordsman", "Arm_Warlock",
		"Arm_Cavalry", "Arm_Witch", "Arm_Royal_Guards", "Arm_Royal_Knight", "ArcherTowerLever", "WitchTowerLever",
		"nowWave", "completed", "pvptimes", "pvpwintimes", "jiesuoBigClass", "jiesuoSmallClass", "showadv"
	};

	void Awake()
	{
		foreach(string key in slot)
		{
			FieldInfo f = typeof(GlobalVar).GetField(key);
			f.SetValue(null, PlayerPrefs.GetInt(key, (int)f.GetValue(null)));
		}

		MagicManager.initMag();
		ItemManager.initItem();
		ArmyManager.initArmy();

		_Leonidas = new Leonidas(GlobalVar.LeonidasLevel);
		GlobalVar.LeonidasAttackValue = _Leonidas.LeonidasAttackValue;
		GlobalVar.LeonidasLiveValue = _Leonidas.LeonidasLiveValue;
		GlobalVar.AllMagicValue = _Leonidas.LeonidasMagicValue;
	}

	public static void saveslot()
	{
		foreach(string key in slot)
		{
			PlayerPrefs.SetInt(key, (int)typeof(GlobalVar).GetField(key).GetValue(null));
		}
		PlayerPrefs.Save();
	}

	public static void loadsense(string name)
	{
		GlobalVar.turnSense = name;
		Application.LoadLevel(name);
	}

	/// <summary>
	/// Records the skill just unlocked (n: 1 Magic Arrow, 2 Protection, 3 Fiery Souls) for the
	/// screens that announce it.
	/// </summary>
	public static void dounlock(int n)
	{
		GlobalVar.jiesuoBigClass = 1;
		GlobalVar.jiesuoSmallClass = n;
		saveslot();
	}
}
