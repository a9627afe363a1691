/*
 * Tests the PvP component by playing the opponent. Opponent delivers a named message to the "PvP"
 * object, and whatever PvP sends is read back from MatchService.sent, a queue of method and value
 * pairs that Next drains. Battle builds a small battle scene with both heroes and both gates,
 * completes the ready exchange and empties the queue, so each battle test sees only its own
 * traffic. The tests cover the side draw, match timeouts, troop spawning, life sync, deaths,
 * message round trips, hero actions and score reporting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class PvPTests : GameTest
{
    /// <summary>
    /// These fields follow the drawn number in an initSide_rev payload; the first test checks which
    /// opponent levels PvP stores from them.
    /// </summary>
    const string Levels = "#3#30#1#2#0#0#0#2#1#0#0#0#0#0#0#0#1#0#0#0";

    static void Opponent(string method, string param) { GameObject.Find("PvP").SendMessage(method, param); }

    /// <summary>
    /// Earlier messages are dropped, so a second call finds only a later message. Battle relies on
    /// this to consume two ready messages in turn.
    /// </summary>
    static KeyValuePair<string, string> Next(string method)
    {
        KeyValuePair<string, string> m;
        do { m = MatchService.sent.Dequeue(); } while (m.Key != method);
        return m;
    }

    /// <summary>
    /// A test expects HeroOther to be the object named LeonidasE, so the names given here matter.
    /// </summary>
    static CharecterBaseScript Unit(string name, string side)
    {
        CharecterBaseScript unit = Host.Build<CharecterBaseScript>(name, u => u.myZY = side);
        unit.gameObject.AddComponent<HEROScript>();
        return unit;
    }

    /// <summary>
    /// Troop prefabs carry a CharecterBaseScript so that the clones made for revOArm can be looked
    /// up in ChatManage.
    /// </summary>
    static GameObject Troop(string name)
    {
        GameObject prefab = Host.Prefab(name);
        prefab.AddComponent<CharecterBaseScript>();
        return prefab;
    }

    // The "pvp" scene, started by the opponent's ready message.
    static PvP Battle(string side)
    {
        GlobalVar.myZY = side;
        GlobalVar.NowMode = -1;
        Host.Build<mainScript>("Main Camera");
        // Fixed hero positions give the spawn and movement checks in the tests known coordinates.
        Unit("Leonidas", "S").transform.position = new Vector3(0f, 0f, 0f);
        Unit("LeonidasE", "E").transform.position = new Vector3(60f, 0f, 0f);
        Unit("SgateLive", "S");
        Unit("EgateLive", "E");
        PvP pvp = Host.Build<PvP>("PvP", p => { p.Swordsman = Troop("Swordsman"); p.Acher = Troop("Archer"); });
        // Within 0.04 s of frames, PvP must send at least two playreadyO_callback messages; only
        // then is the opponent's reply delivered.
        Host.Run(0.04f);
        Next("playreadyO_callback");
        Next("playreadyO_callback");
        Opponent("playreadyO_callback", null);
        Host.Frame(0.02f);
        // The outbox is emptied so later asserts, such as the empty-outbox check after 0.1 s, see
        // only the test's own messages.
        MatchService.sent.Clear();
        return pvp;
    }

    [Fact]
    public void MatchStartDecidesTheSidesByTheDrawAndLoadsPvpWhenBothAreReady()
    {
        Host.Build<PvP>("PvP");
        Opponent("matchmakerFoundMatch", null);
        // The first '#' field of initSide_rev is the number this side drew.
        float mine = float.Parse(Next("initSide_rev").Value.Split('#')[0]);
        // With no reply for about a second, PvP is expected to send its draw again.
        Host.Run(1.02f);
        Assert.Contains(MatchService.sent, m => m.Key == "initSide_rev");

        MatchService.sent.Clear();
        // Echoing the same number is a tie, which must make PvP draw a different number and send
        // it again.
        Opponent("initSide_rev", mine + Levels);
        float drawn = float.Parse(Next("initSide_rev").Value.Split('#')[0]);
        Assert.NotEqual(mine, drawn);
        mine = drawn;

        // Worked case: the opponent's number is one higher, so this side becomes "S" with PvPNoNow
        // 0. Later the opponent sends a number one lower, and this side becomes "E" with 1000000.
        Opponent("initSide_rev", (mine + 1f) + Levels);
        Assert.Equal("S", GlobalVar.myZY);
        Assert.Equal(0, PvP.PvPNoNow);
        Assert.Equal(new Leonidas(3).LeonidasLiveValue, PvP.OLeonidasLiveValue);
        Assert.Equal(MagicManager.MagicArrow.LevelAndGold[2].Attack, PvP.OMagicArrow);
        Assert.Equal(2, PvP.OSwordsmanL);
        Next("initready");
        // Sending initready alone is not enough. The scene switches only once the opponent's
        // initready also arrives, and the PvP object does not survive the load.
        Host.Run(0.5f);
        Assert.NotEqual("pvp", Application.loadedLevelName);

        Opponent("initready", null);
        Host.Run(0.5f);
        Assert.Equal("pvp", Application.loadedLevelName);
        Assert.Null(GameObject.Find("PvP"));

        // A playerConnected message starts a fresh draw without a prior matchmakerFoundMatch.
        Host.Build<PvP>("PvP");
        Opponent("playerConnected", "o");
        mine = float.Parse(Next("initSide_rev").Value.Split('#')[0]);
        Opponent("initSide_rev", (mine - 1f) + Levels);
        Assert.Equal("E", GlobalVar.myZY);
        Assert.Equal(1000000, PvP.PvPNoNow);
    }

    [Fact]
    public void FailedCancelledOrTimedOutMatchReturnsToTheBuyScreen()
    {
        PvP pvp = Host.Build<PvP>("PvP");
        // The top position is taken before matchmaking so the check after the timeout can compare
        // against it.
        Host.Run(1.1f);
        Vector3 top = pvp.buyitem.top.transform.position;
        Opponent("matchmakerFoundMatch", null);
        Assert.True(pvp.waitting.activeSelf);
        // The match times out between 37.5 s and 39.5 s after matchmakerFoundMatch: the waiting
        // panel is still up at the first mark and gone at the second.
        Host.Run(37.5f);
        Assert.True(pvp.waitting.activeSelf);
        Host.Run(2f);
        Assert.False(pvp.waitting.activeSelf);
        Assert.Equal(top.y, pvp.buyitem.top.transform.position.y, 3);
        // After the timeout, no further initSide_rev is sent, even after another 1.1 s.
        MatchService.sent.Clear();
        Host.Run(1.1f);
        Assert.Empty(MatchService.sent);
        Opponent("playerConnected", "o");
        Assert.True(pvp.waitting.activeSelf);
        Next("initSide_rev");

        // The panel is reopened by hand so that the failure message and the cancel message are
        // each checked on their own.
        pvp.waitting.SetActive(true);
        Opponent("findMatchFailed", "no players");
        Assert.False(pvp.waitting.activeSelf);
        pvp.waitting.SetActive(true);
        Opponent("matchmakerCancelled", null);
        Assert.False(pvp.waitting.activeSelf);
    }

    [Fact]
    public void OpponentTroopsSpawnOnTheirSideWithTheirLevelsStats()
    {
        PvP.OSwordsmanL = 2;
        PvP.OArcherL = 3;
        Battle("S");
        Assert.Equal("LeonidasE", PvP.HeroOther.name);
        Assert.True(GlobalVar.isable);

        // The payload is name#id#y; the archer's 4 shows up as its y position.
        Opponent("revOArm", "Swordsman#1000001#3");
        Opponent("revOArm", "Archer#1000002#4");
        CharecterBaseScript sword = PvP.ChatManage["1000001"], archer = PvP.ChatManage["1000002"];
        Assert.Equal("E", sword.myZY);
        // Facing the "S" side, an "E" troop appears at x 68 and is mirrored with scale x -1. Its
        // stats come from LevelAndGold at the opponent's level, which is index 2 for OSwordsmanL
        // 2.
        Assert.Equal(68f, sword.transform.position.x);
        Assert.Equal(-1f, sword.transform.localScale.x);
        Assert.Equal(ArmyManager.Swordsman.LevelAndGold[2].Attack, sword.AttackValue);
        Assert.Equal(ArmyManager.Swordsman.LevelAndGold[2].Live, sword.LiveValue);
        Assert.Equal(ArmyManager.Archer.LevelAndGold[3].Live, archer.LiveValue);
        Assert.Equal(4f, archer.transform.position.y);

        // Host.Clear empties the scene before a second battle from the "E" side, where the
        // opponent's troop is on "S" at x -16.
        Host.Clear();
        Battle("E");
        Opponent("revOArm", "Swordsman#7#3");
        Assert.Equal("S", PvP.ChatManage["7"].myZY);
        Assert.Equal(-16f, PvP.ChatManage["7"].transform.position.x);
    }

    [Fact]
    public void LifeSyncAndDeath()
    {
        PvP.OSwordsmanL = 1;
        Battle("S");
        Opponent("revOArm", "Swordsman#1000001#3");
        CharecterBaseScript sword = PvP.ChatManage["1000001"];

        // revOliveing asks for a unit's life, and the answer is a revOlivedone carrying id#current
        // life.
        Opponent("revOliveing", "1000001");
        Assert.Equal("1000001#" + sword.LiveValue, Next("revOlivedone").Value);
        // Both revOlivedone and revOBeAttack set life to the sent value: BeATK#1000001#40 leaves
        // 40, not 55 minus 40.
        Opponent("revOlivedone", "1000001#55");
        Assert.Equal(55f, sword.LiveValue);
        Opponent("revOBeAttack", "BeATK#1000001#40");
        Assert.Equal(40f, sword.LiveValue);

        // A dead unit stays in ChatManage, and its object is gone within 1.1 s.
        Opponent("revOarmDeath", "1000001");
        Assert.Equal(4, sword.h);
        Assert.Same(sword, PvP.ChatManage["1000001"]);
        Host.Run(1.1f);
        Assert.Null(GameObject.Find("Swordsman(Clone)"));
    }

    [Fact]
    public void OpponentsDeathEndsTheBattle()
    {
        // The base constructor empties Resources.assets, so the end-of-battle prefab has to be
        // registered here.
        Resources.assets["UI/TitWaveOver"] = Host.Prefab("TitWaveOver");
        Battle("E");
        // Playing as "E", the opponent's death is expected to stop play with isDesGate set and
        // isSwin clear, and the wave-over dialog appears within 3.1 s.
        Opponent("revOdeath", "1");
        Assert.False(GlobalVar.isable);
        Assert.True(GlobalVar.isDesGate);
        Assert.False(GlobalVar.isSwin);
        Host.Run(3.1f);
        Assert.NotNull(GameObject.Find("TitWaveOver(Clone)"));
    }

    [Fact]
    public void SentMessagesArriveInTheFormTheirReaderParses()
    {
        PvP.OSwordsmanL = 1;
        Battle("S");
        // No messages go out during 0.1 s of an idle battle.
        Host.Run(0.1f);
        Assert.Empty(MatchService.sent);
        // Each sent message is replayed as if it came from the opponent, so the format a send
        // method writes is checked against the reader; "2.5" comes back as y 2.5.
        PvP.sendMArm(CharecterEnum.Swordsman, "1000009", "2.5");
        KeyValuePair<string, string> arm = Next("revOArm");
        Assert.Equal("Swordsman#1000009#2.5", arm.Value);
        Opponent(arm.Key, arm.Value);
        Assert.Equal(2.5f, PvP.ChatManage["1000009"].transform.position.y);

        PvP.sendMwarlockstats("1000009", "1");
        KeyValuePair<string, string> stats = Next("revOwarlockstats");
        Opponent(stats.Key, stats.Value);
        Assert.Equal(1, PvP.ChatManage["1000009"].h);

        PvP.sendMBedone("1000009", 30f);
        KeyValuePair<string, string> done = Next("revOBedone");
        Opponent(done.Key, done.Value);
        // The Bedone position is applied only after a frame.
        Host.Frame(0.02f);
        Assert.Equal(30f, PvP.ChatManage["1000009"].transform.position.x);
    }

    [Fact]
    public void OpponentsHeroMovesCastsUsesItemsAndItsUnitsAct()
    {
        // One prefab shape carries every component that the magic, boulder and standby paths look
        // for, and it is registered under the resource paths these actions load.
        foreach (string path in new[] { "magic/Protection", "item/Boulder", "item/StandByPrefab" })
        {
            GameObject prefab = Host.Prefab(path.Substring(path.IndexOf('/') + 1));
            prefab.AddComponent<AudioSource>();
            prefab.AddComponent<Boulder>();
            prefab.AddComponent<StandByPrefab>();
            prefab.tag = "Standby";
            Resources.assets[path] = prefab;
        }
        PvP.OSwordsmanL = 1;
        // OProtection, taken from the level 5 table, is also the expected duration: the Protection
        // clone is still present at OProtection + 1.8 s and gone by OProtection + 2.0 s.
        PvP.OProtection = MagicManager.Protection.LevelAndGold[5].Attack;
        PvP pvp = Battle("S");
        pvp.otherobject = Host.Prefab("ritual");
        pvp.otherobject.AddComponent<heailngRitualScript>();
        CharecterBaseScript hero = PvP.HeroOther;

        // GO#-1 sets h to -1 and mirrors the hero; STOP#58 places the hero at x 58 within 0.3 s.
        Opponent("revHeroOther", "GO#-1");
        Assert.Equal(-1, hero.h);
        Assert.Equal(-1f, hero.transform.localScale.x);
        Opponent("revHeroOther", "STOP#58");
        Host.Run(0.3f);
        Assert.Equal(58f, hero.transform.position.x);
        Assert.Equal(0, hero.h);

        // The Protection effect is placed at the hero's x of 58.
        Opponent("revOMag", "Protection");
        Host.Run(0.12f);
        Assert.Equal(21, hero.h);
        Assert.Equal(58f, GameObject.Find("Protection(Clone)").transform.position.x);
        Host.Run(PvP.OProtection + 1.8f);
        Assert.NotNull(GameObject.Find("Protection(Clone)"));
        Host.Run(0.2f);
        Assert.Null(GameObject.Find("Protection(Clone)"));

        Opponent("revOItm", "iBoulder");
        Opponent("revOStandby", "1000003#20");
        Host.Run(0.12f);
        Assert.Equal(71f, GameObject.Find("Boulder(Clone)").transform.position.x);
        // An opponent's standby is muted and has isS false.
        Assert.True(PvP.standbylist["1000003"].audio.mute);
        Assert.False(PvP.standbylist["1000003"].isS);
        Opponent("revOStandbycel", "1000003");
        Assert.Null(GameObject.Find("StandByPrefab(Clone)"));

        // Console output is captured because the check looks for the word Exception in the log,
        // not for a thrown error. A unit given a ritual that dies and is then hit must not log
        // one, and the ritual clone must be gone.
        TextWriter stdout = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Opponent("revOArm", "Swordsman#1000005#3");
        Opponent("revOwarlockAdd", "1000005#66");
        Opponent("revOarmDeath", "1000005");
        Host.Run(1.22f);
        Opponent("revOBeHit", "1000005");
        Console.SetOut(stdout);
        Assert.Null(GameObject.Find("ritual(Clone)"));
        Assert.DoesNotContain("Exception", log.ToString());

        // For a living unit, revOwarlockAdd makes h read 3, h returns to 0 after 1.22 s, and the
        // ritual it made has isS false.
        Opponent("revOArm", "Swordsman#1000004#3");
        CharecterBaseScript warlock = PvP.ChatManage["1000004"];
        Opponent("revOwarlockAdd", "1000004#66");
        Assert.Equal(3, warlock.h);
        Host.Run(1.22f);
        Assert.Equal(0, warlock.h);
        Assert.False(((heailngRitualScript)GameObject.Find("ritual(Clone)").GetComponent("heailngRitualScript")).isS);
    }

    [Fact]
    public void ScoresAreReportedWithTheWinPercentage()
    {
        // Worked numbers: two plays and one win give a percentage score of 5000, which is one half
        // scaled by 10000.
        PvP.pvpreportpvptimes();
        PvP.pvpreportpvptimes();
        PvP.pvpreportpvpwintimes();
        Assert.Equal(2, Social.scores["grp.pvptimes"]);
        Assert.Equal(1, Social.scores["grp.pvpwin"]);
        Assert.Equal(5000, Social.scores["grp.percentage"]);
        PvP.ProcessAuthentication1(true);
        Assert.True(GlobalVar.isgamecenter);
    }
}
