using UnityEngine;

/// <summary>
/// On "Main Camera": holds the loading screen and starts the battle.
/// </summary>
public class mainScript : MonoBehaviour
{
	public loading loading;

	void Start()
	{
		if(GlobalVar.NowMode == -1)
		{
			PvP pvp = (PvP)GameObject.Find("PvP").GetComponent("PvP");
			pvp.StartCoroutine(pvp.playready());
		}
	}

	public void dogostart()
	{
		GlobalVar.isable = true;
	}
}
