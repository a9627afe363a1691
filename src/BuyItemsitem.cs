/*
 * Sets up one shop entry for the consumable item chosen by thisItm and buys copies of it with
 * gold. Awake reads the item's level from GlobalVar and its price, stats and unlock wave from
 * ItemManager. If the level is above zero it fills the price and stat labels; otherwise dplock
 * shows the locked view. dobuy checks the purchase with checkcanbuy, then takes the gold, raises
 * the matching GlobalVar count and saves through GameManager.saveslot. Both the level check and
 * the stock caps depend on GlobalVar.NowMode.
 */
using UnityEngine;

public class BuyItemsitem : MonoBehaviour {	
	public ItemEnum 	thisItm;
	public UISprite 	CName;
	public UILabel 		gold;
	public UILabel 		attackValue;
	public UILabel 		attackValueB;
	public UILabel 		needGold;
	
	public UISprite		ico;	
	public UISprite		hideLv;
	public UISprite		hideAico;
	public UISprite		hideHico;

	public GameObject 	hideupbtn;
	public UISprite		txtunlock;
	public UILabel 		unlockt;
	public UISprite		ohterico;
	
	private int 		nowlv;
	private int			unlockwv;
	private int			MAXLV;
	private int 		ttpye;
	private TitItemUpgrade 	trgt;	
	public GameObject	theobj;				
	
	public AudioClip    buyok;
    public AudioClip    buyerror;
	/// <summary>
	/// Per-unit price copied from ItemManager in Awake. checkcanbuy and dobuy multiply it by the
	/// quantity.
	/// </summary>
	private int			usegd;
	
	void Awake () {
		
		if(thisItm == ItemEnum.iMysteryWater){
			nowlv=GlobalVar.Itm_MysteryWaterLevel;
			CName.spriteName=GlobalVar.gLanguageStr("TxtWater");
			hideHico.gameObject.SetActive(false);
			unlockwv = ItemManager.iMysteryWater.unlockwv;
			// Level zero counts as not yet unlocked, so the item shows its unlock wave instead of
			// its price and stats.
			if(nowlv>0){
				ico.spriteName="icoWater";
				ohterico.spriteName="Micoadd";
				usegd = ItemManager.iMysteryWater.useGold;
				gold.text = usegd.ToString();
				attackValue.text = ItemManager.iMysteryWater.attackValue.ToString();
			}else{
				dplock();
			}
		}else if(thisItm == ItemEnum.iFlurry){			
			nowlv=GlobalVar.Itm_FlurryLevel;
			CName.spriteName=GlobalVar.gLanguageStr("TxtFlurry");
			unlockwv = ItemManager.iFlurry.unlockwv;
			if(nowlv>0){
				ico.spriteName="icoFlurry";
				ohterico.spriteName="Hjicoadd";
				hideHico.spriteName = "Tico";
				usegd = ItemManager.iFlurry.useGold;
				gold.text = usegd.ToString();
				// The multiplier is shown as a percentage bonus, for example 1.25 becomes
				// (1.25-1)*100, which gives "25%".
				attackValue.text = (ItemManager.iFlurry.attackValue-1f)*100f+"%";
				attackValueB.text = ItemManager.iFlurry.stime.ToString();
			}else{
				dplock();
			}
		}else if(thisItm == ItemEnum.iSpartanSouls){
			nowlv=GlobalVar.Itm_SpartanSoulsLevel;
			CName.spriteName=GlobalVar.gLanguageStr("TxtSouls");
			unlockwv = ItemManager.iSpartanSouls.unlockwv;
			if(nowlv>0){
				ico.spriteName="icoSouls";
				ohterico.spriteName="Llicoadd";
				hideHico.spriteName = "Tico";
				usegd = ItemManager.iSpartanSouls.useGold;
				gold.text = usegd.ToString();
				attackValue.text = (ItemManager.iSpartanSouls.attackValue-1f)*100+"%";
				attackValueB.text = ItemManager.iSpartanSouls.stime.ToString();
			}else{
				dplock();
			}
		}else if(thisItm == ItemEnum.iStandby){
			nowlv=GlobalVar.Itm_StandbyLevel;
			CName.spriteName=GlobalVar.gLanguageStr("TxtStandby");
			ohterico.gameObject.SetActive(false);
			hideHico.gameObject.SetActive(false);
			unlockwv = ItemManager.iStandby.unlockwv;
			if(nowlv>0){
				ico.spriteName="icoStandby";
				usegd = ItemManager.iStandby.useGold;
				gold.text = usegd.ToString();
			}else{
				dplock();
			}
		}else if(thisItm == ItemEnum.iBoulder){
			nowlv=GlobalVar.Itm_BoulderLevel;
			CName.spriteName=GlobalVar.gLanguageStr("TxtBoulder");
			unlockwv = ItemManager.iBoulder.unlockwv;
				hideHico.gameObject.SetActive(false);
			if(nowlv>0){
				ico.spriteName="icoBoulder";
				// In mode -1 the boulder's listed damage is halved, for example 40 is shown as
				// "20".
				if(GlobalVar.NowMode != -1){
					attackValue.text = ItemManager.iBoulder.attackValue.ToString();
				}else{
					attackValue.text = (ItemManager.iBoulder.attackValue/2f).ToString();
				}
				usegd = ItemManager.iBoulder.useGold;
				gold.text = usegd.ToString();
			}else{
				dplock();
			}
		}		
		
	}
	
	/// <summary>
	/// Total cost is cunt*usegd, checked against GlobalVar.myGold. In mode -1 the new stock is also
	/// capped at 10 for most items and 5 for Boulder. For example, 8 held plus 3 bought makes 11,
	/// which is over 10 and is refused. Any other item enum value in mode -1 is refused.
	/// </summary>
	private bool checkcanbuy(int cunt){
		
		if(GlobalVar.NowMode != -1){
			if(GlobalVar.myGold>=(cunt*usegd)){
				return true;
			}else{
				return false;
			}
		}else{
			if(GlobalVar.myGold>=(cunt*usegd)){
			if(thisItm == ItemEnum.iMysteryWater){
				  
					if(GlobalVar.Itm_MysteryWaterCount+cunt>10){
						return false;
					}else{
						return true;
					}
				 
				
				
			}else if(thisItm == ItemEnum.iFlurry){
				if(GlobalVar.Itm_FlurryCount+cunt>10){
						return false;
					}else{
						return true;
					}
				
			}else if(thisItm == ItemEnum.iSpartanSouls){
				if(GlobalVar.Itm_SpartanSoulsCount+cunt>10){
						return false;
					}else{
						return true;
					}
			}else if(thisItm == ItemEnum.iStandby){
				if(GlobalVar.Itm_StandbyCount+cunt>10){
						return false;
					}else{
						return true;
					}
			}else if(thisItm == ItemEnum.iBoulder){
				if(GlobalVar.Itm_BoulderCount+cunt>5){
						return false;
					}else{
						return true;
					}
			}else{
				return false;
			}
			}else{
				return false;
			}
		}		
	}
	
	/// <summary>
	/// The whole check runs before any gold is taken. A refused purchase only plays the error sound
	/// and changes no state. An accepted one deducts cnt*usegd, adds cnt to the item's count and
	/// saves the slot.
	/// </summary>
	private void dobuy(int cnt){
		if(checkcanbuy(cnt)){ 
			NGUITools.PlaySound(buyok);
			GlobalVar.myGold -= cnt*usegd;
			if(thisItm == ItemEnum.iMysteryWater){
				GlobalVar.Itm_MysteryWaterCount += cnt;
			}else if(thisItm == ItemEnum.iFlurry){
				GlobalVar.Itm_FlurryCount += cnt;
			}else if(thisItm == ItemEnum.iSpartanSouls){
				GlobalVar.Itm_SpartanSoulsCount += cnt;
			}else if(thisItm == ItemEnum.iStandby){
				GlobalVar.Itm_StandbyCount += cnt;
			}else if(thisItm == ItemEnum.iBoulder){
				GlobalVar.Itm_BoulderCount += cnt;
			}
			GameManager.saveslot();
		}else{
			 NGUITools.PlaySound(buyerror);
		}
	}
	
	/// <summary>
	/// Hides the level, stat and upgrade widgets and shows the localized unlock text.
	/// </summary>
	private void dplock(){
		ico.spriteName="Mag_unlockico";
		hideLv.gameObject.SetActive(false);
		hideAico.gameObject.SetActive(false);
		hideHico.gameObject.SetActive(false);
		hideupbtn.gameObject.SetActive(false);
		theobj.SetActive(false);
		txtunlock.spriteName=GlobalVar.gLanguageStr("Txtunlock");
		txtunlock.gameObject.SetActive(true);
		// The wave label is only overwritten when it is empty or still reads "Wave0", so other
		// preset text is kept. For example, an unlockwv of 12 gives "Wave12".
		if(unlockt.text == string.Empty || unlockt.text =="Wave0"){
			unlockt.text = "Wave"+unlockwv;
		}
	}
}
