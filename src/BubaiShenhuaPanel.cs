/*
 * Drives the boss panel from a QyBuBaiInfo passed under "data". While the event is open it shows
 * remaining HP, participant count and a countdown; while closed it shows a countdown to the next
 * opening and the last kill. InitData stores the info on a static instance that BubaiResultUI
 * reads, binds buttons by name through UIButtonMessage, and starts one of two once-per-second
 * timers. Expiring timers and button presses each send a QIYU_BUBAI notification on the network
 * facade, with a QyBuBaiType naming the request.
 */
using System;
using game.facade;
using game.facade.net;
using game.util;
using PureMVC.Interfaces;
using UnityEngine;

public class BubaiShenhuaPanel : MonoBehaviour
{
	/// <summary>
	/// Seconds left in the closed-state countdown, decremented by UpdateTimeC.
	/// </summary>
	private int timec;

	/// <summary>
	/// Seconds left in the open-state countdown, decremented by UpdateTimeO.
	/// </summary>
	public int timeo;

	public QyBuBaiInfo info;

	private QyBuBaiType qygift;

	private static BubaiShenhuaPanel instance;

	public static BubaiShenhuaPanel Instance
	{
		get
		{
			return BubaiShenhuaPanel.instance;
		}
	}

	public void InitData(Dictionary d)
	{
		BubaiShenhuaPanel.instance = this;
		this.info = (QyBuBaiInfo)d["data"];
		GuaiWuData guaiWuData = GuaiWuConfigData.getSelf().getGuaiWuData(this.info.BossID);
		UITools.SetUILabel(base.transform.Find("name"), guaiWuData.name);
		UITools.SetUITexture(base.transform.Find("show"), "role/" + guaiWuData.showId + "/" + guaiWuData.showId + "_shenti");
		UITools.SetUILabel(base.transform.Find("ysnum"), this.info.BossYuanshen.ToString());
		Transform transform = base.transform.Find("open");
		Transform transform2 = base.transform.Find("close");
		UIButtonMessage component = base.transform.Find("Btnduihuan").GetComponent<UIButtonMessage>();
		component.target = base.gameObject;
		component.functionName = "DuiHuan";
		if (this.info.isOpen)
		{
			// isIn picks between two open-state layouts: with it, ButtonContuine, Btnduihuan and
			// the xueshur counter are shown; without it, BtnTiaozhan, the xueshul counter,
			// LabelNum2 and Sprite (25) on the parent are shown instead.
			if (this.info.isIn)
			{
				base.transform.parent.Find("LabelNum1").gameObject.SetActive(false);
				base.transform.parent.Find("LabelNum2").gameObject.SetActive(false);
				base.transform.parent.Find("Sprite (24)").gameObject.SetActive(false);
				base.transform.parent.Find("Sprite (25)").gameObject.SetActive(false);
				base.transform.Find("Btnduihuan").gameObject.SetActive(true);
				base.transform.Find("xueshur").gameObject.SetActive(true);
				base.transform.Find("xueshul").gameObject.SetActive(false);
				UITools.SetUILabel(base.transform.Find("xueshur/Num"), KindUtil.GetBagGoodsNum(11000004).ToString());
				transform.Find("BtnTiaozhan").gameObject.SetActive(false);
				transform.Find("ButtonContuine").gameObject.SetActive(true);
			}
			else
			{
				base.transform.parent.Find("LabelNum1").gameObject.SetActive(false);
				base.transform.parent.Find("LabelNum2").gameObject.SetActive(true);
				base.transform.parent.Find("Sprite (24)").gameObject.SetActive(false);
				base.transform.parent.Find("Sprite (25)").gameObject.SetActive(true);
				base.transform.Find("Btnduihuan").gameObject.SetActive(false);
				base.transform.Find("xueshur").gameObject.SetActive(false);
				base.transform.Find("xueshul").gameObject.SetActive(true);
				UITools.SetUILabel(base.transform.Find("xueshul/Num"), KindUtil.GetBagGoodsNum(11000004).ToString());
				transform.Find("BtnTiaozhan").gameObject.SetActive(true);
				transform.Find("ButtonContuine").gameObject.SetActive(false);
			}
			transform.gameObject.SetActive(true);
			transform2.gameObject.SetActive(false);
			this.timeo = this.info.times;
			// Cancelling first keeps a repeated InitData from stacking a second repeating invoke
			// that would count down twice per second; a zero or negative time starts no timer at
			// all.
			base.CancelInvoke("UpdateTimeO");
			if (this.timeo > 0)
			{
				base.InvokeRepeating("UpdateTimeO", 0f, 1f);
			}
			UITools.SetUILabel(transform.Find("renshu"), this.info.num.ToString());
			UITools.SetUILabel(transform.Find("xueliang"), this.info.nowHp + "/" + this.info.maxHp);
			// Converted to float before dividing so the bar gets a fraction, e.g. 300 of 1200 HP
			// gives 0.25; integer division would give 0.
			transform.Find("Progress Bar").GetComponent<UISlider>().sliderValue = Convert.ToSingle(this.info.nowHp) / Convert.ToSingle(this.info.maxHp);
			// Both buttons call Enterboss, which tells them apart by the clicked object's name.
			UIButtonMessage component2 = transform.Find("BtnTiaozhan").GetComponent<UIButtonMessage>();
			component2.target = base.gameObject;
			component2.functionName = "Enterboss";
			UIButtonMessage component3 = transform.Find("ButtonContuine").GetComponent<UIButtonMessage>();
			component3.target = base.gameObject;
			component3.functionName = "Enterboss";
		}
		else
		{
			base.transform.parent.Find("LabelNum1").gameObject.SetActive(false);
			base.transform.parent.Find("LabelNum2").gameObject.SetActive(false);
			base.transform.parent.Find("Sprite (24)").gameObject.SetActive(false);
			base.transform.parent.Find("Sprite (25)").gameObject.SetActive(false);
			base.transform.Find("Btnduihuan").gameObject.SetActive(true);
			base.transform.Find("xueshur").gameObject.SetActive(true);
			base.transform.Find("xueshul").gameObject.SetActive(false);
			UITools.SetUILabel(base.transform.Find("xueshur/Num"), KindUtil.GetBagGoodsNum(11000004).ToString());
			transform.gameObject.SetActive(false);
			transform2.gameObject.SetActive(true);
			UITools.SetUILabel(transform2.Find("name"), guaiWuData.name);
			this.timec = this.info.NextTimes;
			base.CancelInvoke("UpdateTimeC");
			if (this.timec > 0)
			{
				base.InvokeRepeating("UpdateTimeC", 0f, 1f);
			}
			// The name "-1" selects the weijisha node; any other name is shown in the jisha node
			// together with its yuanshen value.
			if (this.info.name == "-1")
			{
				transform2.Find("weijisha").gameObject.SetActive(true);
				transform2.Find("jisha").gameObject.SetActive(false);
			}
			else
			{
				transform2.Find("weijisha").gameObject.SetActive(false);
				transform2.Find("jisha").gameObject.SetActive(true);
				UITools.SetUILabel(transform2.Find("jisha/name"), this.info.name);
				UITools.SetUILabel(transform2.Find("jisha/ysnum"), this.info.yuanshen.ToString());
			}
			UITools.SetUILabel(transform2.Find("ysnum"), KindUtil.GetHeroInfo().YuanShen.ToString());
			UIButtonMessage component4 = transform2.Find("BtnView").GetComponent<UIButtonMessage>();
			component4.target = base.gameObject;
			component4.functionName = "ShowPaihang";
		}
	}

	/// <summary>
	/// Runs every second from InitData, showing timec before decrementing it: a start of 3 shows 3,
	/// 2, 1, 0, and on the fifth tick the panel requests fresh data with QyBuBaiType.Open (only if
	/// the instance's object is active) and stops this timer.
	/// </summary>
	private void UpdateTimeC()
	{
		if (this.timec >= 0)
		{
			UITools.SetUILabel(base.transform.Find("close/time"), KindUtil.getTime(this.timec));
			this.timec--;
		}
		else
		{
			if (BubaiShenhuaPanel.instance.gameObject.activeSelf)
			{
				Dictionary dictionary = new Dictionary();
				dictionary["type"] = QyBuBaiType.Open;
				global::PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", dictionary);
			}
			base.CancelInvoke("UpdateTimeC");
		}
	}

	/// <summary>
	/// Same countdown as UpdateTimeC for the open state, writing to open/time and re-requesting
	/// with QyBuBaiType.Open once the count passes below zero.
	/// </summary>
	private void UpdateTimeO()
	{
		if (this.timeo >= 0)
		{
			UITools.SetUILabel(base.transform.Find("open/time"), KindUtil.getTime(this.timeo));
			this.timeo--;
		}
		else
		{
			if (BubaiShenhuaPanel.instance.gameObject.activeSelf)
			{
				Dictionary dictionary = new Dictionary();
				dictionary["type"] = QyBuBaiType.Open;
				global::PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", dictionary);
			}
			base.CancelInvoke("UpdateTimeO");
		}
	}

	private void ShowPaihang()
	{
		Dictionary dictionary = new Dictionary();
		dictionary["type"] = QyBuBaiType.PaiHangBang;
		global::PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", dictionary);
	}

	/// <summary>
	/// Only BtnTiaozhan checks the bag: with fewer than 5 of item 11000004 it shows a localized
	/// message and sends nothing, while ButtonContuine always sends the BossScene request.
	/// </summary>
	private void Enterboss(GameObject obj)
	{
		if (KindUtil.GetBagGoodsNum(11000004) < 5 && obj.name == "BtnTiaozhan")
		{
			SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().BubaiShenhuaPanel_shaoyuwu));
			return;
		}
		Dictionary dictionary = new Dictionary();
		dictionary["type"] = QyBuBaiType.BossScene;
		global::PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", dictionary);
	}

	/// <summary>
	/// Sends SC_GET_GOODS with the argument 6 and switches on the loading indicator.
	/// </summary>
	private void DuiHuan()
	{
		NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_GOODS, 6);
		Loading.Instance.isLoading(true);
	}
}
