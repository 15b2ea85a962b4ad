using System;
using System.Collections.Generic;
using game.facade.net;
using UnityEngine;

/// <summary>
/// Arena ranking list ("lunjianpaihangUI"), one page at a time: each row can replay the player's
/// last fight or show the player's disciples. The arena screen is hidden while it is open.
/// </summary>
public class LunJianPaiMingControl : GUIControl
{
	protected override void Awake()
	{
		LunJianPaiMingControl.instance = this;
		// The scroll view's start is kept, so every page starts at its top.
		this.pos = base.transform.Find("Panel").GetComponent<UIPanel>().transform.localPosition;
		this.clip = base.transform.Find("Panel").GetComponent<UIPanel>().clipRange;
		UIEventListener.Get(base.transform.Find("ButtonUp").gameObject).onClick = this.onClickPage;
		UIEventListener.Get(base.transform.Find("ButtonDown").gameObject).onClick = this.onClickPage;
		UIEventListener.Get(base.transform.Find("ButtonClose").gameObject).onClick = this.CloseAll;
	}

	public static LunJianPaiMingControl Instance
	{
		get
		{
			return LunJianPaiMingControl.instance;
		}
	}

	/// <summary>
	/// Asks for the first page; the page arrives as SET_PAIMING_DATA.
	/// </summary>
	protected override void InitData()
	{
		Loading.Instance.isLoading(true);
		NetFacade.GetInstance().SendNotification("GET_PAIMING_C", 1);
	}

	/// <summary>
	/// index is the player's zero-based rank, shown one-based.
	/// </summary>
	public void setSelfPaiMing(int index)
	{
		UITools.SetUILabel(base.transform.FindChild("LabelPaiMing"), FountController.instance.getInfo(FountController.instance.ningdepaiming) + "：" + (index + 1));
	}

	/// <summary>
	/// v[0] must be a LunJianPaiMingVO.
	/// </summary>
	public override void UpdateData(params object[] v)
	{
		Transform grid = base.transform.FindChild("Panel/UIGrid");
		for (int i = grid.childCount - 1; i >= 0; i--)
		{
			NGUITools.Destroy(grid.GetChild(i).gameObject);
		}
		this.data = (LunJianPaiMingVO)v[0];
		this.setSelfPaiMing(this.data.selfPaiMing);
		List<PaiMingInfo> list = this.data.list;
		GameObject original = (GameObject)Resources.Load("UI/element/LunJianitem");
		for (int j = 0; j < list.Count; j++)
		{
			Transform item = ((GameObject)UnityEngine.Object.Instantiate(original)).transform;
			item.parent = grid;
			item.localPosition = -Vector3.forward;
			item.localScale = Vector3.one;
			item.name = "LunJianitem" + j;
			UITools.SetUILabel(item.FindChild("LabelNumber"), (list[j].index + 1).ToString());
			UITools.SetUILabel(item.FindChild("LabelName"), list[j].playerName);
			UITools.SetUILabel(item.FindChild("LabelVIP"), "[fef500]VIP" + list[j].vipLvl);
			UITools.SetUILabel(item.FindChild("LabelLevel"), list[j].level + FountController.instance.getInfo(FountController.instance.Ji));
			item.FindChild("Progress Bar").GetComponent<UISlider>().sliderValue = list[j].expScale;
			// A zero lvlF shows no number, a fall shows in green and a rise in red.
			if (list[j].lvlF == 0)
			{
				UITools.SetUILabel(item.FindChild("LabelShuzi"), string.Empty);
				item.FindChild("Sprite (60)").GetComponent<UISprite>().spriteName = "58";
			}
			else if (list[j].lvlF < 0)
			{
				UITools.SetUILabel(item.FindChild("LabelShuzi"), "[21a500]" + Mathf.Abs(list[j].lvlF));
				item.FindChild("Sprite (60)").GetComponent<UISprite>().spriteName = "59";
			}
			else
			{
				UITools.SetUILabel(item.FindChild("LabelShuzi"), "[ff0000]" + list[j].lvlF);
				item.FindChild("Sprite (60)").GetComponent<UISprite>().spriteName = "60";
			}
			item.FindChild("ButtonDetailed").gameObject.AddComponent<GUIItem>().GameProperty = list[j].lastResultId;
			UIEventListener.Get(item.FindChild("ButtonDetailed").gameObject).onClick = this.clickZhanBao;
			item.FindChild("ButtonFind").gameObject.AddComponent<GUIItem>().GameProperty = list[j].roleId;
			UIEventListener.Get(item.FindChild("ButtonFind").gameObject).onClick = this.clickViewXiangQing;
		}
		grid.GetComponent<UIGrid>().Reposition();
		UITools.SetUILabel(base.transform.FindChild("LabelPage"), this.data.pageNo + "/" + this.data.pageTotal);
		UIPanel panel = base.transform.Find("Panel").GetComponent<UIPanel>();
		panel.transform.localPosition = this.pos;
		panel.clipRange = this.clip;
	}

	/// <summary>
	/// Shows the ranked player's disciples; the reply opens the disciple screen.
	/// </summary>
	private void clickViewXiangQing(GameObject gameObj)
	{
		Loading.Instance.isLoading(true);
		NetFacade.GetInstance().SendNotification("VIEW_XIANGQING_C", (int)gameObj.GetComponent<GUIItem>().GameProperty);
	}

	/// <summary>
	/// Replays the ranked player's last fight; the reply starts the battle.
	/// </summary>
	private void clickZhanBao(GameObject gameObj)
	{
		MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;
		MainUICtroler.isCheck = true;
		NetFacade.GetInstance().SendNotification("ZHANBAO_C", (int)gameObj.GetComponent<GUIItem>().GameProperty);
	}

	/// <summary>
	/// ButtonDown asks for the next page, any other button for the previous one; pageNo is
	/// one-based and nothing is sent past either end.
	/// </summary>
	private void onClickPage(GameObject gameObj)
	{
		if (this.data == null)
		{
			return;
		}
		if (gameObj.name == "ButtonDown")
		{
			if (this.data.pageNo < this.data.pageTotal)
			{
				Loading.Instance.isLoading(true);
				NetFacade.GetInstance().SendNotification("GET_PAIMING_C", this.data.pageNo + 1);
			}
		}
		else if (this.data.pageNo > 1)
		{
			Loading.Instance.isLoading(true);
			NetFacade.GetInstance().SendNotification("GET_PAIMING_C", this.data.pageNo - 1);
		}
	}

	/// <summary>
	/// Closing brings back the arena screen below, with its background.
	/// </summary>
	private void CloseAll(GameObject gameObj)
	{
		base.Close();
		PublicBGCtroler.instance.ShowTextureBG("Icons/scene/29", false);
	}

	private Vector3 pos;

	private Vector4 clip;

	private static LunJianPaiMingControl instance;

	private LunJianPaiMingVO data;
}
