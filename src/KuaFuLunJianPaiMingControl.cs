/*
 * Builds and drives one page of a ranking list. InitAndData takes a dictionary whose "data" entry
 * is the page VO, deletes the rows left from the previous page, creates one row per entry from the
 * "UI/element/LunJianitem" prefab and wires each row's two buttons back to this object. The click
 * handlers put a request type and arguments into a Dictionary and send it as a
 * "GET_KUAFU_LUNJIAN_INFO" notification through NetFacade. The paging handlers read pageNo and
 * pageTotal from the stored data, so InitAndData must run before any of them.
 */
using System;
using System.Collections.Generic;
using game.facade.net;
using game.util;
using UnityEngine;

public class KuaFuLunJianPaiMingControl : GUIControl
{
	/// <summary>
	/// Stores the singleton and records the Panel's starting local position and clip range, which
	/// InitAndData writes back after each rebuild so every page opens at the original scroll
	/// offset.
	/// </summary>
	private void Awake()
	{
		KuaFuLunJianPaiMingControl.instance = this;
		this.pos = base.transform.Find("Panel").GetComponent<UIPanel>().transform.localPosition;
		this.clip = base.transform.Find("Panel").GetComponent<UIPanel>().clipRange;
	}

	public static KuaFuLunJianPaiMingControl Instance
	{
		get
		{
			return KuaFuLunJianPaiMingControl.instance;
		}
	}

	protected override void InitData()
	{
	}

	public override void UpdateData(params object[] v)
	{
	}

	public void InitAndData(Dictionary d)
	{
		// Deletes rows named LunJianitem0, LunJianitem1 and so on, stopping at the first missing
		// index; this works because rows are named by their list index further down.
		int i = 0;
		while (true)
		{
			Transform transform = base.transform.FindChild("Panel/UIGrid/LunJianitem" + i);
			if (transform == null)
			{
				break;
			}
			NGUITools.Destroy(transform.gameObject);
			i++;
		}
		this.data = (KuaFuLunJianPaiMingVO)d["data"];
		// selfPaiMing is zero-based, so a value of 0 is shown as 1.
		UITools.SetUILabel(base.transform.FindChild("LabelPaiMing"), FountController.instance.getInfo(FountController.instance.ningdepaiming) + "：" + (this.data.selfPaiMing + 1));
		List<KuaFuPaiMingInfo> list = this.data.list;
		GameObject original = (GameObject)Resources.Load("UI/element/LunJianitem");
		for (int j = 0; j < list.Count; j++)
		{
			Transform transform2 = ((GameObject)UnityEngine.Object.Instantiate(original)).transform;
			BoxCollider component = transform2.GetComponent<BoxCollider>();
			transform2.parent = base.transform.FindChild("Panel/UIGrid");
			Vector3 localPosition = Vector3.zero;
			// Rows are stacked downward by the prefab collider height plus a fixed 5; with a
			// height of 60, row 2 sits at y = -(60 * 2 + 5) = -125.
			localPosition.y = -(component.size.y * (float)j + 5f);
			transform2.localPosition = localPosition;
			transform2.localScale = Vector3.one;
			transform2.name = "LunJianitem" + j;
			UITools.SetUILabel(transform2.FindChild("LabelNumber"), (list[j].index + 1).ToString());
			UITools.SetUILabel(transform2.FindChild("LabelName"), list[j].playerName);
			// The sign of lvlF picks the label text and sprite: zero shows an empty label, a
			// negative value shows its absolute value (for example -3 shows 3) after one NGUI
			// color tag, and a positive value shows unchanged after another tag.
			if (list[j].lvlF == 0)
			{
				UITools.SetUILabel(transform2.FindChild("LabelShuzi"), string.Empty);
				transform2.FindChild("Sprite (60)").GetComponent<UISprite>().spriteName = "58";
			}
			else if (list[j].lvlF < 0)
			{
				UITools.SetUILabel(transform2.FindChild("LabelShuzi"), "[21a500]" + Mathf.Abs(list[j].lvlF));
				transform2.FindChild("Sprite (60)").GetComponent<UISprite>().spriteName = "59";
			}
			else
			{
				UITools.SetUILabel(transform2.FindChild("LabelShuzi"), "[ff0000]" + list[j].lvlF);
				transform2.FindChild("Sprite (60)").GetComponent<UISprite>().spriteName = "60";
			}
			UITools.SetUILabel(transform2.FindChild("LabelVIP"), "[fef500]VIP" + list[j].vipLvl);
			transform2.FindChild("LabelLevel").gameObject.SetActive(false);
			transform2.FindChild("Progress Bar").gameObject.SetActive(false);
			transform2.FindChild("Server").gameObject.SetActive(true);
			// ServerList is indexed by serverid, so KuaFuLunJianControl.Instance must already
			// exist when a page is built.
			UITools.SetUILabel(transform2.FindChild("Server"), KuaFuLunJianControl.Instance.ServerList[list[j].serverid]);
			// A GUIItem on each button carries the click payload: onlyId for ButtonDetailed and
			// the whole entry for ButtonFind. The handlers read it back from the clicked object.
			UIButtonMessage uibuttonMessage = transform2.FindChild("ButtonDetailed").gameObject.AddComponent<UIButtonMessage>();
			GUIItem guiitem = transform2.FindChild("ButtonDetailed").gameObject.AddComponent<GUIItem>();
			guiitem.GameProperty = list[j].onlyId;
			uibuttonMessage.functionName = "clickZhanBao";
			uibuttonMessage.trigger = UIButtonMessage.Trigger.OnClick;
			uibuttonMessage.includeChildren = true;
			uibuttonMessage.target = base.gameObject;
			uibuttonMessage = transform2.FindChild("ButtonFind").gameObject.AddComponent<UIButtonMessage>();
			guiitem = transform2.FindChild("ButtonFind").gameObject.AddComponent<GUIItem>();
			guiitem.GameProperty = list[j];
			uibuttonMessage.functionName = "clickViewXiangQing";
			uibuttonMessage.trigger = UIButtonMessage.Trigger.OnClick;
			uibuttonMessage.includeChildren = true;
			uibuttonMessage.target = base.gameObject;
		}
		// Shows the page as "pageNo/pageTotal", for example "3/10".
		UITools.SetUILabel(base.transform.FindChild("LabelPage"), string.Concat(new object[]
		{
			this.data.pageNo,
			"/",
			this.data.pageTotal
		}));
		UIPanel component2 = base.transform.Find("Panel").GetComponent<UIPanel>();
		component2.transform.localPosition = this.pos;
		component2.clipRange = this.clip;
	}

	/// <summary>
	/// Sends a ViewXiangQing request identified by the entry's onlyId, serverid and roleId.
	/// </summary>
	private void clickViewXiangQing(GameObject gameObj)
	{
		GUIItem component = gameObj.GetComponent<GUIItem>();
		KuaFuPaiMingInfo kuaFuPaiMingInfo = (KuaFuPaiMingInfo)component.GameProperty;
		Dictionary dictionary = new Dictionary();
		dictionary["type"] = KuaFuLunJianType.ViewXiangQing;
		dictionary["id1"] = kuaFuPaiMingInfo.onlyId;
		dictionary["id2"] = kuaFuPaiMingInfo.serverid;
		dictionary["id3"] = kuaFuPaiMingInfo.roleId;
		NetFacade.GetInstance().SendNotification("GET_KUAFU_LUNJIAN_INFO", dictionary);
	}

	private void clickZhanBao(GameObject gameObj)
	{
		GUIItem component = gameObj.GetComponent<GUIItem>();
		// The cast is an unboxing, so the GameProperty set in InitAndData must hold a boxed int.
		int num = (int)component.GameProperty;
		// Records the request start time and sets isCheck in MainUICtroler's static fields before
		// the request goes out.
		MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;
		MainUICtroler.isCheck = true;
		Dictionary dictionary = new Dictionary();
		dictionary["type"] = KuaFuLunJianType.ZhanBao;
		dictionary["id"] = num;
		NetFacade.GetInstance().SendNotification("GET_KUAFU_LUNJIAN_INFO", dictionary);
	}

	/// <summary>
	/// ButtonDown asks for the next page while pageNo &lt; pageTotal. Any other button asks for the
	/// previous page while pageNo &gt; 1. At either end nothing is sent.
	/// </summary>
	private void onClickPage(GameObject gameObj)
	{
		if (gameObj.name == "ButtonDown")
		{
			if (this.data.pageNo < this.data.pageTotal)
			{
				Dictionary dictionary = new Dictionary();
				dictionary["type"] = KuaFuLunJianType.ViewPaiHangBang;
				dictionary["page"] = this.data.pageNo + 1;
				NetFacade.GetInstance().SendNotification("GET_KUAFU_LUNJIAN_INFO", dictionary);
			}
		}
		else if (this.data.pageNo > 1)
		{
			Dictionary dictionary2 = new Dictionary();
			dictionary2["type"] = KuaFuLunJianType.ViewPaiHangBang;
			dictionary2["page"] = this.data.pageNo - 1;
			NetFacade.GetInstance().SendNotification("GET_KUAFU_LUNJIAN_INFO", dictionary2);
		}
	}

	private void onClickGoto(GameObject gameObj)
	{
		int num = 0;
		// Typed text that is not an integer is ignored.
		if (!int.TryParse(base.transform.FindChild("ButtonLabel/Label").GetComponent<UILabel>().text, out num))
		{
			return;
		}
		// Clamps to 1..pageTotal in this order, so 15 with a total of 10 becomes 10. If pageTotal
		// is 0 the second check lifts the value to 1.
		if (num > this.data.pageTotal)
		{
			num = this.data.pageTotal;
		}
		if (num < 1)
		{
			num = 1;
		}
		// No request is sent for the page already shown.
		if (num != this.data.pageNo)
		{
			Dictionary dictionary = new Dictionary();
			dictionary["type"] = KuaFuLunJianType.ViewPaiHangBang;
			dictionary["page"] = num;
			NetFacade.GetInstance().SendNotification("GET_KUAFU_LUNJIAN_INFO", dictionary);
		}
	}

	private void CloseAll()
	{
		base.Close();
		// Closing also calls ShowTextureBG with false for this background texture.
		PublicBGCtroler.instance.ShowTextureBG("Icons/scene/29", false);
	}

	/// <summary>
	/// Captured in Awake and restored at the end of each InitAndData.
	/// </summary>
	private Vector3 pos;

	private Vector4 clip;

	private static KuaFuLunJianPaiMingControl instance;

	/// <summary>
	/// The last page received. The paging and goto handlers read pageNo and pageTotal from it.
	/// </summary>
	private KuaFuLunJianPaiMingVO data;
}
