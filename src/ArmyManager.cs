using UnityEngine;

/// <summary>
/// Holds the nine troops as static objects, in MagicManager's pattern: initArmy fills the level
/// tables, setArmValue copies the row of each saved level onto the live troop.
/// </summary>
public class ArmyManager : MonoBehaviour
{
	public static ArmyItemClass Swordsman = new ArmyItemClass(CharecterEnum.Swordsman);
	public static ArmyItemClass Archer = new ArmyItemClass(CharecterEnum.Archer);
	public static ArmyItemClass Pikeman = new ArmyItemClass(CharecterEnum.Pikeman);
	public static ArmyItemClass Armored_Swordsman = new ArmyItemClass(CharecterEnum.Armored_Swordsman);
	public static ArmyItemClass Warlock = new ArmyItemClass(CharecterEnum.Warlock);
	public static ArmyItemClass Cavalry = new ArmyItemClass(CharecterEnum.Cavalry);
	public static ArmyItemClass Witch = new ArmyItemClass(CharecterEnum.Witch);
	public static ArmyItemClass Royal_Guards = new ArmyItemClass(CharecterEnum.Royal_Guards);
	public static ArmyItemClass Royal_Knight = new ArmyItemClass(CharecterEnum.Royal_Knight);

	// useYD and useYK are the troop's cost; each row gives the attack and life of one level.
	public static void initArmy(){
		add(Swordsman, 20, 1, new int[]{10, 13, 16, 20, 25}, new int[]{100, 120, 145, 175, 210});
		add(Archer, 25, 1, new int[]{12, 15, 19, 24, 30}, new int[]{70, 85, 100, 120, 145});
		add(Pikeman, 30, 1, new int[]{14, 18, 22, 27, 33}, new int[]{120, 145, 175, 210, 250});
		add(Armored_Swordsman, 45, 2, new int[]{18, 22, 27, 33, 40}, new int[]{220, 265, 320, 385, 460});
		add(Warlock, 50, 2, new int[]{8, 10, 12, 15, 18}, new int[]{90, 110, 130, 155, 185});
		add(Cavalry, 60, 2, new int[]{25, 30, 36, 43, 52}, new int[]{260, 310, 370, 440, 520});
		add(Witch, 70, 2, new int[]{30, 36, 43, 52, 62}, new int[]{110, 130, 155, 185, 220});
		add(Royal_Guards, 90, 3, new int[]{35, 42, 50, 60, 72}, new int[]{400, 480, 575, 690, 830});
		add(Royal_Knight, 120, 3, new int[]{50, 60, 72, 86, 103}, new int[]{500, 600, 720, 865, 1040});

		setArmValue();
	}

	static void add(ArmyItemClass arm, int useYD, int useYK, int[] Attack, int[] Live){
		arm.LevelAndGold.Clear();
		arm.useYD = useYD;
		arm.useYK = useYK;
		for(int i = 0; i < Attack.Length; i++){
			ArmyLeverAndGold row = new ArmyLeverAndGold();
			row.L = i + 1;
			row.Attack = Attack[i];
			row.Live = Live[i];
			arm.LevelAndGold.Add(row.L, row);
		}
	}

	/// <summary>
	/// A saved level of 0 means the troop is not owned; it keeps the values it had.
	/// </summary>
	public static void setArmValue(){
		set(Swordsman, GlobalVar.Arm_Swordsman);
		set(Archer, GlobalVar.Arm_Archer);
		set(Pikeman, GlobalVar.Arm_Pikeman);
		set(Armored_Swordsman, GlobalVar.Arm_Armored_Swordsman);
		set(Warlock, GlobalVar.Arm_Warlock);
		set(Cavalry, GlobalVar.Arm_Cavalry);
		set(Witch, GlobalVar.Arm_Witch);
		set(Royal_Guards, GlobalVar.Arm_Royal_Guards);
		set(Royal_Knight, GlobalVar.Arm_Royal_Knight);
	}

	static void set(ArmyItemClass arm, int level){
		if(level != 0){
			arm.attackValue = arm.LevelAndGold[level].Attack;
			arm.liveValue = arm.LevelAndGold[level].Live;
			arm.NowLevel = level;
		}
	}
}
