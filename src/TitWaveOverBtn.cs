/*
 * Forwards a click on this button to msg as a donext message.
 */
using UnityEngine;

public class TitWaveOverBtn : MonoBehaviour
{
    public GameObject msg;

    void OnClick()
    {
        msg.SendMessage("donext");
    }
}
