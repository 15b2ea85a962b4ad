/*
 * Shows a paged leaderboard with five categories chosen by tab. Every data request goes out as
 * GETPAIHANG_DATA on NetFacade with the current PaiHangType and a 1-based page number. UpdateData
 * takes a PaiHangBangVO as its first argument and rebuilds the rows, the own-rank label and the
 * page label from it. Paging and the go-to box read pageNo and pageTotal from the data stored by
 * UpdateData, so they need it to have run at least once. Row buttons request a role's details
 * through YONGCHUANG_PAIHANG_GETHERO.
 */
using System;
using System.Collections.Generic;
using game.facade;
using game.facade.net;
using game.util;
using PureMVC.Interfaces;
using UnityEngine;

public class PaihangbangControl : GUIControl
{
	/// <summary>
	/// Local position and clip range of the scroll panel as laid out in the prefab, captured in
	/// Awake so each UpdateData can put the list back at its starting scroll position.
	/// </summary>
	private Vector3 pos;

	private Vector4 clip;

	private static PaihangbangControl instance;

	private PaiHangBangVO data;

	/// <summary>
	/// Category currently shown; it is sent with every request and selects the per-row layout in
	/// UpdateData.
	/// </summary>
	private PaiHangType current;

	public static PaihangbangControl Instance
	{
		get
		{
			return PaihangbangControl.instance;
		}
	}

	private void Awake()
	{
		PaihangbangControl.instance = this;
		UIPanel component = base.transform.Find("Panel").GetComponent<UIPanel>();
		this.pos = component.transform.localPosition;
		this.clip = component.clipRange;
	}

	protected override void InitData()
	{
		// Opening the screen always starts on the level tab and its first page.
		base.transform.Find("Tab/level").GetComponent<UICheckbox>().StartsChechedUI(true);
		this.current = PaiHangType.dengji;
		Dictionary dictionary = new Dictionary();
		dictionary["type"] = this.current;
		dictionary["page"] = 1;
		NetFacade.GetInstance().SendNotification("GETPAIHANG_DATA", dictionary);
	}

	public override void UpdateData(params object[] v)
	{
		// Rows are named paihangbangItem0, 1, 2 and so on when created, so old rows are found and
		// destroyed by walking that sequence until a name is missing.
		int num = 0;
		while (base.transform.FindChild("Panel/UIGrid/paihangbangItem" + num) != null)
		{
			NGUITools.Destroy(base.transform.FindChild("Panel/UIGrid/paihangbangItem" + num).gameObject);
			num++;
		}
		this.data = (PaiHangBangVO)((object)v[0]);
		// selfPaiMing is zero-based with -1 for not ranked: 0 is shown as rank 1, and -1 shows the
		// not-ranked text.
		if (this.data.selfPaiMing != -1)
		{
			UITools.SetUILabel(base.transform.FindChild("LabelPaiMing"), FountController.instance.getInfo(FountController.instance.ningdepaiming) + ":" + (this.data.selfPaiMing + 1));
		}
		else
		{
			UITools.SetUILabel(base.transform.FindChild("LabelPaiMing"), FountController.instance.getInfo(FountController.instance.weijinrupaiming));
		}
		List<PaiHangBangInfo> list = this.data.list;
		GameObject gameObject = (GameObject)Resources.Load("UI/element/paihangbangItem");
		for (num = 0; num < list.Count; num++)
		{
			GameObject gameObject2 = (GameObject)UnityEngine.Object.Instantiate(gameObject);
			Transform transform = gameObject2.transform;
			transform.parent = base.transform.FindChild("Panel/UIGrid");
			transform.localPosition = -Vector3.forward;
			transform.localScale = Vector3.one;
			transform.name = "paihangbangItem" + num;
			// Row indices are zero-based too, so index 0 is displayed as 1.
			UITools.SetUILabel(transform.FindChild("LabelNumber"), (list[num].index + 1).ToString());
			UITools.SetUILabel(transform.FindChild("LabelName"), list[num].playerName);
			// lvlF picks the change marker: 0 shows no number, a negative value shows its absolute
			// value (e.g. -3 as 3), and a positive value is shown as is, each case with its own
			// color tag and sprite.
			if (list[num].lvlF == 0)
			{
				UITools.SetUILabel(transform.FindChild("LabelShuzi"), string.Empty);
				transform.FindChild("Sprite (60)").GetComponent<UISprite>().spriteName = "58";
			}
			else if (list[num].lvlF < 0)
			{
				UITools.SetUILabel(transform.FindChild("LabelShuzi"), "[21a500]" + Mathf.Abs(list[num].lvlF));
				transform.FindChild("Sprite (60)").GetComponent<UISprite>().spriteName = "59";
			}
			else
			{
				UITools.SetUILabel(transform.FindChild("LabelShuzi"), "[ff0000]" + list[num].lvlF);
				transform.FindChild("Sprite (60)").GetComponent<UISprite>().spriteName = "60";
			}
			// The same level field is shown per category: with the level suffix text for dengji
			// and chongwu, prefixed by VIP for vip, as a bare number with the yuanbao icon for
			// shenjia, and as a bare number for jingmai.
			switch (this.current)
			{
			case PaiHangType.dengji:
				transform.Find("LabelVIP").gameObject.SetActive(false);
				transform.Find("Label").gameObject.SetActive(true);
				transform.Find("yuanbao").gameObject.SetActive(false);
				UITools.SetUILabel(transform.Find("Label"), this.data.list[num].level + FountController.instance.getInfo(FountController.instance.Ji));
				break;
			case PaiHangType.vip:
				transform.Find("LabelVIP").gameObject.SetActive(true);
				transform.Find("Label").gameObject.SetActive(false);
				transform.Find("yuanbao").gameObject.SetActive(false);
				UITools.SetUILabel(transform.Find("LabelVIP"), "[fef500]VIP" + this.data.list[num].level);
				break;
			case PaiHangType.shenjia:
				transform.Find("LabelVIP").gameObject.SetActive(false);
				transform.Find("Label").gameObject.SetActive(true);
				transform.Find("yuanbao").gameObject.SetActive(true);
				UITools.SetUILabel(transform.Find("Label"), this.data.list[num].level + string.Empty);
				break;
			case PaiHangType.chongwu:
				transform.FindChild("ButtonFind").gameObject.SetActive(false);
				transform.Find("LabelVIP").gameObject.SetActive(false);
				transform.Find("Label").gameObject.SetActive(true);
				transform.Find("yuanbao").gameObject.SetActive(false);
				UITools.SetUILabel(transform.Find("Label"), this.data.list[num].level + FountController.instance.getInfo(FountController.instance.Ji));
				break;
			case PaiHangType.jingmai:
				transform.Find("LabelVIP").gameObject.SetActive(false);
				transform.Find("Label").gameObject.SetActive(true);
				transform.Find("yuanbao").gameObject.SetActive(false);
				UITools.SetUILabel(transform.Find("Label"), this.data.list[num].level + string.Empty);
				break;
			}
			// The role id is stored on a GUIItem on the button so clickViewXiangQing can read it
			// back from the clicked object.
			UIButtonMessage uIButtonMessage = transform.FindChild("ButtonFind").gameObject.AddComponent<UIButtonMessage>();
			GUIItem gUIItem = transform.FindChild("ButtonFind").gameObject.AddComponent<GUIItem>();
			gUIItem.GameProperty = list[num].roleId;
			uIButtonMessage.functionName = "clickViewXiangQing";
			uIButtonMessage.trigger = UIButtonMessage.Trigger.OnClick;
			uIButtonMessage.includeChildren = true;
			uIButtonMessage.target = base.gameObject;
		}
		// Restoring the saved panel position and clip, then asking the grid to reposition, lays
		// the new rows out from the top.
		UITools.SetUILabel(base.transform.FindChild("LabelPage"), this.data.pageNo + "/" + this.data.pageTotal);
		UIPanel component = base.transform.Find("Panel").GetComponent<UIPanel>();
		component.transform.localPosition = this.pos;
		component.clipRange = this.clip;
		base.transform.FindChild("Panel/UIGrid").GetComponent<UIGrid>().repositionNow = true;
	}

	private void clickViewXiangQing(GameObject gameObj)
	{
		GUIItem component = gameObj.GetComponent<GUIItem>();
		Dictionary dictionary = new Dictionary();
		dictionary["index"] = (int)component.GameProperty;
		global::PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("YONGCHUANG_PAIHANG_GETHERO", dictionary);
		Loading.Instance.isLoading(true);
	}

	/// <summary>
	/// ButtonDown moves one page forward unless on the last page; any other button moves one page
	/// back unless on page 1; at either limit nothing is sent.
	/// </summary>
	private void onClickPage(GameObject gameObj)
	{
		if (gameObj.name == "ButtonDown")
		{
			if (this.data.pageNo < this.data.pageTotal)
			{
				Dictionary dictionary = new Dictionary();
				dictionary["type"] = this.current;
				dictionary["page"] = this.data.pageNo + 1;
				NetFacade.GetInstance().SendNotification("GETPAIHANG_DATA", dictionary);
			}
		}
		else if (this.data.pageNo > 1)
		{
			Dictionary dictionary2 = new Dictionary();
			dictionary2["type"] = this.current;
			dictionary2["page"] = this.data.pageNo - 1;
			NetFacade.GetInstance().SendNotification("GETPAIHANG_DATA", dictionary2);
		}
	}

	/// <summary>
	/// A name matching no tab leaves current unchanged but still re-requests page 1 of that
	/// category.
	/// </summary>
	private void ChangeUI(GameObject gameObj)
	{
		string name = gameObj.name;
		switch (name)
		{
		case "level":
			this.current = PaiHangType.dengji;
			break;
		case "vip":
			this.current = PaiHangType.vip;
			break;
		case "shenjia":
			this.current = PaiHangType.shenjia;
			break;
		case "chongwu":
			this.current = PaiHangType.chongwu;
			break;
		case "jingmai":
			this.current = PaiHangType.jingmai;
			break;
		}
		Dictionary dictionary = new Dictionary();
		dictionary["type"] = this.current;
		dictionary["page"] = 1;
		NetFacade.GetInstance().SendNotification("GETPAIHANG_DATA", dictionary);
	}

	/// <summary>
	/// The typed page is clamped to 1..pageTotal, e.g. 12 with 7 pages becomes 7 and 0 becomes 1;
	/// non-numeric text is ignored, and nothing is sent when the result equals the current page.
	/// </summary>
	private void onClickGoto(GameObject gameObj)
	{
		int num = 0;
		if (!int.TryParse(base.transform.FindChild("ButtonLabel/Label").GetComponent<UILabel>().text, out num))
		{
			return;
		}
		if (num > this.data.pageTotal)
		{
			num = this.data.pageTotal;
		}
		if (num < 1)
		{
			num = 1;
		}
		if (num != this.data.pageNo)
		{
			Dictionary dictionary = new Dictionary();
			dictionary["type"] = this.current;
			dictionary["page"] = num;
			NetFacade.GetInstance().SendNotification("GETPAIHANG_DATA", dictionary);
		}
	}
}
