// Stand-in for the device's native alert dialogs: no device here, so a dialog is logged and no answer comes.
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Shows the device's native alert dialogs; the device answers by sending the pressed button
    /// to MonoAlertDialogPlugin.CallBackNotification. Without a device the dialog is only logged
    /// and no answer comes.
    /// </summary>
    public static class AlertDialogManager
    {
        public static void ShowNotificationAlertDialog(string title, string message, string positiveButton, string negativeButton)
        {
            Debug.Log("Alert: " + title + " | " + message + " [" + positiveButton + "] [" + negativeButton + "]");
        }

        public static void ShowVerticalNotificationAlertDialog(string title, string firstButton, string secondButton, string message, string tip)
        {
            Debug.Log("Alert: " + title + " | " + message + " | " + tip + " [" + firstButton + "] [" + secondButton + "]");
        }
    }
}
