/*
 * Shows the owned count of one consumable item on its slot, and hides the slot's parent when that
 * item's level is 0. getdata runs on start and then every 0.3 s from a self-restarting coroutine
 * begun in OnEnable, so the label follows count changes during play. In mode -1 the shown count is
 * capped, at 10 for most items and 5 for the boulder. A cap badge appears when the count reaches
 * that cap.
 */
using UnityEngine;
using System.Collections;

public class ShowItems : MonoBehaviour
{
    /// <summary>
    /// Which item this slot shows; it selects the level, count and icon read in getdata.
    /// </summary>
    public ItemEnum thisitem;
    public UILabel cnt;

    public UISlicedSprite bg;
    /// <summary>
    /// Badge shown only in mode -1, when the count has reached the display cap.
    /// </summary>
    public UISprite pvpmax;

    void Start()
    {
        getdata();
    }

    void getdata()
    {
        // The badge is hidden on every pass and re-shown only by a capped branch, so it disappears
        // once the count drops below the cap. An item type not handled below leaves the slot with
        // no badge and unchanged text.
        pvpmax.gameObject.SetActive(false);
        if (thisitem == ItemEnum.iMysteryWater)
        {
            if (GlobalVar.Itm_MysteryWaterLevel > 0)
            {
                // Outside mode -1 the raw count is shown. In mode -1 a count of 12 shows "10" with
                // the badge, while a count of 7 shows "7".
                if (GlobalVar.NowMode != -1)
                {
                    cnt.text = GlobalVar.Itm_MysteryWaterCount.ToString();
                }
                else if (GlobalVar.Itm_MysteryWaterCount >= 10)
                {
                    pvpmax.gameObject.SetActive(true);
                    cnt.text = "10";
                }
                else
                {
                    cnt.text = GlobalVar.Itm_MysteryWaterCount.ToString();
                }
                bg.spriteName = "ItemMysteryWaterIco";
            }
            else
            {
                // Level 0 hides the parent that holds the whole slot.
                transform.parent.gameObject.SetActive(false);
            }
        }
        else if (thisitem == ItemEnum.iFlurry)
        {
            if (GlobalVar.Itm_FlurryLevel > 0)
            {
                if (GlobalVar.NowMode != -1)
                {
                    cnt.text = GlobalVar.Itm_FlurryCount.ToString();
                }
                else if (GlobalVar.Itm_FlurryCount >= 10)
                {
                    pvpmax.gameObject.SetActive(true);
                    cnt.text = "10";
                }
                else
                {
                    cnt.text = GlobalVar.Itm_FlurryCount.ToString();
                }
                bg.spriteName = "ItemFlurryIco";
            }
            else
            {
                transform.parent.gameObject.SetActive(false);
            }
        }
        else if (thisitem == ItemEnum.iSpartanSouls)
        {
            if (GlobalVar.Itm_SpartanSoulsLevel > 0)
            {
                if (GlobalVar.NowMode != -1)
                {
                    cnt.text = GlobalVar.Itm_SpartanSoulsCount.ToString();
                }
                else if (GlobalVar.Itm_SpartanSoulsCount >= 10)
                {
                    pvpmax.gameObject.SetActive(true);
                    cnt.text = "10";
                }
                else
                {
                    cnt.text = GlobalVar.Itm_SpartanSoulsCount.ToString();
                }
                bg.spriteName = "ItemSpartanSoulsIco";
            }
            else
            {
                transform.parent.gameObject.SetActive(false);
            }
        }
        else if (thisitem == ItemEnum.iStandby)
        {
            if (GlobalVar.Itm_StandbyLevel > 0)
            {
                if (GlobalVar.NowMode != -1)
                {
                    cnt.text = GlobalVar.Itm_StandbyCount.ToString();
                }
                else if (GlobalVar.Itm_StandbyCount >= 10)
                {
                    pvpmax.gameObject.SetActive(true);
                    cnt.text = "10";
                }
                else
                {
                    cnt.text = GlobalVar.Itm_StandbyCount.ToString();
                }
                bg.spriteName = "ItemStandByIco";
            }
            else
            {
                transform.parent.gameObject.SetActive(false);
            }
        }
        else if (thisitem == ItemEnum.iBoulder)
        {
            if (GlobalVar.Itm_BoulderLevel > 0)
            {
                // The boulder uses a lower cap of 5: in mode -1 a count of 6 shows "5" with the
                // badge.
                if (GlobalVar.NowMode != -1)
                {
                    cnt.text = GlobalVar.Itm_BoulderCount.ToString();
                }
                else if (GlobalVar.Itm_BoulderCount >= 5)
                {
                    pvpmax.gameObject.SetActive(true);
                    cnt.text = "5";
                }
                else
                {
                    cnt.text = GlobalVar.Itm_BoulderCount.ToString();
                }
                bg.spriteName = "ItemBoulderIco";
            }
            else
            {
                transform.parent.gameObject.SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        StartCoroutine(refreshValue());

    }



    /// <summary>
    /// Refreshes, waits 0.3 s, then starts a new copy of itself, so it repeats while the object
    /// stays active.
    /// </summary>
    IEnumerator refreshValue()
    {
        getdata();
        yield return new WaitForSeconds(0.3f);
        StartCoroutine(refreshValue());
    }

}
