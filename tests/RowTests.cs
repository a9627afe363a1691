/*
 * Tests the upgrade rows, shop rows, stock display and troop choice in the menus. Dialog makes a
 * prefab named after a component type that holds that component, for a row to open on tap. Opened
 * finds that dialog by its "(Clone)" name and returns null when none was opened, which is how the
 * tests show that locked rows ignore taps. Several tests set GlobalVar levels and then call the
 * manager's set or init method, so the value tables match before a row is built.
 */
using UnityEngine;
using Xunit;

public class RowTests : GameTest
{
    static GameObject Dialog<T>() where T : Component
    {
        GameObject prefab = Host.Prefab(typeof(T).Name);
        prefab.AddComponent<T>();
        return prefab;
    }

    static T Opened<T>() where T : Component
    {
        GameObject dialog = GameObject.Find(typeof(T).Name + "(Clone)");
        return dialog == null ? null : dialog.GetComponent<T>();
    }

    [Fact]
    public void SpellTablesCopyTheSavedLevelsRowAndLevelZeroKeepsTheStats()
    {
        // Worked case: WildAttack at level 3 shows attack 55 and gold 860, and Protection at level
        // 10 gives attack 15 and length 17. MagicArrow keeps the preset 77 because its level is
        // left at the reset value.
        GlobalVar.Mag_WildAttackLevel = 3;
        GlobalVar.Mag_ProtectionLevel = 10;
        MagicManager.MagicArrow.attackValue = 77;
        MagicManager.initMag();
        Assert.Equal(55, MagicManager.WildAttack.attackValue);
        Assert.Equal(860, MagicManager.WildAttack.needGlod);
        Assert.Equal(3, MagicManager.WildAttack.NowLevel);
        Assert.Equal(15, MagicManager.Protection.attackValue);
        Assert.Equal(17f, MagicManager.Protection.lengTime);
        Assert.Equal(77, MagicManager.MagicArrow.attackValue);
    }

    [Fact]
    public void HeroPanelShowsTheHeroAndUnlocksOneSkillAPassUntilLevelTen()
    {
        // At level 6, building the panel sets MagicArrow to 1 at once, and each further second
        // unlocks the next spell, Protection and then FierySouls, while jiesuoSmallClass goes from
        // 1 to 3.
        GlobalVar.LeonidasLevel = 6;
        LeonidasPartScript panel = Host.Build<LeonidasPartScript>("LeonidasPart");
        Assert.Equal(GlobalVar.LeonidasAttackValue.ToString(), panel.LAttack.text);
        Assert.Equal(GlobalVar.AllMagicValue.ToString(), panel.LMac.text);
        Assert.Equal(GameManager._Leonidas.NeedGlod.ToString(), panel.needGold.text);
        Assert.Equal("6", panel.Lv.text);
        Assert.Equal(new[] { 1, 0, 0 }, new[] { GlobalVar.Mag_MagicArrowLevel, GlobalVar.Mag_ProtectionLevel, GlobalVar.Mag_FierySoulsLevel });
        Assert.Equal(1, GlobalVar.jiesuoSmallClass);
        Host.Run(1f);
        Assert.Equal(new[] { 1, 1, 0 }, new[] { GlobalVar.Mag_MagicArrowLevel, GlobalVar.Mag_ProtectionLevel, GlobalVar.Mag_FierySoulsLevel });
        // An unlocked Protection gets a length equal to its level 1 Attack plus 2.
        Assert.Equal(MagicManager.Protection.LevelAndGold[1].Attack + 2, MagicManager.Protection.lengTime);
        Host.Run(1f);
        Assert.Equal(1, GlobalVar.Mag_FierySoulsLevel);
        Assert.Equal(3, GlobalVar.jiesuoSmallClass);

        // Level 10 shows MAX and hides the upgrade button; dropping back to 9 afterwards does not
        // bring the number back.
        GlobalVar.LeonidasLevel = 10;
        Host.Run(1f);
        Assert.Equal("MAX", panel.Lv.text);
        Assert.False(panel.upbtn.activeSelf);
        GlobalVar.LeonidasLevel = 9;
        Host.Run(2f);
        Assert.Equal("MAX", panel.Lv.text);
    }

    [Fact]
    public void HeroUpgradeButtonOpensTheDialogWithItsType()
    {
        // ttpye 0 on the button is expected to arrive as initType 0 on the opened dialog.
        LeoAndSkillUpBtn btn = Host.Build<LeoAndSkillUpBtn>("LeoUpBtn", b => { b.theobj = Dialog<TitLeoAndSkillUpgrade>(); b.ttpye = 0; });
        btn.SendMessage("OnClick");
        Assert.Equal(0, Opened<TitLeoAndSkillUpgrade>().initType);
    }

    [Fact]
    public void SkillRowShowsItsSpellLockedRowsIgnoreTapsAndMaxHidesTheButton()
    {
        GlobalVar.Mag_WildAttackLevel = 3;
        // Worked case: level 3 with 40 experience shows "40/80" and a bar filled to 0.5.
        GlobalVar.Mag_WildAttackjingyan = 40;
        MagicManager.setMagValue();
        GameObject dialog = Dialog<TitLeoAndSkillUpgrade>();
        SikillitemScript row = Host.Build<SikillitemScript>("wild", s => { s.thisMag = MagicEnum.WildAttack; s.theobj = dialog; });
        Assert.Equal(new[] { "3", "55", "12", "40/80", "860" }, new[] { row.lv.text, row.attackValue.text, row.NeedMagic.text, row.expbartxt.text, row.needGold.text });
        Assert.Equal(0.5f, row.expbar.fillAmount);

        // Protection's level is at its reset value, so the row is locked, with an unlock hint and
        // no button.
        SikillitemScript locked = Host.Build<SikillitemScript>("protection", s => { s.thisMag = MagicEnum.Protection; s.theobj = dialog; });
        Assert.Equal("Leonidas Lv4", locked.unlockt.text);
        Assert.False(locked.hideupbtn.activeSelf);
        locked.SendMessage("OnClick");
        Assert.Null(Opened<TitLeoAndSkillUpgrade>());
        // The hint is overwritten by hand to show that later frames do not rewrite it.
        locked.unlockt.text = "Leonidas Lv?";
        Host.Run(1f);
        Assert.Equal("Leonidas Lv?", locked.unlockt.text);

        // An unlocked skill row opens the dialog with initType 1.
        row.SendMessage("OnClick");
        Assert.Equal(1, Opened<TitLeoAndSkillUpgrade>().initType);
        GlobalVar.Mag_WildAttackLevel = 10;
        Host.Run(1f);
        Assert.Equal("MAX", row.lv.text);
        Assert.False(row.hideupbtn.activeSelf);
        Assert.False(row.hideexp.gameObject.activeSelf);
    }

    [Fact]
    public void ItemRowShowsItsItemLockedRowsIgnoreTapsAndMaxHidesTheButton()
    {
        // Standby at level 3 is expected to show MAX.
        GlobalVar.Itm_FlurryLevel = 2;
        GlobalVar.Itm_StandbyLevel = 3;
        ItemManager.setItemValue();
        GameObject dialog = Dialog<TitItemUpgrade>();
        ItemitemScript row = Host.Build<ItemitemScript>("flurry", s => { s.thisItm = ItemEnum.iFlurry; s.theobj = dialog; });
        ItemitemScript locked = Host.Build<ItemitemScript>("boulder", s => { s.thisItm = ItemEnum.iBoulder; s.theobj = dialog; });
        ItemitemScript max = Host.Build<ItemitemScript>("standby", s => { s.thisItm = ItemEnum.iStandby; s.theobj = dialog; });
        Assert.Equal(new[] { "2", "37.5%", "12", "1800" }, new[] { row.lv.text, row.attackValue.text, row.attackValueB.text, row.needGold.text });
        // The locked boulder's hint starts as "Wave0" and becomes "Wave20" only after frames have
        // run.
        Assert.Equal("Wave0", locked.unlockt.text);
        Host.Run(0.2f);
        Assert.Equal("Wave20", locked.unlockt.text);
        Assert.Equal("MAX", max.lv.text);
        Assert.False(max.hideupbtn.activeSelf);
        Assert.True(row.hideupbtn.activeSelf);

        // As with skill rows, a locked row opens nothing and an unlocked one opens initType 1.
        locked.SendMessage("OnClick");
        Assert.Null(Opened<TitItemUpgrade>());
        row.SendMessage("OnClick");
        Assert.Equal(1, Opened<TitItemUpgrade>().initType);
    }

    [Fact]
    public void ShopRowsBuyOnlyWithGoldAndInPvPWithinTheStockCap()
    {
        BuyItemsitem water = Host.Build<BuyItemsitem>("water", r => r.thisItm = ItemEnum.iMysteryWater);
        BuyItemsitem flurry = Host.Build<BuyItemsitem>("flurry", r => r.thisItm = ItemEnum.iFlurry);
        // Flurry is locked at its reset level, so its row shows the unlock wave and hides theobj.
        Assert.Equal("Wave5", flurry.unlockt.text);
        Assert.False(flurry.theobj.activeSelf);

        GlobalVar.Itm_MysteryWaterCount = 10;
        // Outside mode -1, a buy of 1 raises the count from 10 to 11. At 49 gold, below the 50 a
        // water costs, the buy changes nothing and plays buyerror.
        water.SendMessage("dobuy", 1);
        Assert.Equal(11, GlobalVar.Itm_MysteryWaterCount);
        Assert.Equal("buyok", Played());
        GlobalVar.myGold = 49;
        water.SendMessage("dobuy", 1);
        Assert.Equal(11, GlobalVar.Itm_MysteryWaterCount);
        Assert.Equal(49, GlobalVar.myGold);
        Assert.Equal("buyerror", Played());

        // In mode -1 the stock cap applies: 4 boulders plus 2 is refused, plus 1 gives 5 and costs
        // 200 gold (10000 down to 9800), and 9 waters plus 2 is refused.
        GlobalVar.NowMode = -1;
        GlobalVar.myGold = 10000;
        GlobalVar.Itm_BoulderLevel = 1;
        GlobalVar.Itm_BoulderCount = 4;
        ItemManager.setItemValue();
        BuyItemsitem boulder = Host.Build<BuyItemsitem>("boulder", r => r.thisItm = ItemEnum.iBoulder);
        Assert.Equal("20", boulder.attackValue.text);
        boulder.SendMessage("dobuy", 2);
        Assert.Equal(4, GlobalVar.Itm_BoulderCount);
        boulder.SendMessage("dobuy", 1);
        Assert.Equal(5, GlobalVar.Itm_BoulderCount);
        Assert.Equal(9800, GlobalVar.myGold);
        GlobalVar.Itm_MysteryWaterCount = 9;
        water.SendMessage("dobuy", 2);
        Assert.Equal(9, GlobalVar.Itm_MysteryWaterCount);
    }

    [Fact]
    public void ItemStockShowsCountsThePvPMaxBadgeAndHidesLockedSlots()
    {
        GlobalVar.NowMode = -1;
        GlobalVar.Itm_MysteryWaterCount = 10;
        GlobalVar.Itm_BoulderLevel = 1;
        GlobalVar.Itm_BoulderCount = 5;
        // Each ShowItems gets its own parent slot because a locked item is hidden by deactivating
        // that parent.
        ShowItems[] shown = new ShowItems[3];
        ItemEnum[] items = { ItemEnum.iMysteryWater, ItemEnum.iBoulder, ItemEnum.iFlurry };
        for (int i = 0; i < 3; i++)
        {
            GameObject slot = new GameObject("slot" + i);
            shown[i] = Host.Build<ShowItems>("show", s => { s.thisitem = items[i]; s.transform.parent = slot.transform; });
        }
        Host.Frame(0.02f);
        // In mode -1, both 10 waters and 5 boulders show the PvP max badge.
        Assert.Equal("10", shown[0].cnt.text);
        Assert.True(shown[0].pvpmax.gameObject.activeSelf);
        Assert.Equal("5", shown[1].cnt.text);
        Assert.True(shown[1].pvpmax.gameObject.activeSelf);
        Assert.False(shown[2].transform.parent.gameObject.activeSelf);

        // Counts are refreshed within 0.3 s.
        GlobalVar.Itm_MysteryWaterCount = 3;
        Host.Run(0.3f);
        Assert.Equal("3", shown[0].cnt.text);
    }

    [Fact]
    public void TroopChoiceAddsUpToFiveTroopsOnceEach()
    {
        GlobalVar.Arm_Pikeman = 1;
        ArmyManager.setArmValue();
        // tweenTarget is pointed at the icon so the disabled color lands where the assert reads
        // it.
        SelectunitsScript sword = Host.Build<SelectunitsScript>("sword", s => { s.thischarer = CharecterEnum.Swordsman; s.UIButtonColorObj.tweenTarget = s.theico.gameObject; });
        SelectunitsScript pike = Host.Build<SelectunitsScript>("pike", s => s.thischarer = CharecterEnum.Pikeman);
        SelectunitsScript archer = Host.Build<SelectunitsScript>("archer", s => s.thischarer = CharecterEnum.Archer);
        // setArmValue unlocks Pikeman at level 1, while Archer, at its reset level, is hidden.
        Assert.Equal(new[] { "20", "1", "10", "100", "IcoSwordsman" }, new[] { sword.ndYD.text, sword.ndRK.text, sword.Avalue.text, sword.Hvalue.text, sword.theico.spriteName });
        Assert.False(archer.gameObject.activeSelf);

        // Two presses add Swordsman only once.
        sword.SendMessage("OnPress", true);
        sword.SendMessage("OnPress", true);
        Assert.Equal(new[] { CharecterEnum.Swordsman }, GlobalVar.selectTroopTep);
        Assert.Equal("selectok", Played());
        Assert.Equal(sword.UIButtonColorObj.disabledColor, sword.theico.color);

        // Filling the list to five leaves no room, so Pikeman is refused with selecerror.
        GlobalVar.selectTroopTep.AddRange(new[] { CharecterEnum.Archer, CharecterEnum.Witch, CharecterEnum.Cavalry, CharecterEnum.Warlock });
        pike.SendMessage("OnPress", true);
        Assert.Equal(5, GlobalVar.selectTroopTep.Count);
        Assert.Equal("selecerror", Played());
    }
}
