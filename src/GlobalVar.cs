using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's shared state, with a new game's values; GameManager keeps the save slot.
/// </summary>
public class GlobalVar
{
	public static int myGold = 1000;
	public static int myYinbi = 0;
	public static int YinbiLever = 1;
	public static int AllowYinbi = 100;

	public static int LeonidasLevel = 1;
	public static int LeonidasAttackValue;
	public static int LeonidasLiveValue;
	public static int AllMagicValue;

	public static int Mag_WildAttackLevel = 1;
	public static int Mag_MagicArrowLevel = 0;
	public static int Mag_FierySoulsLevel = 0;
	public static int Mag_ProtectionLevel = 0;
	public static int Mag_WildAttackjingyan = 0;
	public static int Mag_MagicArrowjingyan = 0;
	public static int Mag_FierySoulsjingyan = 0;
	public static int Mag_Protectionjingyan = 0;

	public static int Itm_MysteryWaterLevel = 1;
	public static int Itm_FlurryLevel = 0;
	public static int Itm_SpartanSoulsLevel = 0;
	public static int Itm_StandbyLevel = 0;
	public static int Itm_BoulderLevel = 0;
	public static int Itm_MysteryWaterCount = 0;
	public static int Itm_FlurryCount = 0;
	public static int Itm_SpartanSoulsCount = 0;
	public static int Itm_StandbyCount = 0;
	public static int Itm_BoulderCount = 0;

	public static int Arm_Swordsman = 1;
	public static int Arm_Archer = 0;
	public static int Arm_Pikeman = 0;
	public static int Arm_Armored_Swordsman = 0;
	public static int Arm_Warlock = 0;
	public static int Arm_Cavalry = 0;
	public static int Arm_Witch = 0;
	public static int Arm_Royal_Guards = 0;
	public static int Arm_Royal_Knight = 0;
	public static int ArcherTowerLever = 1;
	public static int WitchTowerLever = 0;

	public static int nowWave = 1;
	// 0 story, 1 endless, 2 advanced endless, 3 hell endless, -1 player versus player
	public static int NowMode = 0;
	public static int completed = 0;
	public static int pvptimes = 0;
	public static int pvpwintimes = 0;
	public static float pvpshenglv = 0f;
	public static int jiesuoBigClass = 0;
	public static int jiesuoSmallClass = 0;

	public static string turnSense = "index";
	public static string myZY = "S";
	public static bool isable = false;
	public static bool isSwin = false;
	public static bool isDesGate = false;
	public static bool iszhanting = false;
	public static bool StandbyOFlag = false;
	public static bool isgamecenter = false;
	public static bool isrestore = false;
	public static bool isFree = false;
	public static bool forpad = false;
	public static float nowVersion = 1f;
	public static float newestVersion = 1f;

	public static List<CharecterEnum> selectTroopTep = new List<CharecterEnum>();
	public static AudioClip selectok;

	// 1 banner shown, -1 banner hidden, 0 no ads any more
	public static int showadv = -1;

	// The shop server the coin shop posts to; set to where it runs.
	public static string shopurl = string.Empty;
	public static string Key = string.Empty;
	public static string SteamId = string.Empty;
	public static string currency = "USD";

	public static string language = "EN";

	/// <summary>
	/// The sprite name of a text in the game's language.
	/// </summary>
	public static string gLanguageStr(string key){
		return key + "_" + language;
	}

	public static void showads(){
		if(showadv != 0){
			showadv = 1;
		}
	}

	public static void closeads(){
		if(showadv != 0){
			showadv = -1;
		}
	}
}
