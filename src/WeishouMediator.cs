/*
 * Reacts to the single "WEISHOU_UPDATE" notification by casting its body to a game.util.Dictionary
 * and dispatching on the weishouType stored under "type". Most cases refresh the ManoeuverControl
 * main panel through updatemianplan and clear ConnectionAgainLoadingFlag.shouldShowLoad. Some
 * cases also show a result message looked up through FountController and displayed by
 * SystemInfoControl. The hero info is read up front for every notification, but only the
 * updateweishou case uses it.
 */
using System.Collections.Generic;
using game.model.vo.HeroPlayer;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Object = System.Object;
using game.facade;

public class WeishouMediator : Mediator
{
    private static Dictionary<string, int> re;

    public WeishouMediator(string key)
        : base(key)
    {
    }

    /// <summary>
    /// A new list is built on every read. PureMVC delivers to HandleNotification only the names
    /// returned here, so a new weishouType value needs no change here, but a new notification name
    /// does.
    /// </summary>
    public override List<string> ListNotificationInterests
    {
        get
        {
            var lists = new List<string>();
            lists.Add("WEISHOU_UPDATE"); //更新

            return lists;
        }
    }

    public override void HandleNotification(INotification notification)
    {
        // Fetched before the switch. Only the updateweishou case reads it, to require both
        // wSsZweizhi and weiShouinfoVO before refreshing.
        SchoolInfoVO heroInfo = KindUtil.GetHeroInfo();
        switch (notification.Name)
        {
            case "WEISHOU_UPDATE":
                // The body must be a game.util.Dictionary whose "type" entry holds a weishouType.
                // Any other body type makes this cast throw InvalidCastException. A type with no
                // matching case falls through doing nothing.
                var databack = (game.util.Dictionary)notification.Body;
                switch ((weishouType)databack["type"])
                {
                    case weishouType.shangzhen:

                        // The refresh is skipped when ManoeuverControl.Instance is null, so this
                        // notification is harmless when no ManoeuverControl exists.
                        if (ManoeuverControl.Instance != null)
                        {
                            ManoeuverControl.Instance.updatemianplan();
                            Debug.LogError("上阵");
                        }
                        break;

                    case weishouType.xiezhen:

                        // Refreshes the main panel first and then calls xiazhenRight. The loading
                        // flag is cleared afterwards.
                        ManoeuverControl.Instance.updatemianplan();
                        ManoeuverControl.Instance.xiazhenRight();
                        ConnectionAgainLoadingFlag.shouldShowLoad = false;
                        Debug.LogError("下阵");

                        break;

                    case weishouType.weishoushengji:
                        ConnectionAgainLoadingFlag.shouldShowLoad = false;
                        // The body must also carry a bool under "bl". It chooses between the
                        // shengjichenggong and shengjishibai message keys. The whole dictionary is
                        // then handed to ShowRight.
                        var  bl  = (bool)databack["bl"];

                        if (bl == true)
                        {
                            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.shengjichenggong));
                        }
                        else
                        {
                            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.shengjishibai));
                        }

                        ManoeuverControl.Instance.ShowRight(databack);
                        ManoeuverControl.Instance.updatemianplan();
                        Debug.LogError("升级");
                        break;

                    case weishouType.HuanWei:
                        ConnectionAgainLoadingFlag.shouldShowLoad = false;
                        Debug.LogError("换位");
                        break;

                    case weishouType.Addweishou:
                        if (ManoeuverControl.Instance != null)
                        {
                            ManoeuverControl.Instance.updatemianplan();
                        }

                        // This message is shown even when ManoeuverControl.Instance is null and
                        // the refresh above was skipped.
                        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.chenggonghuoquweushou));
                        Debug.LogError("增加——推送");
                        break;

                    case weishouType.updateweishou:
                        ConnectionAgainLoadingFlag.shouldShowLoad = false;
                        // The refresh runs only when the ManoeuverControl instance and both hero
                        // info collections are present. The loading flag is cleared in every case.
                        if (ManoeuverControl.Instance != null &&
                            heroInfo.wSsZweizhi != null && heroInfo.weiShouinfoVO != null)
                        {
                            ManoeuverControl.Instance.updatemianplan();
                            Debug.LogError("更新——推送");
                        }
                        break;

                    case weishouType.deleteweishou:
                        if (ManoeuverControl.Instance != null)
                        {
                            ManoeuverControl.Instance.updatemianplan();
                        }

                        Debug.LogError("删除——推送");

                        break;

                    case weishouType.openzhenwei:
                        if (ManoeuverControl.Instance != null)
                        {
                            ManoeuverControl.Instance.updatemianplan();
                        }

                        Debug.LogError("打开位置——推送");
                        break;
                }

                break;
        }
    }
}
