/// <summary>
/// One level row of a spell's table.
/// </summary>
public class MagicItemLeverAndGold
{
	public int L;
	public int Attack;
	public int needMag;
	public int jingyan;
	public int needGlod;
}
