/*
 * Keeps a notification on/off flag in ES2 storage under the "isNotification" key. Awake loads it
 * with false as the default and, when it is on, Notity writes true back under the same key; the
 * DateTime overload of NotificationMessage only logs.
 */
using System;
using UnityEngine;

/// <summary>
/// 推送
/// </summary>
public class Notification : MonoBehaviour
{
    //  是否开启通知
    public bool isNotifi = false;
    private string notiKey = "isNotification";
    public static Notification instance;
    private void Awake()
    {
        // Reads the stored flag, so a fresh install with no saved value starts with notifications
        // off.
        isNotifi = Singleton<TjTools>.Instance.LoadES2(notiKey, false);
        if (isNotifi)
        {
            Notity();
        }
    }

    public void Notity()
    {
        ES2.Save(true, notiKey);
    }

    public static void NotificationMessage(string message, int hour, bool isRepeatDay)
    {
    }

    public static void NotificationMessage(string message, DateTime newDate, bool isRepeatDay)
    {
        Debug.Log("设置推送");
    }
    private void CleanNotification()
    {
    }
}
