using UnityEngine;

public class SpartanSoulsScript : MonoBehaviour
{
	public bool isS;
}
