// Stand-in for the Etcetera native plugin: its alert is logged.
using UnityEngine;

public static class EtceteraBinding
{
    public static void showAlertWithTitleMessageAndButton(string title, string message, string button)
    {
        Debug.Log("Alert: " + title + " " + message + " [" + button + "]");
    }
}
