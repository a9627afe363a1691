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
		float lengTime = MagicManager.WildAttack.lengTime;
		if(mag == "MagicArrow")
		{
			lengTime = MagicManager.MagicArrow.lengTime;
		}
		else if(mag == "FierySouls")
		{
			lengTime = MagicManager.FierySouls.lengTime;
		}
		else if(mag == "Protection")
		{
			// The opponent's own Protection attack, as MagicManager derives it.
			lengTime = PvP.OProtection + 2f;
		}
		GameObject effect = (GameObject)Instantiate(Resources.Load("magic/" + mag), PvP.HeroOther.transform.position, Quaternion.identity);
		Destroy(effect, lengTime);
	}
}
