/*
 * Drives the pre-battle screen, whose four edge panels slide in on enable and slide out on
 * leaving. Awake records each panel's home position and labels the current mode or wave. doBack
 * slides the panels out, hands control back to backObj and deactivates the screen. donext slides
 * them out, fades zebg, and then loads the battle scene, or in mode -1 checks the version and
 * starts a match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class buyitemsScript : MonoBehaviour
{
    public GameObject top;
    public GameObject left;
    public GameObject foot;
    public GameObject right;
    public GameObject bg;
    public AlphaST zebg;

    public SelecttroopsScript backObj;

    /// <summary>
    /// Home positions of top, left, foot and right. They are captured once in Awake and restored by
    /// doin.
    /// </summary>
    Vector3 t;
    Vector3 l;
    Vector3 f;
    Vector3 r;

    public UILabel nowW;

    void Awake()
    {

        // At a 640-pixel screen height the top panel is moved to a fixed position before its home
        // position is recorded.
        if (Screen.height == 640)
        {
            top.transform.position = new Vector3(0, -0.1f, 0);
        }

        t = top.transform.position;
        l = left.transform.position;
        f = foot.transform.position;
        r = right.transform.position;

        if (GlobalVar.NowMode == 1)
        {
			nowW.text = "Endless mode";
        }
        else if (GlobalVar.NowMode == 2)
        {
			nowW.text = "Adv Endless mode";
        }
        else if (GlobalVar.NowMode == 3)
        {
			nowW.text = "Hell Endless mode";
        }
        else if (GlobalVar.NowMode == -1)
        {
            nowW.text = "Player VS Player"; 
        }
        else
        {
			// Other modes show the wave number with no space, as in "Wave7".
			nowW.text = "Wave" + GlobalVar.nowWave.ToString() ;
        }

        Screen.sleepTimeout = 999999;

    }

    public void doin()
    {
        // The slide-out tweens leave the panels off screen, so they are put back home first.
        // MoveFrom then animates from the off-screen offsets to these spots.
        top.transform.position = t;
        foot.transform.position = f;
        left.transform.position = l;
        right.transform.position = r;

        iTween.MoveFrom(top, iTween.Hash("y", 1, "time", 1, "EaseType", "easeInOutQuad"));
        iTween.MoveFrom(foot, iTween.Hash("y", -1.2, "time", 1, "EaseType", "easeInOutQuad"));
        iTween.MoveFrom(left, iTween.Hash("x", -3, "time", 1, "EaseType", "easeInOutQuad"));
        iTween.MoveFrom(right, iTween.Hash("x", 3, "time", 1, "EaseType", "easeInOutQuad"));
    }

    void OnEnable()
    {
        doin();


    }


    void doBack()
    {
        iTween.MoveTo(top, iTween.Hash("y", 1.1, "time", 1, "EaseType", "easeInOutQuad"));
        iTween.MoveTo(foot, iTween.Hash("y", -1.2, "time", 1, "EaseType", "easeInOutQuad"));
        iTween.MoveTo(left, iTween.Hash("x", -3, "time", 1, "EaseType", "easeInOutQuad"));
        iTween.MoveTo(right, iTween.Hash("x", 3, "time", 1, "EaseType", "easeInOutQuad"));

        StartCoroutine(dolater(0));

    }


    /// <summary>
    /// flag 0 is the back path and any other value is the forward path; the waits match the
    /// 1-second slide tweens.
    /// </summary>
    IEnumerator dolater(int flag)
    {

        if (flag == 0)
        {
            yield return new WaitForSeconds(0.5f);
            backObj.backfrombuy();
            yield return new WaitForSeconds(0.5f);
            gameObject.SetActive(false);
        }
        else
        {
            GlobalVar.jiesuoBigClass = 0;
            GlobalVar.jiesuoSmallClass = 0;
            zebg.turnAlpha(0, 1, 1);
            yield return new WaitForSeconds(1);
            if (GlobalVar.NowMode != -1)
            {
                GameManager.loadsense("battle");
            }
            else
            {
                // In mode -1 a newer server version blocks matchmaking and shows a download alert
                // instead.
                if (GlobalVar.newestVersion > GlobalVar.nowVersion)
                {
                    EtceteraBinding.showAlertWithTitleMessageAndButton("Version expired!", "New version released, Please download.", "Download now!");
                }
                else
                {
                    MatchService.findMatch(2, 2);
                }

            }
        }
    }

    void donext()
    {
        iTween.MoveTo(top, iTween.Hash("y", 1.1, "time", 1, "EaseType", "easeInOutQuad"));
        iTween.MoveTo(foot, iTween.Hash("y", -1.2, "time", 1, "EaseType", "easeInOutQuad"));
        iTween.MoveTo(left, iTween.Hash("x", -3, "time", 1, "EaseType", "easeInOutQuad"));
        iTween.MoveTo(right, iTween.Hash("x", 3, "time", 1, "EaseType", "easeInOutQuad"));

        StartCoroutine(dolater(1));

    }


}
