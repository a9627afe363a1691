using UnityEngine;

/// <summary>
/// On "Main Camera": holds the loading screen and starts the battle.
/// </summary>
public class mainScript : MonoBehaviour
{
	public loading loading;

	public void dogostart()
	{
		GlobalVar.isable = true;
	}
}
