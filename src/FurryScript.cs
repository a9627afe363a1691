using UnityEngine;

public class FurryScript : MonoBehaviour
{
	public bool isS;
}
