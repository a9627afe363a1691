using UnityEngine;

/// <summary>
/// Holds the five items as static objects, in MagicManager's pattern: initItem fills the level
/// tables, setItemValue copies the row of each saved level onto the live item.
/// </summary>
public class ItemManager : MonoBehaviour
{
	public static ItemClass iMysteryWater = new ItemClass(ItemEnum.iMysteryWater);
	public static ItemClass iFlurry = new ItemClass(ItemEnum.iFlurry);
	public static ItemClass iSpartanSouls = new ItemClass(ItemEnum.iSpartanSouls);
	public static ItemClass iStandby = new ItemClass(ItemEnum.iStandby);
	public static ItemClass iBoulder = new ItemClass(ItemEnum.iBoulder);

	public static void initItem(){
		iMysteryWater.LevelAndGold.Clear();
		iFlurry.LevelAndGold.Clear();
		iSpartanSouls.LevelAndGold.Clear();
		iStandby.LevelAndGold.Clear();
		iBoulder.LevelAndGold.Clear();

		// Mystery Water: Attack is the life it gives back.
		iMysteryWater.unlockwv = 1;
		iMysteryWater.MAXLV = 5;
		add(iMysteryWater, 1, 100, 0, 50, 500);
		add(iMysteryWater, 2, 150, 0, 55, 1200);
		add(iMysteryWater, 3, 200, 0, 60, 2500);
		add(iMysteryWater, 4, 260, 0, 65, 5000);
		add(iMysteryWater, 5, 330, 0, 70, 999999);

		// Flurry and Spartan Souls: Attack is a multiplier held for stime seconds.
		iFlurry.unlockwv = 5;
		iFlurry.MAXLV = 5;
		add(iFlurry, 1, 1.25f, 10, 100, 800);
		add(iFlurry, 2, 1.375f, 12, 110, 1800);
		add(iFlurry, 3, 1.5f, 14, 120, 3500);
		add(iFlurry, 4, 1.625f, 16, 130, 6500);
		add(iFlurry, 5, 1.75f, 18, 140, 999999);

		iSpartanSouls.unlockwv = 10;
		iSpartanSouls.MAXLV = 5;
		add(iSpartanSouls, 1, 1.125f, 10, 120, 1000);
		add(iSpartanSouls, 2, 1.25f, 12, 130, 2200);
		add(iSpartanSouls, 3, 1.375f, 14, 140, 4200);
		add(iSpartanSouls, 4, 1.5f, 16, 150, 7500);
		add(iSpartanSouls, 5, 1.625f, 18, 160, 999999);

		iStandby.unlockwv = 15;
		iStandby.MAXLV = 3;
		add(iStandby, 1, 0, 5, 150, 2000);
		add(iStandby, 2, 0, 7, 160, 5000);
		add(iStandby, 3, 0, 9, 170, 999999);

		iBoulder.unlockwv = 20;
		iBoulder.MAXLV = 5;
		add(iBoulder, 1, 40, 0, 200, 1500);
		add(iBoulder, 2, 60, 0, 210, 3000);
		add(iBoulder, 3, 80, 0, 220, 6000);
		add(iBoulder, 4, 100, 0, 230, 10000);
		add(iBoulder, 5, 120, 0, 240, 999999);

		setItemValue();
	}

	static void add(ItemClass itm, int L, float Attack, float stime, int useGold, int needGold){
		ItemLeverAndGold row = new ItemLeverAndGold();
		row.L = L;
		row.Attack = Attack;
		row.stime = stime;
		row.useGold = useGold;
		row.needGold = needGold;
		itm.LevelAndGold.Add(row.L, row);
	}

	/// <summary>
	/// A saved level of 0 is skipped, so that item keeps the values it had.
	/// </summary>
	public static void setItemValue(){
		set(iMysteryWater, GlobalVar.Itm_MysteryWaterLevel);
		set(iFlurry, GlobalVar.Itm_FlurryLevel);
		set(iSpartanSouls, GlobalVar.Itm_SpartanSoulsLevel);
		set(iStandby, GlobalVar.Itm_StandbyLevel);
		set(iBoulder, GlobalVar.Itm_BoulderLevel);
	}

	static void set(ItemClass itm, int level){
		if(level != 0){
			itm.attackValue = itm.LevelAndGold[level].Attack;
			itm.stime = itm.LevelAndGold[level].stime;
			itm.useGold = itm.LevelAndGold[level].useGold;
			itm.needGold = itm.LevelAndGold[level].needGold;
			itm.NowLevel = level;
		}
	}
}
