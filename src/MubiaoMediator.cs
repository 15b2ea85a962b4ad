/*
 * Opens MuBiaoUI with the incoming info under the key vo, refreshes mubiaoControl's awards, and
 * forwards an int-to-bool map to MainUICtroler.HideTuBiao, clearing the loading indicator first
 * for each.
 */
using System;
using System.Collections.Generic;
using com.game;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;

public class MubiaoMediator : Mediator
{


    public MubiaoMediator(string key)
        : base(key, null)
    {

    }
    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> interests = new List<string>();

            interests.Add("GET_MUBIAOAWARD");
            interests.Add("GET_MUBIAODATA");
            interests.Add("ISSHOWTUBIAO");
            return interests;
        }
    }
    public override void HandleNotification(INotification notification)
    {
        Loading.Instance.isLoading(false);

        switch (notification.Name)
        {
            case "GET_MUBIAODATA":
                // Unlike the award path, this one only requests the screen; no controller method
                // is called afterward.
                Dictionary data = new Dictionary();
                data["vo"] = (MuBiaoInfoVO)notification.Body;
                GUIManage.Instance.RequestFirstUI("MuBiaoUI", data);
                break;
            case "GET_MUBIAOAWARD":
                mubiaoControl.Instance.UpdateAward();
                break;
            case "ISSHOWTUBIAO":
                // The body must be exactly a Dictionary<int, Boolean>; any other type makes the
                // cast throw InvalidCastException before HideTuBiao runs.
                Dictionary<int, Boolean> ishuanging = (Dictionary<int, Boolean>)notification.Body;
                MainUICtroler.instance.HideTuBiao(ishuanging);
                break;
        }
    }
}
