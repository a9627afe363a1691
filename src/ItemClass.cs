using System.Collections.Generic;

/// <summary>
/// An item: its level table and the live values copied from the row of its saved level.
/// </summary>
public class ItemClass
{
	public ItemEnum thisItm;
	public Dictionary<int,ItemLeverAndGold> LevelAndGold = new Dictionary<int,ItemLeverAndGold>();
	public int NowLevel;
	public int unlockwv;
	public int MAXLV;
	public float attackValue;
	public float stime;
	public int useGold;
	public int needGold;

	public ItemClass(ItemEnum itm){
		thisItm = itm;
	}
}
