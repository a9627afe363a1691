using UnityEngine;

public class TitLeoAndSkillUpgrade : MonoBehaviour
{
	public int initType;
}
