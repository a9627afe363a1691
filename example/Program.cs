// The start: builds what the first scene holds (GameManager) and the shop screen's five item rows
// with their buy buttons, runs frames, and buys one Mystery Water. The save slot is kept between runs.
using System;
using System.IO;
using UnityEngine;

class Program
{
    static void Main()
    {
        Host.Build<GameManager>("GameManager");

        BuyItemsitem[] rows = new BuyItemsitem[5];
        buyBtnScript[] buttons = new buyBtnScript[5];
        for (int i = 0; i < 5; i++)
        {
            ItemEnum item = (ItemEnum)i;
            rows[i] = Host.Build<BuyItemsitem>(item.ToString(), r => r.thisItm = item);
            buttons[i] = Host.Build<buyBtnScript>("buyBtn", b => { b.msg = rows[(int)item].gameObject; b.butcount = 1; });
            buttons[i].transform.parent = rows[i].transform;
        }
        Host.Run(0.5f);

        foreach (BuyItemsitem row in rows)
            Console.WriteLine(row.thisItm + ": name " + row.CName.spriteName + ", icon " + row.ico.spriteName + ", price " + row.gold.text
                + ", strength " + row.attackValue.text + " " + row.attackValueB.text + ", unlock " + (row.unlockt.text == string.Empty ? "-" : row.unlockt.text));

        Console.WriteLine("before: gold " + GlobalVar.myGold + ", Mystery Water " + GlobalVar.Itm_MysteryWaterCount);
        buttons[0].SendMessage("OnPress", true);
        Host.Run(0.1f);
        Console.WriteLine("after:  gold " + GlobalVar.myGold + ", Mystery Water " + GlobalVar.Itm_MysteryWaterCount);

        Console.WriteLine("save slot " + PlayerPrefs.path + ":");
        Console.WriteLine(File.ReadAllText(PlayerPrefs.path).Replace('\t', '=').Replace(Environment.NewLine, " "));
    }
}
