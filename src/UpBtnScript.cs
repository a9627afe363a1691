/*
 * Pulses an upgrade button with two scale tweens that call each other every 0.05 s, and on click
 * spends coins to raise GlobalVar.YinbiLever.
 */
using UnityEngine;

public class UpBtnScript : MonoBehaviour
{
    public UISlicedSprite bg;
    public YDandRKScript ydsc;

    void OnEnable()
    {
        shsnsuo();
    }

    void shsnsuo()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0.005345798, "y", 0.009146357, "time", 0.05f, "EaseType", "linear", "onComplete", "Todone"));
    }

    void Todone()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0.005145798, "y", 0.008746357, "time", 0.05f, "EaseType", "linear", "onComplete", "shsnsuo"));
    }

    void OnClick()
    {
        // The cost is 80% of AllowYinbi, truncated: with 1000 allowed, 800 is spent. Level 4 is
        // the highest reached here.
        if (GlobalVar.YinbiLever <= 3 && GlobalVar.myYinbi >= GlobalVar.AllowYinbi * 0.8f)
        {
            GlobalVar.myYinbi = (int)(GlobalVar.myYinbi - GlobalVar.AllowYinbi * 0.8f);
            GlobalVar.YinbiLever++;
            gameObject.SetActiveRecursively(false);
        }

        ydsc.getsetValue();
    }
}
