/*
 * Drives one magic row of the skill panel. OnEnable picks the dialog type number, localized name,
 * icon, current level and unlock level for the configured magic, then starts a loop that re-reads
 * the level from GlobalVar every second. A level above zero fills the row from the magic's
 * MagicManager entry, including experience progress, and level zero shows the locked look through
 * dplock. The icon sprite "Mag_unlockico" marks the locked state: dplock sets it, unlock tests it,
 * and OnClick opens the upgrade dialog only when it is absent.
 */
using UnityEngine;
using System.Collections;

public class SikillitemScript : MonoBehaviour {

	
	public MagicEnum thisMag;
	public UISprite MagName;
	public UILabel lv;	
	public UILabel attackValue;
	
	public UILabel NeedMagic;	
	public UIFilledSprite expbar;
	public UILabel expbartxt;
	public UILabel needGold;
	public UISprite ico;
	
	public UISprite hideLv;	
	public UISprite hideAico;
	public UISprite hideMico;
	public UISprite hideexp;
	public GameObject hideupbtn;
	public UISprite txtunlock;
	public UILabel unlockt;
	public UISprite prico;

	/// <summary>
	/// Latest level read; at 10 or more the row switches to its MAX look.
	/// </summary>
	private int nowlv;
	
	/// <summary>
	/// Leonidas level that unlocks this magic, shown in the locked caption.
	/// </summary>
	private int unlocklv;
	public GameObject theobj;
	private TitLeoAndSkillUpgrade trgt;
	/// <summary>
	/// Dialog type: 1 wild attack, 2 magic arrow, 3 protection, 4 fiery souls. OnEnable sets it for
	/// these four magics, overriding any inspector value.
	/// </summary>
	public int ttpye; 
	
	
	// Use this for initialization
	void OnEnable ()
	{
		// The icon set here is replaced by the locked marker on the first pass if the magic's
		// level is still 0.
		if(thisMag == MagicEnum.WildAttack)
		{
			ttpye = 1;
            MagName.spriteName = GlobalVar.gLanguageStr("TxtWildAttack");
			ico.spriteName = "Mag_MsIco";
			nowlv = GlobalVar.Mag_WildAttackLevel;
			unlocklv = MagicManager.WildAttack.unlocklv;
		}
		else if(thisMag == MagicEnum.MagicArrow)
		{
			ttpye = 2;
            MagName.spriteName = GlobalVar.gLanguageStr("TxtMagicArrow");
			ico.spriteName = "Mag_Prico";
			nowlv = GlobalVar.Mag_MagicArrowLevel;
			unlocklv = MagicManager.MagicArrow.unlocklv;
		}
		else if(thisMag == MagicEnum.FierySouls)
		{
			ttpye = 4;
            MagName.spriteName = GlobalVar.gLanguageStr("TxtFierySouls");
			ico.spriteName = "Mag_FireySoulsico";
			nowlv = GlobalVar.Mag_FierySoulsLevel;
			unlocklv = MagicManager.FierySouls.unlocklv;
		}
		else if(thisMag == MagicEnum.Protection)
		{
			ttpye = 3;
            MagName.spriteName = GlobalVar.gLanguageStr("TxtProtection");
			ico.spriteName = "Mag_Frico";
			nowlv = GlobalVar.Mag_ProtectionLevel;
			prico.spriteName = "Tico";
			unlocklv = MagicManager.Protection.unlocklv;
		}
		
		StartCoroutine(refreshValue());
	}
	
	/// <summary>
	/// Waits one second between passes and then starts a new copy of itself, with no exit, so only
	/// deactivating the GameObject stops it.
	/// </summary>
	IEnumerator refreshValue()
	{
		if(thisMag == MagicEnum.WildAttack)
		{
			nowlv = GlobalVar.Mag_WildAttackLevel;
			if(nowlv>0)
			{
				unlock();
				MagName.spriteName = GlobalVar.gLanguageStr("TxtWildAttack");
				ico.spriteName = "Mag_MsIco";
				nowlv = GlobalVar.Mag_WildAttackLevel;
				lv.text = GlobalVar.Mag_WildAttackLevel.ToString();
				attackValue.text = MagicManager.WildAttack.attackValue.ToString();
				NeedMagic.text = MagicManager.WildAttack.needMag.ToString();
				// Casting the requirement to float keeps the ratio fractional: 30 experience of
				// 120 gives a fill of 0.25 and the text "30/120".
				expbar.fillAmount = GlobalVar.Mag_WildAttackjingyan/(float)MagicManager.WildAttack.jingyan;
				expbartxt.text = GlobalVar.Mag_WildAttackjingyan.ToString()+"/"+MagicManager.WildAttack.jingyan.ToString();
				needGold.text = MagicManager.WildAttack.needGlod.ToString();
                
				txtunlock.gameObject.SetActive(false);
			}
			else
			{
				dplock();				
			}
			
		}
		else if(thisMag == MagicEnum.MagicArrow)
		{
			nowlv = GlobalVar.Mag_MagicArrowLevel;
			if(nowlv>0)
			{
				unlock();
				MagName.spriteName = GlobalVar.gLanguageStr("TxtMagicArrow");
				ico.spriteName = "Mag_Prico";
				
				nowlv = GlobalVar.Mag_MagicArrowLevel;
				lv.text = GlobalVar.Mag_MagicArrowLevel.ToString();
				attackValue.text = MagicManager.MagicArrow.attackValue.ToString();
				NeedMagic.text = MagicManager.MagicArrow.needMag.ToString();
				expbar.fillAmount = GlobalVar.Mag_MagicArrowjingyan/(float)MagicManager.MagicArrow.jingyan;
				expbartxt.text = GlobalVar.Mag_MagicArrowjingyan.ToString()+"/"+MagicManager.MagicArrow.jingyan.ToString();
				needGold.text = MagicManager.MagicArrow.needGlod.ToString();
                
				txtunlock.gameObject.SetActive(false);
				
			}
			else
			{
				dplock();				
			}
		}
		else if(thisMag == MagicEnum.Protection)
		{
			nowlv = GlobalVar.Mag_ProtectionLevel;
			if(nowlv>0)
			{
				unlock();
				MagName.spriteName = GlobalVar.gLanguageStr("TxtProtection");
				ico.spriteName = "Mag_Frico";
				prico.spriteName = "Tico";
				nowlv = GlobalVar.Mag_ProtectionLevel;
				lv.text = GlobalVar.Mag_ProtectionLevel.ToString();
				attackValue.text = MagicManager.Protection.attackValue.ToString();
				NeedMagic.text = MagicManager.Protection.needMag.ToString();
				expbar.fillAmount = GlobalVar.Mag_Protectionjingyan/(float)MagicManager.Protection.jingyan;
				expbartxt.text = GlobalVar.Mag_Protectionjingyan.ToString()+"/"+MagicManager.Protection.jingyan.ToString();
				needGold.text = MagicManager.Protection.needGlod.ToString();
				txtunlock.gameObject.SetActive(false);
			}
			else
			{
				dplock();				
			}
		}
		else if(thisMag == MagicEnum.FierySouls)
		{
			nowlv = GlobalVar.Mag_FierySoulsLevel;
			if(nowlv>0)
			{
				unlock();
                MagName.spriteName = GlobalVar.gLanguageStr("TxtFierySouls");
				ico.spriteName = "Mag_FireySoulsico";
				nowlv = GlobalVar.Mag_FierySoulsLevel;
				lv.text = GlobalVar.Mag_FierySoulsLevel.ToString();
				attackValue.text = MagicManager.FierySouls.attackValue.ToString();
				NeedMagic.text = MagicManager.FierySouls.needMag.ToString();
				expbar.fillAmount = GlobalVar.Mag_FierySoulsjingyan/(float)MagicManager.FierySouls.jingyan;
				expbartxt.text = GlobalVar.Mag_FierySoulsjingyan.ToString()+"/"+MagicManager.FierySouls.jingyan.ToString();
				needGold.text = MagicManager.FierySouls.needGlod.ToString();
				
                txtunlock.gameObject.SetActive(false);
			}
			else
			{
				dplock();				
			}
		}
		// Level 10 is the fixed cap here: the level reads MAX, and the upgrade button and
		// experience bar are hidden.
		if(nowlv >= 10)
		{
			lv.text = "MAX";
			lv.transform.localScale = new Vector3(0.2f,0.7f,1f);
			hideupbtn.gameObject.SetActive(false);
			hideexp.gameObject.SetActive(false);
		}
		
		yield return new WaitForSeconds(1f);
		StartCoroutine(refreshValue());
	}


    /// <summary>
    /// Re-shows the widgets dplock hid only while the icon still carries the locked marker, so it
    /// acts on the first pass after a locked magic reaches level 1. The caller then sets the real
    /// icon, so later passes skip it.
    /// </summary>
    private void unlock()
    {
		
		if(ico.spriteName == "Mag_unlockico")
		{
			hideLv.gameObject.SetActive(true);
			hideAico.gameObject.SetActive(true);
			hideMico.gameObject.SetActive(true);
			hideexp.gameObject.SetActive(true);
			hideupbtn.gameObject.SetActive(true);
		}
    }

	/// <summary>
	/// Marks the icon as locked, hides the level, value, magic cost, experience and upgrade
	/// widgets, and shows the localized unlock text.
	/// </summary>
	private void dplock()
	{
		ico.spriteName = "Mag_unlockico";
		hideLv.gameObject.SetActive(false);
		hideAico.gameObject.SetActive(false);
		hideMico.gameObject.SetActive(false);
		hideexp.gameObject.SetActive(false);
		hideupbtn.gameObject.SetActive(false);
        txtunlock.spriteName = GlobalVar.gLanguageStr("Txtunlock");
		txtunlock.gameObject.SetActive(true);
		
		
		// The caption is written once: with unlocklv 5 it becomes "Leonidas Lv5", and a non-empty
		// caption is left as it is.
		if(unlockt.text == string.Empty)
		{
			unlockt.text = "Leonidas Lv"+unlocklv.ToString();
		}
	}

	
	/// <summary>
	/// NGUI click handler: when unlocked, instantiates theobj and sets its TitLeoAndSkillUpgrade
	/// initType to ttpye.
	/// </summary>
	void OnClick()
	{
		
		if(ico.spriteName != "Mag_unlockico")
		{
			GameObject trg = (GameObject)Instantiate(theobj);
			trgt = (TitLeoAndSkillUpgrade)trg.GetComponent("TitLeoAndSkillUpgrade");
			trgt.initType = ttpye;
		}
		
		
	}
}
