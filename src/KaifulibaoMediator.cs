/*
 * Opens KaifulibaoUI when the data notification arrives and calls KaifulibaoControl's UpdateAward
 * on the award notification, clearing the loading indicator first for both.
 */
using System.Collections.Generic;
using com.game;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.model.vo.HeroPlayer.IBattlePlayer;
using IBattlePlayer = game.model.vo.HeroPlayer.IBattlePlayer.IBattlePlayer;
using game.util;

public class KaifulibaoMediator : Mediator
{

    public KaifulibaoMediator(string key)
        : base(key, null)
    {
    }

    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> interests = new List<string>();
            // These are plain string literals and must match the case labels in HandleNotification
            // exactly.
            interests.Add("GET_KAIFULIBAOAWARD");
            interests.Add("GET_KAIFULIBAODATA");
            return interests;
        }
    }

    public override void HandleNotification(INotification notification)
    {
        Loading.Instance.isLoading(false);

        switch (notification.Name)
        {
            case "GET_KAIFULIBAODATA":
                // The same Dictionary, holding the body under the key vo, goes first to
                // RequestFirstUI and then to KaifulibaoControl.Instance.InitAndData.
                Dictionary data = new Dictionary();
                data["vo"] = (KaifulibaoInfoVO)notification.Body;
                GUIManage.Instance.RequestFirstUI("KaifulibaoUI", data);
                KaifulibaoControl.Instance.InitAndData(data);
                break;
            case "GET_KAIFULIBAOAWARD":
                KaifulibaoControl.Instance.UpdateAward();
                break;

        }
    }

}
