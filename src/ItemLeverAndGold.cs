/// <summary>
/// One level row of an item's table.
/// </summary>
public class ItemLeverAndGold
{
	public int L;
	public float Attack;
	public float stime;
	public int useGold;
	public int needGold;
}
