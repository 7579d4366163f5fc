using UnityEngine;

/// <summary>
/// Bridge to the Android activity that schedules local notifications. Times are given in seconds
/// and passed on in milliseconds. Without the activity (ComFunc.InstanceActivity), nothing is scheduled.
/// </summary>
public class LocalNotificationAndroid
{
    public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message,
        Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
    {
        AndroidJavaObject activity = GetActivity();
        if (activity != null)
        {
            activity.Call("SetRepeatingNotification", id, delay * 1000L, title, message, timeout * 1000L,
                sound ? 1 : 0, vibrate ? 1 : 0, lights ? 1 : 0, bigIcon);
        }
    }

    public static void CancelNotification(int id)
    {
        AndroidJavaObject activity = GetActivity();
        if (activity != null)
        {
            activity.Call("CancelNotification", id);
        }
    }

    private static AndroidJavaObject GetActivity()
    {
        return ComFunc.InstanceActivity;
    }
}
