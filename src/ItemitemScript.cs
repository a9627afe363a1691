/*
 * Drives one item row of an upgrade panel. Start picks the localized name sprite and unlock wave
 * for the configured item, and each enable starts a loop that re-reads the item's level from
 * GlobalVar every 0.1 seconds. A level above zero fills the row from the item's ItemManager entry,
 * and level zero shows the locked look through dplock. The icon sprite name "Mag_unlockico" is the
 * shared locked marker: dplock sets it, unlock tests it to restore hidden widgets, and OnClick
 * will not open the upgrade dialog while it is set.
 */
using UnityEngine;
using System.Collections;

public class ItemitemScript : MonoBehaviour {

	
	public ItemEnum thisItm;
	public UISprite CName;
	public UILabel lv;
	public UILabel attackValue;
	public UILabel attackValueB;
	public UILabel needGold;
	public UISprite ico;
	
	public UISprite hideLv;
	public UISprite hideAico;
	public UISprite hideHico;
	public GameObject hideupbtn;
	public UISprite txtunlock;
	public UILabel unlockt;
	public UISprite ohterico;

	/// <summary>
	/// Level read on the latest pass, compared against MAXLV after the item branch.
	/// </summary>
	private int nowlv;


	/// <summary>
	/// Wave shown in the locked caption; it stays 0 until Start runs.
	/// </summary>
	private int unlockwv;

	/// <summary>
	/// Level cap copied from the item's ItemManager entry on unlocked passes; it keeps its last
	/// value while the item is locked.
	/// </summary>
	private int MAXLV;
	/// <summary>
	/// Item number handed to the upgrade dialog: 0 water, 1 flurry, 2 souls, 3 standby, 4 boulder.
	/// </summary>
	private int ttpye;
	private TitItemUpgrade trgt;
	public GameObject theobj;


	// Use this for initialization
	void Start ()
	{
		if(thisItm == ItemEnum.iMysteryWater)
		{
            CName.spriteName = GlobalVar.gLanguageStr("TxtWater");
			unlockwv = ItemManager.iMysteryWater.unlockwv;			
		}
		else if(thisItm == ItemEnum.iFlurry)
		{
            CName.spriteName = GlobalVar.gLanguageStr("TxtFlurry");
			unlockwv = ItemManager.iFlurry.unlockwv;
		}
		else if(thisItm == ItemEnum.iSpartanSouls)
		{
            CName.spriteName = GlobalVar.gLanguageStr("TxtSouls");
			unlockwv = ItemManager.iSpartanSouls.unlockwv;
		}
		else if(thisItm == ItemEnum.iStandby)
		{
            CName.spriteName = GlobalVar.gLanguageStr("TxtStandby");
			unlockwv = ItemManager.iStandby.unlockwv;
		}
		else if(thisItm == ItemEnum.iBoulder)
		{
            CName.spriteName = GlobalVar.gLanguageStr("TxtBoulder");
			unlockwv = ItemManager.iBoulder.unlockwv;
		}
		
	}
	
	/// <summary>
	/// Unity calls OnEnable before Start, so the first pass of refreshValue runs synchronously with
	/// unlockwv still 0; dplock's "Wave0" check lets a later pass replace that caption.
	/// </summary>
	void OnEnable()
	{
		StartCoroutine(refreshValue());	
	}
	
	
	
	
	/// <summary>
	/// Each pass updates the row, waits 0.1 seconds and then starts a fresh copy of itself, so
	/// polling continues until the GameObject is deactivated and Unity stops its coroutines.
	/// </summary>
	IEnumerator refreshValue()
	{		
		if(thisItm == ItemEnum.iMysteryWater)
		{
			nowlv = GlobalVar.Itm_MysteryWaterLevel;
			if(nowlv > 0)
			{				
				unlock();
				// Water rows never show the secondary icon; unlock() can switch it back on, so each
				// pass hides it again.
				hideHico.gameObject.SetActive(false);
                CName.spriteName = GlobalVar.gLanguageStr("TxtWater");
				ico.spriteName = "icoWater";
				ohterico.spriteName = "Micoadd";
				
				lv.text =GlobalVar.Itm_MysteryWaterLevel.ToString();
				attackValue.text = ItemManager.iMysteryWater.attackValue.ToString();
				needGold.text = ItemManager.iMysteryWater.needGold.ToString();
				MAXLV = ItemManager.iMysteryWater.MAXLV;
				txtunlock.gameObject.SetActive(false);
				ttpye= 0;
			}
			else
			{
				dplock();				
			}
			
		}
		else if(thisItm == ItemEnum.iFlurry)
		{
			nowlv = GlobalVar.Itm_FlurryLevel;
			if(nowlv > 0)
			{				
				unlock();
                CName.spriteName = GlobalVar.gLanguageStr("TxtFlurry");
				ico.spriteName = "icoFlurry";
				ohterico.spriteName = "Hjicoadd";
				hideHico.spriteName = "Tico";
				
				lv.text = GlobalVar.Itm_FlurryLevel.ToString();
				// Shown as a percentage bonus over 1: an attackValue of 1.25 gives (1.25 - 1) *
				// 100 = "25%".
				attackValue.text = (ItemManager.iFlurry.attackValue - 1f)*100f+"%";
				attackValueB.text = ItemManager.iFlurry.stime.ToString();
				needGold.text = ItemManager.iFlurry.needGold.ToString();
				MAXLV = ItemManager.iFlurry.MAXLV;
				txtunlock.gameObject.SetActive(false);
				ttpye= 1;
			}
			else
			{
				dplock();				
			}
		}
		else if(thisItm == ItemEnum.iSpartanSouls)
		{
			nowlv = GlobalVar.Itm_SpartanSoulsLevel;
			if(nowlv > 0)
			{			
				unlock();
                CName.spriteName = GlobalVar.gLanguageStr("TxtSouls");
				ico.spriteName = "icoSouls";
				ohterico.spriteName = "Llicoadd";
				hideHico.spriteName = "Tico";
				
				lv.text = GlobalVar.Itm_SpartanSoulsLevel.ToString();
				attackValue.text = (ItemManager.iSpartanSouls.attackValue - 1f)*100f+"%";
				attackValueB.text = ItemManager.iSpartanSouls.stime.ToString();
				needGold.text = ItemManager.iSpartanSouls.needGold.ToString();
				MAXLV = ItemManager.iSpartanSouls.MAXLV;
				txtunlock.gameObject.SetActive(false);
				ttpye= 2;
			}
			else
			{
				dplock();				
			}
		}
		else if(thisItm == ItemEnum.iStandby)
		{
			nowlv = GlobalVar.Itm_StandbyLevel;
			if(nowlv > 0)
			{				
				unlock();
                CName.spriteName = GlobalVar.gLanguageStr("TxtStandby");
				ico.spriteName = "icoStandby";				
				// Standby has no secondary value, so both extra icons are hidden; unlock() never
				// touches ohterico, so it stays hidden.
				ohterico.gameObject.SetActive(false);				
				hideHico.gameObject.SetActive(false);				
				lv.text = GlobalVar.Itm_StandbyLevel.ToString();
				needGold.text = ItemManager.iStandby.needGold.ToString();
				MAXLV = ItemManager.iStandby.MAXLV;
				txtunlock.gameObject.SetActive(false);
				ttpye= 3;
			}
			else
			{
				dplock();				
			}
		}
		else if(thisItm == ItemEnum.iBoulder)
		{
			nowlv = GlobalVar.Itm_BoulderLevel;
			if(nowlv > 0)
			{				
				unlock();
                CName.spriteName = GlobalVar.gLanguageStr("TxtBoulder");
				ico.spriteName = "icoBoulder";
				hideHico.gameObject.SetActive(false);				
				
				lv.text = GlobalVar.Itm_BoulderLevel.ToString();
                // Outside mode -1 the full attack is shown; in mode -1 it is halved, so 40 is
                // shown as "20".
                if (GlobalVar.NowMode != -1)
                {
                    attackValue.text = ItemManager.iBoulder.attackValue.ToString();
                }
                else
                {
                    attackValue.text = ((ItemManager.iBoulder.attackValue) / 2f).ToString();
                }				
				needGold.text = ItemManager.iBoulder.needGold.ToString();
				MAXLV = ItemManager.iBoulder.MAXLV;
				txtunlock.gameObject.SetActive(false);
				ttpye= 4;
			}
			else
			{
				dplock();				
			}
		}
		
		
		// Once the level reaches the cap, the level label reads MAX, is squashed to fit, and the
		// upgrade button is hidden.
		if(nowlv >= MAXLV)
		{
			lv.text = "MAX";
			lv.transform.localScale = new Vector3(0.2f,0.7f,1f);
			hideupbtn.gameObject.SetActive(false);
		}
		
		
		
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(refreshValue());
	}


    /// <summary>
    /// Acts only while the icon still carries the locked marker, that is, on the first pass after a
    /// locked item gains a level. It re-shows the widgets dplock hid, and the caller then sets the
    /// real icon, so later passes skip this.
    /// </summary>
    private void unlock()
    {
		
		if(ico.spriteName == "Mag_unlockico")
		{
			hideLv.gameObject.SetActive(true);
			hideAico.gameObject.SetActive(true);
			hideHico.gameObject.SetActive(true);
			hideupbtn.gameObject.SetActive(true);
		}
    }

	/// <summary>
	/// Puts the locked marker on the icon, hides the level, value and upgrade widgets, and shows
	/// the localized unlock text.
	/// </summary>
	private void dplock()
	{
		ico.spriteName = "Mag_unlockico";
		hideLv.gameObject.SetActive(false);
		hideAico.gameObject.SetActive(false);
		hideHico.gameObject.SetActive(false);
		hideupbtn.gameObject.SetActive(false);
        txtunlock.spriteName = GlobalVar.gLanguageStr("Txtunlock");
		txtunlock.gameObject.SetActive(true);
		
		// A caption already written with a real wave is kept; only an empty one or the "Wave0"
		// from the pre-Start pass is rewritten.
		if(unlockt.text == string.Empty || unlockt.text == "Wave0")
		{
			unlockt.text = "Wave"+unlockwv.ToString();
		}
	}
	
	/// <summary>
	/// NGUI click handler: while the row is unlocked, instantiates theobj and sets its
	/// TitItemUpgrade initType to ttpye.
	/// </summary>
	void OnClick()
	{
		if(ico.spriteName != "Mag_unlockico")
		{
			GameObject trg = (GameObject)Instantiate(theobj);
			trgt = (TitItemUpgrade)trg.GetComponent("TitItemUpgrade");
			trgt.initType = ttpye;
		}
		
	}
}
