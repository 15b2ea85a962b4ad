using System;
using System.Collections.Generic;
using game.facade;
using game.util;
using UnityEngine;

/// <summary>
/// The boss fight screen of the world-boss event (UI/BubaiBattleUI), opened when the player enters
/// the boss. It shows the boss and its HP, the player's damage, the cheer and relive buttons from
/// the server's button state, the ranking and a log of other players' hits. The boss comes from
/// BubaiShenhuaPanel.Instance, so that panel must have been set up first.
/// </summary>
public class BubaiShenhuaUI : MonoBehaviour
{
	private static BubaiShenhuaUI instance;

	public static BubaiShenhuaUI Instance
	{
		get
		{
			return BubaiShenhuaUI.instance;
		}
	}

	/// <summary>
	/// Set when the player attacks. The state push that follows reaches the screen one second late
	/// (QiYuControl clears the flag), after the battle has taken the screen over.
	/// </summary>
	public bool delay;

	/// <summary>
	/// The cheer last asked for: 1 for one cheer, 2 for ten. The reply's message depends on it.
	/// </summary>
	public int type;

	/// <summary>
	/// The player's total damage to this boss; BattleManager sets it from the battle reply.
	/// </summary>
	public int shanghai;

	private QyStateChanged state;

	private int reliveTime;

	/// <summary>
	/// Lines of other players' hits, newest last, at most maxOthers.
	/// </summary>
	private List<string> others = new List<string>();

	private const int maxOthers = 5;

	/// <summary>
	/// d is the enter-boss reply: d["shanghai"] the damage so far and d["data"] the button state.
	/// </summary>
	public void InitAndData(Dictionary d)
	{
		BubaiShenhuaUI.instance = this;
		this.shanghai = (int)d["shanghai"];
		QyBuBaiInfo info = BubaiShenhuaPanel.Instance.info;
		GuaiWuData guaiWuData = GuaiWuConfigData.getSelf().getGuaiWuData(info.BossID);
		UITools.SetUILabel(base.transform.Find("name"), guaiWuData.name);
		UITools.SetUITexture(base.transform.Find("show"), "role/" + guaiWuData.showId + "/" + guaiWuData.showId + "_shenti");
		this.UpdateHp(info.nowHp);
		this.SetButton("BtnGongji", "Attack");
		this.SetButton("BtnGuwu", "GuWu");
		this.SetButton("BtnJixian", "JiXianGuWu");
		this.SetButton("BtnFuhuo", "ChongSheng");
		this.SetButton("ButtonClose", "Close");
		this.ClearOthers();
		this.UpdateData(d);
		// The ranking comes back through UpdatePaiming; the server pushes it again after fights.
		this.Send(QyBuBaiType.GetPaihang, null);
	}

	/// <summary>
	/// d["data"] is the button state: gongjiBtn is the seconds until the next attack (0 when the
	/// player may attack), guwuBtn and jixianguwuBtn are above 0 while that cheer can be bought,
	/// yuanbaoUsed is the price of reliving at once.
	/// </summary>
	public void UpdateData(Dictionary d)
	{
		this.state = (QyStateChanged)d["data"];
		UITools.SetUILabel(base.transform.Find("shengwang"), FountController.GetSelf().getInfo(FountController.GetSelf().BubaiShenhuaUI_jingjishengwang) + this.state.shengwangAdded);
		UITools.SetUILabel(base.transform.Find("cishu"), this.state.AttackTimes.ToString());
		UITools.SetUILabel(base.transform.Find("yuanbao"), this.state.yuanbaoUsed.ToString());
		base.transform.Find("BtnGuwu").GetComponent<UIButton>().isEnabled = this.state.guwuBtn > 0;
		base.transform.Find("BtnJixian").GetComponent<UIButton>().isEnabled = this.state.jixianguwuBtn > 0;
		this.reliveTime = this.state.gongjiBtn;
		base.CancelInvoke("UpdateRelive");
		this.UpdateRelive();
		if (this.reliveTime >= 0)
		{
			base.InvokeRepeating("UpdateRelive", 1f, 1f);
		}
	}

	/// <summary>
	/// d["data"] is the ranking; rows 1 to 10 are listed and the player's own row gives its rank.
	/// </summary>
	public void UpdatePaiming(Dictionary d)
	{
		List<QyBubaiPaihang> lst = (List<QyBubaiPaihang>)d["data"];
		Transform grid = base.transform.Find("DragPanel/UIGrid");
		while (grid.childCount > 0)
		{
			UnityEngine.Object.DestroyImmediate(grid.GetChild(0).gameObject);
		}
		UITools.SetUILabel(base.transform.Find("paiming"), string.Empty);
		for (int i = 0; i < lst.Count; i++)
		{
			if (lst[i].index >= 1 && lst[i].index <= 10)
			{
				Transform slot = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/element/BubaiSlot"))).transform;
				slot.parent = grid;
				slot.localPosition = Vector3.zero;
				slot.localRotation = Quaternion.identity;
				slot.localScale = Vector3.one;
				UITools.SetUILabel(slot.Find("index"), lst[i].index.ToString());
				UITools.SetUILabel(slot.Find("name"), lst[i].name);
				// attackhpbi is in hundredths of a percent, as on the result screen.
				UITools.SetUILabel(slot.Find("shanghai"), lst[i].attackhp + "(" + (Convert.ToDouble(lst[i].attackhpbi) / 100.0).ToString("0.00") + "%)");
				UITools.SetUILabel(slot.Find("num"), lst[i].getYuanshen.ToString());
			}
			if (lst[i].name == KindUtil.GetHeroInfo().campName && lst[i].index != -1)
			{
				UITools.SetUILabel(base.transform.Find("paiming"), lst[i].index.ToString());
			}
		}
		grid.GetComponent<UIGrid>().Reposition();
	}

	/// <summary>
	/// d["data"] is another player's hit: it joins the log and the boss's HP follows it.
	/// </summary>
	public void othersfight(Dictionary d)
	{
		QyBuBaiZhanDou zhanDou = (QyBuBaiZhanDou)d["data"];
		this.others.Add(zhanDou.roleName + " -" + zhanDou.attackHp);
		if (this.others.Count > maxOthers)
		{
			this.others.RemoveAt(0);
		}
		UITools.SetUILabel(base.transform.Find("others"), string.Join("\n", this.others.ToArray()));
		this.UpdateHp(zhanDou.nowHp);
	}

	/// <summary>
	/// Starts the screen afresh after the player's own fight: the earlier log goes, and the damage
	/// line shows shanghai.
	/// </summary>
	public void ClearOthers()
	{
		this.others.Clear();
		UITools.SetUILabel(base.transform.Find("others"), string.Empty);
		UITools.SetUILabel(base.transform.Find("shanghai"), FountController.GetSelf().getInfo(FountController.GetSelf().BubaiShenhuaUI_niduiboss) + this.shanghai + FountController.GetSelf().getInfo(FountController.GetSelf().BubaiShenhuaUI_deshanghai));
	}

	private void UpdateHp(long nowHp)
	{
		QyBuBaiInfo info = BubaiShenhuaPanel.Instance.info;
		info.nowHp = nowHp;
		UITools.SetUILabel(base.transform.Find("xueliang"), info.nowHp + "/" + info.maxHp);
		base.transform.Find("Progress Bar").GetComponent<UISlider>().sliderValue = Convert.ToSingle(info.nowHp) / Convert.ToSingle(info.maxHp);
	}

	private void SetButton(string path, string functionName)
	{
		UIButtonMessage component = base.transform.Find(path).GetComponent<UIButtonMessage>();
		component.target = base.gameObject;
		component.functionName = functionName;
	}

	/// <summary>
	/// Counts the relive wait down once a second. While it runs, the attack button is off and the
	/// relive button shows; at 0 the player may attack again.
	/// </summary>
	private void UpdateRelive()
	{
		bool waiting = this.reliveTime > 0;
		base.transform.Find("BtnGongji").GetComponent<UIButton>().isEnabled = !waiting;
		base.transform.Find("BtnFuhuo").gameObject.SetActive(waiting);
		if (waiting)
		{
			UITools.SetUILabel(base.transform.Find("fuhuo"), FountController.GetSelf().getInfo(FountController.GetSelf().BubaiShenhuaUI_waitRelive) + this.reliveTime + FountController.GetSelf().getInfo(FountController.GetSelf().BubaiShenhuaUI_second));
		}
		else
		{
			UITools.SetUILabel(base.transform.Find("fuhuo"), string.Empty);
			base.CancelInvoke("UpdateRelive");
		}
		this.reliveTime--;
	}

	private void Attack()
	{
		this.delay = true;
		this.Send(QyBuBaiType.Attack, null);
	}

	private void GuWu()
	{
		this.type = 1;
		this.Send(QyBuBaiType.GuWu, 1);
	}

	private void JiXianGuWu()
	{
		this.type = 2;
		this.Send(QyBuBaiType.GuWu, 10);
	}

	/// <summary>
	/// Reliving at once costs yuanbaoUsed ingots.
	/// </summary>
	private void ChongSheng()
	{
		if (KindUtil.GetHeroInfo().yuanBao < this.state.yuanbaoUsed)
		{
			SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().BubaiShenhuaUI_yuanbaobuzu));
			return;
		}
		this.Send(QyBuBaiType.Chongsheng, null);
	}

	/// <summary>
	/// Leaves the fight; the event panel behind asks for fresh boss info.
	/// </summary>
	private void Close()
	{
		base.CancelInvoke("UpdateRelive");
		GUIManage.Instance.CloseRequestUI(base.gameObject);
		this.Send(QyBuBaiType.Open, null);
	}

	private void Send(QyBuBaiType qyType, object data)
	{
		Dictionary dictionary = new Dictionary();
		dictionary["type"] = qyType;
		if (data != null)
		{
			dictionary["data"] = data;
		}
		global::PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", dictionary);
	}
}
