/*
 * Opens a pause panel: it disables the base camera's NGUI input, scales the panel in, then nearly
 * freezes time. closeTit reverses this and destroys the object.
 */
using UnityEngine;

public class QuitGameP : MonoBehaviour {
	
	private UICamera basewin;
	private UICamera secwin;
	public GameObject pn;
	public GameObject msg;





	void Awake()
	{

	}

	// Use this for initialization
	void Start ()
	{ 
		if(GameObject.Find("BaseCamera") != null)
		{
			basewin = (UICamera)GameObject.Find("BaseCamera").GetComponent ("UICamera");
			basewin.enabled = false;
		}
		
				
		iTween.ScaleFrom(pn.gameObject, iTween.Hash("x",0,"y",0, "time", 0.6, "EaseType", "easeInOutExpo", "onComplete", "startdone", "onCompleteTarget", gameObject));
	}
	
	void startdone()
	{
		Time.timeScale = 0.00001f;
		GlobalVar.iszhanting = true;
	}
	
	void closeTit()
	{
        // Time scale is restored before the close tween because iTween runs on scaled time by
        // default and would otherwise barely move.
        Time.timeScale = 1f;
        GlobalVar.iszhanting = false;
        iTween.ScaleTo(pn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.6, "EaseType", "easeInOutExpo", "onComplete", "Behitdone", "onCompleteTarget", gameObject));
	}
	
	void Behitdone()
	{
		if(basewin != null)
		{
			basewin.enabled = true;
		}
		
		Destroy(this.gameObject);
	}
}
