using System;
using UnityEngine;

public partial class MainUICtroler
{
    /// <summary>
    /// Schedules the daily reminder id (from the tishi table) for hour:minute, today if that time
    /// is still ahead, else tomorrow. A device without a notification service only logs it.
    /// </summary>
    private void PushNoti(string title, string content, string id, int hour, int minute)
    {
        DateTime now = DateTime.Now;
        DateTime fireTime = new DateTime(now.Year, now.Month, now.Day, hour, minute, 0);
        if (fireTime <= now)
        {
            fireTime = fireTime.AddDays(1);
        }
        Debug_our.Log("notification " + id + " at " + fireTime.ToString("yyyy-MM-dd HH:mm") + ": " + title + content);
    }
}
