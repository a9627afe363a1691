/*
 * Sends dobuy with this button's butcount to msg on press.
 */
using UnityEngine;

public class buyBtnScript : MonoBehaviour
{
    public GameObject msg;
    public int butcount;
	void Start()
	{
	
	}
    void OnPress(bool isDown) {
        if (isDown)
        {
            msg.SendMessage("dobuy", butcount);


        }
	}
}
