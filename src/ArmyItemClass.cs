using System.Collections.Generic;

/// <summary>
/// A troop: its cost, its level table and the live values copied from the row of its saved level.
/// </summary>
public class ArmyItemClass
{
	public CharecterEnum thisChar;
	public Dictionary<int,ArmyLeverAndGold> LevelAndGold = new Dictionary<int,ArmyLeverAndGold>();
	public int NowLevel;
	public int useYD;
	public int useYK;
	public int attackValue;
	public int liveValue;

	public ArmyItemClass(CharecterEnum chr){
		thisChar = chr;
	}
}
