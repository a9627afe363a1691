using UnityEngine;
using System.Collections;

/// <summary>
/// The hero's spells; doOtherHeroMagic plays the spell the PvP opponent's hero casts.
/// </summary>
public class HEROScript : MonoBehaviour
{
	public IEnumerator doOtherHeroMagic(string mag)
	{
		PvP.HeroOther.h = 21;
		yield return new WaitForSeconds(0.1f);
		MagicItemClass spell = MagicManager.WildAttack;
		if(mag == "MagicArrow")
		{
			spell = MagicManager.MagicArrow;
		}
		else if(mag == "FierySouls")
		{
			spell = MagicManager.FierySouls;
		}
		else if(mag == "Protection")
		{
			spell = MagicManager.Protection;
		}
		GameObject effect = (GameObject)Instantiate(Resources.Load("magic/" + mag), PvP.HeroOther.transform.position, Quaternion.identity);
		Destroy(effect, spell.lengTime);
	}
}
