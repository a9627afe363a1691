/*
 * Drives the game's menus and dialogs through Host: each test builds a screen by name, advances
 * time with Run or Frame, and checks GlobalVar fields, the loaded level or what is shown. Most
 * tests send the screen the messages its buttons would send. Level names come from the stub
 * Application, whose LoadLevel also clears the scene, so screens are built after it is called.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class DialogTests : GameTest
{
    static buyitemsScript BuyScreen() { return Host.Build<buyitemsScript>("buyitems"); }

    [Fact]
    public void BuyScreenShowsTheModeSlidesInAndBackReturnsToTheTroopChoice()
    {
        GlobalVar.nowWave = 3;
        buyitemsScript buy = BuyScreen();
        Assert.Equal("Wave3", buy.nowW.text);
        Assert.Equal(1f, buy.top.transform.position.y);
        Host.Run(1.02f);
        Assert.Equal(0f, buy.top.transform.position.y);

        // The back object is hidden first so the test can see doBack show it again; the screen
        // stays active after the first 0.52 s and is inactive after the second.
        buy.backObj.gameObject.SetActive(false);
        buy.SendMessage("doBack");
        Host.Run(0.52f);
        Assert.True(buy.backObj.gameObject.activeSelf);
        Assert.True(buy.gameObject.activeSelf);
        Host.Run(0.52f);
        Assert.False(buy.gameObject.activeSelf);

        GlobalVar.NowMode = -1;
        Assert.Equal("Player VS Player", BuyScreen().nowW.text);
    }

    [Fact]
    public void NextFadesAndLoadsTheBattleOrInPvPWarnsOfANewerVersion()
    {
        GlobalVar.jiesuoSmallClass = 2;
        buyitemsScript buy = BuyScreen();
        // The next button's msg points at the buy screen, so its OnClick reaches that screen; the
        // click resets jiesuoSmallClass from 2 to 0 at once, and battle loads about a second
        // later.
        Host.Build<TitWaveOverBtn>("next", b => b.msg = buy.gameObject).SendMessage("OnClick");
        Assert.Equal(0, GlobalVar.jiesuoSmallClass);
        Host.Run(1.02f);
        Assert.Equal("battle", Application.loadedLevelName);

        GlobalVar.NowMode = -1;
        GlobalVar.newestVersion = 2f;
        // The stub Debug.Log writes to Console, so the output is captured here to find the
        // warning; the console is restored before the asserts so that a failing one does not leave
        // it redirected.
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        // Loading upgrade first gives a known level name, so the test can see that donext loads
        // nothing; LoadLevel also clears the scene, which is why the screen is built after it.
        Application.LoadLevel("upgrade");
        buy = BuyScreen();
        buy.SendMessage("donext");
        Host.Run(1.02f);
        Console.SetOut(console);
        Assert.Contains("Version expired!", log.ToString());
        Assert.Equal("upgrade", Application.loadedLevelName);
        Assert.False(MatchService.searching);

        GlobalVar.newestVersion = 1f;
        BuyScreen().SendMessage("donext");
        Host.Run(1.02f);
        Assert.True(MatchService.searching);
        Assert.Equal("upgrade", Application.loadedLevelName);
    }

    [Fact]
    public void WavePreviewPosesOneOfEachEnemyAndClearsOnDisable()
    {
        // The wave holds two groups with KuLouA0 three times in all; the preview is expected to
        // show KuLouA0, KuLouB1 and QiShi once each, in first-seen order.
        GameObject wave = Host.Prefab("wave4");
        foreach (string[] group in new[] { new[] { "KuLouA0", "KuLouA0", "KuLouB1" }, new[] { "KuLouA0", "QiShi" } })
        {
            GameObject g = new GameObject("group");
            g.transform.parent = wave.transform;
            foreach (string enemy in group)
            {
                GameObject unit = new GameObject(enemy);
                unit.transform.parent = g.transform;
                unit.AddComponent<CharecterBaseScript>();
            }
        }
        Resources.assets["Wave/wave4"] = wave;
        GlobalVar.nowWave = 4;
        GlobalVar.isable = true;
        selectTroopBg bg = Host.Build<selectTroopBg>("selectTroopBg");
        Assert.False(GlobalVar.isable);
        string shown = string.Empty;
        foreach (Transform t in bg.transform)
            if (t.name.EndsWith("(Clone)")) shown += t.name + ((CharecterBaseScript)t.GetComponent("CharecterBaseScript")).h + " ";
        Assert.Equal("KuLouA0(Clone)5 KuLouB1(Clone)5 QiShi(Clone)5 ", shown);

        bg.gameObject.SetActive(false);
        Assert.Empty(bg.transform);
    }

    [Fact]
    public void PauseDialogStopsTimeAfterOpeningAndRestoresItOnClose()
    {
        UICamera baseCamera = Host.Build<UICamera>("BaseCamera");
        QuitGameP dialog = Host.Build<QuitGameP>("QuitGameP");
        // At 0.5 s the base camera is already off but time still runs at 1; by 0.7 s the game is
        // paused with timeScale at 0.00001.
        Host.Run(0.5f);
        Assert.False(baseCamera.enabled);
        Assert.Equal(1f, Time.timeScale);
        Host.Run(0.2f);
        Assert.True(GlobalVar.iszhanting);
        Assert.Equal(0.00001f, Time.timeScale);

        dialog.SendMessage("closeTit");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GlobalVar.iszhanting);
        Host.Run(0.7f);
        Assert.True(baseCamera.enabled);
        Assert.Null(GameObject.Find("QuitGameP"));
    }

    static void PauseMenuPress(string flag)
    {
        Host.Build<mainScript>("Main Camera");
        TitzantingScript menu = Host.Build<TitzantingScript>("Titzanting", t => t.gameObject.AddComponent<UIRoot>());
        Host.Frame(0.02f);
        Host.Build<TitzantingBtnScript>("btn", b => { b.flag = flag; b.msg = menu.gameObject; }).SendMessage("OnPress", true);
    }

    [Fact]
    public void PauseMenuSavesShowsAdsAndEachButtonReachesItsAction()
    {
        // level2 is loaded first so that R can be seen to name it, and time is set to the paused
        // value so that G can be seen to restore it to 1.
        Application.LoadLevel("level2");
        Time.timeScale = 0.00001f;
        PauseMenuPress("G");
        Assert.True(File.Exists(PlayerPrefs.path));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(-1, GlobalVar.showadv);
        Host.Run(0.7f);
        Assert.Null(GameObject.Find("Titzanting"));
        Assert.Equal("index", GlobalVar.turnSense);

        PauseMenuPress("R");
        Assert.Equal("level2", GlobalVar.turnSense);
        Assert.Null(GameObject.Find("Titzanting"));

        PauseMenuPress("Q");
        Assert.Equal("index", Application.loadedLevelName);
    }

    [Fact]
    public void SilverUpgradePulsesAndSpendsEightyPercentWhenAllowed()
    {
        // 79 silver is one short of 80, which is eighty percent of the first 100 price, so the
        // first click changes nothing; with 90, the second click spends 80, leaving 10 against the
        // next price of 150, and the button hides.
        GlobalVar.myYinbi = 79;
        UpBtnScript btn = Host.Build<UpBtnScript>("UpBtn");
        Host.Run(0.06f);
        Assert.Equal(0.005345798f, btn.transform.localScale.x, 5);
        Host.Run(0.06f);
        Assert.Equal(0.005145798f, btn.transform.localScale.x, 5);

        btn.SendMessage("OnClick");
        Assert.Equal(1, GlobalVar.YinbiLever);
        Assert.Equal("79/100", btn.ydsc.YDtxt.text);
        GlobalVar.myYinbi = 90;
        btn.SendMessage("OnClick");
        Assert.Equal(2, GlobalVar.YinbiLever);
        Assert.Equal("10/150", btn.ydsc.YDtxt.text);
        Assert.False(btn.gameObject.activeSelf);

        GlobalVar.YinbiLever = 4;
        GlobalVar.myYinbi = 500;
        btn.SendMessage("OnClick");
        Assert.Equal(4, GlobalVar.YinbiLever);
        Assert.Equal(500, GlobalVar.myYinbi);

        // The prefs are set before GameManager is built and a frame is run, so the button shows
        // the saved 100 silver against a 220 price; eighty percent of 220 is 176, so the click
        // spends nothing.
        Host.Clear();
        PlayerPrefs.SetInt("YinbiLever", 3);
        PlayerPrefs.SetInt("myYinbi", 100);
        Host.Build<GameManager>("GameManager");
        btn = Host.Build<UpBtnScript>("UpBtn");
        Host.Frame(0.02f);
        Assert.Equal("100/220", btn.ydsc.YDtxt.text);
        btn.SendMessage("OnClick");
        Assert.Equal(3, GlobalVar.YinbiLever);
        Assert.Equal(100, GlobalVar.myYinbi);
    }
}
