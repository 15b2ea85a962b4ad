/*
 * Fills the post-fight result screen from the QyBuBaiEnd passed under "data": kill status, boss
 * name, damage and its share, rewards, and a ranking list built from prefab slots. The boss name
 * is looked up through BubaiShenhuaPanel.Instance.info, so that panel's InitData must have run
 * first. Closing the screen sends a QyBuBaiType.Open request on QIYU_BUBAI through the network
 * facade.
 */
using System;
using System.Collections.Generic;
using game.facade;
using game.util;
using UnityEngine;

public class BubaiResultUI : MonoBehaviour
{
	private static BubaiResultUI instance;

	public static BubaiResultUI Instance
	{
		get
		{
			return BubaiResultUI.instance;
		}
	}

	public void InitAndData(Dictionary d)
	{
		BubaiResultUI.instance = this;
		QyBuBaiEnd qyBuBaiEnd = (QyBuBaiEnd)d["data"];
		UIEventListener.Get(base.transform.Find("ButtonClose").gameObject).onClick = go => this.Close();
		// When the boss was not killed, LabelY is set to a localized text and the "double" node is
		// hidden; a kill leaves both as laid out in the prefab.
		if (!qyBuBaiEnd.isKilled)
		{
			UITools.SetUILabel(base.transform.Find("LabelY"), FountController.GetSelf().getInfo(FountController.GetSelf().BubaiResultUI_weibeijisha));
			base.transform.Find("double").gameObject.SetActive(false);
		}
		GuaiWuData guaiWuData = GuaiWuConfigData.getSelf().getGuaiWuData(BubaiShenhuaPanel.Instance.info.BossID);
		UITools.SetUILabel(base.transform.Find("name"), guaiWuData.name);
		UITools.SetUILabel(base.transform.Find("shanghai"), qyBuBaiEnd.damage.ToString());
		// attackhpbi is kept in hundredths of a percent: 1234 becomes 12.34 and is shown as
		// "12.34%".
		UITools.SetUILabel(base.transform.Find("shanghaibi"), (Convert.ToDouble(qyBuBaiEnd.attackhpbi) / 100.0).ToString("0.00") + "%");
		UITools.SetUILabel(base.transform.Find("Slot1/num"), "x" + qyBuBaiEnd.Yuanshen);
		UITools.SetUILabel(base.transform.Find("Slot2/num"), string.Concat(new object[]
		{
			"x",
			qyBuBaiEnd.shengwang,
			"+",
			qyBuBaiEnd.Addshengwang
		}));
		List<QyBubaiPaihang> paihanglist = qyBuBaiEnd.paihanglist;
		Transform transform = base.transform.Find("DragPanel/UIGrid");
		for (int i = 0; i < paihanglist.Count; i++)
		{
			// Only entries ranked 1 to 10 get a spawned BubaiSlot row; index -1 marks a separate
			// entry shown in the fixed Last node, and any other index gets no row.
			if (paihanglist[i].index >= 1 && paihanglist[i].index <= 10)
			{
				Transform transform2 = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/element/BubaiSlot"))).transform;
				transform2.parent = transform;
				transform2.localPosition = Vector3.zero;
				transform2.localRotation = Quaternion.identity;
				transform2.localScale = Vector3.one;
				UITools.SetUILabel(transform2.Find("index"), paihanglist[i].index.ToString());
				UITools.SetUILabel(transform2.Find("name"), paihanglist[i].name.ToString());
				UITools.SetUILabel(transform2.Find("shanghai"), string.Concat(new object[]
				{
					paihanglist[i].attackhp,
					"(",
					(Convert.ToDouble(paihanglist[i].attackhpbi) / 100.0).ToString("0.00"),
					"%)"
				}));
				UITools.SetUILabel(transform2.Find("num"), paihanglist[i].getYuanshen.ToString());
			}
			else if (paihanglist[i].index == -1)
			{
				base.transform.Find("Last").gameObject.SetActive(true);
				UITools.SetUILabel(base.transform.Find("Last/name"), paihanglist[i].name);
				UITools.SetUILabel(base.transform.Find("Last/num"), paihanglist[i].getYuanshen.ToString());
			}
			// When an entry's name equals the hero's campName and it is not the -1 entry, the
			// own-rank labels are shown with that index and wupaiming is hidden.
			if (paihanglist[i].name == KindUtil.GetHeroInfo().campName && paihanglist[i].index != -1)
			{
				base.transform.Find("LabelX").gameObject.SetActive(true);
				base.transform.Find("paiming").gameObject.SetActive(true);
				base.transform.Find("wupaiming").gameObject.SetActive(false);
				UITools.SetUILabel(base.transform.Find("paiming"), paihanglist[i].index.ToString());
			}
		}
	}

	private void Close()
	{
		GUIManage.Instance.CloseRequestUI(base.gameObject);
		Dictionary dictionary = new Dictionary();
		dictionary["type"] = QyBuBaiType.Open;
		global::PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", dictionary);
	}
}
