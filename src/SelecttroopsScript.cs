using UnityEngine;

public class SelecttroopsScript : MonoBehaviour
{
	public void backfrombuy()
	{
		gameObject.SetActive(true);
	}
}
