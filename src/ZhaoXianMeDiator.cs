/*
 * Passes the "ZhaoXianClent" PureMVC notification on to subscribers of a static event that all
 * instances share. An instance acts only if its key is that same string, and then it calls
 * Loading.Instance.isLoading(false) before raising the event.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class ZhaoXianMeDiator : Mediator
{
    private static Dictionary<string, int> mh;
    public ZhaoXianMeDiator(string key)
    {
        m_mediatorName = key;
    }
    public delegate void ZhaoXianMeatorDelegate(params object[] data);
    public static event ZhaoXianMeatorDelegate ZhaoXianMeatorEvent;

    public override System.Collections.Generic.List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
            list.Add("ZhaoXianClent");
            return list;
        }
    }

    public override void HandleNotification(INotification notification)
    {
        // Any other key returns here, so no loading call is made and no event is raised.
        if (m_mediatorName != notification.Name)
        {

            return;
        }
        Loading.Instance.isLoading(false);

        switch (notification.Name)
        {
            case "ZhaoXianClent":
                if (ZhaoXianMeatorEvent != null)
                {
                    // Body is typed object, so params wraps it in a one-element array and
                    // subscribers read it as data[0].
                    ZhaoXianMeatorEvent(notification.Body);
                }
                break;

        }
    }
}
