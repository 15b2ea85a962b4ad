/*
 * Connects PureMVC notifications about the bag, goods use, renaming and the chongwu data to the
 * game's UI controllers. Each mediator names its notifications in ListNotificationInterests and
 * handles them in HandleNotification by switching on the notification name. Each case casts
 * notification.Body to the type that name carries, so a body of the wrong type fails at that cast.
 * BagMediator hides the loading indicator before it looks at the name. ChongwuMediator only opens
 * the chongwu UI or forwards a feed result.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using com.game;
using game.facade.data;
using com.game.common.game.model.vo.goods;

public class BagMediator : Mediator
{
    /// <summary>
    /// The key becomes the PureMVC mediator name, which is the name this instance is registered and
    /// retrieved under.
    /// </summary>
    public BagMediator(string key)
    {
        this.m_mediatorName = key;
    }


    public override List<string> ListNotificationInterests
    {
        get
        {
            // A new list is built on each read; these seven names are the only notifications the
            // framework routes to HandleNotification.
            List<string> pNotificationInterests = new List<string>();
            pNotificationInterests.Add("13");
            pNotificationInterests.Add("BAG_USE_GOODS");
            pNotificationInterests.Add("BAG_USE_SUCCEED");
            pNotificationInterests.Add("BAG_USE_LOSE");
            pNotificationInterests.Add("BAG_GET_GOODS");
            pNotificationInterests.Add("BAG_BUY_AND_USER_SUCCEED");
            pNotificationInterests.Add("CHANGE_NAME");

            return pNotificationInterests;
        }
    }

    public override void HandleNotification(INotification notification)
    {
        // Runs ahead of the switch, so every routed notification clears the loading state,
        // including BAG_USE_LOSE, whose case does nothing else.
        Loading.Instance.isLoading(false);
        switch (notification.Name)
        {
            //背包数据
            case "13":
                if (PackageControl.Instance != null)
                {
                    // The body is passed on as the single element of an object array; when
                    // PackageControl has no instance the data is dropped.
                    PackageControl.Instance.UpdateData(new object[] { notification.Body });
                }
                break;
            case "BAG_USE_GOODS":
                if (PackageControl.Instance != null)
                {
                    PackageControl.Instance.UpdateData(new object[] { notification.Body });
                }
                break;
            case "BAG_USE_LOSE":

                break;
            case "BAG_USE_SUCCEED":
                // Body must be a boxed int, or the unboxing throws InvalidCastException. Only
                // LAMIAN_ID gets a reaction: the log call always runs, but the info message and
                // updateTiLi run only while GuanQiaUIControl.instance exists.
                int goodsId = (int)notification.Body;
                if (goodsId == GoodsConfigData.LAMIAN_ID)
                {
                    game.log.Log.LogError("亲，你成功吃了拉面");
                    if (GuanQiaUIControl.instance != null)
                    {
						SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.instance.yijingchilamian));
                        GuanQiaUIControl.instance.updateTiLi();
                    }
                }
             
                break;
            case "BAG_BUY_AND_USER_SUCCEED":
                // Same pattern as BAG_USE_SUCCEED: a boxed int id, with a reaction only for
                // LAMIAN_ID, and the UI steps only when GuanQiaUIControl.instance is set.
                int goodsId1 = (int)notification.Body;
                if (goodsId1 == GoodsConfigData.LAMIAN_ID)
                {
                    game.log.Log.LogError("亲，你成功购买了体力");
                   
                    if (GuanQiaUIControl.instance != null)
                    {
						SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.instance.buytiliChengGong));
                        GuanQiaUIControl.instance.updateTiLi();
                    }
                }

                break;
            case "BAG_GET_GOODS":
                // Body must be a List<GoodsItem>; the whole list goes to the tips display in one
                // call.
                List<GoodsItem> itemList = (List<GoodsItem>)notification.Body;
                GetGoodsTips.Instance.ShowInfo(itemList);

                break;
            case "CHANGE_NAME":
                // Unity names instantiated copies with a "(Clone)" suffix, so the name is
                // refreshed only while that panel exists under GUIManage. The success message is
                // shown whether the panel exists or not.
                if (GUIManage.Instance.transform.Find("mengpaixinxiUI(Clone)") != null)
                {
                    SchoolInfoControl.Instance.RefreshName();
                }
                SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.instance.RenameSuccess));
                break;
                
        }
    }
}

public class ChongwuMediator : Mediator
{
    public ChongwuMediator(string key)
    {
        this.m_mediatorName = key;
    }

    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> pNotificationInterests = new List<string>();
            pNotificationInterests.Add("Get_ChongWuData");
            pNotificationInterests.Add("Feed_ChongWuData");

            return pNotificationInterests;
        }
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "Get_ChongWuData":
                game.util.Dictionary tempD = new game.util.Dictionary();
                // The VO dictionary goes into a game.util.Dictionary under the key "data", which
                // is passed along when the "ChongWuUI" first UI is requested.
                tempD["data"] = (Dictionary<int, ChongWuVO>)notification.Body;
                GUIManage.Instance.RequestFirstUI("ChongWuUI", tempD);
                break;
            case "Feed_ChongWuData":
                // Body must be a single ChongWuVO, which is handed straight to
                // ChongwuUIControl.Instance.
                ChongWuVO vo = (ChongWuVO)notification.Body;
                ChongwuUIControl.Instance.FeedReturn(vo);
                break;
        }
    }
}
