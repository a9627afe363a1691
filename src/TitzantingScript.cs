/*
 * Runs the pause popup. On start it blocks base-camera input, takes the loading helper from the
 * main camera, saves the game, scales the panel in and shows ads. goon, restart and quit each
 * restore the time scale to 1, clear the pause flag and shrink the panel away; Behitdone then
 * restores input and destroys the popup. restart reloads the current level and quit loads "index".
 */
using UnityEngine;

public class TitzantingScript : MonoBehaviour
{



    public GameObject pn;

    UICamera basewin;

    public loading _loading;

    // Use this for initialization
    void Awake()
    {
        UIRoot uir = (UIRoot)gameObject.GetComponent("UIRoot");
        uir.automatic = true;

    }

    void Start()
    {

        if (GameObject.Find("BaseCamera") != null)
        {
            basewin = (UICamera)GameObject.Find("BaseCamera").GetComponent("UICamera");
            basewin.enabled = false;
        }

        mainScript maincs = (mainScript)GameObject.Find("Main Camera").GetComponent("mainScript");
        _loading = maincs.loading;

        GameManager.saveslot();

        iTween.ScaleFrom(pn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.6, "EaseType", "easeInOutExpo"));

        GlobalVar.showads();



    }

    void closeTit()
    {
        GlobalVar.closeads();

        iTween.ScaleTo(pn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.6, "EaseType", "easeInOutExpo", "onComplete", "Behitdone", "onCompleteTarget", gameObject));
    }

    /// <summary>
    /// iTween calls this at the end of the shrink tween.
    /// </summary>
    void Behitdone()
    {
        if (basewin != null)
        {
            basewin.enabled = true;
        }

        Destroy(gameObject);

    }

    void goon()
    {
        Time.timeScale = 1;
        GlobalVar.iszhanting = false;
        closeTit();

    }

    void restart()
    {
        Time.timeScale = 1;
        GlobalVar.iszhanting = false;
        closeTit();
        _loading.show(Application.loadedLevelName);

    }

    void quit()
    {
        Time.timeScale = 1;
        GlobalVar.iszhanting = false;
        closeTit();
        _loading.show("index");
    }
}
