public enum MagicEnum
{
	WildAttack,
	MagicArrow,
	FierySouls,
	Protection
}
