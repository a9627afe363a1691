using UnityEngine;

/// <summary>
/// Shows the silver the player has and the most it may hold at its YinbiLever.
/// </summary>
public class YDandRKScript : MonoBehaviour
{
	public UILabel YDtxt;

	static int[] allow = {0, 100, 150, 220, 300};

	void Start()
	{
		getsetValue();
	}

	public void getsetValue()
	{
		GlobalVar.AllowYinbi = allow[GlobalVar.YinbiLever];
		YDtxt.text = GlobalVar.myYinbi + "/" + GlobalVar.AllowYinbi;
	}
}
