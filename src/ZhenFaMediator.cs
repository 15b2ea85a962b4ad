/*
 * Receives the formation (zhenfa) and companion (xiaohuoban) notifications and forwards each one
 * to the UI singleton that shows it, after clearing the loading indicator. The bodies are cast to
 * the types each case expects: a bool for a level-up result and xiaohuobanVO for companion data.
 * Most cases call their control's Instance without a null check, so the matching panel has to be
 * open when the notification arrives.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using game.model.vo.goods;
using game.model.vo;
using ZhenFaFacadeCMD = com.game.common.game.facade.ZhenFaFacade;

public class ZhenFaMediator : Mediator
{
	private static Dictionary<String,int> trace = new Dictionary<String, int>();
	public ZhenFaMediator(String key) : base(key)
	{
		
	}
	
	public override List<string> ListNotificationInterests
	{
		get
		{
			List<string> list = new List<string>();
            list.Add(ZhenFaFacadeCMD.REFURBISH);
            list.Add(ZhenFaFacadeCMD.ZHENFA_ZHUANGBEI);

			list.Add(ZhenFaFacadeCMD.ZHENFA_LVUPRETURN);



            list.Add(ZhenFaFacadeCMD.GET_XIAOHUOBANDATA);
            list.Add(ZhenFaFacadeCMD.XIAOHUOBAN_SHANGZHEN);
            list.Add(ZhenFaFacadeCMD.REFRESH_XIAOHUOBANDATA);
            list.Add(ZhenFaFacadeCMD.REFRESH_ChuZhanShenJia);

			return list;
		}
	}
	
	public override void HandleNotification(INotification notification)
	{

        // Clears the loading indicator for every notification this mediator receives.
        Loading.Instance.isLoading(false);
        switch (notification.Name)
		{
            case ZhenFaFacadeCMD.REFURBISH:
				// No null check here, so ManoeuverControl must already be open.
				ManoeuverControl.Instance.UpdateData(new object[] { });
				break;

            case ZhenFaFacadeCMD.ZHENFA_ZHUANGBEI:
				ZhenFa.Instance.UpdateSelectZhenFa();
				break;
			case ZhenFaFacadeCMD.ZHENFA_LVUPRETURN:
				ZhenFaLvUp.Instance.ZhenFaLevelCallBack((bool)notification.Body);
				break;


            case ZhenFaFacadeCMD.GET_XIAOHUOBANDATA:

                // If the Manoeuver panel is open, its XiaoHuoBan child is shown and the BuZhen,
                // ZhenFa and Weishou children are hidden. The data update below runs whether or
                // not the panel was found.
                Transform childz = GUIManage.Instance.transform.Find("Manoeuver(Clone)");
                if (childz != null)
                {
                    childz.FindChild("XiaoHuoBan").gameObject.SetActive(true);
                    childz.FindChild("BuZhen").gameObject.SetActive(false);
                    childz.FindChild("ZhenFa").gameObject.SetActive(false);
                    childz.FindChild("Weishou").gameObject.SetActive(false);
                }


                xiaohuoban.Instance.UpdateData(new object[] { (xiaohuobanVO)notification.Body });
                break;

            case ZhenFaFacadeCMD.XIAOHUOBAN_SHANGZHEN:
                // Both this notification and REFRESH_XIAOHUOBANDATA reset the companion view from
                // the same xiaohuobanVO body.
                xiaohuoban.Instance.ReSetData(new object[] { (xiaohuobanVO)notification.Body });
                break;
            case ZhenFaFacadeCMD.REFRESH_XIAOHUOBANDATA:
                xiaohuoban.Instance.ReSetData(new object[] { (xiaohuobanVO)notification.Body });
                break;
            case ZhenFaFacadeCMD.REFRESH_ChuZhanShenJia:
                // The shenjia refresh is skipped when the Manoeuver control is not open.
                if (ManoeuverControl.Instance != null)
                {
					ManoeuverControl.Instance.UpdateShenjia();
                }
                break;
		}

	}
}
