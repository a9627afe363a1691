/*
 * Runs a coin shop popup that buys coins through a two-step web transaction against
 * GlobalVar.shopurl. On start it blocks input on the base and second UI cameras, scales the panel
 * in and may close ads. dobuy locks the panel with isable and starts PurchaseItem, which posts an
 * init request. On an OK reply, FinalizeTxn posts the returned order id, and its OK reply leads to
 * deal, which credits gold, saves and shows a thank-you. Closing goes through closeTit and then
 * Behitdone, which restores camera input and destroys the popup.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class ShopPanlScript : MonoBehaviour
{

    /// <summary>
    /// UI input cameras of the screens beneath. They are disabled while the popup is open so clicks
    /// reach only this panel.
    /// </summary>
    UICamera basewin;
    UICamera secwin;

    public GameObject pn;
    public UISprite loadingbg;
    public UILabel loadingText;

    UIPanel uip;

    string gamelanguage;
    /// <summary>
    /// Lock against overlapping actions. It is cleared while a purchase step or the thank-you
    /// message runs, and dobuy, restore and doBack all check it.
    /// </summary>
    bool isable = true;

    void Awake()
    {
        if (!GlobalVar.forpad)
        {
            // On non-pad builds the UI root scales automatically with the screen.
            UIRoot uir = (UIRoot)gameObject.GetComponent("UIRoot");
            uir.automatic = true;
        }


    }

    // Use this for initialization
    void Start()
    {

        uip = (UIPanel)gameObject.GetComponent("UIPanel");

        loadingbg.color = new Color(1f, 1f, 1f, 0f);
        loadingText.gameObject.SetActive(false);

        isable = true;

        if (GameObject.Find("BaseCamera") != null)
        {
            basewin = (UICamera)GameObject.Find("BaseCamera").GetComponent("UICamera");
            basewin.enabled = false;
        }

        if (GameObject.Find("SecCamera") != null)
        {
            secwin = (UICamera)GameObject.Find("SecCamera").GetComponent("UICamera");
            secwin.enabled = false;
        }

        iTween.ScaleFrom(pn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.6, "EaseType", "easeInOutExpo"));

        // Ads are closed only for showadv values 1 and -1.
        if (GlobalVar.showadv == 1 || GlobalVar.showadv == -1)
        {
            GlobalVar.closeads();
        }

    }

    void dobuy(string productIdentifier)
    {

        // Presses are ignored while another purchase is in progress.
        if (isable)
        {
            isable = false;
            GlobalVar.isrestore = false;
            loadingbg.gameObject.SetActive(true);
            loadingbg.color = new Color(1f, 1f, 1f, 0f);
            loadingText.gameObject.SetActive(true);
            // The request starts only when the Steam API initializes.
            if (Steamworks.SteamAPI.Init())
            {
                gamelanguage = Steamworks.SteamApps.GetCurrentGameLanguage();

                StartCoroutine(PurchaseItem(productIdentifier));
            }
        }

    }

    IEnumerator PurchaseItem(string productIdentifier)
    {
        // Price sent for the item. Any id not listed below, such as "20000", keeps 99; "50000"
        // gives 199, "250000" gives 699 and "1200000" gives 2599.
        int amount = 99;
        if (productIdentifier == "50000")
        {
            amount = 199;
        }
        else if (productIdentifier == "250000")
        {
            amount = 699;
        }
        else if (productIdentifier == "1200000")
        {
            amount = 2599;
        }

        // Seconds since the Unix epoch, truncated to int, serve as the order id.
        System.TimeSpan ts = System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0);

        WWWForm PS = new WWWForm();
        PS.AddField("orderid", ((int)ts.TotalSeconds).ToString());
        PS.AddField("steamid", GlobalVar.SteamId);
        PS.AddField("appid", "YOUR_STEAM_APP_ID");
        PS.AddField("itemcount", "1");
        PS.AddField("itemcount", "1");
        PS.AddField("language", "EN");
        PS.AddField("currency", GlobalVar.currency);
        PS.AddField("itemid[0]", productIdentifier);
        PS.AddField("qty[0]", "1");
        PS.AddField("amount[0]", amount);
        PS.AddField("description[0]", productIdentifier + " Coins");
        PS.AddField("key", GlobalVar.Key);

        WWW www = new WWW(GlobalVar.shopurl + "/InitTxn/V0002/", PS);
        yield return www;
        if (www.error == null)
        {
            string rst = www.text;

            JsonData ddd = JsonMapper.ToObject(rst);
            // The reply is parsed as JSON and response.result is checked. On OK the panel is
            // unlocked and the order id from response.params is carried into the finalize step.
            if (ddd["response"]["result"].ToString() == "OK")
            {
                isable = true;
                loadingbg.color = new Color(1f, 1f, 1f, 0f);
                loadingText.gameObject.SetActive(false);
                StartCoroutine(FinalizeTxn(productIdentifier, ddd["response"]["params"]["orderid"].ToString()));
            }
            else
            {
                quxiao();
            }
        }
        else
        {
            quxiao();
        }
    }

    IEnumerator FinalizeTxn(string productIdentifier, string orderid)
    {
        loadingbg.color = new Color(1f, 1f, 1f, 0f);

        WWWForm PS = new WWWForm();
        PS.AddField("orderid", orderid);
        PS.AddField("key", GlobalVar.Key);
        PS.AddField("appid", "YOUR_STEAM_APP_ID");

        WWW www = new WWW(GlobalVar.shopurl + "/FinalizeTxn/V0001/", PS);
        yield return www;

        string rst = www.text;

        UnityEngine.Debug.Log(rst);

        JsonData ddd = JsonMapper.ToObject(rst);

        // Any result other than OK starts the finalize call again with the same order id, so gold
        // is credited only after an OK reply.
        if (ddd["response"]["result"].ToString() == "OK")
        {
            deal(productIdentifier);
        }
        else
        {
            StartCoroutine(FinalizeTxn(productIdentifier, orderid));
        }


    }

    /// <summary>
    /// Locks the panel, sets GlobalVar.isrestore and shows the loading label.
    /// </summary>
    void restore()
    {
        if (isable)
        {
            isable = false;
            GlobalVar.isrestore = true;
            loadingbg.gameObject.SetActive(true);
            loadingbg.color = new Color(1f, 1f, 1f, 0f);
            loadingText.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Shared failure path: unlocks the panel, hides the loading label and closes the popup.
    /// </summary>
    void quxiao()
    {
        isable = true;
        loadingbg.color = new Color(1f, 1f, 1f, 0f);
        loadingText.gameObject.SetActive(false);

        closeTit();

    }

    public void deal(string productIdentifier)
    {

        // In free builds every "f" is removed from the id first, so "f50000" is credited as
        // "50000".
        if (GlobalVar.isFree)
        {
            productIdentifier = productIdentifier.Replace("f", string.Empty);
        }

        // Gold added equals the numeric id. An id matching none of the four adds nothing, but the
        // state is still saved and the thank-you still shows.
        if (productIdentifier == "20000")
        {
            GlobalVar.myGold += 20000;
        }
        else if (productIdentifier == "50000")
        {
            GlobalVar.myGold += 50000;
        }
        else if (productIdentifier == "250000")
        {
            GlobalVar.myGold += 250000;
        }
        else if (productIdentifier == "1200000")
        {
            GlobalVar.myGold += 1200000;
        }

        // A completed purchase sets showadv to 0 before the state is saved.
        GlobalVar.showadv = 0;

        GameManager.saveslot();

        thankyou();


    }

    void thankyou()
    {
        StartCoroutine(dealdone());
    }

    public IEnumerator dealdone()
    {
        // Keeps the panel locked during the two-second message so doBack cannot close it early.
        isable = false;
        loadingText.gameObject.SetActive(true);
        loadingText.text = "Thank you!";
        NGUITools.PlaySound(GlobalVar.selectok);
        yield return new WaitForSeconds(2);
        closeTit();
    }

    void doBack()
    {
        if (isable)
        {
            closeTit();

        }
    }

    void closeTit()
    {

        iTween.ScaleTo(pn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.6, "EaseType", "easeInOutExpo", "onComplete", "Behitdone", "onCompleteTarget", gameObject));
    }

    /// <summary>
    /// iTween calls this when the shrink finishes. It re-enables the second camera if one was
    /// found, otherwise the base camera, then destroys the popup after 0.5 s.
    /// </summary>
    void Behitdone()
    {
        if (secwin != null)
        {
            secwin.enabled = true;
        }
        else if (basewin != null)
        {
            basewin.enabled = true;
        }

        Destroy(gameObject, 0.5f);
    }

}
