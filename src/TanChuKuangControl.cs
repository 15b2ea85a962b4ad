/*
 * Queues dialog requests and shows them one at a time. Show and SetShow append a type/data pair to
 * allPanel. ShowPanel takes the oldest pair and dispatches on its TanChuKuangType to a builder,
 * which instantiates a prefab into the single field item; ShowPanel then moves that dialog under
 * this object and activates it. Builders wire buttons through UIButtonMessage, either to handler
 * methods on this object by name or to a target and function name supplied in the request data.
 * Close destroys item and calls ShowPanel again, so queued requests appear in order as each one is
 * dismissed.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using game.model.vo.HeroPlayer;
using com.game.common.config.configData;
using game.model.vo.goods;
using game.facade;
using game.facade.data;
using game.model.vo.guanQia;
using game.model.proxy;
using game.log;
using System.Linq;
using System;
using game.util;
using com.game.common.game.model.vo.equip;

/// <summary>
/// Every builder assumes the named child paths exist in its prefab. Transform.Find returns null for
/// a missing path, so a renamed prefab child surfaces as a NullReferenceException inside the
/// builder. Handlers such as Close, qiangduo or FanPai are reached only through functionName
/// strings, so renaming one breaks its buttons silently.
/// </summary>
public class TanChuKuangControl : MonoBehaviour {
	/// <summary>
	/// Set in Awake. Instance returns null until this component has awoken, and a later Awake on
	/// another copy replaces it.
	/// </summary>
	private static TanChuKuangControl gsc;
	//----------------------
	private Transform item;
	/// <summary>
	/// FIFO of pending requests. Each is a Dictionary with "key" holding the TanChuKuangType and
	/// "value" the caller's data, which may be null. ShowPanel removes entry 0 before building it,
	/// so a request is consumed even if its builder throws.
	/// </summary>
	private List<Dictionary> allPanel = new List<Dictionary>();
	/// <summary>
	/// Guards FanPai so that only the first card click of a flip dialog sends a request. LveDuoInfo
	/// sets it back to false each time it builds a win dialog.
	/// </summary>
	private bool isLock = false;
	private static System.Action ts;

	public static TanChuKuangControl Instance {
		get{ return gsc; }
	}
	/// <summary>
	/// Registers this component as Instance; code that reads Instance before this runs gets null.
	/// </summary>
	void Awake(){
		gsc = this;
	}


	/// <summary>
	/// Starts display only when this object is inactive, meaning no dialog is up. Otherwise the
	/// request waits until Close calls ShowPanel. Example: two Show calls in a row display the
	/// first dialog at once, and the second appears when the first is closed.
	/// </summary>
	public void Show(TanChuKuangType type, Dictionary data = null)
	{
		Dictionary msg = new Dictionary ();
		msg ["key"] = type;
		msg ["value"] = data;
		allPanel.Add (msg);
		
		if (gameObject.activeSelf == false) {
			ShowPanel ();
		}
	}

	/// <summary>
	/// Enqueues like Show but never starts display. The request stays queued until something calls
	/// ShowPanel, such as Close on the current dialog.
	/// </summary>
	public void SetShow(TanChuKuangType type, Dictionary data)
	{
		Dictionary msg = new Dictionary ();
		msg ["key"] = type;
		msg ["value"] = data;
		allPanel.Add (msg);
	}
	
	/// <summary>
	/// Pops the oldest request and builds it. Loading's isLoading flag is set for the duration of
	/// the build and cleared at the end, or straight away when the queue is empty.
	/// </summary>
	public void ShowPanel(){
		Loading.Instance.isLoading (true);

		// Empty queue: clear the flag and leave the active state as it is. When reached from
		// Close, the object has already been hidden.
		if (allPanel.Count <= 0) {
			Loading.Instance.isLoading(false);
			return;
		}
		// Each msg is a fresh Dictionary, so removal by value takes exactly the head entry.
		Dictionary msg = allPanel [0];
		allPanel.Remove (msg);
		
		// Activated before dispatch, so the object is active while the builder runs even if it is
		// hidden again below.
		gameObject.SetActive(true);
		TanChuKuangType type = (TanChuKuangType)msg ["key"];
		Dictionary data = (Dictionary)msg ["value"];
		// Each case builds into item. A type with no case leaves item unchanged. That is null
		// after Close, so the object is hidden again. The same happens when YongChuang finds no
		// addAttr entries.
		switch (type) {
			case TanChuKuangType.TiLiBuZu :
				GetTiLiBuZu(data);
			break;
			case TanChuKuangType.CiShuBuZu :
				GetCiShu(data);
				break;
			case TanChuKuangType.YuanQiBuZu :
				GetYuanQiBuZu(data);
				break;
			case TanChuKuangType.XiTongTiShi :
				XiTongTiShi(data);
				break;
			case TanChuKuangType.YongChuangAddAttr:
				YongChuang(data);
			break;
			case TanChuKuangType.YongChuangAward :
				YongChuangAward(data);
				break;
			case TanChuKuangType.TiaoZhan :
				GetTiaoZhanBuZu(data);
				break;
			case TanChuKuangType.DiZiInfo :
				DiZiInfo(data);
				break;
			case TanChuKuangType.QianDaoInfo :
				QianDao(data);
				break;
			case TanChuKuangType.VipLevelUp :
				VipLevelUp(data);
				break;
			case TanChuKuangType.LveDuoInfo :
				LveDuoInfo(data);
				break;
			case TanChuKuangType.SellEquip :
				SellEquip(data);
				break;
			case TanChuKuangType.ChangeName :
				ChangeName(data);
				break;
			case TanChuKuangType.RefreshXiaohuoban :
				RefreshXiaohuoban(data);
				break;
			case TanChuKuangType.PaiHangBang :
				GetPaihangbang(data);
				break;
			case TanChuKuangType.GuanQiaTiliBuzu :
				GuanqiaTiliBuzu(data);
				break;
			case TanChuKuangType.BubaiPaihang :
				GetBubaiPaihang(data);
			break;
			case TanChuKuangType.JunTuanTips :
				ShowJunTuanTips(data);
			break;
		}

		// item is non-null only when a builder created a dialog, because Close clears it. Builders
		// first parent it to GUIManage. Here it moves under this object, is placed at z -100 and
		// scaled to one, which also undoes the zero scale some builders set.
		if (item != null) {
			item.transform.parent = this.transform;
			item.transform.localPosition = new Vector3 (0, 0, -100);
			item.transform.localScale = Vector3.one;
			// A 2000 by 2000 collider on the dialog root, so touches over a wide area around the
			// visible panel hit the dialog.
			item.gameObject.AddComponent<BoxCollider>().size = new Vector3(2000, 2000, 1);
			
			gameObject.SetActive(true);
			DebugForGame.Log("显示 tan chu kuang ======>>>"+gameObject.name);
		} else {
			// Nothing was built, so the object is hidden again and a later Show can start display.
			gameObject.SetActive(false);
		}

		Loading.Instance.isLoading (false);

	}
	
	// 显示军团提示
	private void ShowJunTuanTips(Dictionary data)
	{
		// The prefab holds two panels, SelectTips and CreateJuntuanTips, whose buttons already
		// carry UIButtonMessage components, so they are fetched rather than added. Join, the
		// switch to the create panel and the final create button go to JoinJunTuan,
		// ShowCreateJunTuan and Create on this object. The request data is not read.
		item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/JuntuanTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		
		UIButtonMessage selectClose = item.Find("SelectTips/ButtonClose").GetComponent<UIButtonMessage>();
		selectClose.target = gameObject;
		selectClose.functionName = "Close";
		
		UIButtonMessage join = item.Find("SelectTips/ButtonJoin").GetComponent<UIButtonMessage>();
		join.target = gameObject;
		join.functionName = "JoinJunTuan";
		
		UIButtonMessage create = item.Find("SelectTips/ButtonCreate").GetComponent<UIButtonMessage>();
		create.target = gameObject;
		create.functionName = "ShowCreateJunTuan";
		
		UIButtonMessage createClose = item.Find("CreateJuntuanTips/ButtonClose").GetComponent<UIButtonMessage>();
		createClose.target = gameObject;
		createClose.functionName = "Close";
		
		UIButtonMessage createJuntuan = item.Find("CreateJuntuanTips/ButtonCreate").GetComponent<UIButtonMessage>();
		createJuntuan.target = gameObject;
		createJuntuan.functionName = "Create";
	}
	
	private void GetBubaiPaihang(Dictionary data)
	{
		// Entries whose index is not -1 each get a BubaiSlot row in list order. An entry with
		// index -1 fills the separate Last area instead; if several have -1, the last one wins.
		List<QyBubaiPaihang> lst = (List<QyBubaiPaihang>) data["data"];
		
		item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/BubaiPaihangTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		// Zero scale during the build; ShowPanel sets it to one after reparenting.
		item.localScale = Vector3.zero;
		
		Transform grid = item.Find("DragPanel/UIGrid");
		for(int i = 0; i < lst.Count; i++)
		{
			if(lst[i].index != -1)
			{
				Transform slot = ((GameObject)GameObject.Instantiate(Resources.Load("UI/element/BubaiSlot"))).transform;
				slot.parent = grid;
				slot.localPosition = Vector3.zero;
				slot.localRotation = Quaternion.identity;
				slot.localScale = Vector3.one;
				UITools.SetUILabel(slot.Find("index"), lst[i].index.ToString());
				UITools.SetUILabel(slot.Find("name"), lst[i].name.ToString());
				// The ratio field is divided by 100 and shown with two decimals. Example: attackhp
				// 5000 and attackhpbi 1234 read "5000(12.34%)".
				UITools.SetUILabel(slot.Find("shanghai"), lst[i].attackhp+"("+(Convert.ToDouble(lst[i].attackhpbi)/100).ToString("0.00")+"%)");
				UITools.SetUILabel(slot.Find("num"), lst[i].getYuanshen.ToString());
			}
			else
			{
				item.Find("Last").gameObject.SetActive(true);
				UITools.SetUILabel(item.Find("Last/name"), lst[i].name);
				UITools.SetUILabel(item.Find("Last/num"), lst[i].getYuanshen.ToString());
			}
		}
		
		UIButtonMessage close = item.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		close.target = gameObject;
		close.functionName = "Close";
	}
	
	//排名榜
	private void GetPaihangbang(Dictionary data)
	{
		// Needs data["data"] as a PaihangbangInfo and data["type"] as a QyGiftType. The type
		// selects the title, the hint and the threshold wording. Any other type leaves the
		// prefab's title labels as they are and writes no edu text.
		PaihangbangInfo info = (PaihangbangInfo)data["data"];
		item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/PaihangbangTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		
		QyGiftType type = (QyGiftType)data["type"];
		
		if(type == QyGiftType.GetPaiHangBang)
		{
			UITools.SetUILabel(item.Find("Label1"), FountController.GetSelf().getInfo(FountController.instance.TanChuKuangControl_chongzhihuodongTitle));
			UITools.SetUILabel(item.Find("Label2"), FountController.GetSelf().getInfo(FountController.instance.TanChuKuangControl_chongzhihuodongtishi));
		}
		else if(type == QyGiftType.GetPaiHangBangXiaoFei)
		{
			UITools.SetUILabel(item.Find("Label1"), FountController.GetSelf().getInfo(FountController.instance.TanChuKuangControl_xiaofeihuodongTitle));
			UITools.SetUILabel(item.Find("Label2"), FountController.GetSelf().getInfo(FountController.instance.TanChuKuangControl_xiaofehuodongtishi));
		}
		
		Transform grid = item.Find("Panel/UIGrid");
		// index walks the ranked players in playerInfo separately from the tier i. It advances
		// only when a player is placed, so a player who misses one tier's gold threshold is tried
		// again on the next tier. Example: tiers needing 5000 and 2000 with a first player at 3000
		// leave tier 1 empty and put that player in tier 2.
		int index = 1;
		// AwardInfo is read with keys 1 through Count, so it must hold entries under exactly those
		// keys.
		for(int i = 1; i <= info.AwardInfo.Count; i++)
		{
			Transform slot = ((GameObject)GameObject.Instantiate(Resources.Load("UI/element/paihangAwardItem"))).transform;
			slot.parent = grid;
			slot.localPosition = Vector3.zero;
			slot.localRotation = Quaternion.identity;
			slot.localScale = Vector3.one;

			// A tier with gold above 0 shows its threshold; otherwise the edu label is hidden.
			if(info.AwardInfo[i].gold > 0)
			{
				if(type == QyGiftType.GetPaiHangBang)
				{
					UITools.SetUILabel(slot.Find("edu"), FountController.instance.getInfo(FountController.instance.xuchongzhida)+info.AwardInfo[i].gold+FountController.instance.getInfo(FountController.instance.JinBi));
				}
				else if(type == QyGiftType.GetPaiHangBangXiaoFei)
				{
					UITools.SetUILabel(slot.Find("edu"), FountController.instance.getInfo(FountController.instance.xuxiaofeida)+info.AwardInfo[i].gold+FountController.instance.getInfo(FountController.instance.JinBi));
				}
			}
			else
			{
				slot.Find("edu").gameObject.SetActive(false);
			}
			
			UITools.SetUILabel(slot.Find("index"), i.ToString());
			UITools.SetUILabel(slot.Find("tip"), FountController.instance.getInfo(FountController.instance.di)+UITools.GetBigInt(i)+FountController.instance.getInfo(FountController.instance.mingwupinjiangli));
			
			// The reward goods' effect1 lists items as id_count pairs joined by ';'. Example:
			// "501_3;502_1" fills slot0 with id 501 times 3 and slot1 with id 502 times 1. Each
			// pair needs both parts, and the prefab needs a slotN child for every pair.
			GoodsData g = GoodsConfigData.getSelf().getGoodsData(info.AwardInfo[i].giftId);
			string[] pairs = g.effect1.Split(';');
			for(int j = 0; j < pairs.Length; j++)
			{
				string[] pair = pairs[j].Split('_');
				string id = pair[0];
				string count = pair[1];
				
				Transform slotsopt = slot.Find("slot"+j);
				UITools.setSoltHelper(slotsopt, slotsopt.FindChild("name"), slotsopt.FindChild("Sprite (MPXX0039)"), UITools.GetQuality1, slotsopt.FindChild("Texture"), slotsopt.FindChild("num"), Convert.ToInt32(count), Convert.ToInt32(id), slotsopt.FindChild ("hunpo"));

				// Each item slot gets its own data dictionary, whose id and number ShowTips reads
				// when the slot is clicked.
				UIButtonMessage btn = slotsopt.gameObject.AddComponent<UIButtonMessage>();
				btn.target = gameObject;
				btn.functionName = "ShowTips";
				Dictionary d = new Dictionary();
				d["id"] = Convert.ToInt32(id);
				d["number"] = Convert.ToInt32(count);
				btn.data = d;
			}
			
			// ContainsKey keeps tiers past the last ranked player from throwing. Those tiers, and
			// any tier whose threshold the current player misses, show the Label placeholder
			// instead of player info.
			if(info.playerInfo.ContainsKey(index) && info.playerInfo[index].countMoney >= info.AwardInfo[i].gold)
			{
				UITools.SetUILabel(slot.Find("info/money"), info.playerInfo[index].countMoney.ToString()+FountController.instance.getInfo(FountController.instance.JinBi));
				UITools.SetUILabel(slot.Find("info/name"), info.playerInfo[index].name);
				UITools.SetUILabel(slot.Find("info/VIP"), "VIP"+info.playerInfo[index].vipLevel.ToString());
				index++;
			}
			else
			{
				slot.Find("info").gameObject.SetActive(false);
				slot.Find("Label").gameObject.SetActive(true);
			}
		}
		UIButtonMessage close = item.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		close.target = gameObject;
		close.functionName = "Close";
	}
	
	/// <summary>
	/// Reached from the award slot buttons built in GetPaihangbang. Both values are boxed ints
	/// written there, so the casts hold.
	/// </summary>
	private void ShowTips(Dictionary data)
	{
		int id = (int)data["id"];
		int number = (int)data["number"];
		
		UITools.showTips(id, number);
	}
	
	private void RefreshXiaohuoban(Dictionary data)
	{
		// Shows data["name"] and sends the confirm click to data["target"] under
		// data["functionName"]. The confirm button here does not call Close.
		item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/NiZhuanTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.zero;

		UITools.SetUILabel(item.Find ("Name"), data["name"].ToString());

		UIButtonMessage close = item.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		close.target = gameObject;
		close.functionName = "Close";
		
		UIButtonMessage refresh = item.Find("ButtonConfirm").gameObject.AddComponent<UIButtonMessage>();
		refresh.target = (GameObject)data["target"];
		refresh.functionName = data["functionName"].ToString();
	}
	
	private void ChangeName(Dictionary data)
	{
		// Confirm goes to changeName with the request's own data dictionary, which changeName
		// later fills with the entered name. The random button is hidden, and the input is
		// prefilled from MingZiConfigData.
		item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/TipsChangeName"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.zero;
		
		UIButtonMessage confirm = item.Find("ButtonConfirm").gameObject.AddComponent<UIButtonMessage>();
		confirm.target = gameObject;
		confirm.functionName = "changeName";
		confirm.data = data;

		UIButtonMessage close = item.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		close.target = gameObject;
		close.functionName = "Close";
		
		UIButtonMessage random = item.Find("ButtonRandom").gameObject.AddComponent<UIButtonMessage>(); //随机
		random.gameObject.SetActive(false);
		
		UIInput name = item.transform.Find("Input").GetComponent<UIInput>();
		name.text = MingZiConfigData.getSelf ().getName ();
	}
	
	private void SellEquip(Dictionary data)
	{		
		// Needs data["equipId"] boxed as int and data["onlyId"] boxed as long. An unboxing cast
		// throws if the boxed type differs, for example an int stored for onlyId. onlyId selects
		// the owned item in the player's equipList, which supplies its level.
		EquipData ed = EquipConfigData.getSelf().getEquipData((int)data["equipId"]);
		SchoolInfoVO vo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
		EquipVO2 equipVO = vo.equipList[(long)data["onlyId"]];

		item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/sellEquipTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		
		item.Find("Name").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.quedingchushou)+ed.name +FountController.instance.getInfo(FountController.instance.makehuode);
		// The yinliang label shows GetShenJia(shenJia, lv, 1) multiplied by 10; a result of 35
		// reads 350.
		item.Find("yinliang").GetComponent<UILabel>().text = (UITools.GetShenJia(ed.shenJia, equipVO.lv, 1) * 10).ToString();
		item.Find("shengxingshi").GetComponent<UILabel>().text = ed.DuiHuanXingShu.ToString();

		UIButtonMessage close = item.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		close.target = gameObject;
		close.functionName = "Close";
		
		// Confirm passes the same data to ChuShou, which forwards it unchanged.
		UIButtonMessage confirm = item.Find("ButtonConfirm").gameObject.AddComponent<UIButtonMessage>();
		confirm.target = gameObject;
		confirm.data = data;
		confirm.functionName = "ChuShou";
	}
	
	private void LveDuoInfo(Dictionary data)
	{
		// data["isWin"] picks between two dialogs. The loss dialog offers again through qiangduo
		// with the same data, plus cancel and close. The win dialog is a flip-card choice.
		if(!(bool)data["isWin"])
		{
			item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/lveduoResultTips"))).transform;
			item.parent = GUIManage.Instance.transform;
			item.localPosition = Vector3.zero;
			item.localRotation = Quaternion.identity;
			item.localScale = Vector3.one;
			
			item.Find("LabelTitle").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.lveduoshibai);
			item.Find("Label").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.guabudizhong);

			item.transform.Find("ButtonReturn").gameObject.SetActive(false);
			item.transform.Find("ButtonAgain").gameObject.SetActive(true);
			item.transform.Find("ButtonCancel").gameObject.SetActive(true);
			
			UIButtonMessage cancel = item.transform.Find("ButtonCancel").gameObject.AddComponent<UIButtonMessage>();
			cancel.target = gameObject;
			cancel.functionName = "Close";
			
			UIButtonMessage again = item.transform.Find("ButtonAgain").gameObject.AddComponent<UIButtonMessage>();
			again.data = data;
			again.target = gameObject;
			again.functionName = "qiangduo";
			
			UIButtonMessage close = item.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
			close.target = gameObject;
			close.functionName = "Close";
		}
		else
		{
			// Each new flip dialog starts unlocked, so the first card click in FanPai goes
			// through.
			isLock = false;
			List<int> ids = (List<int>)data["fanpai"];
			
			item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/fanpaiziTips"))).transform;
			item.parent = GUIManage.Instance.transform;
			item.localPosition = Vector3.zero;
			item.localRotation = Quaternion.identity;
			item.localScale = Vector3.one;

			string name = string.Empty;
			int pinzhi = 0;
			string color = string.Empty;
			// The config table is chosen by the digit count of suipianID: 7 digits read
			// EquipConfigData, 4 read ZhenFaConfigData, 6 read JiNengConfigData. Example: 1234567
			// is looked up as equipment. Any other length leaves name empty and pinzhi 0.
			switch(data["suipianID"].ToString().Length)
			{
				case 7:
					EquipData ed = EquipConfigData.getSelf().getEquipData((int)data["suipianID"]);
					name = ed.name;
					pinzhi = ed.pinZhi;
					break;
				case 4:
					ZhenFaData zd = ZhenFaConfigData.getSelf().dataDic[(int)data["suipianID"]];
					name = zd.name;
					pinzhi = zd.pinZhi;
					break;
				case 6:
					JiNengData wd = JiNengConfigData.getSelf().getWuXueData((int)data["suipianID"]);
					name = wd.name;
					pinzhi = wd.pingZhi;
					break;
			}
			
			// pinzhi 1 to 4 each map to a colour code for the name tag; any other value leaves
			// color empty.
			switch(pinzhi)
			{
				case 1:
					color = "000000";
					break;
				case 2:
					color = "228833";
					break;
				case 3:
					color = "2e64dd";
					break;
				case 4:
					color = "a41cbb";
					break;
			}
			
			// type -1 uses the other heading and the "two" group, whose again button goes to
			// qiangduo with the same data. Any other type uses the "one" group's close. FanPai
			// makes the matching group visible after the flip animation.
			if((int)data["type"] != -1)
			{
				UITools.SetUILabel(item.Find("Label"), FountController.instance.getInfo(FountController.instance.chenggonglveduo)+"["+color+"]"+name+"[-]"+FountController.instance.getInfo(FountController.instance.suipianqingxuanzejiangli));
				
				UIButtonMessage close = item.Find("one/Button").GetComponent<UIButtonMessage>();
				close.target = gameObject;
				close.functionName = "Close";
			}
			else
			{
				UITools.SetUILabel(item.Find("Label"), FountController.instance.getInfo(FountController.instance.weichenggonglveduo)+"["+color+"]"+name+"[-]"+FountController.instance.getInfo(FountController.instance.suipianqingxuanzejiangli));
				
				UIButtonMessage again = item.Find("two/BtnAgain").GetComponent<UIButtonMessage>();
				again.data = data;
				again.target = gameObject;
				again.functionName = "qiangduo";
				
				UIButtonMessage close = item.Find("two/BtnContinue").GetComponent<UIButtonMessage>();
				close.target = gameObject;
				close.functionName = "Close";
			}
			
			// One slot per entry of ids, each wired to FanPai with its index and the type. The
			// count shown is 10 for id 13000001 and campLv times 100 for 13000002 (campLv 5 gives
			// 500); any other id shows 1. Each face (belvilix) is filled and then hidden until
			// FanPai reveals it.
			int canshu = 1;
			for(int i = 0; i < ids.Count; i++)
			{
				UIButtonMessage slot = item.Find("slot"+i).GetComponent<UIButtonMessage>();
				slot.target = gameObject;
				Dictionary dic = new Dictionary();
				dic["index"] = i;
				dic["type"] = (int)data["type"];
				slot.data = dic;
				slot.functionName = "FanPai";
				
				Transform t = item.transform.Find("slot"+i+"/belvilix");
				if(ids[i] == 13000001)
				{
					canshu = 10;
				}
				else if(ids[i] == 13000002)
				{
					canshu = KindUtil.GetHeroInfo().campLv * 100;
				}
				else
				{
					canshu = 1;
				}
				UITools.setSoltHelper(t, t.Find("Label"), t.Find("pinzhi"), UITools.GetQuality1,t.Find("show"),t.Find("num"), canshu, ids[i],t.Find ("hunpo"));
				t.gameObject.SetActive(false);
			}
		}
	}
	
	private void VipLevelUp(Dictionary data)
	{
		// Lists the des lines of the VipData entry for level 1, one VIPInfoItem per line. The
		// request data is not read. The ButtonVip button gets UIButtonLock and goes to gotoVip.
		item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/TipsVipUp"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		
		GameObject effect = (GameObject)Resources.Load("UI/element/VIPInfoItem");
		VipData vd = VipConfigData.getSelf().getVipData(1);
		for(int i=0; i< vd.des.Count; i++ )
		{
			Transform effectPrefab = ((GameObject)GameObject.Instantiate(effect)).transform;
			effectPrefab.parent = item.transform.FindChild("DraggablePanel/UIGrid");
			effectPrefab.localPosition = Vector3.zero;
			effectPrefab.localScale = Vector3.one;
			UITools.SetUILabel(effectPrefab.FindChild("Label1"), vd.des[i]);
		}
		
		UIButtonMessage close = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		close.target = gameObject;
		close.functionName = "Close";
		
		UIButtonMessage gotoVip = item.transform.Find("ButtonVip").gameObject.AddComponent<UIButtonMessage>();
		gotoVip.gameObject.AddComponent<UIButtonLock>();
		gotoVip.target = gameObject;
		gotoVip.functionName = "gotoVip";

		Debug_our.LogError (">>>>>>>>>>>GuideManager.NowIndex" + GuideManager.NowIndex);
		// After 0.2 s the isLoading flag is cleared and, if GuideManager.NowIndex is 33, the guide
		// is shown on the close button. The delegate captures close, so the dialog must still
		// exist when it runs.
		Loading.Instance.isLoading (true);
		DelayManager.instance.delayToFunction (0.2f, delegate() {
			Loading.Instance.isLoading (false);
			if (GuideManager.NowIndex == 33) {
				GuideManager.Instance.showGuide(33, close.gameObject, new Vector2(-286, -100), new Vector3(0,0,-100), false);
			}
		});
	}
	/// <summary>
	/// 获取签到详情窗体消息.
	/// </summary>
	/// <param name="data">Data.</param>
	private void QianDao(Dictionary data)
	{
		// Shows three random texts from QianDaoConfigData with three checkboxes whose clicks go to
		// data["target"] under data["functionName_c"]. The release button sends data to
		// data["functionName"] on the same target. Exactly three entries are indexed, so
		// GetRandomTexts(3) must return at least three.
		item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/TipsQiandaoRelease"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition =new Vector3(0f,0f,0f);
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		
		System.Collections.Generic.List<QianDaoConfig> datas = QianDaoConfigData.getSelf().GetRandomTexts(3);
		List<string> txtsList = new System.Collections.Generic.List<string>();
		for (int i=0, imax=datas.Count; i<imax; i++)
		{
			Debug_our.LogError(">>>"+i);
			// Texts longer than 17 characters are cut to 15 plus "..". A 20-character text becomes
			// 17 characters, while one of exactly 17 is kept whole.
			if(datas[i].Txt.Length > 17)
			{
				txtsList.Add(datas[i].Txt.Substring(0,15)+"..");
			}
			else
			{
				txtsList.Add(datas[i].Txt);
			}
		}
		item.Find("Label1").GetComponent<UILabel>().text = txtsList[0];
		item.Find("Label2").GetComponent<UILabel>().text = txtsList[1];
		item.Find("Label3").GetComponent<UILabel>().text = txtsList[2];
		
		// Each checkbox is renamed "Checkbox" plus its text's id, so the handler can tell the
		// choices apart by object name. After all three are wired, the target's functionName_c
		// handler is called once directly with the first checkbox, as if it had been clicked.
		UIButtonMessage btn1 = item.Find("Checkbox1").gameObject.AddComponent<UIButtonMessage>();
		btn1.gameObject.name = "Checkbox"+datas[0].id;
		btn1.target = (GameObject)data["target"];
		btn1.functionName = ""+data["functionName_c"];
		
		UIButtonMessage btn2 = item.Find("Checkbox2").gameObject.AddComponent<UIButtonMessage>();
		btn2.gameObject.name = "Checkbox"+datas[1].id;
		btn2.target = (GameObject)data["target"];
		btn2.functionName = ""+data["functionName_c"];
		
		UIButtonMessage btn3 = item.Find("Checkbox3").gameObject.AddComponent<UIButtonMessage>();
		btn3.gameObject.name = "Checkbox"+datas[2].id;
		btn3.target = (GameObject)data["target"];
		btn3.functionName = ""+data["functionName_c"];
		
		((GameObject)data["target"]).SendMessage(""+data["functionName_c"], btn1.gameObject);
		
		UIButtonMessage close = item.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		close.target = gameObject;
		close.functionName = "Close";
		
		
		UIButtonMessage btn = item.Find("ButtonRelease").gameObject.AddComponent<UIButtonMessage>();
		btn.gameObject.AddComponent<UIButtonLock>();
		btn.data = data;
		btn.target = (GameObject)data["target"];
		btn.functionName = ""+data["functionName"];
	}
	
	private void DiZiInfo(Dictionary data)
	{
		// data["hero"] must be a HeroPlayerInfoVO whose showId exists in DiZiCofigData.dataDic, or
		// the lookup throws KeyNotFoundException.
		HeroPlayerInfoVO vo = (HeroPlayerInfoVO)data["hero"];
		DiZiData dd = DiZiCofigData.getSelf().dataDic[vo.showId];
		item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/DiZiHuanRen/TipsHuanRen"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		
		UITools.SetUILabel3(item.transform.FindChild("LabelName"), dd.name, dd.quality);
		UITools.SetUITexture(item.transform.FindChild("TextureCharacter"), "role/"+dd.showId+"/"+dd.showId+"_shenti");
		item.transform.FindChild("Sprite (18)").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(dd.quality);
		UITools.SetUILabel(item.transform.FindChild("Label2"), vo.lv+"("+vo.breakLv+")");
		UITools.SetUILabel(item.transform.FindChild("Label3"), dd.des);
		
		UITools.SetUILabel(item.transform.FindChild("Label4"), dd.attrStr);
		
		// Each stat compares the current value with a level base of Def + (lv - 1) * Add, rounded.
		// Values above the base get the [238e23] tag, others [000000]. Example: Def 100, Add 12.5
		// and lv 5 give a base of 150, so qiXue 180 gets [238e23] and 150 does not.
		int baseValue = Mathf.RoundToInt(dd.qiXueDef+(vo.lv-1)*dd.qiXueAdd);
		UITools.SetUILabel(item.transform.FindChild("Label5"), (baseValue<vo.qiXue?"[238e23]":"[000000]") + vo.qiXue.ToString());
		baseValue = Mathf.RoundToInt(dd.wuGongDef+(vo.lv-1)*dd.wuGongAdd);
		UITools.SetUILabel(item.transform.FindChild("Label7"), (baseValue<vo.wuLi?"[238e23]":"[000000]") + vo.wuLi.ToString());
		baseValue = Mathf.RoundToInt(dd.neiLiDef+(vo.lv-1)*dd.neiLiAdd);
		UITools.SetUILabel(item.transform.FindChild("Label9"), (baseValue<vo.neiLi?"[238e23]":"[000000]") + vo.neiLi.ToString());
		baseValue = Mathf.RoundToInt(dd.shenFaDef+(vo.lv-1)*dd.shenFaAdd);
		UITools.SetUILabel(item.transform.FindChild("Label11"), (baseValue<vo.shenFa?"[238e23]":"[000000]") + vo.shenFa.ToString());
		baseValue = Mathf.RoundToInt(dd.fangYuDef+(vo.lv-1)*dd.fangYuAdd);
		UITools.SetUILabel(item.transform.FindChild("Label13"), (baseValue<vo.fangYu?"[238e23]":"[000000]") + vo.fangYu.ToString());
		
		// This group also appends the Plus value as a percentage. Example: mingZhong 300 with
		// mingZhongPlus 5 reads "300(+5%)" after the tag.
		baseValue = Mathf.RoundToInt(dd.mingZhongDef+(vo.lv-1)*dd.mingZhongAdd);
		UITools.SetUILabel(item.transform.FindChild("Label6"), (baseValue<vo.mingZhong?"[238e23]":"[000000]") + vo.mingZhong.ToString()+"(+"+vo.mingZhongPlus+"%)");
		baseValue = Mathf.RoundToInt(dd.shanBiDef+(vo.lv-1)*dd.shanBiAdd);
		UITools.SetUILabel(item.transform.FindChild("Label8"), (baseValue<vo.shanBi?"[238e23]":"[000000]") + vo.shanBi.ToString()+"(+"+vo.shanBiPlus+"%)");
		baseValue = Mathf.RoundToInt(dd.baoJiDef+(vo.lv-1)*dd.baoJiAdd);
		UITools.SetUILabel(item.transform.FindChild("Label10"), (baseValue<vo.baoJi?"[238e23]":"[000000]") + vo.baoJi.ToString()+"(+"+vo.baoJiPlus+"%)");
		baseValue = Mathf.RoundToInt(dd.kangBaoDef+(vo.lv-1)*dd.kangBaoAdd);
		UITools.SetUILabel(item.transform.FindChild("Label12"), (baseValue<vo.kangBao?"[238e23]":"[000000]") + vo.kangBao.ToString()+"(+"+vo.kangBaoPlus+"%)");
		baseValue = Mathf.RoundToInt(dd.huiXinDef+(vo.lv-1)*dd.huiXinAdd);
		UITools.SetUILabel(item.transform.FindChild("Label14"), (baseValue<vo.huiXin?"[238e23]":"[000000]") + vo.huiXin.ToString()+"(+"+vo.huiXinPlus+"%)");
		
		UIButtonMessage confirm = item.Find("ButtonConfirm").gameObject.AddComponent<UIButtonMessage>();
		confirm.target = gameObject;
		confirm.functionName = "Close";
		
		UIButtonMessage close = item.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		close.target = gameObject;
		close.functionName = "Close";
		
	}

	/// <summary>
	/// 拥创奖励
	/// </summary>
	/// <param name="data"></param>
	private void YongChuangAward(Dictionary data)
	{
		// data["sbi"] must be a StartBattleInfo. Label2 divides money by star, so star must be
		// non-zero.
		StartBattleInfo sbi=(StartBattleInfo)data["sbi"];
		YongChuangInfo info=KindUtil.GetHeroInfo().chuang;
		item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/TipsMojiaoAward"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		item.Find ("Label2").GetComponent<UILabel> ().text = "1x" + (sbi.money/sbi.star) + FountController.instance.getInfo(FountController.instance.yinliang);
		int rangeStart=0;
		int rangeEnd=0;

		// sum is nowGuanQian divided by ten, rounded down. When nowGuanQian is 1 the range is (sum
		// - 1) * 10 + 6 through sum * 10. Otherwise it is sum * 10 + 1 through sum * 10 + 5; for
		// example, nowGuanQian 23 gives sum 2 and "21-25".
		int sum = Convert.ToInt32(Math.Floor(info.nowGuanQian*0.1));
		if(info.nowGuanQian-1==0)
		{
			rangeStart = (sum - 1) * 10 + 6;
			rangeEnd = sum * 10;
		}
		else
		{
			rangeStart = sum * 10 + 1;
			rangeEnd = sum * 10 + 5;
		}
		
		item.Find ("Label3").GetComponent<UILabel> ().text = rangeStart+"-"+rangeEnd+FountController.instance.getInfo(FountController.instance.guandexingshu);
		item.Find ("Label4").GetComponent<UILabel> ().text = "" + sbi.star;

		GameObject slotPre=(GameObject)Resources.Load("UI/element/slotYCaward");
		Transform grid=item.Find("DraggablePanel/Child");
		// The collider flag is set on the loaded prefab asset itself, so every slot instantiated
		// from it afterwards, here and in later dialogs, inherits it. It is enabled for more than
		// three awards and disabled otherwise.
		if(sbi.award.Length>3)
		{
			slotPre.collider.enabled = true;
		}else{
			slotPre.collider.enabled = false;
		}

		// One or two awards move the grid to fixed offsets; three or more keep the prefab's
		// position.
		if(sbi.award.Length == 1)
		{
			grid.transform.localPosition=new Vector3(0,-30,-1);
		}
		else if(sbi.award.Length == 2)
		{
			grid.transform.localPosition=new Vector3(-70,-30,-1);
		}

		for(int i=1;i<=sbi.award.Length;i++){
			AwardItem award=sbi.award[i-1];
			GameObject gite=(GameObject)GameObject.Instantiate(slotPre);
			gite.transform.parent=grid;
			gite.transform.localPosition=Vector3.zero;
			gite.transform.localScale=Vector3.one;

			// setSoltHelper fills the name label first. That text is then read back and rewritten
			// with an [000000] tag and the count. For id 13000002 with a positive ewaiMoney the
			// extra is added in brackets, e.g. "x100(+20)".
			UITools.setSoltHelper(gite.transform, gite.transform.Find("name"), gite.transform.Find("Sprite (MPXX0039)"), KindUtil.getQualityTexture, gite.transform.Find("Texture"), gite.transform.Find("num"), award.num, award.id,gite.transform.Find ("hunpo"));
			string itemName=gite.transform.Find("name").GetComponent<UILabel>().text;
			if(award.id==13000002 && sbi.ewaiMoney>0)
			{
				gite.transform.Find("name").GetComponent<UILabel>().text="[000000]"+itemName+"x"+award.num+"(+"+sbi.ewaiMoney+")";
			}else{
				gite.transform.Find("name").GetComponent<UILabel>().text="[000000]"+itemName+"x"+award.num;
			}
			
		}
		UIButtonMessage closeBtn=item.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
		closeBtn.target=gameObject;
		closeBtn.functionName="Close";
		
	}
	
	private void YongChuang(Dictionary data)
	{
		// Builds only when addAttr has entries; otherwise item is untouched and ShowPanel hides
		// the object. A build expects at least three addAttr entries, each with "data" and "name".
		YongChuangInfo info=KindUtil.GetHeroInfo().chuang;
		if(info.addAttr!=null&&info.addAttr.Count>0)//第一次加属性，未选择属性
		{
			item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/TipsMojiaoAttribute"))).transform;
			item.parent = GUIManage.Instance.transform;
			item.localPosition = Vector3.zero;
			item.localRotation = Quaternion.identity;
			item.localScale = Vector3.one;

			Log.log(""+info.addAttr[0]["data"]);
			// Convert.ToInt32 rounds the scaled float to the nearest integer rather than
			// truncating: 0.15 gives 15, shown as "+15%".
			int percent=Convert.ToInt32((Convert.ToSingle(info.addAttr[0]["data"]))*100);
			Log.log("d:"+percent);
			item.Find ("Group/ButtonWuli/Label").GetComponent<UILabel> ().text = "+"+percent + "%";
			percent=Convert.ToInt32((Convert.ToSingle(info.addAttr[1]["data"]))*100);
			item.Find ("Group/ButtonShenfa/Label").GetComponent<UILabel> ().text = "+"+percent + "%";
			percent=Convert.ToInt32((Convert.ToSingle(info.addAttr[2]["data"]))*100);
			item.Find ("Group/ButtonNeili/Label").GetComponent<UILabel> ().text = "+"+percent + "%";

			
			// GetAttrColorNameForYongChuang returns a Dictionary with "icon" and "zi" sprite names
			// for the attribute. They replace the button's background and text sprites. The button
			// order Wuli, Shenfa, Neili matches addAttr 0, 1 and 2.
			Dictionary d=KindUtil.GetAttrColorNameForYongChuang(info.addAttr[0]["name"].ToString());
			Log.LogError("第一个属性 名字》》"+info.addAttr[0]["name"].ToString());
			item.Find("Group/ButtonWuli/Background").GetComponent<UISprite>().spriteName=""+d["icon"];
			Log.LogError("第一个属性 icon》》"+d["icon"].ToString());
			item.Find("Group/ButtonWuli/Sprite (Mtishu)").GetComponent<UISprite>().spriteName=""+d["zi"];
			Log.LogError("第一个属性 meishuzi》》"+d["zi"].ToString());
			
			d=KindUtil.GetAttrColorNameForYongChuang(info.addAttr[1]["name"].ToString());
			Log.LogError("第2个属性 名字》》"+info.addAttr[1]["name"].ToString());
			item.Find("Group/ButtonShenfa/Background").GetComponent<UISprite>().spriteName=""+d["icon"];
			Log.LogError("第2个属性 icon》》"+d["icon"].ToString());
			item.Find("Group/ButtonShenfa/Sprite (Mhuanshu)").GetComponent<UISprite>().spriteName=""+d["zi"];
			Log.LogError("第2个属性 meishuzi》》"+d["zi"].ToString());
			
			d=KindUtil.GetAttrColorNameForYongChuang(info.addAttr[2]["name"].ToString());
			Log.LogError("第3个属性 名字》》"+info.addAttr[2]["name"].ToString());
			item.Find("Group/ButtonNeili/Background").GetComponent<UISprite>().spriteName=""+d["icon"];
			Log.LogError("第3个属性 icon》》"+d["icon"].ToString());
			item.Find("Group/ButtonNeili/Sprite (Mrenshu)").GetComponent<UISprite>().spriteName=""+d["zi"];
			Log.LogError("第3个属性 meishuzi》》"+d["zi"].ToString());
			
			// shengYuStar decides which choices are clickable: below 3 none, 3 to 14 the first, 15
			// to 29 the first two, 30 or more all three. Locked buttons get the
			// CourageMojiaoScatter08 background and no UIButtonMessage. Clicks go to
			// data["target"] under data["functionName"], carrying "data" 0, 1 or 2 for the slot
			// chosen.
			Dictionary msg=new game.util.Dictionary();
			if(info.shengYuStar<3){//全禁
				item.Find("Group/ButtonWuli/Background").GetComponent<UISprite>().spriteName="CourageMojiaoScatter08";
				item.Find("Group/ButtonShenfa/Background").GetComponent<UISprite>().spriteName="CourageMojiaoScatter08";
				item.Find("Group/ButtonNeili/Background").GetComponent<UISprite>().spriteName="CourageMojiaoScatter08";
			}else{
				if(info.shengYuStar<15){
					item.Find("Group/ButtonShenfa/Background").GetComponent<UISprite>().spriteName="CourageMojiaoScatter08";
					item.Find("Group/ButtonNeili/Background").GetComponent<UISprite>().spriteName="CourageMojiaoScatter08";
					UIButtonMessage lw=item.Find("Group/ButtonWuli").gameObject.AddComponent<UIButtonMessage>();
					lw.target=(GameObject)data["target"];
					lw.functionName=""+data["functionName"];
					msg["data"]=0;
					lw.data=msg;
				}else if(info.shengYuStar<30){
					item.Find("Group/ButtonNeili/Background").GetComponent<UISprite>().spriteName="CourageMojiaoScatter08";
					UIButtonMessage lw=item.Find("Group/ButtonWuli").gameObject.AddComponent<UIButtonMessage>();
					lw.target=(GameObject)data["target"];
					lw.functionName=""+data["functionName"];
					msg["data"]=0;
					lw.data=msg;
					
					// A new Dictionary for each button, because each UIButtonMessage keeps its own
					// reference; reusing msg would make every button send the last index.
					msg=new Dictionary();
					UIButtonMessage ss=item.Find("Group/ButtonShenfa").gameObject.AddComponent<UIButtonMessage>();
					ss.target=(GameObject)data["target"];
					ss.functionName=""+data["functionName"];
					msg["data"]=1;
					ss.data=msg;
				}else{
					UIButtonMessage lw=item.Find("Group/ButtonWuli").gameObject.AddComponent<UIButtonMessage>();
					lw.target=(GameObject)data["target"];
					lw.functionName=""+data["functionName"];
					msg["data"]=0;
					lw.data=msg;
					
					msg=new Dictionary();
					UIButtonMessage ss=item.Find("Group/ButtonShenfa").gameObject.AddComponent<UIButtonMessage>();
					ss.target=(GameObject)data["target"];
					ss.functionName=""+data["functionName"];
					msg["data"]=1;
					ss.data=msg;
					
					msg=new Dictionary();
					UIButtonMessage nl=item.Find("Group/ButtonNeili").gameObject.AddComponent<UIButtonMessage>();
					nl.target=(GameObject)data["target"];
					nl.functionName=""+data["functionName"];
					msg["data"]=2;
					nl.data=msg;
					
				}
				
			}
			
			//左下部分
			item.Find("info/Label13").GetComponent<UILabel>().text = ""+(info.nowGuanQian-1);
			item.Find("info/Label14").GetComponent<UILabel>().text = ""+info.nowStar;
			item.Find("info/Label15").GetComponent<UILabel>().text = ""+info.shengYuStar;
			
			// When present, nowAddAttr must hold at least five entries. Each is shown as its
			// ShuXingJianSuoConfigData show text and the rounded percent, with the [238e23] tag
			// only when the percent is above 0. Example: 0.08 gives a tagged "+8%".
			if(info.nowAddAttr!=null&&info.nowAddAttr.Count>0)
			{
				percent=Convert.ToInt32((Convert.ToSingle(info.nowAddAttr[0]["data"]))*100);
				string tt=ShuXingJianSuoConfigData.getSelf().data[info.nowAddAttr[0]["name"].ToString()].show
					+ (percent > 0 ? "[238e23]" : "") + "+" + percent + "%";
				item.Find ("info/Label8").GetComponent<UILabel> ().text = "" + tt;
				percent=Convert.ToInt32((Convert.ToSingle(info.nowAddAttr[1]["data"]))*100);
				tt=ShuXingJianSuoConfigData.getSelf().data[info.nowAddAttr[1]["name"].ToString()].show
					+ (percent > 0 ? "[238e23]" : "") + "+" + percent + "%";
				item.Find ("info/Label9").GetComponent<UILabel> ().text = "" + tt;
				percent=Convert.ToInt32((Convert.ToSingle(info.nowAddAttr[2]["data"]))*100);
				tt=ShuXingJianSuoConfigData.getSelf().data[info.nowAddAttr[2]["name"].ToString()].show
					+ (percent > 0 ? "[238e23]" : "") + "+" + percent + "%";
				item.Find ("info/Label10").GetComponent<UILabel> ().text = "" + tt;
				percent=Convert.ToInt32((Convert.ToSingle(info.nowAddAttr[3]["data"]))*100);
				tt=ShuXingJianSuoConfigData.getSelf().data[info.nowAddAttr[3]["name"].ToString()].show
					+ (percent > 0 ? "[238e23]" : "") + "+" + percent + "%";
				item.Find ("info/Label11").GetComponent<UILabel> ().text = "" + tt;
				percent=Convert.ToInt32((Convert.ToSingle(info.nowAddAttr[4]["data"]))*100);
				tt=ShuXingJianSuoConfigData.getSelf().data[info.nowAddAttr[4]["name"].ToString()].show
					+ (percent > 0 ? "[238e23]" : "") + "+" + percent + "%";
				item.Find ("info/Label12").GetComponent<UILabel> ().text = "" + tt;
				
			}
			
		}
	}
	
	private void XiTongTiShi(Dictionary data)
	{
		// A generic confirm dialog. data["cont"] is the message text, and close and cancel both
		// run Close. Confirm gets UIButtonLock and hands the same data to data["functionName"] on
		// data["target"].
		item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/TipsJingmaiRemove"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;

		item.Find ("Label1").GetComponent<UILabel>().text = ""+data["cont"];
		
		UIButtonMessage close = item.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		close.target = gameObject;
		close.functionName = "Close";
		
		UIButtonMessage cancel = item.Find("ButtonCancel").gameObject.AddComponent<UIButtonMessage>();
		cancel.target = gameObject;
		cancel.functionName = "Close";
		
		UIButtonMessage confirm = item.Find("ButtonConfirm").gameObject.AddComponent<UIButtonMessage>();
		confirm.gameObject.AddComponent<UIButtonLock>();
		confirm.data = data;
		confirm.target = (GameObject)data["target"];
		confirm.functionName = ""+data["functionName"];
	}
	
	private void GetTiLiBuZu(Dictionary data)
	{
		// Uses the LAMIAN_ID goods for the description, bag count and price, and shows
		// hasChickenNum on Label2. With hasChickenNum above 0, the use button forwards data to the
		// caller's target and functionName. Otherwise the button is greyed, its UIButton is
		// disabled and no UIButtonMessage is added.
		SchoolInfoVO vo = KindUtil.GetHeroInfo ();
		item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/NumTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		item.Find ("Label1").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.ShiYong)+GoodsConfigData.getSelf().getGoodsData(GoodsConfigData.LAMIAN_ID).name+FountController.instance.getInfo(FountController.instance.kehuifu)+GoodsConfigData.getSelf ().getGoodsData (GoodsConfigData.LAMIAN_ID).effect2+FountController.instance.getInfo(FountController.instance.huifutili);
		item.Find ("Label2").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.jinrishengyucishu)+"："+vo.hasChickenNum;

		int bagCount = KindUtil.GetBagGoodsNum (GoodsConfigData.LAMIAN_ID);
		if (vo.hasChickenNum > 0) {
			UIButtonMessage use = item.Find ("ButtonUseing").gameObject.AddComponent<UIButtonMessage>();
			use.gameObject.AddComponent<UIButtonLock>();
			use.data = data;
			use.target = (GameObject)data["target"];
			use.functionName = ""+data["functionName"];
			item.Find("ButtonUseing/Background").GetComponent<UISprite>().spriteName = "PushVenation";
		} else {
			item.Find("ButtonUseing/Background").GetComponent<UISprite>().spriteName = "anniu-Gray";
			item.Find ("ButtonUseing").GetComponent<UIButton> ().enabled = false;
		}

		// bagCount decides between the owned-count group and the price group, and sets the
		// button's text sprite and width. The price shown is the shop price divided by the shop
		// num; price 100 for num 2 shows 50.
		if (bagCount > 0) {
			item.Find ("GameObject2").gameObject.SetActive(false);
			item.Find ("GameObject1/Label3").GetComponent<UILabel> ().text =  FountController.instance.getInfo(FountController.instance.yongyou)+"："+bagCount;
			item.Find("ButtonUseing/Sprite (MPXX0004)").GetComponent<UISprite>().spriteName = "MPXX0004";
			item.Find("ButtonUseing/Sprite (MPXX0004)").localScale = new Vector3 (56, 33, 1);
		} else {
			item.Find ("GameObject1").gameObject.SetActive(false);
			item.Find ("GameObject2/Label4").GetComponent<UILabel> ().text = ""+ShopConfigData.getSelf ().dicForGoodsId [GoodsConfigData.LAMIAN_ID].price / ShopConfigData.getSelf ().dicForGoodsId [GoodsConfigData.LAMIAN_ID].num;
			item.Find("ButtonUseing/Sprite (MPXX0004)").GetComponent<UISprite> ().spriteName = "MPXX0003";
			item.Find ("ButtonUseing/Sprite (MPXX0004)").localScale = new Vector3 (143, 33, 1);
		}
		
		UIButtonMessage confirm = item.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		confirm.target = gameObject;
		confirm.functionName = "Close";
	}
	
	private void GuanqiaTiliBuzu(Dictionary data)
	{
		// Same build as GetTiLiBuZu on the GuanqiaNumTips prefab, plus three extra buttons. Their
		// existing UIButtonMessage components are pointed at GotoJingJI, GotoLvDuo and
		// GotoYongChuang.
		SchoolInfoVO vo = KindUtil.GetHeroInfo ();
		item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/GuanqiaNumTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		item.Find ("Label1").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.ShiYong)+GoodsConfigData.getSelf().getGoodsData(GoodsConfigData.LAMIAN_ID).name+FountController.instance.getInfo(FountController.instance.kehuifu)+GoodsConfigData.getSelf ().getGoodsData (GoodsConfigData.LAMIAN_ID).effect2+FountController.instance.getInfo(FountController.instance.huifutili);
		item.Find ("Label2").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.jinrishengyucishu)+"："+vo.hasChickenNum;
		
		int bagCount = KindUtil.GetBagGoodsNum (GoodsConfigData.LAMIAN_ID);
		if (vo.hasChickenNum > 0) {
			UIButtonMessage use = item.Find ("ButtonUseing").gameObject.AddComponent<UIButtonMessage>();
			use.gameObject.AddComponent<UIButtonLock>();
			use.data = data;
			use.target = (GameObject)data["target"];
			use.functionName = ""+data["functionName"];
			item.Find("ButtonUseing/Background").GetComponent<UISprite>().spriteName = "PushVenation";
		} else {
			item.Find("ButtonUseing/Background").GetComponent<UISprite>().spriteName = "anniu-Gray";
			item.Find ("ButtonUseing").GetComponent<UIButton> ().enabled = false;
		}
		
		if (bagCount > 0) {
			item.Find ("GameObject2").gameObject.SetActive(false);
			item.Find ("GameObject1/Label3").GetComponent<UILabel> ().text =  FountController.instance.getInfo(FountController.instance.yongyou)+"："+bagCount;
			item.Find("ButtonUseing/Sprite (MPXX0004)").GetComponent<UISprite>().spriteName = "MPXX0004";
			item.Find("ButtonUseing/Sprite (MPXX0004)").localScale = new Vector3 (56, 33, 1);
		} else {
			item.Find ("GameObject1").gameObject.SetActive(false);
			// The price here is read from a fixed shop id, while the text and bag count use
			// LAMIAN_ID. GetYuanQiBuZu reads the fixed id of its own item.
			item.Find ("GameObject2/Label4").GetComponent<UILabel> ().text = ""+ShopConfigData.getSelf ().dicForGoodsId [13000005].price / ShopConfigData.getSelf ().dicForGoodsId [13000005].num;
			item.Find("ButtonUseing/Sprite (MPXX0004)").GetComponent<UISprite> ().spriteName = "MPXX0003";
			item.Find ("ButtonUseing/Sprite (MPXX0004)").localScale = new Vector3 (143, 33, 1);
		}

		UIButtonMessage confirm = item.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		confirm.target = gameObject;
		confirm.functionName = "Close";

		UIButtonMessage jingjiBtn = item.Find ("jingji/button").GetComponent<UIButtonMessage> ();
		jingjiBtn.target = gameObject;
		jingjiBtn.functionName = "GotoJingJI";

		UIButtonMessage lveduoBtn = item.Find ("lveduo/button").GetComponent<UIButtonMessage> ();
		lveduoBtn.target = gameObject;
		lveduoBtn.functionName = "GotoLvDuo";

		UIButtonMessage yongchuangBtn = item.Find ("yongchuang/button").GetComponent<UIButtonMessage> ();
		yongchuangBtn.target = gameObject;
		yongchuangBtn.functionName = "GotoYongChuang";
}
	//去竞技场
	private void GotoJingJI(){
		// Close runs first and ends in ShowPanel, so the next queued dialog may already be showing
		// when the new screen opens.
		Close();
		MainUICtroler.instance.Showjingji();

	}

	//去略夺
	private void GotoLvDuo(){
		Close ();
		MainUICtroler.instance.ShowLveDuo();
	}
	//去拥创
	private void GotoYongChuang(){
		Close ();
		MainUICtroler.instance.ShowQiYu("MojiaoUI");
	}

	
	private void GetTiaoZhanBuZu(Dictionary data)
	{
		// data["id"] names the goods used for the description, bag count and shop price, and
		// Label2 is hidden. Use is always wired, to useGoods on this object with the same data,
		// whether or not the goods are in the bag.
		int id = (int)data["id"];
		SchoolInfoVO vo = KindUtil.GetHeroInfo ();
		item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/NumTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		item.Find ("Label").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.tiaozhancishubuzu);
		item.Find ("Label1").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.ShiYong)+GoodsConfigData.getSelf().getGoodsData(id).name+FountController.instance.getInfo(FountController.instance.kehuifu)+GoodsConfigData.getSelf().getGoodsData(id).effect2+FountController.instance.getInfo(FountController.instance.cijingjitiaozhanjihui);
		item.Find ("Label2").gameObject.SetActive (false);
		int bagCount = KindUtil.GetBagGoodsNum (id);
		if (bagCount > 0) {
			item.Find ("GameObject2").gameObject.SetActive(false);
			item.Find ("GameObject1/Label3").GetComponent<UILabel> ().text = FountController.instance.getInfo(FountController.instance.yongyou)+"："+bagCount;
		} else {
			item.Find ("GameObject1").gameObject.SetActive(false);
			item.Find ("GameObject2/Label4").GetComponent<UILabel> ().text = ""+ShopConfigData.getSelf ().dicForGoodsId [id].price / ShopConfigData.getSelf ().dicForGoodsId [id].num;
		}

		UIButtonMessage btn = item.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		btn.target = gameObject;
		btn.functionName = "Close";
		
		UIButtonMessage useBtn = item.Find("ButtonUseing").gameObject.AddComponent<UIButtonMessage>();
		useBtn.gameObject.AddComponent<UIButtonLock>();
		useBtn.data = data;
		useBtn.target = gameObject;
		useBtn.functionName = "useGoods";
	}
	
	private void GetYuanQiBuZu(Dictionary data)
	{
		// Same structure as GetTiLiBuZu, but for goods 13000006 and the hasYuanQiDanNum count.
		// That one id drives the name, effect2, bag count and shop price.
		SchoolInfoVO vo = KindUtil.GetHeroInfo ();
		item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/NumTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		item.Find ("Label").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.yuanqibuzu);
		item.Find ("Label1").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.ShiYong)+GoodsConfigData.getSelf().getGoodsData(13000006).name+FountController.instance.getInfo(FountController.instance.kehuifu)+GoodsConfigData.getSelf ().getGoodsData (13000006).effect2+FountController.instance.getInfo(FountController.instance.huifuyuanqi);
		item.Find ("Label2").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.jinrishengyucishu)+"："+vo.hasYuanQiDanNum;

		int bagCount = KindUtil.GetBagGoodsNum (13000006);
		if (vo.hasYuanQiDanNum > 0) {
			UIButtonMessage use = item.Find ("ButtonUseing").gameObject.AddComponent<UIButtonMessage>();
			use.gameObject.AddComponent<UIButtonLock>();
			use.data = data;
			use.target = (GameObject)data["target"];
			use.functionName = ""+data["functionName"];
			item.Find("ButtonUseing/Background").GetComponent<UISprite>().spriteName = "PushVenation";
		} else {
			item.Find("ButtonUseing/Background").GetComponent<UISprite>().spriteName = "anniu-Gray";
			item.Find ("ButtonUseing").GetComponent<UIButton> ().enabled = false;
		}

		if (bagCount > 0) {
			item.Find ("GameObject2").gameObject.SetActive(false);
			item.Find ("GameObject1/Label3").GetComponent<UILabel> ().text =  FountController.instance.getInfo(FountController.instance.yongyou)+"："+bagCount;
			item.Find("ButtonUseing/Sprite (MPXX0004)").GetComponent<UISprite>().spriteName = "MPXX0004";
			item.Find("ButtonUseing/Sprite (MPXX0004)").localScale = new Vector3 (56, 33, 1);
		} else {
			item.Find ("GameObject1").gameObject.SetActive(false);
			item.Find ("GameObject2/Label4").GetComponent<UILabel> ().text = ""+ShopConfigData.getSelf ().dicForGoodsId [13000006].price / ShopConfigData.getSelf ().dicForGoodsId [13000006].num;
			item.Find("ButtonUseing/Sprite (MPXX0004)").GetComponent<UISprite> ().spriteName = "MPXX0003";
			item.Find ("ButtonUseing/Sprite (MPXX0004)").localScale = new Vector3 (143, 33, 1);
		}
		
		UIButtonMessage confirm = item.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		confirm.target = gameObject;
		confirm.functionName = "Close";
	}
	
	private void GetCiShu(Dictionary data)
	{
		// Disables the prefab root's own BoxCollider and hides its Sprite child; ShowPanel then
		// adds a new large collider. The prompt states the number and name of the goods configured
		// under GouMaiGuanQiaXiaoHaoID. Confirm forwards data to the caller's target and
		// functionName.
		item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/xiaoguankaTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		item.gameObject.GetComponent<BoxCollider> ().enabled = false;
		item.Find("Sprite").gameObject.SetActive(false);
		int daojuId = ClientSpecialLimintCenter.getSelf().getDaoJuXiaoIDLimit(ClientSpecialLimintCenter.GouMaiGuanQiaXiaoHaoID);
		GoodsData gd = GoodsConfigData.getSelf().getGoodsData(daojuId);
		string tip = FountController.instance.getInfo(FountController.instance.goumaiguanka)+ClientSpecialLimintCenter.getSelf().getDaoJuXiaoNumberLimit(ClientSpecialLimintCenter.GouMaiGuanQiaXiaoHaoID)+gd.name+FountController.instance.getInfo(FountController.instance.qingkongcishu)+"？";
		item.Find ("Label1").GetComponent<UILabel>().text = tip;
		
		UIButtonMessage btn = item.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		btn.target = gameObject;
		btn.functionName = "Close";
		
		UIButtonMessage cancelBtn = item.Find("ButtonCancel").gameObject.AddComponent<UIButtonMessage>();
		cancelBtn.target = gameObject;
		cancelBtn.functionName = "Close";
		
		UIButtonMessage confirmBtn = item.Find("ButtonConfirm").gameObject.AddComponent<UIButtonMessage>();
		confirmBtn.gameObject.AddComponent<UIButtonLock>();
		confirmBtn.data = data;
		confirmBtn.target = (GameObject)data["target"];
		confirmBtn.functionName = ""+data["functionName"];
	}
	
	public void Close()
	{
		// Hides this object, destroys the current dialog, runs the guide checks, then calls
		// ShowPanel, which shows the next queued request or leaves the object hidden. Any handler
		// that calls Close before sending or navigating can therefore have the next dialog appear
		// at once.
		gameObject.SetActive(false);

		
		if(item != null)
		{
			// Destroy takes effect only at the end of the frame, so detaching first removes the
			// dialog from the UI hierarchy right away.
			item.parent = null;
			Destroy(item.gameObject);
			item = null;
		}
		
		// Applies when no guide is showing and NowIndex is 47: the guide goes to lveduoUI's
		// ButtonPinHe if its liang child is active. Find returns null when lveduoUI(Clone) is not
		// under GUIManage, so that screen must be open at this index.
		if (GuideManager.isShow == false && GuideManager.NowIndex == 47) {
			Transform pinked= GUIManage.Instance.transform.Find("lveduoUI(Clone)/ButtonPinHe");
			GameObject pinkedbtn=pinked.gameObject;
			if(pinked.transform.Find("liang").gameObject.activeSelf){
				GuideManager.Instance.showGuide (GuideManager.NowIndex, pinkedbtn, new Vector2 (-269.5591f, 29.20236f), Vector3.zero);
			}
		}
		Loading.Instance.isLoading (true);
		// After 0.2 s the isLoading flag is cleared. If NowIndex is 34 and a QiYuControl exists,
		// the guide is shown on its ButtonClose.
		DelayManager.instance.delayToFunction (0.2f, delegate() {

			Loading.Instance.isLoading (false);
			if (GuideManager.NowIndex == 34 && QiYuControl.Instance != null) {
				GuideManager.Instance.showGuide (GuideManager.NowIndex, QiYuControl.Instance.transform.Find ("ButtonClose").gameObject, Vector2.zero, Vector3.zero, false);
			}
		});


		// Runs in the same call, before the delayed delegate above fires.
		ShowPanel();
	}
	/// <summary>
	/// vip
	/// </summary>
	public void gotoVip()
	{
		Facade.GetInstance("VIP_FACADE").SendNotification("OPEN_VIP");
		Close();
	}
	
	private void qiangduo(Dictionary data)
	{
		// Again handler from both lveduo dialogs; data is the original request data. With no
		// yuanQi left it only shows the yuanqibuzu message and closes. Otherwise it sends
		// LVEDUO_GET_ZHANBAO with that data and closes.
		SchoolInfoVO vo = KindUtil.GetHeroInfo ();
		if (vo.yuanQi <= 0) {
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.yuanqibuzu));
			Close();
			return;
		}
		Loading.Instance.isLoading (true);
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_ZHANBAO", data);
		Close();
	}
	
	private void ChuShou(Dictionary data)
	{
		// data is the SellEquip request data, carrying equipId and onlyId.
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("ZHUANGBEI_SELL", data);
		Loading.Instance.isLoading(true);
		Close();
	}
	
	private void useGoods(Dictionary data)
	{
		// Closes before sending, so the next queued dialog may show first. If the bag holds goods
		// gid, their id and loc are sent as USE_GOODS_C; otherwise BUY_GOODS_AND_USE_C carries
		// only gid.
		int gid = (int)data["id"];
		TanChuKuangControl.Instance.Close ();
		Dictionary msg = new Dictionary ();
		GoodsVO g = KindUtil.GetBagGoods (gid);
		if (g != null) {
			msg ["id"] = g.id;
			msg ["loc"] = g.loc;
			Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("USE_GOODS_C", msg); 
		} else {
			msg ["id"] = gid;
			Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("BUY_GOODS_AND_USE_C", msg);
		}
	}
	
	private void Random(GameObject obj)
	{
		// Fills the current item's Input with the name the server returns. The callback captures
		// that UIInput, so the component must still exist when the reply arrives.
		UIInput campName = item.transform.Find("Input").GetComponent<UIInput>();
		System.Action<string> fun = delegate(string result){
			campName.text=result;
		};
		CreatPlayerUI.RequestPlayerNameFromServer(fun);
	}

	private void changeName(Dictionary data){
		// Reads the input through SensitiveScreen and trims it. Empty text, or text that
		// SensitiveScreen had to replace, shows a message and keeps the dialog open. Otherwise the
		// name is written into the request data, sent with CHANGE_NAME, and the dialog closes.
		string	result = SensitiveScreen.instance.replaceInputStr().Trim();
		
		if (string.IsNullOrEmpty(result))
		{
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.shuruduiwuming));
			return;
		}
		if(SensitiveScreen.instance.getIsReplace())
		{
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.chongxishuruduiwuming),new Vector3(0,0,-200));
		}
		else
		{
			data["name"] = result;
			Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("CHANGE_NAME", data);
			Close();
		}
	}
	
	private void FanPai(Dictionary data)
	{
		// Only the first click per flip dialog is handled; isLock then blocks further cards until
		// LveDuoInfo builds a new dialog. The request with the chosen index is sent at once while
		// the animation plays. All three bei1 backs rotate, and when the last one's tween finishes
		// the backs swap to bei2 for a second rotation.
		if(!isLock)
		{
			TweenRotation tweenRot = null;
			TweenRotation secondRot = null;
			// Fixed at three slots, so the prefab needs slot0 to slot2 however many ids LveDuoInfo
			// wired. tweenRot ends as slot2's tween, and only its onFinished is set.
			for(int i = 0; i < 3; i++)
			{
				tweenRot = item.Find("slot"+i+"/bei1").GetComponent<TweenRotation>();
				tweenRot.enabled = true;
			}
			int index = (int)data["index"];
			tweenRot.onFinished =delegate(UITweener tween) {
				for(int i = 0 ; i < 3; i++)
				{
					item.Find("slot"+i+"/bei1").gameObject.SetActive(false);
					item.Find("slot"+i+"/bei2").gameObject.SetActive(true);
					secondRot =item.Find("slot"+i+"/bei2").GetComponent<TweenRotation>();
					secondRot.enabled = true;
				}
				// secondRot is the last slot's second tween, as with tweenRot above. Only when it
				// finishes are the front faces revealed and the one/two button group chosen.
				secondRot.onFinished =delegate(UITweener t) {
					for(int i = 0; i < 3; i++)
					{
						item.transform.Find("slot"+i+"/belvilix").gameObject.SetActive(true);
						// The picked card alone hides its Sprite (18) child, which marks it apart
						// from the other two.
						if(i == index)
						{
							item.transform.Find ("slot"+i+"/belvilix/Sprite (18)").gameObject.SetActive(false);
						}
						
						
					}
					if((int)data["type"] != -1)
					{
						item.Find ("one").gameObject.SetActive(true);
						item.Find ("two").gameObject.SetActive(false);
					}
					else
					{
						item.Find ("one").gameObject.SetActive(false);
						item.Find ("two").gameObject.SetActive(true);
					}
				};
			};
			
			Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_FANPAIZI", index);
			isLock = true;
		}
	}
	
	private void ShowCreateJunTuan()
	{
		// Switches panels inside the same dialog; item stays the same and nothing is queued.
		item.Find("SelectTips").gameObject.SetActive(false);
		item.Find("CreateJuntuanTips").gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Asks for page 1 of the guild list and closes at once; the dialog does not wait for a reply.
	/// </summary>
	private void JoinJunTuan()
	{
		Dictionary msg = new Dictionary();
		msg["type"] = JunTuanType.JuntuanList;
		msg["data"] = 1;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("JUNTUAN_MANAGE", msg);
		
		Close();
	}
	
	private void Create()
	{
		// Checks in order: yuanBao at least 1000, vipLvl at least 4, a non-empty trimmed name, and
		// no sensitive-word replacement. A failed check shows a message and leaves the dialog
		// open. Only on success is CreateJuntuan sent with the name and the dialog closed.
		SchoolInfoVO vo = KindUtil.GetHeroInfo ();
		if(vo.yuanBao < 1000)
		{
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.ChoujiangPanel_jinbibuzu));
			return;
		}
		if(vo.vipLvl < 4)
		{
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.vipdengjidadao)+4+FountController.instance.getInfo(FountController.instance.cainengchuangjianjuntuan));
			return;
		}
		string	result = SensitiveScreen.instance.replaceInputStr().Trim();
		
		if (string.IsNullOrEmpty(result))
		{
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.shurubunengweikong));
			return;
		}
		if(SensitiveScreen.instance.getIsReplace())
		{
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.shuruhanyouminganzi),new Vector3(0,0,-200));
		}
		else
		{
			Dictionary msg = new Dictionary();
			msg["type"] = JunTuanType.CreateJuntuan;
			msg["data"] = result;
			Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("JUNTUAN_MANAGE", msg);
			Close();
		}
	}
}
