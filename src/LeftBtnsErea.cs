/*
 * Component whose Start and OnEnable callbacks do nothing.
 */
using UnityEngine;

public class LeftBtnsErea : MonoBehaviour {


	void Start () {
	
	}

	void OnEnable()
	{
		
	}
}
