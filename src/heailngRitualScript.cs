using UnityEngine;

public class heailngRitualScript : MonoBehaviour
{
	public float addValue;
	public bool isS;
}
