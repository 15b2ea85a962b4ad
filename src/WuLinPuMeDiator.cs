using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade.net;
using com.game.net.game.controller.WuLinPu;

/// <summary>
/// Asks for the martial registry (the disciples, equipment, skills and formations the player has
/// owned) and hands the reply to whichever screen subscribed to WuLinPuMeatorEvent.
/// </summary>
public class WuLinPuMeDiator : Mediator
{
    public delegate void WuLinPuMeatorDelegate(List<WuLinPuItem> list);
    public static event WuLinPuMeatorDelegate WuLinPuMeatorEvent;

    public WuLinPuMeDiator(string key)
    {
        m_mediatorName = key;
    }

    /// <summary>
    /// Sends the registry request; the reply comes back as WuLinPuFacede on WuLinPu_FACADE.
    /// </summary>
    public static void GetWuLinPu()
    {
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("CHAT_WULINPU");
    }

    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
            list.Add(WuLinPuFacadeCMD.WuLinPuFacede);
            return list;
        }
    }

    public override void HandleNotification(INotification notification)
    {
        Loading.Instance.isLoading(false);
        switch (notification.Name)
        {
            case WuLinPuFacadeCMD.WuLinPuFacede:
                if (WuLinPuMeatorEvent != null)
                {
                    WuLinPuMeatorEvent((List<WuLinPuItem>)notification.Body);
                }
                break;
        }
    }
}
