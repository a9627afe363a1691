public enum ItemEnum
{
	iMysteryWater,
	iFlurry,
	iSpartanSouls,
	iStandby,
	iBoulder
}
