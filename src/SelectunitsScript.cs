/*
 * Shows one troop type's stats on a selection button and lets a press add that type to the shared
 * pick list GlobalVar.selectTroopTep. When enabled it starts a half-second polling loop, fills the
 * four labels and the icon from the matching ArmyManager entry, and reads that type's level from
 * GlobalVar. It hides itself when the level is 0 or the type is not one of the nine handled.
 * checkcanselet is the shared test: it marks the button unavailable once the type is already in
 * the list and recolors the button to match. The poll keeps the color in step with list changes
 * made elsewhere.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class SelectunitsScript : MonoBehaviour
{
    /// <summary>
    /// Troop type this button represents. It picks the ArmyManager entry, icon and level read in
    /// OnEnable, and it is the value added to the pick list.
    /// </summary>
    public CharecterEnum thischarer;

    public UISprite theico;
    public UIButtonColor UIButtonColorObj;
    public UIButtonScale UIButtonScaleObj;
    public UILabel ndYD;
    public UILabel ndRK;
    public UILabel Avalue;
    public UILabel Hvalue;
    public UISprite Aico;

    public AudioClip selectok;
    public AudioClip selecerror;

    /// <summary>
    /// True while thischarer is absent from GlobalVar.selectTroopTep; every checkcanselet call
    /// recomputes it.
    /// </summary>
    bool canselet;
    /// <summary>
    /// Unlocked level of this troop type, read from GlobalVar; a value of 0 hides the button.
    /// </summary>
    int lv;
    public Color unable = new Color(0.6f, 1f, 0.2f, 1);
    public bool isable = true;

    void OnEnable()
    {

        // Starts the repeating availability check so the button color follows list changes while
        // enabled.
        StartCoroutine(refreshValue());
        checkcanselet();

        // Each branch copies the same four stats. Only the Warlock branch also changes Aico, so
        // other types keep whatever sprite Aico already has.
        if (thischarer == CharecterEnum.Swordsman)
        {
            ndYD.text = ArmyManager.Swordsman.useYD.ToString();
            ndRK.text = ArmyManager.Swordsman.useYK.ToString();
            Avalue.text = ArmyManager.Swordsman.attackValue.ToString();
            Hvalue.text = ArmyManager.Swordsman.liveValue.ToString();
            theico.spriteName = "IcoSwordsman";
            lv = GlobalVar.Arm_Swordsman;
        }
        else if (thischarer == CharecterEnum.Pikeman)
        {
            ndYD.text = ArmyManager.Pikeman.useYD.ToString();
            ndRK.text = ArmyManager.Pikeman.useYK.ToString();
            Avalue.text = ArmyManager.Pikeman.attackValue.ToString();
            Hvalue.text = ArmyManager.Pikeman.liveValue.ToString();
            theico.spriteName = "IcoPikeman";
            lv = GlobalVar.Arm_Pikeman;
        }
        else if (thischarer == CharecterEnum.Archer)
        {
            ndYD.text = ArmyManager.Archer.useYD.ToString();
            ndRK.text = ArmyManager.Archer.useYK.ToString();
            Avalue.text = ArmyManager.Archer.attackValue.ToString();
            Hvalue.text = ArmyManager.Archer.liveValue.ToString();
            theico.spriteName = "IcoArcher";
            lv = GlobalVar.Arm_Archer;
        }
        else if (thischarer == CharecterEnum.Armored_Swordsman)
        {
            ndYD.text = ArmyManager.Armored_Swordsman.useYD.ToString();
            ndRK.text = ArmyManager.Armored_Swordsman.useYK.ToString();
            Avalue.text = ArmyManager.Armored_Swordsman.attackValue.ToString();
            Hvalue.text = ArmyManager.Armored_Swordsman.liveValue.ToString();
            theico.spriteName = "IcoArmored_Swordsman";
            lv = GlobalVar.Arm_Armored_Swordsman;
        }
        else if (thischarer == CharecterEnum.Warlock)
        {
            ndYD.text = ArmyManager.Warlock.useYD.ToString();
            ndRK.text = ArmyManager.Warlock.useYK.ToString();
            Avalue.text = ArmyManager.Warlock.attackValue.ToString();
            Hvalue.text = ArmyManager.Warlock.liveValue.ToString();
            theico.spriteName = "IcoWarlock";
            Aico.spriteName = "Hicoadd";
            lv = GlobalVar.Arm_Warlock;
        }
        else if (thischarer == CharecterEnum.Cavalry)
        {
            ndYD.text = ArmyManager.Cavalry.useYD.ToString();
            ndRK.text = ArmyManager.Cavalry.useYK.ToString();
            Avalue.text = ArmyManager.Cavalry.attackValue.ToString();
            Hvalue.text = ArmyManager.Cavalry.liveValue.ToString();
            theico.spriteName = "IcoCavalry";
            lv = GlobalVar.Arm_Cavalry;
        }
        else if (thischarer == CharecterEnum.Royal_Guards)
        {
            ndYD.text = ArmyManager.Royal_Guards.useYD.ToString();
            ndRK.text = ArmyManager.Royal_Guards.useYK.ToString();
            Avalue.text = ArmyManager.Royal_Guards.attackValue.ToString();
            Hvalue.text = ArmyManager.Royal_Guards.liveValue.ToString();
            theico.spriteName = "IcoRoyal_Guards";
            lv = GlobalVar.Arm_Royal_Guards;
        }
        else if (thischarer == CharecterEnum.Witch)
        {
            ndYD.text = ArmyManager.Witch.useYD.ToString();
            ndRK.text = ArmyManager.Witch.useYK.ToString();
            Avalue.text = ArmyManager.Witch.attackValue.ToString();
            Hvalue.text = ArmyManager.Witch.liveValue.ToString();
            theico.spriteName = "IcoWitch";
            lv = GlobalVar.Arm_Witch;
        }
        else if (thischarer == CharecterEnum.Royal_Knight)
        {
            ndYD.text = ArmyManager.Royal_Knight.useYD.ToString();
            ndRK.text = ArmyManager.Royal_Knight.useYK.ToString();
            Avalue.text = ArmyManager.Royal_Knight.attackValue.ToString();
            Hvalue.text = ArmyManager.Royal_Knight.liveValue.ToString();
            theico.spriteName = "IcoRoyal_Knight";
            lv = GlobalVar.Arm_Royal_Knight;
        }
        else
        {
            // An unhandled troop type leaves the labels untouched and hides the button.
            gameObject.SetActive(false);
        }

        // A level of 0 hides the button even after its stats were filled in above.
        if (lv == 0)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Runs the check, waits 0.5 s, then starts a fresh copy of itself, so the check repeats every
    /// half second.
    /// </summary>
    IEnumerator refreshValue()
    {
        checkcanselet();
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(refreshValue());
    }

    void checkcolor(bool f)
    {
        UIButtonColorObj.turnable(f);
    }

    /// <summary>
    /// Scans the whole list rather than stopping at the first match; any entry equal to thischarer
    /// makes the result false. The result is pushed to the button color and also returned.
    /// </summary>
    bool checkcanselet()
    {
        canselet = true;
        foreach (CharecterEnum temp in GlobalVar.selectTroopTep)
        {
            if (temp == thischarer)
            {
                canselet = false;
            }
        }

        checkcolor(canselet);
        return canselet;
    }

    void OnPress(bool isDown)
    {
        // A press counts only on the down edge and only when this type is not yet listed, so each
        // type can appear in the list once.
        if (isDown && checkcanselet() && canselet)
        {
            // At most five entries are taken through this path. With four picked, a press adds the
            // fifth; with five, only the error sound plays.
            if (GlobalVar.selectTroopTep.Count < 5)
            {
                NGUITools.PlaySound(selectok);
                GlobalVar.selectTroopTep.Add(thischarer);
                canselet = false;
                // Re-running the check recolors the button at once instead of waiting for the next
                // poll.
                checkcanselet();
            }
            else
            {
                NGUITools.PlaySound(selecerror);
            }
        }

    }

}
