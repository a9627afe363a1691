/*
 * Runs the two-player networked mode. Once matchmaking reports an opponent, both peers keep
 * sending each other a random number and their upgrade levels until each has the other's. They
 * pick sides from the two numbers and load the pvp scene. During play, each static send method
 * passes a key and one string to MatchService, and on the other peer the method of this class
 * whose name matches the key parses the '#'-separated fields and repeats the action on its copy of
 * the opponent. Opponent stats live in the static O* fields and opponent characters in ChatManage,
 * so receivers depend on initSide_rev and startgame having run first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class PvP : MonoBehaviour {
	
	public GameObject Pikeman;
	public GameObject Swordsman;
	public GameObject Acher;
	public GameObject Cavalry;
	public GameObject Armored_Swordsman;
	public GameObject Warlock;
	public GameObject Witch;
	public GameObject Royal_Guards;
	public GameObject Royal_Knight;
	/// <summary>
	/// Effect prefab spawned when the opponent's warlock ritual lands; otherobject_Add and
	/// otherobject_witch are the two witch attack effects used by revOwichattack.
	/// </summary>
	public GameObject otherobject;
	public GameObject otherobject_Add;
	public GameObject otherobject_witch;
	
	/// <summary>
	/// Set in Awake so the latest PvP component is the one kept; thisname holds the renamed object
	/// name.
	/// </summary>
	private static PvP _instance;
	private static string thisname;
	
	private mainScript _mainscript;
	/// <summary>
	/// The opponent's hero, resolved in startgame from the side this peer took; every hero, magic
	/// and item receiver below dereferences it.
	/// </summary>
	public static CharecterBaseScript HeroOther;
	public static HEROScript HeroOtherHeroScript;
	/// <summary>
	/// Set by initSide_rev to 0 on side S and 1000000 on side E, so the two peers start from
	/// different values.
	/// </summary>
	public static int PvPNoNow;
	
	/// <summary>
	/// Opponent's hero stats, built in initSide_rev from the Leonidas level the opponent sent.
	/// </summary>
	public static float OLeonidasLiveValue;
	public static float OLeonidasDefenseValue;
	public static float OLeonidasAttackValue;
	
	public static float OCastleGate;
	
	/// <summary>
	/// Opponent's spell and boulder attack values looked up from their levels; a received level of
	/// 0 leaves the previous value in place.
	/// </summary>
	public static float OWildAttack;
	public static float OMagicArrow;
	public static float OFierySouls;
	public static float OProtection;
	
	public static float OBoulder;
	
	/// <summary>
	/// Opponent's unit levels, used by revOArm as indexes into the ArmyManager LevelAndGold tables.
	/// </summary>
	public static int OSwordsmanL;
	public static int OArcherL;
	public static int OPikemanL;
	public static int OArmored_SwordsmanL;
	public static int OWarlockL;
	public static int OCavalryL;
	public static int OWitchL;
	public static int ORoyal_GuardsL;
	public static int ORoyal_KnightL;
	
	public static int OFlurryLevel;
	public static int OSpartanSoulsLevel;
	public static int OArcherTowerLever;
	public static int OWitchTowerLever;
	
	/// <summary>
	/// Opponent standby objects keyed by the PvP number sent with them; a repeated number
	/// overwrites the earlier entry.
	/// </summary>
	public static Dictionary<string,StandByPrefab> standbylist = new Dictionary<string, StandByPrefab>() ;
	/// <summary>
	/// Every character the receivers can address, keyed by name for the four fixed ones registered
	/// in startgame and by PvP number for spawned units; a missing key throws in the receiver that
	/// looks it up.
	/// </summary>
	public static Dictionary<string,CharecterBaseScript> ChatManage = new Dictionary<string, CharecterBaseScript>() ;
	
	public buyitemsScript buyitem;
	public GameObject waitting;
	
	/// <summary>
	/// Guards against starting the handshake twice when both the found-match and connected
	/// callbacks fire.
	/// </summary>
	private bool ismaked = false;
	
	/// <summary>
	/// Random value in [0,1) compared with the opponent's in initSide_rev to decide sides.
	/// </summary>
	private float initsuiji;
	/// <summary>
	/// isrev ends the initSide resend loop, and Misready and Oisready must both be true before
	/// loadstart loads the scene.
	/// </summary>
	private bool isrev = false;
	private bool Misready = false;
	private  bool Oisready = false;
	/// <summary>
	/// playreadyOdone ends the playready send loop, and isplayreadyO_callback makes
	/// playreadyO_callback start the game only once.
	/// </summary>
	private bool playreadyOdone = false;
	private bool isplayreadyO_callback = false;
	
	private CharecterBaseScript targt;
	
	/// <summary>
	/// Cleared to 0 whenever a heartbeat message arrives in revOheart.
	/// </summary>
	public static int heartflag = 0;
	
	void Awake(){
		// GetType().ToString() gives "PvP", so the object gets a fixed name.
		gameObject.name = this.GetType().ToString();
		_instance = this;
		thisname = gameObject.name;
		// Rolled once per instance; it is rolled again only on an exact tie with the opponent.
		initsuiji = Random.Range(0f,1f);
	}

	public void findMatchFailed(string error){
		Debug.Log("findMatchFailed: " + error);
		returntobuy();
	}
	
	public void matchmakerCancelled(){
		returntobuy();
	}
	
	public void returntobuy(){
		// Stops every coroutine on this object, including the 38-second timeout, the initSide
		// resend loop and the loadstart poll, before going back to the shop view.
		StopAllCoroutines();
		// Clearing the flag lets the next found-match or connected callback start a fresh
		// handshake.
		ismaked = false;
		buyitem.zebg.turnAlpha(1f,0f,1f);
		buyitem.doin();
		waitting.SetActive(false);
	}
	
	void playerDisconnected(string playerId){
		Debug.Log("playerDisconnected: " + playerId + "f" + Social.localUser.state );
		// A disconnect only sends the player back to the shop when input is off and the current
		// screen is "upgrade", which covers the wait before a match starts.
		if(!GlobalVar.isable && GlobalVar.turnSense=="upgrade"){
			returntobuy();
		}
	}
	
	public void playerConnectionFailed(string error){
	}
	
	void matchmakerFoundMatch(int playerId){
		Debug.Log("matchmakerFoundMatch: " + playerId);
		// Either callback may arrive first. The flag makes the first one start the handshake, the
		// timeout and the waiting panel, and the other does nothing.
		if(!ismaked){
			ismaked = true;
			
			StartCoroutine("initSide");
			StartCoroutine("ischaoshi");
			waitting.SetActive(true);
		}
	}
	
	void playerConnected(string playerId){
		if(!ismaked){
			ismaked = true;
			
			StartCoroutine("initSide");
			StartCoroutine("ischaoshi");
			waitting.SetActive(true);
		}
	}

	IEnumerator ischaoshi(){	
		// Timeout: if loadstart has not stopped all coroutines within 38 seconds by loading the
		// scene, the match is abandoned.
		yield return new WaitForSeconds(38f);
		returntobuy();
	}

	IEnumerator initSide(){
		// Fields in order: 0 the random number, 1 Leonidas level, 2 castle gate attack, 3 to 6 the
		// four magic levels, 7 boulder level, 8 to 16 the nine unit levels, 17 and 18 the two
		// tower levels, 19 and 20 the two item levels. initSide_rev reads them by these indexes,
		// so both must change together.
		string sendstring = initsuiji.ToString(CultureInfo.InvariantCulture)
			+"#"+GlobalVar.LeonidasLevel.ToString()+"#"+CastleManager.CastleGate.attackValue.ToString(CultureInfo.InvariantCulture)+"#"
				+GlobalVar.Mag_WildAttackLevel+"#"+GlobalVar.Mag_MagicArrowLevel+"#"
				+GlobalVar.Mag_FierySoulsLevel+"#"+GlobalVar.Mag_ProtectionLevel+"#"
				+GlobalVar.Itm_BoulderLevel+"#"+GlobalVar.Arm_Swordsman+"#"
				+GlobalVar.Arm_Archer+"#"+GlobalVar.Arm_Pikeman+"#"
				+GlobalVar.Arm_Armored_Swordsman+"#"+GlobalVar.Arm_Warlock+"#"
				+GlobalVar.Arm_Cavalry+"#"+GlobalVar.Arm_Witch+"#"
				+GlobalVar.Arm_Royal_Guards+"#"+GlobalVar.Arm_Royal_Knight+"#"
				+GlobalVar.ArcherTowerLever+"#"+GlobalVar.WitchTowerLever+"#"
				+GlobalVar.Itm_FlurryLevel+"#"+GlobalVar.Itm_SpartanSoulsLevel;
		MatchService.send("initSide_rev",sendstring);
		// Resends once a second until the opponent's initready sets isrev, because a single
		// message might arrive before the other peer is listening.
		if(!isrev){
			yield return new WaitForSeconds(1f);
			StartCoroutine("initSide");
		}else{
			StopCoroutine("initSide");
		}
	}
	void initSide_rev(string cs){
		// "#"[0] is the '#' char, so Split cuts the message on every '#' and the indexes follow
		// the order built in initSide.
		string[] cscs = cs.Split("#"[0]);
		int tmpL = int.Parse(cscs[1]);
		Leonidas tmpLeonidas = new Leonidas(tmpL);
		OLeonidasLiveValue = tmpLeonidas.LeonidasLiveValue;
		OLeonidasDefenseValue = tmpLeonidas.LeonidasDefenseValue;
		OLeonidasAttackValue = tmpLeonidas.LeonidasAttackValue;
		
		int OWLevel = int.Parse(cscs[3]);
		// The received level indexes the local magic table, so both peers read the same attack
		// value for the opponent's spell.
		if(OWLevel>0){OWildAttack = MagicManager.WildAttack.LevelAndGold[OWLevel].Attack;}
		
		int MagicArrowLevel = int.Parse(cscs[4]);
		if(MagicArrowLevel>0){OMagicArrow = MagicManager.MagicArrow.LevelAndGold[MagicArrowLevel].Attack;}
		
		int OFierySoulsLevel = int.Parse(cscs[5]);
		if(OFierySoulsLevel>0){OFierySouls = MagicManager.FierySouls.LevelAndGold[OFierySoulsLevel].Attack;}
		
		int OProtectionLevel = int.Parse(cscs[6]);
		if(OProtectionLevel>0){OProtection = MagicManager.Protection.LevelAndGold[OProtectionLevel].Attack;}
		
		int OBoulderLevel = int.Parse(cscs[7]);
		if(OBoulderLevel>0){ OBoulder = ItemManager.iBoulder.LevelAndGold[OBoulderLevel].Attack;}
		
		OSwordsmanL = int.Parse(cscs[8]);
		OArcherL = int.Parse(cscs[9]);
		OPikemanL = int.Parse(cscs[10]);
		OArmored_SwordsmanL = int.Parse(cscs[11]);
		OWarlockL = int.Parse(cscs[12]);
		OCavalryL = int.Parse(cscs[13]);
		OWitchL = int.Parse(cscs[14]);
		ORoyal_GuardsL = int.Parse(cscs[15]);
		ORoyal_KnightL = int.Parse(cscs[16]);
		
		OArcherTowerLever = int.Parse(cscs[17]);
		OWitchTowerLever = int.Parse(cscs[18]);
		
		OFlurryLevel = int.Parse(cscs[19]);
		OSpartanSoulsLevel = int.Parse(cscs[20]);
		
		// Castle gate attack and the random number were sent with InvariantCulture and are parsed
		// the same way, so a decimal comma locale cannot break them.
		OCastleGate = float.Parse(cscs[2], CultureInfo.InvariantCulture);
		
		float tmpm = float.Parse(cscs[0], CultureInfo.InvariantCulture);
		// The peer that receives the larger number becomes S. For example, with this side at 0.3
		// and the opponent at 0.7, this side gets S and PvPNoNow 0, and the opponent, seeing 0.3 <
		// 0.7, takes E and 1000000.
		if(tmpm>initsuiji){
			GlobalVar.myZY = "S";
			PvPNoNow = 0;
		}else{
			GlobalVar.myZY = "E";
			PvPNoNow = 1000000;
		}
		
		// On an exact tie both peers would pick E, so this side rolls again and restarts initSide
		// to resend.
		if(tmpm == initsuiji){
			initsuiji = Random.Range(0f,1f);
			StartCoroutine("initSide");
		}
		
		// This side has the opponent's data; initready tells the opponent so, and loadstart waits
		// until the opponent's initready arrives too.
		Misready = true;
		MatchService.send("initready",null);
		StartCoroutine(loadstart());
	}

	void initready(){
		// Received from the peer once it has parsed our data, so our initSide resend loop can
		// stop.
		isrev = true;
		Oisready = true;
		StopCoroutine("initSide");
	}
	
	IEnumerator loadstart(){
		// Polls every 0.2 seconds. Each pass resets the play-ready flags so the playready
		// handshake starts clean in the new scene.
		playreadyOdone = false;
		isplayreadyO_callback = false;
		if(Oisready && Misready){
			// Stops the 38-second timeout and the polling itself before the scene load.
			StopAllCoroutines();
			GameManager.loadsense("pvp");
		}
		yield return new WaitForSeconds(0.2f);
		StartCoroutine(loadstart());
	}
	
	public IEnumerator playready(){
		// Sends the ready message on nearly every frame until playreadyO_callback, triggered by
		// the opponent's message, sets playreadyOdone.
		if(!playreadyOdone){
			MatchService.send("playreadyO_callback",null);
			yield return new WaitForSeconds(0.00001f);
			StartCoroutine(playready());
		}
	}
	
	void playready_callback(){
	}

	void playreadyO_callback(){
		// The opponent keeps sending until it hears back, so repeats are expected and only the
		// first one starts the game.
		if(!isplayreadyO_callback){
			waitting.SetActive(false);
			isplayreadyO_callback = true;
			playreadyOdone = true;
			StartCoroutine(startgame());
		}
	}
	
	void playreadyO_Strat(){
		waitting.SetActive(false);
		StartCoroutine(startgame());
	}
	
	IEnumerator startgame(){
		// Needs the pvp scene loaded, since it looks up objects by name and the casts fail if any
		// is missing.
		_mainscript = (mainScript)GameObject.Find("Main Camera").GetComponent("mainScript");
		_mainscript.dogostart();
		ChatManage["Leonidas"] = (CharecterBaseScript)GameObject.Find("Leonidas").GetComponent("CharecterBaseScript");
		ChatManage["LeonidasE"] = (CharecterBaseScript)GameObject.Find("LeonidasE").GetComponent("CharecterBaseScript");
		ChatManage["EgateLive"] = (CharecterBaseScript)GameObject.Find("EgateLive").GetComponent("CharecterBaseScript");
		ChatManage["SgateLive"] = (CharecterBaseScript)GameObject.Find("SgateLive").GetComponent("CharecterBaseScript");
		// The opponent's hero is the one for the other side: on side S it is LeonidasE, otherwise
		// Leonidas.
		HeroOther = ChatManage[GlobalVar.myZY == "S" ? "LeonidasE" : "Leonidas"];
		HeroOtherHeroScript = (HEROScript)HeroOther.GetComponent("HEROScript");
		yield return null;
	}

	//sendMHero
	public static void sendMHero(string action){
		MatchService.send("revHeroOther",action);
	}
	
	/// <summary>
	/// "GO#h" sets the opponent hero's direction h, and "STOP#x" moves it to x. Values 1 and -1
	/// face it that way, and any other value faces it toward this side and calls trycatchemeny.
	/// </summary>
	IEnumerator revHeroOther(string action){
		string[] rst = action.Split("#"[0]);
		if(rst[0] == "GO"){
			HeroOther.h = int.Parse(rst[1]);
			if(HeroOther.h == 1){
				HeroOther.transform.localScale = new Vector3(1f,1f,1f);
			}else if(HeroOther.h == -1){
				HeroOther.transform.localScale = new Vector3(-1f,1f,1f);
			}else{
				if(GlobalVar.myZY == "S"){
					HeroOther.transform.localScale = new Vector3(-1f,1f,1f);
				}else{
					HeroOther.transform.localScale = new Vector3(1f,1f,1f);
				}
				HeroOther.trycatchemeny();
			}
		}else if(rst[0] == "STOP"){
			// Glides to the stopping x over 0.25 s and waits that long before setting h to 0, so
			// the stop matches the move.
			iTween.MoveTo(HeroOther.gameObject, iTween.Hash("x", float.Parse(rst[1]),"time", 0.25f));
			yield return new WaitForSeconds(0.25f);
			HeroOther.h = 0;
			if(GlobalVar.myZY == "S"){
				HeroOther.transform.localScale = new Vector3(-1f,1f,1f);
			}else{
				HeroOther.transform.localScale = new Vector3(1f,1f,1f);
			}
			HeroOther.trycatchemeny();
		}
	}
	
	//others charact

	public static void sendMarmDeath(string chact){
		MatchService.send("revOarmDeath",chact);
	}
	
	void revOarmDeath(string ac){
		// The key is the name or PvP number the sender used in ChatManage; this peer must hold an
		// entry under the same key.
		ChatManage[ac].OdoDeath();
	}

	public static void getOlive(string chact){
		MatchService.send("revOliveing",chact);
	}
	
	/// <summary>
	/// Reply half of a round trip: the peer asked through getOlive for a character's life, and this
	/// side answers "key#LiveValue" to revOlivedone.
	/// </summary>
	void revOliveing(string ac){
		string revstr = ac + "#" + ChatManage[ac].LiveValue.ToString(CultureInfo.InvariantCulture);
		MatchService.send("revOlivedone",revstr);
	}
	
	void revOlivedone(string ac){
		string[] tems = ac.Split("#"[0]);
		// Applies the life value from the peer's reply to this side's copy through OdoBeattack.
		ChatManage[tems[0]].OdoBeattack(float.Parse(tems[1], CultureInfo.InvariantCulture));
	}
	
	public static void sendMBeAttack(string chact, float livevl){
		string beATK = "BeATK#" + chact + "#" + livevl.ToString(CultureInfo.InvariantCulture);
		MatchService.send("revOBeAttack",beATK);
	}

	void revOBeAttack(string ac){
		string[] cscs = ac.Split("#"[0]);
		// Message is "BeATK#key#life": field 0 is the fixed tag, 1 the ChatManage key, 2 the new
		// life value.
		ChatManage[cscs[1]].OdoBeattack(float.Parse(cscs[2], CultureInfo.InvariantCulture));
	}

	public static void sendMBeHit(string chact){
		MatchService.send("revOBeHit",chact);
	}
	
	void revOBeHit(string ac){
		ChatManage[ac].doBehit(false);
	}

	public static void sendMBedone(string chact,float x){
		string BeATKDone = "BeATKDone#" + chact + "#" + x.ToString(CultureInfo.InvariantCulture);
		MatchService.send("revOBedone",BeATKDone);
	}

	void revOBedone(string ac){
		string[] cscs = ac.Split("#"[0]);
		// Time 0 makes the tween snap the character to the sender's final x before it stops and
		// looks for an enemy again.
		iTween.MoveTo(ChatManage[cscs[1]].gameObject, iTween.Hash("x", float.Parse(cscs[2], CultureInfo.InvariantCulture),"time", 0));
		ChatManage[cscs[1]].h = 0;
		ChatManage[cscs[1]].trycatchemeny();
	}

	public static void sendMwildAttack(){
		MatchService.send("revOMwildAttack",null);
	}
	
	void revOMwildAttack(string ac){
		// State 20 on the opponent hero stands for the wild attack cast; the hero script acts on
		// it.
		HeroOther.h = 20;
	}
	
	//warlockstats(pvpno,0,1,2,3)
	public static void sendMwarlockstats(string pvpno, string h){
		MatchService.send("revOwarlockstats",pvpno+"#"+h);
	}
	
	void revOwarlockstats(string ac){
		string[] cscs = ac.Split("#"[0]);
		// State 3 is sent but mapped to 0 here, so any other value is copied as is.
		if(cscs[1] != "3"){
			ChatManage[cscs[0]].h = int.Parse(cscs[1]);
		}else{
			ChatManage[cscs[0]].h = 0;
		}
	}
	
	public static void sendMwarlockAdd(string pvpno, string x){
		MatchService.send("revOwarlockAdd",pvpno+"#"+x);
	}
	
	IEnumerator revOwarlockAdd(string ac){
		string[] cscs = ac.Split("#"[0]);
		// h 4 is checked before and again after the 1.2 s wait. If the warlock reaches 4
		// meanwhile, no ritual spawns and h stays as it is.
		if(ChatManage[cscs[0]].h != 4){
			ChatManage[cscs[0]].h = 3;
			yield return new WaitForSeconds(1.2f);
			if(ChatManage[cscs[0]].h != 4){
				// The ritual appears at the sent x with fixed y and z, adds nothing (addValue 0),
				// and belongs to the opponent's side through isS.
				float tmpx = float.Parse(cscs[1]);
	        	GameObject tat = (GameObject)Instantiate(otherobject,new Vector3(tmpx,10.03826f,20f),Quaternion.identity);
	        	heailngRitualScript ddt = (heailngRitualScript)tat.GetComponent("heailngRitualScript");
	        	ddt.addValue = 0;
	        	if(HeroOther.myZY == "S"){
	        		ddt.isS = true;
	        	}else{
	        		ddt.isS = false;
	        	}
	        	ChatManage[cscs[0]].h = 0;
			}		
		}
   }
   
	public static void sendMwichattack(string pvpno, string x, string y, string z){
		MatchService.send("revOwichattack",pvpno+"#"+x+"#"+y+"#"+z);
	}
	
	IEnumerator revOwichattack(string ac){
		string[] cscs = ac.Split("#"[0]);
		// Same h 4 check as the warlock. The witch is held at 3 while casting and reset to 0 at
		// the end only if it has not reached 4.
		if(ChatManage[cscs[0]].h != 4){
			ChatManage[cscs[0]].h = 3;
			float hitx = float.Parse(cscs[1]);
			float hity = float.Parse(cscs[2]);
			float hitz = float.Parse(cscs[3]);
			float ox = ChatManage[cscs[0]].transform.position.x;
			float oy = ChatManage[cscs[0]].transform.position.y;
			float oz = ChatManage[cscs[0]].transform.position.z;
			ChatManage[cscs[0]].audio.Play ();
			StartCoroutine(ChatManage[cscs[0]].soundFlag("SdWitchHit",0.1f));
			// The cast effect is placed 1.2 units in front of the witch, to the right for side E
			// and to the left for S, and 3.8 above it.
			if(HeroOther.myZY == "E"){
				Instantiate(otherobject_Add, new Vector3(ox+1.2f, oy+3.8f, oz-0.2f), Quaternion.identity);		
			}else{
				Instantiate(otherobject_Add, new Vector3(ox-1.2f, oy+3.8f, oz-0.2f), Quaternion.identity);		
			}
			yield return new WaitForSeconds(0.6f);
			// witchtepy in [2.5, 3.2] moves the hit effect by witchtepy - 3 in x, from -0.5 to
			// 0.2, and by witchtepy in y. For example, 3.0 puts it straight above the hit point by
			// 3.
			float witchtepy = Random.Range(2.5f,3.2f);
			Instantiate(otherobject_witch, new Vector3(hitx+(witchtepy-3), hity+witchtepy, hitz-0.5f), Quaternion.identity);	
			if(ChatManage[cscs[0]].h != 4){ChatManage[cscs[0]].h = 0;}
		}
   }
   
	public static void sendMMag(MagicEnum tmag){
		MatchService.send("revOMag",tmag.ToString());
	}
	
	void revOMag(string ac){
		// The magic name comes from MagicEnum.ToString on the sender, and the opponent's hero
		// script plays it.
		StartCoroutine(HeroOtherHeroScript.doOtherHeroMagic(ac));
	}
	
	public static void sendMstanbycancel(string pvpno){
		MatchService.send("revOStandbycel",pvpno);
	}
	
	void revOStandbycel(string ac){
		// Removes only the opponent's standby objects: those with isS true when the opponent is S,
		// false when it is E. Then it clears StandbyOFlag.
		GameObject[] tempg = GameObject.FindGameObjectsWithTag ("Standby");
		StandByPrefab reps;
		foreach( GameObject reg in tempg)
		{
			reps = (StandByPrefab)reg.GetComponent("StandByPrefab");
			if(HeroOther.myZY == "S" && reps.isS){
				Destroy(reps.gameObject);
			}else if(HeroOther.myZY == "E" && !reps.isS){
				Destroy(reps.gameObject);
			}
 		}
 		GlobalVar.StandbyOFlag = false;
	}
	//standby
	public static void sendMstandby(string pvpno, string x){
		MatchService.send("revOStandby",pvpno+"#"+x);
	}
	
	IEnumerator revOStandby(string ac){
		GameObject iStandbyprefab = (GameObject)Resources.Load("item/StandByPrefab");
		string[] rst = ac.Split("#"[0]);
		float itx = float.Parse(rst[1]);
		// Puts the opponent hero in state 21 for 0.1 s before the object appears, the same timing
		// the item receivers use.
		HeroOther.h = 21;
		yield return new WaitForSeconds(0.1f);
		if(HeroOther.myZY == "S"){
			GameObject dd = (GameObject)Instantiate(iStandbyprefab,new Vector3(itx,8.282307f,0),Quaternion.identity);
			// Muted so the opponent's placement makes no sound on this side.
			dd.gameObject.audio.mute = true;
			StandByPrefab repdd = (StandByPrefab)dd.GetComponent("StandByPrefab");
			repdd.isS = true;
			standbylist[rst[0]] = repdd;
		}else{
			GameObject dd = (GameObject)Instantiate(iStandbyprefab,new Vector3(itx,8.282307f,0),Quaternion.identity);
			dd.gameObject.audio.mute = true;
			StandByPrefab repdd = (StandByPrefab)dd.GetComponent("StandByPrefab");
			repdd.isS = false;
			standbylist[rst[0]] = repdd;
		}
	}
	
	public static void sendMItem(ItemEnum titm){
		MatchService.send("revOItm",titm.ToString());
	}
	
	IEnumerator revOItm(string ac){
		// ac is an ItemEnum name. An unknown name does nothing and leaves the hero state
		// unchanged.
		if(ac == "iBoulder"){
			HeroOther.h = 21;
			yield return new WaitForSeconds(0.1f);
			GameObject boutep = (GameObject)Resources.Load("item/Boulder");
			if(HeroOther.myZY == "S"){
				// The boulder starts at a fixed edge for the side that used it: x -19 for S, or x
				// 71 mirrored for E.
				GameObject dd = (GameObject)Instantiate(boutep,new Vector3(-19f,6.648936f,0),Quaternion.identity);
				Boulder tepdd = (Boulder)dd.GetComponent("Boulder");
				tepdd.isS = true;
			}else{
				GameObject dd = (GameObject)Instantiate(boutep,new Vector3(71f,6.648936f,0),Quaternion.identity);
				dd.transform.localScale = new Vector3(-1f,1f,1f);
				Boulder tepdd = (Boulder)dd.GetComponent("Boulder");
				tepdd.isS = false;
			}
		}else if(ac == "iFlurry"){
			HeroOther.h = 21;
			yield return new WaitForSeconds(0.1f);
			GameObject iFlurryprefab = (GameObject)Resources.Load("item/pentagramRitual");
			if(HeroOther.myZY == "S"){
				// Flurry and Spartan Souls appear at the opponent hero's position and take its
				// side through isS.
				GameObject dd = (GameObject)Instantiate(iFlurryprefab,HeroOther.transform.position,Quaternion.identity);
				FurryScript tepdd = (FurryScript)dd.GetComponent("FurryScript");
				tepdd.isS = true;
			}else{
				GameObject dd = (GameObject)Instantiate(iFlurryprefab,HeroOther.transform.position,Quaternion.identity);
				FurryScript tepdd = (FurryScript)dd.GetComponent("FurryScript");
				tepdd.isS = false;
			}
		}else if(ac == "iSpartanSouls"){
			HeroOther.h = 21;
			yield return new WaitForSeconds(0.1f);
			GameObject iSpartanSoulsprefab = (GameObject)Resources.Load("item/SpartanSouls");
			if(HeroOther.myZY == "S"){
				GameObject dd = (GameObject)Instantiate(iSpartanSoulsprefab,HeroOther.transform.position,Quaternion.identity);
				SpartanSoulsScript tepdd = (SpartanSoulsScript)dd.GetComponent("SpartanSoulsScript");
				tepdd.isS = true;
			}else{
				GameObject dd = (GameObject)Instantiate(iSpartanSoulsprefab,HeroOther.transform.position,Quaternion.identity);
				SpartanSoulsScript tepdd = (SpartanSoulsScript)dd.GetComponent("SpartanSoulsScript");
				tepdd.isS = false;
			}
		}
	}
	//others character end
	
	public static void sendMArm(CharecterEnum tchar, string pvpno, string  y){
		// Message is "unit name#PvP number#y"; the name is the CharecterEnum value as text and
		// must match one of the names revOArm checks.
		string sendarm = ""+tchar+"#"+pvpno+"#"+y;
		MatchService.send("revOArm",sendarm);
	}
	
	/// <summary>
	/// Spawns the opponent's unit at the side edge: x -16 for S, or x 68 mirrored for E, with z =
	/// y*12. For example, y 0.5 gives z 6. Stats come from the opponent's unit level, and the unit
	/// goes into ChatManage under its PvP number. An unknown name spawns nothing.
	/// </summary>
	IEnumerator revOArm(string ac){
		string[] rst = ac.Split("#"[0]);
		string act = rst[0];
		string pvpno = rst[1];
		float y = float.Parse(rst[2]);
		Debug.Log(ac + pvpno);
		if(act == "Swordsman"){
			if(HeroOther.myZY == "S"){
				// On side S, myZY is left as the prefab sets it; only the E branch sets "E" and
				// flips the scale.
				GameObject t = (GameObject)Instantiate(Swordsman,new Vector3(-16,y,y*12),Quaternion.identity);
	        	targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Swordsman.LevelAndGold[OSwordsmanL].Attack;
				targt.LiveValue = ArmyManager.Swordsman.LevelAndGold[OSwordsmanL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;
			}else{
				GameObject t = (GameObject)Instantiate(Swordsman,new Vector3(68,y,y*12),Quaternion.identity);
				t.transform.localScale =  new Vector3(t.transform.localScale.x*-1,t.transform.localScale.y,t.transform.localScale.z);
				targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.myZY = "E";
				targt.AttackValue = ArmyManager.Swordsman.LevelAndGold[OSwordsmanL].Attack;
				targt.LiveValue = ArmyManager.Swordsman.LevelAndGold[OSwordsmanL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;
			}
		}else if(act == "Archer"){
			if(HeroOther.myZY == "S"){
				GameObject t = (GameObject)Instantiate(Acher,new Vector3(-16,y,y*12),Quaternion.identity);
	        	targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Archer.LevelAndGold[OArcherL].Attack;
				targt.LiveValue = ArmyManager.Archer.LevelAndGold[OArcherL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;
			}else{
				GameObject t = (GameObject)Instantiate(Acher,new Vector3(68,y,y*12),Quaternion.identity);
				targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.myZY = "E";
				t.transform.localScale =  new Vector3(t.transform.localScale.x*-1,t.transform.localScale.y,t.transform.localScale.z);
				targt.AttackValue = ArmyManager.Archer.LevelAndGold[OArcherL].Attack;
				targt.LiveValue = ArmyManager.Archer.LevelAndGold[OArcherL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;
			}
		}else if(act == "Pikeman"){
			if(HeroOther.myZY == "S"){
				GameObject t = (GameObject)Instantiate(Pikeman,new Vector3(-16,y,y*12),Quaternion.identity);
	        	targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Pikeman.LevelAndGold[OPikemanL].Attack;
				targt.LiveValue = ArmyManager.Pikeman.LevelAndGold[OPikemanL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;
			}else{
				GameObject t = (GameObject)Instantiate(Pikeman,new Vector3(68,y,y*12),Quaternion.identity);
				t.transform.localScale =  new Vector3(t.transform.localScale.x*-1,t.transform.localScale.y,t.transform.localScale.z);
				targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.myZY = "E";
				targt.AttackValue = ArmyManager.Pikeman.LevelAndGold[OPikemanL].Attack;
				targt.LiveValue = ArmyManager.Pikeman.LevelAndGold[OPikemanL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;
			}
		}else if(act == "Armored_Swordsman"){
			if(HeroOther.myZY == "S"){
				GameObject t = (GameObject)Instantiate(Armored_Swordsman,new Vector3(-16,y,y*12),Quaternion.identity);
	        	targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Armored_Swordsman.LevelAndGold[OArmored_SwordsmanL].Attack;
				targt.LiveValue = ArmyManager.Armored_Swordsman.LevelAndGold[OArmored_SwordsmanL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;
			}else{
				GameObject t = (GameObject)Instantiate(Armored_Swordsman,new Vector3(68,y,y*12),Quaternion.identity);
				t.transform.localScale =  new Vector3(t.transform.localScale.x*-1,t.transform.localScale.y,t.transform.localScale.z);
				targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.myZY = "E";
				targt.AttackValue = ArmyManager.Armored_Swordsman.LevelAndGold[OArmored_SwordsmanL].Attack;
				targt.LiveValue = ArmyManager.Armored_Swordsman.LevelAndGold[OArmored_SwordsmanL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;
			}
		}else if(act == "Warlock"){
			if(HeroOther.myZY == "S"){
				GameObject t = (GameObject)Instantiate(Warlock,new Vector3(-16,y,y*12),Quaternion.identity);
	        	targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Warlock.LevelAndGold[OWarlockL].Attack;
				targt.LiveValue = ArmyManager.Warlock.LevelAndGold[OWarlockL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;
			}else{
				GameObject t = (GameObject)Instantiate(Warlock,new Vector3(68,y,y*12),Quaternion.identity);
				targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.myZY = "E";
				t.transform.localScale =  new Vector3(t.transform.localScale.x*-1,t.transform.localScale.y,t.transform.localScale.z);
				targt.AttackValue = ArmyManager.Warlock.LevelAndGold[OWarlockL].Attack;
				targt.LiveValue = ArmyManager.Warlock.LevelAndGold[OWarlockL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;
			}
		}else if(act == "Cavalry"){
			if(HeroOther.myZY == "S"){
				GameObject t = (GameObject)Instantiate(Cavalry,new Vector3(-16,y,y*12),Quaternion.identity);
	        	targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Cavalry.LevelAndGold[OCavalryL].Attack;
				targt.LiveValue = ArmyManager.Cavalry.LevelAndGold[OCavalryL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;
			}else{
				GameObject t = (GameObject)Instantiate(Cavalry,new Vector3(68,y,y*12),Quaternion.identity);
				targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.myZY = "E";
				t.transform.localScale =  new Vector3(t.transform.localScale.x*-1,t.transform.localScale.y,t.transform.localScale.z);
				targt.AttackValue = ArmyManager.Cavalry.LevelAndGold[OCavalryL].Attack;
				targt.LiveValue = ArmyManager.Cavalry.LevelAndGold[OCavalryL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;
			}
		}else if(act == "Witch"){
			if(HeroOther.myZY == "S"){
				GameObject t = (GameObject)Instantiate(Witch,new Vector3(-16,y,y*12),Quaternion.identity);
	        	targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Witch.LevelAndGold[OWitchL].Attack;
				targt.LiveValue = ArmyManager.Witch.LevelAndGold[OWitchL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;
			}else{
				GameObject t = (GameObject)Instantiate(Witch,new Vector3(68,y,y*12),Quaternion.identity);
				targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.myZY = "E";
				t.transform.localScale =  new Vector3(t.transform.localScale.x*-1,t.transform.localScale.y,t.transform.localScale.z);
				targt.AttackValue = ArmyManager.Witch.LevelAndGold[OWitchL].Attack;
				targt.LiveValue = ArmyManager.Witch.LevelAndGold[OWitchL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;

			}
		}else if(act == "Royal_Guards"){
			if(HeroOther.myZY == "S"){
				GameObject t = (GameObject)Instantiate(Royal_Guards,new Vector3(-16,y,y*12),Quaternion.identity);
	        	targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Royal_Guards.LevelAndGold[ORoyal_GuardsL].Attack;
				targt.LiveValue = ArmyManager.Royal_Guards.LevelAndGold[ORoyal_GuardsL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;
			}else{
				GameObject t = (GameObject)Instantiate(Royal_Guards,new Vector3(68,y,y*12),Quaternion.identity);
				targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.myZY = "E";
				t.transform.localScale =  new Vector3(t.transform.localScale.x*-1,t.transform.localScale.y,t.transform.localScale.z);
				targt.AttackValue = ArmyManager.Royal_Guards.LevelAndGold[ORoyal_GuardsL].Attack;
				targt.LiveValue = ArmyManager.Royal_Guards.LevelAndGold[ORoyal_GuardsL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;

			}
		}else if(act == "Royal_Knight"){
			if(HeroOther.myZY == "S"){
				GameObject t = (GameObject)Instantiate(Royal_Knight,new Vector3(-16,y,y*12),Quaternion.identity);
	        	targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Royal_Knight.LevelAndGold[ORoyal_KnightL].Attack;
				targt.LiveValue = ArmyManager.Royal_Knight.LevelAndGold[ORoyal_KnightL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;
			}else{
				GameObject t = (GameObject)Instantiate(Royal_Knight,new Vector3(68,y,y*12),Quaternion.identity);
				targt = (CharecterBaseScript)t.GetComponent("CharecterBaseScript");
				targt.myZY = "E";
				t.transform.localScale =  new Vector3(t.transform.localScale.x*-1,t.transform.localScale.y,t.transform.localScale.z);
				targt.AttackValue = ArmyManager.Royal_Knight.LevelAndGold[ORoyal_KnightL].Attack;
				targt.LiveValue = ArmyManager.Royal_Knight.LevelAndGold[ORoyal_KnightL].Live;
				targt.PvPNo = pvpno;
				ChatManage[targt.PvPNo] = targt;
			}
		}
		// Always logs the Swordsman table values, whatever unit was spawned.
		Debug.Log("Oarm:"+pvpno+y.ToString()+act+"$"+ArmyManager.Swordsman.LevelAndGold[OSwordsmanL].Attack.ToString()+"%"+ArmyManager.Swordsman.LevelAndGold[OSwordsmanL].Live.ToString());
		yield return null;
	}
	
	//win or lose
	public static void sendMdeath(string ac){
		MatchService.send("revOdeath",ac);
	}
	
	/// <summary>
	/// Received when the peer reports a death. ac "1" marks the gate as destroyed. isSwin follows
	/// this peer's own side, so the receiver records itself as winner, and the result UI appears
	/// after 3 seconds.
	/// </summary>
	IEnumerator revOdeath(string ac){
		GlobalVar.isable = false;
		if(ac == "1"){
			GlobalVar.isDesGate = true;
		}
		if(GlobalVar.myZY == "S"){
			GlobalVar.isSwin = true;
		}else{
			GlobalVar.isSwin = false;
		}
		yield return new WaitForSeconds(3f);
		Instantiate(Resources.Load("UI/TitWaveOver"));
	}
	
	//achievement
	public static void pvpreportpvpwintimes(){
		// The counter goes up before reporting, whether or not the report later succeeds.
		GlobalVar.pvpwintimes++;
		Social.ReportScore(GlobalVar.pvpwintimes, "grp.pvpwin", (success) => {
			reportok(success);
		});
	}
	
	public static void pvpreportpvptimes(){
		GlobalVar.pvptimes++;
		Social.ReportScore(GlobalVar.pvptimes, "grp.pvptimes", (success) => {
			reportok(success);
		});
	}
	
	static void reportok(bool success) {
		if (success){
			if(GlobalVar.pvptimes > 0 && GlobalVar.pvpwintimes >0){
				// The win rate is scaled to hundredths of a percent. For example, 3 wins in 4
				// matches gives 7500. It is sent only after a successful report and when both
				// counts are above zero, which also avoids dividing by zero.
				GlobalVar.pvpshenglv =(float)GlobalVar.pvpwintimes/GlobalVar.pvptimes*10000f;
				Social.ReportScore((long)GlobalVar.pvpshenglv, "grp.percentage", null);
			}
		}
	}
	
	/// <summary>
	/// Authentication callback: on success it marks the leaderboard service usable and reports the
	/// completed count with an empty callback.
	/// </summary>
	public static void ProcessAuthentication1(bool success)
	{
		if (success){
			GlobalVar.isgamecenter = true;
			Social.ReportScore(GlobalVar.completed, "grp.ComplishTimes", reported => {
			});
		}
	}

	void revOheart(string ac){
		heartflag = 0;
	}
}
