using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.net.game.controller.XiuLian;

/// <summary>
/// Forwards the cultivation replies and pushes to the open cultivation panel, and store purchases to
/// StoreUpdateEvent. One instance is registered per notification name, on the facade that sends it,
/// and each instance listens only to its own name.
/// </summary>
public class XiuLianMeDiator : Mediator
{
    public delegate void StoreUpdateDelegate(object data);
    /// <summary>
    /// Raised with the STORE_UPDATA body (the bought goods id and count).
    /// </summary>
    public static event StoreUpdateDelegate StoreUpdateEvent;

    public XiuLianMeDiator(string key)
    {
        m_mediatorName = key;
    }

    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
            list.Add(m_mediatorName);
            return list;
        }
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "STORE_UPDATA":
                if (StoreUpdateEvent != null)
                {
                    StoreUpdateEvent(notification.Body);
                }
                break;
            case XiuLianCMD.XiuLianBiao:
                Loading.Instance.isLoading(false);
                // No body means the server holds no technique for this player.
                if (XiuLianControl.Instance != null)
                {
                    XiuLianControl.Instance.UpdateBiao(notification.Body as Dictionary<int, XiuLianBiaoClient>);
                }
                break;
            case XiuLianCMD.XiuLianDaoJu:
                Loading.Instance.isLoading(false);
                if (XiuLianControl.Instance != null)
                {
                    XiuLianControl.Instance.DaoJuCallBack((bool)notification.Body);
                }
                break;
            case XiuLianCMD.XiuLian:
                Loading.Instance.isLoading(false);
                if (XiuLianControl.Instance != null)
                {
                    XiuLianControl.Instance.XiuLianCallBack((XiuLianClient)notification.Body);
                }
                break;
            case XiuLianCMD.XiuLianShuaXin:
                Loading.Instance.isLoading(false);
                if (XiuLianControl.Instance != null)
                {
                    XiuLianControl.Instance.ShuaXinCallBack((bool)notification.Body);
                }
                break;
            //心情、成功率推送；物品使用、声望变化
            case XiuLianCMD.XiuLianNetUp:
            case "BAG_USE_GOODS":
            case "ShengWang_Update":
                if (XiuLianControl.Instance != null)
                {
                    XiuLianControl.Instance.UpdateHero();
                }
                break;
        }
    }
}
