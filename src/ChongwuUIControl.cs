/*
 * Lists every pet in the config table as clones of a template grid item, shows the chosen pet's
 * level, experience bar and attribute bonuses, and sends feed requests through the network facade.
 * InitAndData builds the grid from a dictionary whose "data" entry maps owned pet ids to their
 * state, selects the entry with the lowest unlock level and sorts the grid by unlock level.
 * ChangeRole and FeedReturn redraw the panel through ShowData, which reads the owned-pet map cwd
 * and the current selection nowSelect. Feed reads the pet id from nowSelect's name, so a selection
 * must exist before feeding.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game.facade;
using PureMVC.Patterns;
using game.util;
using game.model.vo.HeroPlayer;

public class ChongwuUIControl : GUIControl {

    /// <summary>
    /// The grid item currently shown in the panel; its name is the pet id parsed by Feed and
    /// ChangeRole.
    /// </summary>
    private GameObject nowSelect;
    /// <summary>
    /// Owned pets keyed by id, replaced whole in InitAndData and per entry in FeedReturn; an
    /// unlocked pet missing here leaves the item and panel as they were.
    /// </summary>
    private Dictionary<int, ChongWuVO> cwd = new Dictionary<int, ChongWuVO>();

    /// <summary>
    /// Assigned in Awake, so Instance is null until this component has awoken.
    /// </summary>
    static ChongwuUIControl instance;
    public static ChongwuUIControl Instance
    {
        get{return instance;}
    }

	private void Awake()
	{
		instance = this;
	}

	protected override void InitData () {
	}
	
	private void InitAndData(Dictionary d)
	{
		SchoolInfoVO heroInfo = KindUtil.GetHeroInfo();
		transform.Find("LabelNum1").GetComponent<UILabel>().text = heroInfo.money.ToString();
		transform.Find("LabelNum2").GetComponent<UILabel>().text = heroInfo.yuanBao.ToString();
		cwd = (Dictionary<int, ChongWuVO>)d["data"];
		Transform grid = gameObject.transform.Find("Select/UIGrid");
		GameObject Item = grid.Find("Item").gameObject;
		// The template is detached before cloning so it is not counted as a grid child by the
		// lowest-level search below, since Destroy only takes effect at the end of the frame.
		Item.transform.parent = null;
		foreach(ChongWuData chongWuData in ChongWuConfigData.getSelf().dataDic.Values)
		{
			GameObject tmp = (GameObject)Instantiate(Item);
			// The clone's name carries the pet id; every later lookup parses it back with
			// Convert.ToInt32.
			tmp.name = chongWuData.id.ToString();
			tmp.transform.parent = grid;
			tmp.transform.localPosition = -Vector3.forward;
			tmp.transform.localScale = Vector3.one;
			UIButtonMessage message = tmp.AddComponent<UIButtonMessage>();
			message.target = gameObject;
			// On release the button calls ChangeRole on this object.
			message.functionName = "ChangeRole";
			message.trigger = UIButtonMessage.Trigger.OnRelease;
		}
		Destroy(Item);
		//初始化放大（解锁等阶较低的）
		int minLevel = int.MaxValue;
		ChongWuData tmpData = null;
		// Strict less-than keeps the first child among equal unlock levels, e.g. levels 5, 3, 3
		// select the second child.
		for(int i = 0; i < grid.childCount; i ++)
		{
			ChongWuData chongWuData = ChongWuConfigData.getSelf().dataDic[Convert.ToInt32(grid.GetChild(i).name)];
			if(chongWuData.unlocklv < minLevel) 
			{
				minLevel = chongWuData.unlocklv;
				nowSelect = grid.GetChild(i).gameObject;
				tmpData = chongWuData;
			}
		}
		ShowData(tmpData, nowSelect);

		//排序
		UIGrid uiGrid = grid.GetComponent<UIGrid>();
		// The grid is re-laid out in ascending unlock level through sort.
		uiGrid.sortByCustom = new UIGrid.SortByCustom(this.sort); 
		uiGrid.repositionNow = true;
	}

	//根据数据初始化一只鸡
	private void ShowData(ChongWuData chongwuData, GameObject Item)
	{
		SchoolInfoVO heroInfo = KindUtil.GetHeroInfo();
		Transform panelTransform = gameObject.transform.Find("Panel");
		// Three cases: team level below the unlock level shows the lock, an owned pet shows its
		// state, and any other pet changes nothing.
		if(heroInfo.campLv < chongwuData.unlocklv)
		{
			Item.transform.Find("Sprite (35)").GetComponent<UISprite>().spriteName = "lock";		
			Item.transform.Find("Sprite (35)").GetComponent<UISprite>().MakePixelPerfect();
			Item.transform.Find("bg").gameObject.SetActive(false);
			
			UITools.SetUILabel(panelTransform.Find("tips"), FountController.GetSelf().getInfo(FountController.GetSelf().ChongwuUIControl_duiwudengji) + chongwuData.unlocklv + FountController.GetSelf().getInfo(FountController.GetSelf().ChongwuUIControl_jikaifang));
			// A locked pet shows zero progress toward the level-1 experience threshold.
			UITools.SetUILabel(panelTransform.Find("exp"), "0/" + chongwuData.attwithlv[1].exp);
			panelTransform.Find("bar").GetComponent<UISlider>().sliderValue = 0;
			panelTransform.Find("current/lock").gameObject.SetActive(true);
			panelTransform.Find("current/unlock").gameObject.SetActive(false);
			//属性加成
			panelTransform.Find("next/lock").gameObject.SetActive(true);
			panelTransform.Find("next/unlock").gameObject.SetActive(false);
			panelTransform.Find("feed").gameObject.SetActive(false);
		}
		else if(cwd.ContainsKey(chongwuData.id))
		{
			ChongWuVO chongWuVO = cwd[chongwuData.id];
			string icon = chongwuData.attwithlv[chongWuVO.lv].icon;
			Item.transform.Find("Sprite (35)").GetComponent<UISprite>().spriteName = icon;
			Item.transform.Find("Sprite (35)").GetComponent<UISprite>().MakePixelPerfect();
			Item.transform.Find("bg").gameObject.SetActive(true);
			Item.transform.Find("bg").GetComponent<UISprite>().spriteName = icon + "_bg";
			Item.transform.Find("bg").GetComponent<UISprite>().MakePixelPerfect();
			//名称
			UITools.SetUILabel(panelTransform.Find("tips"), chongwuData.name + " LV" + chongWuVO.lv);
			//经验
			if(chongwuData.attwithlv[chongWuVO.lv].exp != -1)
			{
				//经验条
				UITools.SetUILabel(panelTransform.Find("exp") , chongWuVO.currentExp + "/" + chongwuData.attwithlv[chongWuVO.lv].exp);
				// A threshold of -1 marks the last level; otherwise the float casts avoid integer
				// division, so 30 of 120 gives 0.25 instead of 0.
				panelTransform.Find("bar").GetComponent<UISlider>().sliderValue = (float)chongWuVO.currentExp / (float)chongwuData.attwithlv[chongWuVO.lv].exp;
				panelTransform.Find("feed").gameObject.SetActive(true);
				UIButtonMessage message = panelTransform.Find("feed").GetComponent<UIButtonMessage>();
				message.target = gameObject;
				message.functionName = "ShowNumberTips";
			}
			else
			{
				//经验条
				UITools.SetUILabel(panelTransform.Find("exp") , FountController.GetSelf().getInfo(FountController.GetSelf().ChongwuUIControl_gaichongwu));
				// At the last level the bar is full and feeding is hidden.
				panelTransform.Find("bar").GetComponent<UISlider>().sliderValue = 1;
				panelTransform.Find("feed").gameObject.SetActive(false);
			}
			panelTransform.Find("current/lock").gameObject.SetActive(false);
			panelTransform.Find("current/unlock").gameObject.SetActive(true);
			SetAttribute(panelTransform.Find("current/unlock"), chongwuData.attwithlv[chongWuVO.lv].attribute);
			//属性加成
			panelTransform.Find("next/lock").gameObject.SetActive(false);
			panelTransform.Find("next/unlock").gameObject.SetActive(true);
			// At the last level the next column repeats the current attributes.
			if(chongwuData.attwithlv.ContainsKey(chongWuVO.lv + 1))
			{
				SetAttribute(panelTransform.Find("next/unlock"), chongwuData.attwithlv[chongWuVO.lv + 1].attribute);
			}
			else
			{
				SetAttribute(panelTransform.Find("next/unlock"), chongwuData.attwithlv[chongWuVO.lv].attribute);
			}
		}
	}
	private void Helper()
	{
		// Hides this panel while help is open and shows it again when help closes.
		SetUpUIControler.showHelper(1015,delegate() {
			gameObject.SetActive(false);  
		}, delegate() {
			gameObject.SetActive(true);  
		});
	}
	//属性加成
	private void SetAttribute(Transform trans, string[] attribute)
	{
		// All five slots are hidden first so slots left from a pet with more attributes don't stay
		// visible.
		for(int i = 0; i < 5; i ++)
		{
			trans.Find((i + 1).ToString()).gameObject.SetActive(false);
		}
		for(int i = 0; i < attribute.Length; i ++)
		{
			// Each entry has the form "key:value"; the key selects the display name and whether
			// the value is a percentage.
			ShuXingJianSuoData data = ShuXingJianSuoConfigData.getSelf().getShuXingKeyData(attribute[i].Split(':')[0]);
			trans.Find((i + 1).ToString()).gameObject.SetActive(true);
			if(data.isPer)
			{
				// Percent values are scaled by 100, e.g. "0.05" shows as +5%; the bracketed hex is
				// an NGUI color tag.
				UITools.SetUILabel(trans.Find((i + 1).ToString() + "/Label"),data.show + "[238e23]+" + Convert.ToSingle(attribute[i].Split(':')[1]) * 100 + "%") ;
			}
			else
			{
				UITools.SetUILabel(trans.Find((i + 1).ToString() + "/Label"), data.show + "[238e23]+" + attribute[i].Split(':')[1]);
			}
		}
	}

	private void ShowNumberTips()
	{
		Transform transform = gameObject.transform.Find("NumberTips");
		transform.gameObject.SetActive(true);
		NumberTips numberTips = transform.GetComponent<NumberTips>();
		// The picker reports the chosen count to Feed, which sends the same item id.
		numberTips.init(11000027, Feed);
	}	

	private void Feed(int num)
	{
		Dictionary data = new Dictionary ();
		data ["chongwuID"] = Convert.ToInt32(nowSelect.name);
		data ["daojuID"] = 11000027;
		data ["daojuNum"] = num;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification ("FEED_CHONGWU", data);
	}

	private void ChangeRole(GameObject obj)
	{
		//二次
		UICenterOnChild uiCenterOnChild = transform.Find("Select/UIGrid").GetComponent<UICenterOnChild>();
		// The clicked object is ignored; the centered child decides the selection, and an
		// unchanged selection skips the redraw.
		if(nowSelect == uiCenterOnChild.centeredObject) return;
		nowSelect = uiCenterOnChild.centeredObject;
		int id = Convert.ToInt32(nowSelect.name);
		ChongWuData chongwuData = ChongWuConfigData.getSelf().dataDic[id];
		ShowData(chongwuData, nowSelect);
	}

	//自定义排序
	private List<Transform> sort(ref List<Transform> tranforms)
	{
		// Sorts in place by unlock level; List.Sort is not stable, so equal levels may swap.
		tranforms.Sort(SortBylevel);
		return tranforms;
	}

	private int SortBylevel(Transform a, Transform b)
	{
		ChongWuData awaitingMountAData = ChongWuConfigData.getSelf().dataDic[Convert.ToInt32(a.name)];
		ChongWuData awaitingMountBData = ChongWuConfigData.getSelf().dataDic[Convert.ToInt32(b.name)];
		return awaitingMountAData.unlocklv.CompareTo(awaitingMountBData.unlocklv);
	}

	public void FeedReturn(ChongWuVO vo)
	{
		ChongWuData chongWuData = ChongWuConfigData.getSelf().dataDic[vo.id];
		if (vo.lv > cwd[vo.id].lv)
			SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().ChongwuUIControl_weiyangchenggong) + chongWuData.name + FountController.GetSelf().getInfo(FountController.GetSelf().ChongwuUIControl_chenggongzhi) + vo.lv + FountController.GetSelf().getInfo(FountController.GetSelf().ChongwuUIControl_ji));
		else
			SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().ChongwuUIControl_weiyangchenggong) + chongWuData.name + FountController.GetSelf().getInfo(FountController.GetSelf().ChongwuUIControl_huodele) + (vo.currentExp - cwd[vo.id].currentExp) + FountController.GetSelf().getInfo(FountController.GetSelf().ChongwuUIControl_dianchengzhangzhi));
		cwd[vo.id] = vo;
		ShowData(chongWuData, nowSelect);
	}

	public override void UpdateData (params object[] v)
	{
	}
}
