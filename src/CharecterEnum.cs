public enum CharecterEnum
{
	Swordsman,
	Archer,
	Pikeman,
	Armored_Swordsman,
	Warlock,
	Cavalry,
	Witch,
	Royal_Guards,
	Royal_Knight
}
