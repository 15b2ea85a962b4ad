/*
 * Turns VIP and recharge notifications into UI actions, and for third-party recharge runs a
 * two-step flow through the static showThreeChongPanel. When that method is called with no order,
 * it asks the server for one through NetFacade and returns. When it is called again with the order
 * VO, through CALL_THREE_CHONGZHI_PANEL, it hands the VO to the payment path for the current
 * PlatformSelector type. guideVipUpdate separately moves the guide index when a VIP gift condition
 * is met.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade.net;
using game.model.proxy;
using System.Collections.Generic;
using game.model.vo.goods;
using game.net;

using game.model.vo;

using game.model.vo.HeroPlayer;
using com.game.common.game.model.vo.vip;
using game.facade.data;
using game.util;
using VipFacadeCMD = com.game.common.game.facade.vip.VipFacade;

public class VipMediator : Mediator
{
	private static Dictionary<String,int> trace = new Dictionary<String, int>();

	public VipMediator(String key) : base(key)
	{

	}
	
	public override List<string> ListNotificationInterests
	{
		get
		{
			List<string> list = new List<string>();
			list.Add(VipFacadeCMD.OPEN_VIP);
			list.Add(VipFacadeCMD.OPEN_CHONGZHI);//显示充值
			list.Add(VipFacadeCMD.UPDATA_VIP);
            list.Add(VipFacadeCMD.OPNE_CHONGZHI_INIT);
            list.Add(VipFacadeCMD.CALL_THREE_CHONGZHI_PANEL);
            list.Add(VipFacadeCMD.YUEKA);
            

			return list;
		}
	}

    public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
            case VipFacadeCMD.OPEN_VIP://打开VIP界面
                Debug_our.Log("VipFacade.OPEN_VIP==>");
                // VipUI is requested when absent, and showVip is then called straight away, so
                // this relies on RequestFirstUI2 setting VipControl.Instance before it returns.
                if (VipControl.Instance == null)
				{
					GUIManage.Instance.RequestFirstUI2("VipUI");
				}

				VipControl.Instance.showVip();
				break;

            case VipFacadeCMD.OPEN_CHONGZHI://打开充值界面
                Debug_our.LogError("VipFacade.OPEN_CHONGZHI==>");
                // The shutdown flag is checked first: when it is set, an info message is shown and
                // nothing else happens. The direct third-party flag comes next. Only when both are
                // false does the VIP UI open on its recharge view.
                if (ResourceLoader.instance.ShutDownCharge)
                {
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.chongzhiweikaifang));
                    break;
                }

                //----直接调用第三方充值----
                if (ResourceLoader.instance.DirectToThreePartCharge)
                {
                    // Passing null makes showThreeChongPanel request an order first instead of
                    // paying.
                    showThreeChongPanel(null);
                    break;
                }

                if (VipControl.Instance == null)
                {
                    GUIManage.Instance.RequestFirstUI2("VipUI");
                }

                VipControl.Instance.showCZ();
                break;

            case VipFacadeCMD.UPDATA_VIP://VIP更新
                Debug_our.LogError("VipFacade.UPDATA_VIP==>");
                if (VipControl.Instance != null)
				{
					VipControl.Instance.UpdateData(new object[] { });
                }
				break;

            case VipFacadeCMD.OPNE_CHONGZHI_INIT://充值回调
                if (VipControl.Instance != null)
				{
					// Passes the body on untouched, and only while VipControl is open.
					VipControl.Instance.showCZInit(notification.Body);
                }
				break;

            case VipFacadeCMD.CALL_THREE_CHONGZHI_PANEL:
                // The body here is the order VO from the server, which completes the second step
                // of the recharge flow.
                showThreeChongPanel(notification.Body);
                break;

            case VipFacadeCMD.YUEKA:
                bool state = (bool)notification.Body;
                // Unlike UPDATA_VIP, this case has no null check, so VipControl must be open.
                VipControl.Instance.ShowYueka(state);
                break;
		}
	}


	public static void showThreeChongPanel(object obj)
	{
        // Clears the loading indicator on entry. The null branch turns it back on before sending
        // the order request, so it stays visible while the order is pending.
        Loading.Instance.isLoading(false);
		SC_ChongZhiVO cVO = null;
		if (obj!=null)
		{
			cVO = (SC_ChongZhiVO)obj;
		}
		else
		{
            Loading.Instance.isLoading(true);
            Dictionary icd = new Dictionary();
            // The order request uses a fixed SP_Id and a num of 1.
            icd.Add("SP_Id", 30000002);
            icd.Add("num", 1);
            NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_ORDERMSG, icd);
            return;
        }

        #region ui  赋值
        // For this group of platform types, costomInfo is overwritten with the player's campName,
        // a comma and the pay URL, e.g. camp "A" and URL "u" give "A,u".
        if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.QIHOO360 ||
            PlatformSelector.Instance.type == PlatformSelector.platformTypes.CHANGBA || //changba
			PlatformSelector.Instance.type == PlatformSelector.platformTypes.AIBEI||
			PlatformSelector.Instance.type == PlatformSelector.platformTypes.ANDROID_CHUKONG||
			PlatformSelector.Instance.type == PlatformSelector.platformTypes.ANDROID_2345||
			PlatformSelector.Instance.type == PlatformSelector.platformTypes.ANDROID_ZHONGHUAWANNIANLI||
			PlatformSelector.Instance.type == PlatformSelector.platformTypes.ANDROID_ZHUODASHI)
        {
            string url = VersionControler.Instance.GetPayURL();
            Debug.LogError("url》》" + url);
            SchoolInfoVO sVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
            cVO.costomInfo = sVO.campName + "," + url;
        }
        #endregion
        Debug_our.LogError("订单号-->OrderID:" + cVO.dingdanNum);
        #region 各平台自己充值接口

        // Each platform-specific branch returns after starting its own purchase, so the generic
        // Android onPay and VipCZSDK below run only for types that match none of these branches.
        if(PlatformSelector.Instance.type == PlatformSelector.platformTypes.YIJIE)
		{
			YiJieSDK.Instance.Purchase(cVO);
			return;
		}
		if(PlatformSelector.Instance.type==PlatformSelector.platformTypes.Android_NorvoVan)
		{
			AndroidSDKNorvoVan.Instance.Purchase(cVO);
			return;
		}
        if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.IOS_IxbeRo)
        {
            IxbeRoiOS.Instance.Purchase(new object[] { cVO });
            return;
        }
        if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.NEW_A_YXF)
        {
            // This SDK call gets price, goods name and costomInfo, with costomInfo passed for both
            // of the last two arguments.
            AndroidSDKYXF.Instance.Pay(cVO.xianJiaNumStr, cVO.goodName,cVO.costomInfo,cVO.costomInfo);            
            return;
        }
        if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.YiJieBaidu)
		{
							YiJieSDKHelper.Instance.YiJieSDKPay(cVO);
							return;
		}

		if(PlatformSelector.Instance.type==PlatformSelector.platformTypes.UC)
		{
            //UC begin SDK android pay~~~~
            YiJieSDKHelper_UC.Instance.YiJieSDKPay(cVO);
            //UC end
            return;
		}


		if(PlatformSelector.Instance.type==PlatformSelector.platformTypes.ANDROID_VIETAM)
		{
            // Calls onPay on Unity's current Android activity with only the order number.
            AndroidJavaClass jc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo1 = jc1.GetStatic<AndroidJavaObject>("currentActivity");
            jo1.Call("onPay", cVO.dingdanNum);
			return;
		}


		#endregion

		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		// The generic onPay gets six fields in a fixed order: order number, goods id, goods count,
		// goods name, price string and costomInfo.
		jo.Call ("onPay",cVO.dingdanNum,cVO.goodIdStr,cVO.goodCountNumStr,cVO.goodName,cVO.xianJiaNumStr,cVO.costomInfo);

        if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.IOS_VIETAMAPPSTORE
            || PlatformSelector.Instance.type == PlatformSelector.platformTypes.IOS_VIETAM_PRISON_BREAK
			|| PlatformSelector.Instance.type == PlatformSelector.platformTypes.ANDROID_VIETAM)
        {
			// For these platform types, the main UI is shown again before the order is passed to
			// PlatformSelector.VipCZSDK.
			MainUICtroler.instance.show(true);
        }
        PlatformSelector.VipCZSDK(cVO);
	}
    public void guideVipUpdate()
    {
        // Acts only while guide step "36" reads 0. The first VIP entry with viplevel 0 and
        // giftStatus 2 sets the guide index to 36 and ends the scan.
        if (DataManager.GetGuild("36") == 0)
        {
            foreach (VipInfoVO vipVO in KindUtil.GetHeroInfo().vipList.Values)
            {
                if (vipVO.viplevel == 0 && vipVO.giftStatus == 2)
                {
                    GuideManager.NowIndex = 36;
                    break;
                }
            }
        }
    }
}
