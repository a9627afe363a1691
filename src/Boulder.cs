using UnityEngine;

public class Boulder : MonoBehaviour
{
	public bool isS;
}
