using UnityEngine;

/// <summary>
/// The loading screen: shown while a level loads.
/// </summary>
public class loading : MonoBehaviour
{
	public void show(string level)
	{
		gameObject.SetActive(true);
		GameManager.loadsense(level);
	}
}
