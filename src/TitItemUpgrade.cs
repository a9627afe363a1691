using UnityEngine;

public class TitItemUpgrade : MonoBehaviour
{
	public int initType;
}
