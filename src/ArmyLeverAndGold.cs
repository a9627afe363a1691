/// <summary>
/// One level row of a troop's table.
/// </summary>
public class ArmyLeverAndGold
{
	public int L;
	public int Attack;
	public int Live;
}
