/*
 * Sends a pause-menu command to msg on press: flag "G" sends goon, "R" sends restart, and any
 * other value sends quit.
 */
using UnityEngine;

public class TitzantingBtnScript : MonoBehaviour
{
    public string flag;
    public GameObject msg;

    void Start()
    {

    }

    void OnPress(bool isDown)
    {
        if (isDown)
        {
            if (flag == "G")
            {
                msg.SendMessage("goon");
            }
            else if (flag == "R")
            {
                msg.SendMessage("restart");
            }
            else
            {
                msg.SendMessage("quit");
            }
        }
    }
}
