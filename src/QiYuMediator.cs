/*
 * Opens the QiyuUI panel on an OPEN_QIYU notification, but only when no QiYu controller exists
 * yet, so repeated requests do not open a second copy.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;

public class QiYuMediator : Mediator
{
    // Methods
    public QiYuMediator(string key)
    {
        // The key becomes this mediator's name.
        base.m_mediatorName = key;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "OPEN_QIYU":
                if (QiYuControl.Instance == null)
                {
                    GUIManage.Instance.RequestFirstUI2("QiyuUI");
                }
                break;
        }
    }

    // Properties
    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list1 = new List<string>();
            list1.Add("OPEN_QIYU");
            return list1;
        }
    }
}
