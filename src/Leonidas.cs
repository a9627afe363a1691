/// <summary>
/// The hero's values at a level from 1 to 10; NeedGlod is the price of the next level.
/// </summary>
public class Leonidas
{
	static int[] live = {500, 560, 630, 710, 800, 900, 1010, 1130, 1260, 1400};
	static int[] defense = {5, 6, 7, 8, 9, 10, 11, 12, 13, 14};
	static int[] attack = {30, 34, 39, 45, 52, 60, 69, 79, 90, 102};
	static int[] magic = {100, 110, 120, 130, 140, 150, 160, 170, 180, 190};
	static int[] gold = {300, 800, 1500, 2600, 4200, 6500, 9800, 14000, 20000, 999999};

	public int LeonidasLiveValue;
	public int LeonidasDefenseValue;
	public int LeonidasAttackValue;
	public int LeonidasMagicValue;
	public int NeedGlod;

	public Leonidas(int level){
		LeonidasLiveValue = live[level - 1];
		LeonidasDefenseValue = defense[level - 1];
		LeonidasAttackValue = attack[level - 1];
		LeonidasMagicValue = magic[level - 1];
		NeedGlod = gold[level - 1];
	}
}
