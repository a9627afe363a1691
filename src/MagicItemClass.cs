using System.Collections.Generic;

/// <summary>
/// A spell: its level table and the live values copied from the row of its saved level.
/// </summary>
public class MagicItemClass
{
	public MagicEnum thisMag;
	public Dictionary<int,MagicItemLeverAndGold> LevelAndGold = new Dictionary<int,MagicItemLeverAndGold>();
	public int NowLevel;
	public int unlocklv;
	public float lengTime;
	public int attackValue;
	public int needMag;
	public int jingyan;
	public int needGlod;

	public MagicItemClass(MagicEnum mag){
		thisMag = mag;
	}
}
