/*
 * Forwards shop-related PureMVC notifications to singleton UI controllers. The three StoreControl
 * INIT notifications pass the body to UpdateData, tagged with a panel name, and the UPDATA
 * notifications go to dedicated refresh methods. YUANSHEN and JUNTUAN INIT wrap the body in a
 * dictionary and ask GUIManage to open a UI by name, and their UPDATA notifications refresh that
 * UI's static instance. UPDATA_YANBAO refreshes the VIP and store views and then raises a static
 * event.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using PureMVC.Patterns;
using game.model.vo.goods;

public class StoreMediator : Mediator 
{
	public StoreMediator(string key)
	{
		// PureMVC registers and retrieves this mediator by the given key.
		m_mediatorName = key;
	}

	public delegate void FreshYuanbao();
	/// <summary>
	/// The event is static, so subscribers stay attached across mediator instances and must remove
	/// their own handlers.
	/// </summary>
	public static event FreshYuanbao OnYuanBaoFresh;

    public override List<string> ListNotificationInterests
    {
        get
        {
            // A fresh list is built on each read, and HandleNotification receives only the names
            // listed here.
            List<string> notifications = new List<string>();

            notifications.Add( "JUXIANZHUANG_INIT" );
            notifications.Add( "LIBAO_INIT" );
            notifications.Add( "STORE_INIT" );
            notifications.Add("STORE_UPDATA");
            notifications.Add("LIBAO_UPDATA");
			notifications.Add("UPDATA_YANBAO");
            notifications.Add("JUXIANZHUANG_UPDATA");
			notifications.Add("YUANSHEN_INIT");
			notifications.Add("YUANSHEN_UPDATA");
			notifications.Add("JUNTUAN_INIT");
			notifications.Add("JUNTUAN_UPDATA");

            return notifications;
        }
    }

    public override void HandleNotification(INotification notification)
    {
        // Only the two INIT cases that open a UI by name use this.
        game.util.Dictionary data;
        switch (notification.Name)
        {
            case "JUXIANZHUANG_INIT":
                // When no StoreControl exists, the notification is dropped without any effect.
                if (StoreControl.Instance != null)
                {
                    // The first element picks the panel and the second carries the body unchanged.
                    StoreControl.Instance.UpdateData(new object[] { "RecruitPanel", notification.Body });

                }
                break;
            case "JUXIANZHUANG_UPDATA":
                if (StoreControl.Instance != null)
                {
                    StoreControl.Instance.RecruitUpdata((game.util.Dictionary)notification.Body);
                }
                break;
            case "LIBAO_INIT":
                if (StoreControl.Instance != null)
                {
                    StoreControl.Instance.UpdateData(new object[] { "GiftsPanel", notification.Body});
                }
                break;
			case "YUANSHEN_INIT":
				Loading.Instance.isLoading(false);
				data = new game.util.Dictionary();
				// The explicit cast throws if the body is another type, and a null body passes
				// through as null.
				data["data"] = (List<SC_LBGoodsVO>)notification.Body;
				GUIManage.Instance.RequestFirstUI2("YuanShenStoreUI",data);
				break;
            case "STORE_INIT":
                if (StoreControl.Instance != null)
                {
                    StoreControl.Instance.UpdateData(new object[] { "StorePanel", notification.Body });
                }
                break;
            case "STORE_UPDATA":
                if (StoreControl.Instance != null)
                {
                    StoreControl.Instance.storeUpdata((game.util.Dictionary)notification.Body);
                }
                break;
            case "LIBAO_UPDATA":
                if (StoreControl.Instance != null)
                {
                    StoreControl.Instance.giftsUpdata((game.util.Dictionary)notification.Body);
                }
                break;
			case "YUANSHEN_UPDATA":
				Loading.Instance.isLoading(false);
				if(YuanShenStoreUI.instance != null)
					YuanShenStoreUI.instance.UpdataData((game.util.Dictionary)notification.Body);
				break;
			case "UPDATA_YANBAO":
				// The VIP view is refreshed only while its game object is active.
				if(VipControl.Instance!= null)
					if(VipControl.Instance.gameObject.activeSelf)
						VipControl.Instance.showCZ();
				if(StoreControl.Instance!= null)
					StoreControl.Instance.setYb();
				// With no subscribers the event field is null, hence the check.
				if(OnYuanBaoFresh != null){
					OnYuanBaoFresh();
				}
				break;
			case "JUNTUAN_INIT":
				Loading.Instance.isLoading(false);
				data = new game.util.Dictionary();
				data["data"] = (List<SC_LBGoodsVO>)notification.Body;
				GUIManage.Instance.RequestFirstUI2("JunTuanStoreUI",data);
				break;
			case "JUNTUAN_UPDATA":
				Loading.Instance.isLoading(false);
				if(JunTuanStoreUI.instance != null)
					JunTuanStoreUI.instance.UpdataData((game.util.Dictionary)notification.Body);
				break;
        }
    }
}
