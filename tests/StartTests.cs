/*
 * Checks that a purchase made through a buy button is written to the save file and read back by a
 * new GameManager.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void ShopRowBuysAndTheSaveSlotKeepsItForTheNextRun()
    {
        BuyItemsitem row = Host.Build<BuyItemsitem>("water", r => r.thisItm = ItemEnum.iMysteryWater);
        buyBtnScript btn = Host.Build<buyBtnScript>("buyBtn", b => { b.msg = row.gameObject; b.butcount = 2; });
        Host.Run(0.1f);
        Assert.Equal("50", row.gold.text);

        btn.SendMessage("OnPress", true);
        Assert.Equal(900, GlobalVar.myGold);
        Assert.Equal(2, GlobalVar.Itm_MysteryWaterCount);

        GlobalVar.myGold = 0;
        GlobalVar.Itm_MysteryWaterCount = 0;
        PlayerPrefs.path = PlayerPrefs.path;
        Host.Build<GameManager>("GameManager");
        // Worked case: 1000 gold minus two waters at 50 each leaves 900. After the values are
        // zeroed, rebuilding GameManager restores 900 and 2 from the save.
        Assert.Equal(900, GlobalVar.myGold);
        Assert.Equal(2, GlobalVar.Itm_MysteryWaterCount);
        Assert.Equal(50, ItemManager.iMysteryWater.useGold);
    }
}
