/*
 * Holds the four spells as static MagicItemClass objects shared by every caller. It fills each
 * spell's table of per-level attack, magic cost, jingyan and needGlod values. It then copies the
 * row for the player's current level into the spell's own fields. initMag must run before
 * setMagValue, because setMagValue reads only rows that initMag has added, and initMag ends by
 * calling setMagValue, so one call to initMag does both steps. Current levels come from GlobalVar,
 * and a level of 0 leaves a spell's copied fields unchanged. Protection differs from the other
 * spells: its lengTime is not set in the table step but is derived from its level's Attack value.
 */
using UnityEngine;

public class MagicManager : MonoBehaviour
{
    /// <summary>
    /// These are static, so the four objects live for the whole run and are shared by every script
    /// that uses MagicManager; this class adds no rows to their tables until initMag runs.
    /// </summary>
    public static MagicItemClass WildAttack=new MagicItemClass(MagicEnum.WildAttack);
    public static MagicItemClass MagicArrow=new MagicItemClass(MagicEnum.MagicArrow);
    public static MagicItemClass FierySouls=new MagicItemClass(MagicEnum.FierySouls);
    public static MagicItemClass Protection=new MagicItemClass(MagicEnum.Protection);
	
	/// <summary>
	/// 魔法数值
	/// </summary>
	public static void initMag(){
		// Clearing first lets initMag be called more than once without adding level keys 1 to 10 a
		// second time to a table that still holds them.
		WildAttack.LevelAndGold.Clear ();
		MagicArrow.LevelAndGold.Clear ();
		FierySouls.LevelAndGold.Clear ();
		Protection.LevelAndGold.Clear ();

		//Magic 1
				MagicItemLeverAndGold Mag1L1=new MagicItemLeverAndGold ();
				// lengTime is set once per spell, not per level: WildAttack gets 0.5, MagicArrow 1
				// and FierySouls 2, while Protection's is computed in setMagValue.
				WildAttack.lengTime=0.5f;
				Mag1L1.L = 1;
				Mag1L1.Attack = 25;
				Mag1L1.needMag=10;
				Mag1L1.jingyan=20;
				Mag1L1.needGlod=100;
						
				// Each row is added under its own L value, so the key a caller looks up equals the
				// spell level; every table gets levels 1 to 10 and no row for 0.
				WildAttack.LevelAndGold.Add(Mag1L1.L,Mag1L1);

				MagicItemLeverAndGold Mag1L2=new MagicItemLeverAndGold ();
				Mag1L2.L = 2;
				Mag1L2.Attack = 35;
				Mag1L2.needMag=10;
				Mag1L2.jingyan=50;
				Mag1L2.needGlod=350;

				WildAttack.LevelAndGold.Add(Mag1L2.L,Mag1L2);

				MagicItemLeverAndGold Mag1L3=new MagicItemLeverAndGold ();
				Mag1L3.L = 3;
				Mag1L3.Attack = 55;
				Mag1L3.needMag=12;
				Mag1L3.jingyan=80;
				Mag1L3.needGlod=860;
				
				WildAttack.LevelAndGold.Add(Mag1L3.L,Mag1L3);

				MagicItemLeverAndGold Mag1L4=new MagicItemLeverAndGold ();
				Mag1L4.L = 4;
				Mag1L4.Attack = 75;
				Mag1L4.needMag=15;
				Mag1L4.jingyan=100;
				Mag1L4.needGlod=2100;
				
				WildAttack.LevelAndGold.Add(Mag1L4.L,Mag1L4);

				MagicItemLeverAndGold Mag1L5=new MagicItemLeverAndGold ();
				Mag1L5.L = 5;
				Mag1L5.Attack = 101;
				Mag1L5.needMag=16;
				Mag1L5.jingyan=120;
				Mag1L5.needGlod=3860;

				WildAttack.LevelAndGold.Add(Mag1L5.L,Mag1L5);

				MagicItemLeverAndGold Mag1L6=new MagicItemLeverAndGold ();
				Mag1L6.L = 6;
				Mag1L6.Attack = 122;
				Mag1L6.needMag=17;
				Mag1L6.jingyan=140;
				Mag1L6.needGlod=6980;
				
				WildAttack.LevelAndGold.Add(Mag1L6.L,Mag1L6);

				MagicItemLeverAndGold Mag1L7=new MagicItemLeverAndGold ();
				Mag1L7.L = 7;
				Mag1L7.Attack = 153;
				Mag1L7.needMag=20;
				Mag1L7.jingyan=160;
				Mag1L7.needGlod=11020;
				
				WildAttack.LevelAndGold.Add(Mag1L7.L,Mag1L7);

				MagicItemLeverAndGold Mag1L8=new MagicItemLeverAndGold ();
				Mag1L8.L = 8;
				Mag1L8.Attack = 185;
				Mag1L8.needMag=22;
				Mag1L8.jingyan=180;
				Mag1L8.needGlod=15380;
				
				WildAttack.LevelAndGold.Add(Mag1L8.L,Mag1L8);

				MagicItemLeverAndGold Mag1L9=new MagicItemLeverAndGold ();
				Mag1L9.L = 9;
				Mag1L9.Attack = 210;
				Mag1L9.needMag=25;
				Mag1L9.jingyan=200;
				Mag1L9.needGlod=25000;

				WildAttack.LevelAndGold.Add(Mag1L9.L,Mag1L9);

				MagicItemLeverAndGold Mag1L10=new MagicItemLeverAndGold ();
				Mag1L10.L = 10;
				Mag1L10.Attack = 255;
				Mag1L10.needMag=27;
				Mag1L10.jingyan=100000;
				Mag1L10.needGlod=999999;
				
				// Level 10 is the last row added for WildAttack, so 10 is the highest level
				// setMagValue can look up for it.
				WildAttack.LevelAndGold.Add(Mag1L10.L,Mag1L10);

		//Magic 2
		MagicItemLeverAndGold Mag2L1=new MagicItemLeverAndGold ();
				// MagicArrow's rows follow the same pattern as WildAttack's, with higher Attack,
				// needMag and needGlod at each level.
				MagicArrow.lengTime=1f;
				Mag2L1.L = 1;
				Mag2L1.Attack = 33;
				Mag2L1.needMag=15;
				Mag2L1.jingyan=20;
				Mag2L1.needGlod=150;
				
				MagicArrow.LevelAndGold.Add(Mag2L1.L,Mag2L1);

				MagicItemLeverAndGold Mag2L2=new MagicItemLeverAndGold ();
				Mag2L2.L = 2;
				Mag2L2.Attack = 51;
				Mag2L2.needMag=15;
				Mag2L2.jingyan=50;
				Mag2L2.needGlod=550;
				
				MagicArrow.LevelAndGold.Add(Mag2L2.L,Mag2L2);

				MagicItemLeverAndGold Mag2L3=new MagicItemLeverAndGold ();
				Mag2L3.L = 3;
				Mag2L3.Attack = 73;
				Mag2L3.needMag=16;
				Mag2L3.jingyan=100;
				Mag2L3.needGlod=1053;
				
				MagicArrow.LevelAndGold.Add(Mag2L3.L,Mag2L3);

				MagicItemLeverAndGold Mag2L4=new MagicItemLeverAndGold ();
				Mag2L4.L = 4;
				Mag2L4.Attack = 99;
				Mag2L4.needMag=19;
				Mag2L4.jingyan=100;
				Mag2L4.needGlod=2750;
				
				MagicArrow.LevelAndGold.Add(Mag2L4.L,Mag2L4);

				MagicItemLeverAndGold Mag2L5=new MagicItemLeverAndGold ();
				Mag2L5.L = 5;
				Mag2L5.Attack = 132;
				Mag2L5.needMag=20;
				Mag2L5.jingyan=120;
				Mag2L5.needGlod=4120;
				
				MagicArrow.LevelAndGold.Add(Mag2L5.L,Mag2L5);

				MagicItemLeverAndGold Mag2L6=new MagicItemLeverAndGold ();
				Mag2L6.L = 6;
				Mag2L6.Attack = 168;
				Mag2L6.needMag=20;
				Mag2L6.jingyan=140;
				Mag2L6.needGlod=8086;
				
				MagicArrow.LevelAndGold.Add(Mag2L6.L,Mag2L6);

				MagicItemLeverAndGold Mag2L7=new MagicItemLeverAndGold ();
				Mag2L7.L = 7;
				Mag2L7.Attack = 199;
				Mag2L7.needMag=25;
				Mag2L7.jingyan=160;
				Mag2L7.needGlod=15230;
				
				MagicArrow.LevelAndGold.Add(Mag2L7.L,Mag2L7);

				MagicItemLeverAndGold Mag2L8=new MagicItemLeverAndGold ();
				Mag2L8.L = 8;
				Mag2L8.Attack = 236;
				Mag2L8.needMag=30;
				Mag2L8.jingyan=180;
				Mag2L8.needGlod=22130;
				
				MagicArrow.LevelAndGold.Add(Mag2L8.L,Mag2L8);

				MagicItemLeverAndGold Mag2L9=new MagicItemLeverAndGold ();
				Mag2L9.L = 9;
				Mag2L9.Attack = 299;
				Mag2L9.needMag=35;
				Mag2L9.jingyan=200;
				Mag2L9.needGlod=35000;
				
				MagicArrow.LevelAndGold.Add(Mag2L9.L,Mag2L9);

				MagicItemLeverAndGold Mag2L10=new MagicItemLeverAndGold ();
				Mag2L10.L = 10;
				Mag2L10.Attack = 365;
				Mag2L10.needMag=40;
				Mag2L10.jingyan=9999999;
				Mag2L10.needGlod=9999999;
				
				MagicArrow.LevelAndGold.Add(Mag2L10.L,Mag2L10);
				
				// FierySouls is the third spell; it gets the largest fixed lengTime of the three
				// set here, 2.
				MagicItemLeverAndGold Mag3L1=new MagicItemLeverAndGold ();
				FierySouls.lengTime=2f;
				Mag3L1.L = 1;
				Mag3L1.Attack = 75;
				Mag3L1.needMag=20;
				Mag3L1.jingyan=20;
				Mag3L1.needGlod=220;
				
				FierySouls.LevelAndGold.Add(Mag3L1.L,Mag3L1);

				MagicItemLeverAndGold Mag3L2=new MagicItemLeverAndGold ();
				Mag3L2.L = 2;
				Mag3L2.Attack = 91;
				Mag3L2.needMag=20;
				Mag3L2.jingyan=50;
				Mag3L2.needGlod=890;
				
				FierySouls.LevelAndGold.Add(Mag3L2.L,Mag3L2);

				MagicItemLeverAndGold Mag3L3=new MagicItemLeverAndGold ();
				Mag3L3.L = 3;
				Mag3L3.Attack = 111;
				Mag3L3.needMag=22;
				Mag3L3.jingyan=100;
				Mag3L3.needGlod=1670;
				
				FierySouls.LevelAndGold.Add(Mag3L3.L,Mag3L3);

				MagicItemLeverAndGold Mag3L4=new MagicItemLeverAndGold ();
				Mag3L4.L = 4;
				Mag3L4.Attack = 141;
				Mag3L4.needMag=23;
				Mag3L4.jingyan=100;
				Mag3L4.needGlod=3080;
				
				FierySouls.LevelAndGold.Add(Mag3L4.L,Mag3L4);

				MagicItemLeverAndGold Mag3L5=new MagicItemLeverAndGold ();
				Mag3L5.L = 5;
				Mag3L5.Attack = 178;
				Mag3L5.needMag=25;
				Mag3L5.jingyan=120;
				Mag3L5.needGlod=6850;
				
				FierySouls.LevelAndGold.Add(Mag3L5.L,Mag3L5);

				MagicItemLeverAndGold Mag3L6=new MagicItemLeverAndGold ();
				Mag3L6.L = 6;
				Mag3L6.Attack = 218;
				Mag3L6.needMag=28;
				Mag3L6.jingyan=140;
				Mag3L6.needGlod=10350;
				
				FierySouls.LevelAndGold.Add(Mag3L6.L,Mag3L6);

				MagicItemLeverAndGold Mag3L7=new MagicItemLeverAndGold ();
				Mag3L7.L = 7;
				Mag3L7.Attack = 265;
				Mag3L7.needMag=30;
				Mag3L7.jingyan=160;
				Mag3L7.needGlod=18960;
				
				FierySouls.LevelAndGold.Add(Mag3L7.L,Mag3L7);

				MagicItemLeverAndGold Mag3L8=new MagicItemLeverAndGold ();
				Mag3L8.L = 8;
				Mag3L8.Attack = 318;
				Mag3L8.needMag=35;
				Mag3L8.jingyan=180;
				Mag3L8.needGlod=28900;
				
				FierySouls.LevelAndGold.Add(Mag3L8.L,Mag3L8);

				MagicItemLeverAndGold Mag3L9=new MagicItemLeverAndGold ();
				Mag3L9.L = 9;
				Mag3L9.Attack = 389;
				Mag3L9.needMag=38;
				Mag3L9.jingyan=200;
				Mag3L9.needGlod=40000;
				
				FierySouls.LevelAndGold.Add(Mag3L9.L,Mag3L9);

				MagicItemLeverAndGold Mag3L10=new MagicItemLeverAndGold ();
				Mag3L10.L = 10;
				Mag3L10.Attack = 459;
				Mag3L10.needMag=40;
				Mag3L10.jingyan=99999999;
				Mag3L10.needGlod=99999999;
				
				FierySouls.LevelAndGold.Add(Mag3L10.L,Mag3L10);

				//Magic 4
		MagicItemLeverAndGold Mag4L1=new MagicItemLeverAndGold ();
				// For Protection the Attack field holds small values, 4 at level 1 up to 15 at
				// level 10, which setMagValue turns into lengTime; no lengTime is set for
				// Protection in this method.
				Mag4L1.L = 1;
				Mag4L1.Attack = 4;
				Mag4L1.needMag=15;
				Mag4L1.jingyan=20;
				Mag4L1.needGlod=180;
				
				Protection.LevelAndGold.Add(Mag4L1.L,Mag4L1);

				MagicItemLeverAndGold Mag4L2=new MagicItemLeverAndGold ();
				Mag4L2.L = 2;
				Mag4L2.Attack = 5;
				Mag4L2.needMag=16;
				Mag4L2.jingyan=50;
				Mag4L2.needGlod=610;
				
				Protection.LevelAndGold.Add(Mag4L2.L,Mag4L2);

				MagicItemLeverAndGold Mag4L3=new MagicItemLeverAndGold ();
				Mag4L3.L = 3;
				Mag4L3.Attack = 6;
				Mag4L3.needMag=16;
				Mag4L3.jingyan=100;
				Mag4L3.needGlod=1260;
				
				Protection.LevelAndGold.Add(Mag4L3.L,Mag4L3);

				MagicItemLeverAndGold Mag4L4=new MagicItemLeverAndGold ();
				Mag4L4.L = 4;
				Mag4L4.Attack = 7;
				Mag4L4.needMag=17;
				Mag4L4.jingyan=100;
				Mag4L4.needGlod=2780;
				
				Protection.LevelAndGold.Add(Mag4L4.L,Mag4L4);

				MagicItemLeverAndGold Mag4L5=new MagicItemLeverAndGold ();
				Mag4L5.L = 5;
				Mag4L5.Attack = 8;
				Mag4L5.needMag=18;
				Mag4L5.jingyan=120;
				Mag4L5.needGlod=5930;
				
				Protection.LevelAndGold.Add(Mag4L5.L,Mag4L5);

				MagicItemLeverAndGold Mag4L6=new MagicItemLeverAndGold ();
				Mag4L6.L = 6;
				Mag4L6.Attack = 9;
				Mag4L6.needMag=20;
				Mag4L6.jingyan=140;
				Mag4L6.needGlod=9600;
				
				Protection.LevelAndGold.Add(Mag4L6.L,Mag4L6);

				MagicItemLeverAndGold Mag4L7=new MagicItemLeverAndGold ();
				Mag4L7.L = 7;
				Mag4L7.Attack = 10;
				Mag4L7.needMag=23;
				Mag4L7.jingyan=160;
				Mag4L7.needGlod=14600;
				
				Protection.LevelAndGold.Add(Mag4L7.L,Mag4L7);

				MagicItemLeverAndGold Mag4L8=new MagicItemLeverAndGold ();
				Mag4L8.L = 8;
				Mag4L8.Attack = 11;
				Mag4L8.needMag=25;
				Mag4L8.jingyan=180;
				Mag4L8.needGlod=20000;
				
				Protection.LevelAndGold.Add(Mag4L8.L,Mag4L8);

				MagicItemLeverAndGold Mag4L9=new MagicItemLeverAndGold ();
				Mag4L9.L = 9;
				Mag4L9.Attack = 13;
				Mag4L9.needMag=30;
				Mag4L9.jingyan=200;
				Mag4L9.needGlod=30000;
				
				Protection.LevelAndGold.Add(Mag4L9.L,Mag4L9);

				MagicItemLeverAndGold Mag4L10=new MagicItemLeverAndGold ();
				Mag4L10.L = 10;
				Mag4L10.Attack = 15;
				Mag4L10.needMag=35;
				Mag4L10.jingyan=1000000;
				Mag4L10.needGlod=999999;
				
				Protection.LevelAndGold.Add(Mag4L10.L,Mag4L10);

		// This runs only after all four tables are filled, because setMagValue indexes into them
		// by the saved levels.
		setMagValue ();
		}

		/// <summary>
		/// Sets each spell's unlocklv. Then, for each spell whose saved level in GlobalVar is
		/// non-zero, it copies Attack, needMag, jingyan and needGlod from that level's row into the
		/// spell and records the level in NowLevel.
		/// </summary>
		public static void setMagValue(){
		// The unlocklv values are assigned on every call, whether or not the spell has a level:
		// WildAttack 1, MagicArrow 2, Protection 4 and FierySouls 6.
		WildAttack.unlocklv = 1;
		MagicArrow.unlocklv = 2;
		Protection.unlocklv = 4;
		FierySouls.unlocklv = 6;
		// A saved level of 0 skips the copy, so attackValue, the costs and NowLevel keep whatever
		// they held before. Any non-zero level must be one of the keys 1 to 10 added by initMag,
		// since the table is indexed directly. Example: level 3 copies Attack 55, needMag 12,
		// jingyan 80 and needGlod 860.
		if (GlobalVar.Mag_WildAttackLevel != 0) {
			WildAttack.attackValue = WildAttack.LevelAndGold [GlobalVar.Mag_WildAttackLevel].Attack;
			
			WildAttack.needMag = WildAttack.LevelAndGold [GlobalVar.Mag_WildAttackLevel].needMag;
			WildAttack.jingyan = WildAttack.LevelAndGold [GlobalVar.Mag_WildAttackLevel].jingyan;
			WildAttack.needGlod = WildAttack.LevelAndGold [GlobalVar.Mag_WildAttackLevel].needGlod;
			// NowLevel is written last, after the values from that same row.
			WildAttack.NowLevel=GlobalVar.Mag_WildAttackLevel;
		}
		// MagicArrow takes the same steps as WildAttack; at level 2 it copies Attack 51, needMag
		// 15, jingyan 50 and needGlod 550.
		if (GlobalVar.Mag_MagicArrowLevel != 0) {
			MagicArrow.attackValue = MagicArrow.LevelAndGold [GlobalVar.Mag_MagicArrowLevel].Attack;
			
			MagicArrow.needMag = MagicArrow.LevelAndGold [GlobalVar.Mag_MagicArrowLevel].needMag;
			MagicArrow.jingyan = MagicArrow.LevelAndGold [GlobalVar.Mag_MagicArrowLevel].jingyan;
			MagicArrow.needGlod = MagicArrow.LevelAndGold [GlobalVar.Mag_MagicArrowLevel].needGlod;
			MagicArrow.NowLevel=GlobalVar.Mag_MagicArrowLevel;
		}
		// FierySouls takes the same steps; at level 1 it copies Attack 75, needMag 20, jingyan 20
		// and needGlod 220.
		if (GlobalVar.Mag_FierySoulsLevel != 0) {
			FierySouls.attackValue = FierySouls.LevelAndGold [GlobalVar.Mag_FierySoulsLevel].Attack;
			
			FierySouls.needMag = FierySouls.LevelAndGold [GlobalVar.Mag_FierySoulsLevel].needMag;
			FierySouls.jingyan = FierySouls.LevelAndGold [GlobalVar.Mag_FierySoulsLevel].jingyan;
			FierySouls.needGlod = FierySouls.LevelAndGold [GlobalVar.Mag_FierySoulsLevel].needGlod;
			FierySouls.NowLevel=GlobalVar.Mag_FierySoulsLevel;
		}
		// Protection copies the same four fields and also derives its lengTime, so this block must
		// keep the attackValue assignment ahead of the lengTime line.
		if (GlobalVar.Mag_ProtectionLevel != 0) {
			Protection.attackValue = Protection.LevelAndGold [GlobalVar.Mag_ProtectionLevel].Attack;
			
			Protection.needMag = Protection.LevelAndGold [GlobalVar.Mag_ProtectionLevel].needMag;
			Protection.jingyan = Protection.LevelAndGold [GlobalVar.Mag_ProtectionLevel].jingyan;
			Protection.needGlod = Protection.LevelAndGold [GlobalVar.Mag_ProtectionLevel].needGlod;
			// Protection's lengTime grows with its level: at level 3, Attack 6 gives lengTime 8,
			// and at level 10, Attack 15 gives 17. When the saved level is 0, this line does not
			// run and lengTime keeps its earlier value.
			Protection.lengTime=Protection.attackValue+2;
			Protection.NowLevel=GlobalVar.Mag_ProtectionLevel;
		}
		}



}
