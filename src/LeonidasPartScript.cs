/*
 * Shows Leonidas's attack, life, magic, level and upgrade cost, refreshing once a second. Once his
 * level reaches a magic's threshold, it sets that magic to level 1, recomputes magic values and
 * calls GameManager.dounlock with the magic's number.
 */
using UnityEngine;
using System.Collections;

public class LeonidasPartScript : MonoBehaviour {

    public UISprite skillstr;
	public UILabel LAttack;
	public UILabel LLive;
    public UILabel LMac;
	public UILabel Lv;
	public UILabel needGold;

    public GameObject upbtn;

	void OnEnable()
	{
        skillstr.spriteName = GlobalVar.gLanguageStr("skillStr");
		StartCoroutine(refreshValue());	
	}
	
	IEnumerator refreshValue()
	{
		LAttack.text = GlobalVar.LeonidasAttackValue.ToString();
		LLive.text = GlobalVar.LeonidasLiveValue.ToString();
        LMac.text = GlobalVar.AllMagicValue.ToString();
		Lv.text = GlobalVar.LeonidasLevel.ToString();
		needGold.text = GameManager._Leonidas.NeedGlod.ToString();
		
		
		//unlock..
		if(GlobalVar.Mag_MagicArrowLevel == 0 && GlobalVar.LeonidasLevel >= MagicManager.MagicArrow.unlocklv)
		{
			GlobalVar.Mag_MagicArrowLevel = 1;
			MagicManager.setMagValue();
			GameManager.dounlock(1);
		}
		else if(GlobalVar.Mag_ProtectionLevel == 0 && GlobalVar.LeonidasLevel >= MagicManager.Protection.unlocklv)
		{
			GlobalVar.Mag_ProtectionLevel = 1;
			MagicManager.setMagValue();
			GameManager.dounlock(2);
		}
		else if(GlobalVar.Mag_FierySoulsLevel == 0 && GlobalVar.LeonidasLevel >= MagicManager.FierySouls.unlocklv)
		{
			GlobalVar.Mag_FierySoulsLevel = 1;
			MagicManager.setMagValue();
			GameManager.dounlock(3);
		}
		
		// Level 10 is the cap, and this branch does not restart the coroutine, so refreshing ends
		// here.
		if(GlobalVar.LeonidasLevel >= 10)
		{
			Lv.text = "MAX";
			upbtn.SetActive(false);
			Lv.transform.localScale = new Vector3(0.2f,0.7f,1f);
		}
		else
		{
            yield return new WaitForSeconds(1f);
			StartCoroutine(refreshValue());
		}
	}
}
