/*
 * Tests the shop dialog against ShopServer, a local server started once for the class, whose paid
 * flag decides whether a purchase succeeds. Each test builds two UI cameras that opening the shop
 * is expected to turn off. RunUntilClosed then steps frames in real time until the dialog is gone,
 * failing after 10 s.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    static string server = ShopServer.Start();
    UICamera baseCamera, secCamera;

    public ShopTests()
    {
        baseCamera = Host.Build<UICamera>("BaseCamera");
        secCamera = Host.Build<UICamera>("SecCamera");
    }

    static ShopPanlScript Shop()
    {
        ShopPanlScript shop = Host.Build<ShopPanlScript>("TitShop", s => { s.gameObject.AddComponent<UIRoot>(); s.gameObject.AddComponent<UIPanel>(); });
        Host.Frame(0.02f);
        return shop;
    }

    // Runs frames, in real time as the shop server answers, until the dialog has gone.
    static void RunUntilClosed()
    {
        // Thread.Sleep lets real time pass for the web request, because frames alone do not wait
        // for the server.
        for (DateTime end = DateTime.Now.AddSeconds(10); GameObject.Find("TitShop") != null && DateTime.Now < end; Thread.Sleep(2))
            Host.Frame(0.02f);
        Assert.Null(GameObject.Find("TitShop"));
    }

    [Fact]
    public void OpeningTurnsOffTheCamerasAndAdsAndBackTurnsThemOn()
    {
        GlobalVar.showadv = 1;
        Shop().SendMessage("doBack");
        Assert.False(baseCamera.enabled);
        Assert.False(secCamera.enabled);
        Assert.Equal(-1, GlobalVar.showadv);
        RunUntilClosed();
        Assert.True(secCamera.enabled);
    }

    [Fact]
    public void UnpaidPurchaseClosesWithNothingCredited()
    {
        GlobalVar.shopurl = server;
        ShopServer.paid = false;
        Shop().SendMessage("dobuy", "50000");
        RunUntilClosed();
        // 1000 is the gold of a new game, so nothing was credited.
        Assert.Equal(1000, GlobalVar.myGold);
        Assert.Equal(-1, GlobalVar.showadv);
    }

    [Fact]
    public void PaidPurchaseCreditsThePackStopsAdsAndSaves()
    {
        GlobalVar.shopurl = server;
        ShopServer.paid = true;
        ShopPanlScript shop = Shop();
        shop.SendMessage("dobuy", "50000");
        // This waits for the gold to change rather than for the dialog to close, so the thank-you
        // text can still be read.
        for (DateTime end = DateTime.Now.AddSeconds(10); GlobalVar.myGold == 1000 && DateTime.Now < end; Thread.Sleep(2))
            Host.Frame(0.02f);
        // paid is static and shared with later tests.
        ShopServer.paid = false;
        // Worked case: the 50000 pack on top of 1000 gives 51000, and the save file holds that
        // value.
        Assert.Equal(51000, GlobalVar.myGold);
        Assert.Equal(0, GlobalVar.showadv);
        Assert.Contains("myGold\t51000", File.ReadAllText(PlayerPrefs.path));
        Assert.Equal("Thank you!", shop.loadingText.text);
        RunUntilClosed();
    }

    [Fact]
    public void NoServerClosesWithNothingCredited()
    {
        // At this address the test expects no shop server to answer.
        GlobalVar.shopurl = "http://127.0.0.1:9";
        Shop().SendMessage("dobuy", "250000");
        RunUntilClosed();
        Assert.Equal(1000, GlobalVar.myGold);
    }
}
