using UnityEngine;

public class StandByPrefab : MonoBehaviour
{
	public bool isS;
}
