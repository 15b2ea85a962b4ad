/*
 * Routes the lunjian and cross-server (kuafu) notifications sent through the PureMVC facade to
 * their Unity UI controls, and opens a panel through GUIManage when its control is not there yet.
 * Each notification first clears the loading indicator, then the switch casts the body to the type
 * that case expects and passes it on, so the sender and this class must agree on body shapes. The
 * ranking panel object is kept in a field and reused across notifications. Some cases check
 * whether their control exists before calling it, while others call LunJianControl.Instance
 * directly and need it to be open.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using System.Collections;
using game.model.vo.HeroPlayer;
using game.facade.net;
using game.model.vo.goods;
using game.model.proxy;
using game.model.vo;
using game.util;
using LunjianFacadeCMD = LunJianFacade;

public class LunJianMediator : Mediator
{
	private static Dictionary<String,int> trace = new Dictionary<String, int>();

	public LunJianMediator(String key) : base(key)
	{

	}

	/// <summary>
	/// Holds the panel returned by the first REFRESH_LUNJIAN_ZHENGBA request, so later refreshes
	/// reuse it instead of requesting a new one. If Unity destroys the object, it compares equal to
	/// null and is requested again.
	/// </summary>
	private GameObject luunjianBelvilixBaPanel;

	/// <summary>
	/// PureMVC delivers only the notifications named here.
	/// </summary>
	public override List<string> ListNotificationInterests
	{
		get
		{
			List<string> list = new List<string>();
			list.Add(LunjianFacadeCMD.UPDATE_PLAYER);
			list.Add(LunjianFacadeCMD.SET_PAIMING_DATA);
			list.Add(LunjianFacadeCMD.VIEW_DIZI_INFO);
			list.Add(LunjianFacadeCMD.AWARD_BACK);
			list.Add(LunjianFacadeCMD.REFRESH_HONOR);
			list.Add(LunjianFacadeCMD.REFRESH_LUNJIAN_COUNT);
			list.Add(LunjianFacadeCMD.REFRESH_LUNJIAN_ZHENGBA);

			list.Add(LunjianFacadeCMD.ENTER_KUAFU_STATE);
			list.Add(LunjianFacadeCMD.KUAFU_UPDATE_PLAYER);
			list.Add(LunjianFacadeCMD.KUAFU_PAIMING_DATA);
			list.Add(LunjianFacadeCMD.REFRESH_KUAFULUNJIAN_COUNT);
			return list;
		}
	}

	public override void HandleNotification(INotification notification)
	{
        // Runs before the switch, so every notification in the interest list hides the loading
        // indicator, even one that no case handles.
        Loading.Instance.isLoading(false);
        switch (notification.Name)
		{
			case LunjianFacadeCMD.UPDATE_PLAYER://打开论剑
                // Whether the UI exists is found by its clone name under the GUI root. The first
                // time, the body goes to the new panel under the "data" key. After that, the open
                // control is updated in place.
                if (GUIManage.Instance.transform.Find("lujianUI(Clone)") == null)
                {
                    Dictionary icudict = new Dictionary();
                    icudict["data"] = notification.Body;
                    GUIManage.Instance.RequestFirstUI("lujianUI", icudict);
                }
                else
                {
                    LunJianControl.Instance.UpdateData(new object[] { notification.Body});
                }
                break;

			case LunjianFacadeCMD.SET_PAIMING_DATA://显示排名界面
				LunJianPaiMingControl.Instance.UpdateData(new object[] {notification.Body});
                break;

            case LunjianFacadeCMD.VIEW_DIZI_INFO://开启详情界面
            {
                // The body is expected to be an ArrayList of HeroPlayerInfoVO. They are keyed by
                // showId, so a repeated showId makes Dictionary.Add throw and the panel is not
                // opened.
                ArrayList body = (ArrayList)notification.Body;
                Dictionary icudict = new Dictionary();
                Dictionary<int, HeroPlayerInfoVO> heroPlayerInfoDict = new Dictionary<int, HeroPlayerInfoVO>();
                for (int i = 0; i < body.Count; i++)
                {
                    HeroPlayerInfoVO heroPlayerInfoVO = (HeroPlayerInfoVO)body[i];
                    heroPlayerInfoDict.Add(heroPlayerInfoVO.showId, heroPlayerInfoVO);
                }
                icudict.Add("otherList", heroPlayerInfoDict);
                icudict.Add("type", "lunjian");
                GUIManage.Instance.RequestFirstUI2("diziAboutUI", icudict);
				PublicBGCtroler.instance.HideTheTextureBG();
				break;
			}
			case LunjianFacadeCMD.AWARD_BACK:
            {
                ArrayList body2 = (ArrayList)notification.Body;
                // Index 0 must be a boxed bool and index 1 a boxed int. An unboxing cast to any
                // other type throws InvalidCastException.
                LunJianControl.Instance.updateAward((bool)body2[0], (int)body2[1]);
				break;
			}
			case LunjianFacadeCMD.REFRESH_HONOR:
			{
                ArrayList listBody4 = (ArrayList)notification.Body;
                int playerID = (int)listBody4[0];
                int honor= (int)listBody4[1];
                // This case is guarded by the control's isDestroy flag rather than by a null check
                // on Instance.
                if (!LunJianControl.isDestroy)
                {
                    LunJianControl.Instance.showHonor(playerID, honor);
                }
				break;
			}
			case LunjianFacadeCMD.REFRESH_LUNJIAN_COUNT:
			{
                ArrayList listBody = (ArrayList)notification.Body;
                if (LunJianControl.Instance != null)
                {
                    // listBody carries two ints, which are passed in order to the challenge-count
                    // update.
                    LunJianControl.Instance.updateTiaoZhanCount((int)listBody[0], (int)listBody[1]);
                }
				break;
			}
            case LunjianFacadeCMD.REFRESH_LUNJIAN_ZHENGBA:
            {
				Dictionary<int, ArrayList> listBody2 = (Dictionary<int, ArrayList>)notification.Body;
                // The panel is requested only when none is cached, and its
                // LunJianBelvilixBaControl component is then fed the dictionary.
                if(luunjianBelvilixBaPanel == null)
                {
                    luunjianBelvilixBaPanel = GUIManage.Instance.RequestFirstUI2("LunjianPaimingUI");
                }
                LunJianBelvilixBaControl tLunJianBelvilixBaControl = luunjianBelvilixBaPanel.GetComponent<LunJianBelvilixBaControl>();
                tLunJianBelvilixBaControl.UpdateData(new object[] { listBody2 });
				// Hides the main lunjian view once the ranking panel is shown. This line has no
				// null check, so LunJianControl must be open.
				LunJianControl.Instance.isShow(false);
				break;
			}

            case LunjianFacadeCMD.ENTER_KUAFU_STATE:
			{
				if(LunJianControl.Instance!=null)
				{
					LunJianControl.Instance.SetKuaFuJiaoBiao((bool)notification.Body);
				}
				break;
			}
			case LunjianFacadeCMD.KUAFU_UPDATE_PLAYER:
            {
				KuaFuLunJianInfoVO tKuaFuLunJianInfoVO = (KuaFuLunJianInfoVO)notification.Body;
				if(KuaFuLunJianControl.Instance==null)
				{
                    // When no kuafu control exists, only status 0 opens KuaFuLunJianUI, and any
                    // other status is dropped. When a control exists, it takes the data whatever
                    // the status is.
                    if (tKuaFuLunJianInfoVO.status == 0)
                    {
                        Dictionary icudict = new Dictionary();
                        icudict["data"] = tKuaFuLunJianInfoVO;
                        GUIManage.Instance.RequestFirstUI2("KuaFuLunJianUI", icudict);
                    }
				}else
				{
					KuaFuLunJianControl.Instance.clickUpdateCallBack(tKuaFuLunJianInfoVO);
				}
				break;
			}

			case LunjianFacadeCMD.KUAFU_PAIMING_DATA:
            {
                Dictionary icudict = new Dictionary();
                icudict["data"] = (KuaFuLunJianPaiMingVO)notification.Body;
                // The first time, the texture background is hidden before the panel opens. After
                // that, the open control is re-initialised with the same "data" dictionary.
                if (KuaFuLunJianPaiMingControl.Instance == null)
                {
                    PublicBGCtroler.instance.HideTheTextureBG();
                    GUIManage.Instance.RequestFirstUI2("KuaFuPaiHangUI", icudict);
                }
                else
                {
                    KuaFuLunJianPaiMingControl.Instance.InitAndData(icudict);
                }
				break;
			}
		
			case LunjianFacadeCMD.REFRESH_KUAFULUNJIAN_COUNT:
				{
					if(KuaFuLunJianControl.Instance!=null)
					{
						// The body is a boxed int count and is ignored when the kuafu control is
						// closed.
						KuaFuLunJianControl.Instance.RefreshCount((int)notification.Body);
					}
					break;
				}

		}
	}
}
