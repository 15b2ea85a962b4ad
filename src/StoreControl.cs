/*
 * Runs the shop window, which has three tabs: recruiting heroes, gift packs and the store.
 * Entering through InitData or InitAndData records the window as the static instance and picks the
 * starting tab. The data for a tab is requested only while its list field is still null. The
 * network reply arrives through UpdateData, which fills that field once and builds that tab's
 * rows. Button clicks send buy or recruit requests, and the reply handlers storeUpdata,
 * giftsUpdata and RecruitUpdata refresh the rows. A one-second repeating invoke counts down the
 * three recruit timers held in R_List.
 */
using com.game.common.config.configData;
using UnityEngine;
using System;
using System.Collections.Generic;
using game.model.vo.goods;
using game.model.vo;
using game.model.vo.HeroPlayer;
using game.model.vo.guanQia;
using game.facade.net;
using game.facade.data;
using game.model.proxy;
using PureMVC.Patterns;

using game.util;
public class StoreControl : GUIControl
{
	/// <summary>
	/// Static handle to the open window. InitData and InitAndData set it and Instance returns it,
	/// so it is null until one of them has run.
	/// </summary>
	private static StoreControl store;

	/// <summary>
	/// For G_List, S_List and R_List, null means the tab's data has not arrived yet. Tab switches
	/// and init send a network request only while the field is null, and UpdateData accepts data
	/// only into a null field, so each tab is loaded at most once per window.
	/// </summary>
	private List<SC_LBGoodsVO> G_List;//礼包数据
	private List<SC_LBGoodsVO> S_List;//商城数据
	private SC_RecruitVO R_List;//抽将数据
	/// <summary>
	/// Keeps the last recruit reply so onPlayOver can read "flag", "hpNum" and "dzId" after the
	/// recruit effect ends. onPlayOver then clears it and sets it to null.
	/// </summary>
	private game.util.Dictionary _dic;
	public static StoreControl Instance{
		get{
			return store;
		}
	}
	
	/// <summary>
	/// Details of the purchase in flight, filled when a buy request is sent. storeUpdata or
	/// giftsUpdata passes them to BuySuccessTips and then resets them to these starting values.
	/// </summary>
	private string CachedGoodsName = string.Empty;
	private int CachedGoodsId = -1;
	private int CachedTotalNumber = -1;
	
	/// <summary>
	/// Default entry point: opens on the recruit tab, asks for recruit data if none is cached, then
	/// refreshes the currency label and the tab badges.
	/// </summary>
	protected override void InitData()
	{
		if(ZhuShouController.meiriRenWuQianWangHideCallBack!=null)
		{
			ZhuShouController.meiriRenWuQianWangHideCallBack();
			
		}
		// The recharge button is hidden whenever charging is switched off. The same check is
		// repeated in InitAndData and UpdateData.
		if(ResourceLoader.instance.ShutDownCharge)
		{
			transform.Find("ButtonChongzhi").gameObject.SetActive(false);
		}
		store = this;
		transform.Find("Tab/RecruitPanel").GetComponent<UICheckbox>().StartsChechedUI();
		// DontRequireReceiver lets this call pass silently when no component on the object has an
		// InitUI method.
		SendMessage("InitUI",SendMessageOptions.DontRequireReceiver);
		
		defaultGameObj = transform.FindChild("RecruitPanel").gameObject;
		if (!defaultGameObj.activeSelf) {
			defaultGameObj.SetActive(true);
		}
		if(R_List == null)
		{
			NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_HERO_C);
		}
		setYb();
		CheckJiaoBiao();
	}
	/// <summary>
	/// Entry point that takes a start tab. A string of "RecruitPanel", "GiftsPanel" or "StorePanel"
	/// selects that tab, and any other string falls back to recruit. Non-string data skips the
	/// switch and leaves defaultGameObj unchanged. Unlike InitData, this does not refresh the
	/// badges.
	/// </summary>
	private void InitAndData(object data)
	{
		Debug_our.LogError ("InitAndData   data   StoreControl");
		
		if(ResourceLoader.instance.ShutDownCharge)
		{
			transform.Find("ButtonChongzhi").gameObject.SetActive(false);
		}
		
		if(ZhuShouController.meiriRenWuQianWangHideCallBack!=null)
		{
			ZhuShouController.meiriRenWuQianWangHideCallBack();
		}
		store = this;
		
		
		transform.Find("Tab/RecruitPanel").GetComponent<UICheckbox>().StartsChechedUI();
		SendMessage("InitUI",SendMessageOptions.DontRequireReceiver);
		setYb();
		if(data is string)
		{
			switch((string)data)
			{
			case "RecruitPanel":
				defaultGameObj = transform.FindChild("RecruitPanel").gameObject;
				transform.FindChild("Tab/RecruitPanel").GetComponent<UICheckbox>().StartsChechedUI();
				if (!defaultGameObj.activeSelf)
				{
					defaultGameObj.SetActive(true);
				}
				if(R_List == null)
				{
					NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_HERO_C);
				}
				break;
			case "GiftsPanel":
				defaultGameObj = transform.FindChild("GiftsPanel").gameObject;
				transform.FindChild("Tab/GiftsPanel").GetComponent<UICheckbox>().StartsChechedUI();
				if ( !defaultGameObj.activeSelf)
				{
					defaultGameObj.SetActive(true);
				}
				if(G_List == null)
				{
					// Both goods tabs use SC_GET_GOODS: argument 2 asks for gift packs and 1 asks
					// for store items.
					NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_GOODS,2);//新格式
				}
				break;
			case "StorePanel":
				defaultGameObj = transform.FindChild("StorePanel").gameObject;
				transform.FindChild("Tab/StorePanel").GetComponent<UICheckbox>().StartsChechedUI();
				if (!defaultGameObj.activeSelf)
				{
					defaultGameObj.SetActive(true);
				}
				if(S_List == null)
				{
					NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_GOODS,1);//新格式
				}
				break;
			default:
				defaultGameObj = transform.FindChild("RecruitPanel").gameObject;
				transform.FindChild("Tab/RecruitPanel").GetComponent<UICheckbox>().StartsChechedUI();
				if (!defaultGameObj.activeSelf)
				{
					defaultGameObj.SetActive(true);
				}
				if(R_List == null)
				{
					NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_HERO_C);
				}
				break;
			}
		}
		
	}
	
	/// <summary>
	/// Waits 0.3 seconds and then points the tutorial at a button for guide steps 6, 8, 52 and 54.
	/// Steps 52 and 54 also require the second "ShangZhen" stage. UpdateData calls this after every
	/// reply.
	/// </summary>
	public void CheckGuide()
	{
		DelayManager.instance.delayToFunction(0.3f,()=>{
			if(GuideManager.NowIndex == 6)
			{
				GuideManager.Instance.showGuide(6,transform.Find("RecruitPanel/ButtonRecruit3").gameObject,new Vector2(0f,29.20236f),new Vector3(-23f,13f,0f));
			}
			if(GuideManager.NowIndex == 8)
			{
				GuideManager.Instance.showGuide(8,transform.Find("ButtonClose").gameObject,new Vector2(168.0646f,29.20236f),new Vector3(-23f,-9f,0f));
			}
			if(GuideManager.NowIndex == 52 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.Second){
				// A pending special callback from TipsGuideControl runs once before step 52 is
				// shown, because the flag is cleared first.
				if(TipsGuideControl.SpecialFlagForShangZhen){
					TipsGuideControl.SpecialFlagForShangZhen = false;
					if(TipsGuideControl.SpecialCallBackForShangZhen != null){
						TipsGuideControl.SpecialCallBackForShangZhen();
					}
				}
				GuideManager.Instance.showGuide(52,transform.Find("RecruitPanel/ButtonRecruit2").gameObject,new Vector2(0f,29.20236f),new Vector3(-23f,13f,0f));
			}
			if(GuideManager.NowIndex == 54 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.Second){
				GuideManager.Instance.showGuide(54,transform.Find("ButtonClose").gameObject,new Vector2(168.0646f,29.20236f),new Vector3(-23f,-9f,0f));
			}
		});
	}
	/// <summary>
	/// Copies the player's yuanBao count from the HERO_PLAYER_INFO proxy into the window's root
	/// "Label".
	/// </summary>
	public void setYb(){
		SchoolInfoVO pVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
		UITools.SetUILabel(transform.FindChild("Label") ,pVo.yuanBao.ToString());
	}
	/// <summary>
	/// Handles data replies. v[0] is the panel name and v[1] is its payload. Data is kept only if
	/// v[0] matches the tab currently shown and that tab's field is still null. If the player
	/// switched tabs before the reply came, the data is dropped, the field stays null, and the next
	/// visit to that tab asks again.
	/// </summary>
	public override void UpdateData(params object[] v)
	{
		Debug_our.Log("UpdateData--->>>"+v[0]);
		if(ResourceLoader.instance.ShutDownCharge)
		{
			transform.Find("ButtonChongzhi").gameObject.SetActive(false);
		}

		if(ZhuShouController.meiriRenWuQianWangHideCallBack!=null)
		{
			ZhuShouController.meiriRenWuQianWangHideCallBack();
		}

		if (defaultGameObj.name.Equals(v[0]))
		{
			if ("RecruitPanel".Equals(v[0]))
			{
				Debug_our.Log("UpdateData--->>> RecruitPanel");
				if (R_List == null)
				{
					R_List = (SC_RecruitVO)v[1];
					RecruitData();
					xingyunzhiUI (R_List.xingyunzhi);
				}
			}
			else if("GiftsPanel".Equals(v[0]))
			{
				Debug_our.Log("UpdateData--->>> GiftsPanel");
				if(G_List == null)
				{
					G_List = (List<SC_LBGoodsVO>)v[1];
					GiftsData();
				}
			}
			else if("StorePanel".Equals(v[0])){
				Debug_our.Log("UpdateData--->>> StorePanel");
				if(S_List == null)
				{
					S_List = (List<SC_LBGoodsVO>)v[1];
					Debug_our.Log("UpdateData--->>> StorePanel  "+S_List.Count);
					StoreData();
				}
			}
		}
		CheckGuide();
	}
	#region UI事件处理
	/// <summary>
	/// Tab handler. The clicked tab's name matches a child panel of the same name. It does nothing
	/// if that panel is already active. Otherwise it hides the current panel, makes the new one
	/// current and requests its data if none is cached. Rows already built stay in place when the
	/// player returns.
	/// </summary>
	private void Tab(GameObject gameObj)
	{
		Transform newObj = transform.FindChild(gameObj.name);
		if (!newObj.gameObject.activeSelf)
		{
			defaultGameObj.SetActive(false);
			newObj.gameObject.SetActive(true);
			
			defaultGameObj = newObj.gameObject;
			switch(gameObj.name)
			{
			case "RecruitPanel":
				if(R_List == null)
				{
					NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_HERO_C);
				}
				break;
			case "GiftsPanel":
				if(G_List == null)
				{
					NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_GOODS,2);//新格式
				}
				break;
			case "StorePanel":
				if(S_List == null)
				{
					NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_GOODS,1);//新格式
				}
				break;
			}
		}
	}
	/// <summary>
	/// 显示抽将数据
	/// </summary>
	private void RecruitData()
	{
		// updateTime is called once right away so the labels show at once, before the first tick
		// of the repeating invoke.
		updateTime();
		openInvoke();
		UITools.SetUILabel(defaultGameObj.transform.FindChild("Label4"), R_List.yuanBao1.ToString());
		UITools.SetUILabel(defaultGameObj.transform.FindChild("Label5"), R_List.yuanBao2.ToString());
		UITools.SetUILabel(defaultGameObj.transform.FindChild("Label6"), R_List.yuanBao3.ToString());
		//抽将命令进度条    这里是招募的进度条数据
		defaultGameObj.transform.FindChild("Progress Bar").GetComponent<UISlider>().sliderValue = 0;
		
		if(ResourceLoader.instance.isAppStoreCheckModelOpen){
			defaultGameObj.transform.FindChild("Texture").GetComponent<UISprite>().spriteName="newStoreBG";
		}
	}
	
	/// <summary>
	/// Starts a once-per-second call to updateTime, but only while at least one recruit timer is
	/// still positive.
	/// </summary>
	private void openInvoke()
	{
		if (R_List.time1 > 0 || R_List.time2 > 0 || R_List.time3 > 0)
		{
			InvokeRepeating("updateTime",1,1);
		}
	}
	
	/// <summary>
	/// 招募倒计时
	/// </summary>
	private void updateTime()
	{
		Debug_our.Log("updateTime-->>>"+R_List.time1+":"+R_List.time2+":"+R_List.time3);
		// While another tab is shown, the timers still count down so they stay correct, but no
		// label is touched. This path returns before the cancel check, so the invoke keeps
		// running.
		if (defaultGameObj.name != "RecruitPanel") 
		{
			R_List.time1--;
			R_List.time2--;
			R_List.time3--;
			return;
		}
		if(R_List.time1 <= 0)
		{
			if(R_List.time1 != -10)
			{
				if(R_List.nowNum > 0)
				{
					UITools.SetUILabel(defaultGameObj.transform.FindChild("Label11"), "[238e23]" + FountController.instance.getInfo(FountController.instance.jinrimianfeicishu) + "：");
					UITools.SetUILabel(defaultGameObj.transform.FindChild("Label1"), "[238e23]" + R_List.nowNum + "/" + R_List.allNum);
					
					defaultGameObj.transform.FindChild("Label1").gameObject.SetActive(true);
				}
				else
				{
					UITools.SetUILabel(defaultGameObj.transform.FindChild("Label11"), "[ff0000]" + FountController.instance.getInfo(FountController.instance.meirihuifu));
					
					defaultGameObj.transform.FindChild("Label1").gameObject.SetActive(false);
				}
			}
			R_List.time1 = -10;
		}
		else
		{
			UITools.SetUILabel(defaultGameObj.transform.FindChild("Label11"), "[000000]" + getTime(R_List.time1)+ FountController.instance.getInfo(FountController.instance.houkemianfeizhaomu));

			defaultGameObj.transform.FindChild("Label1").gameObject.SetActive(false);
			R_List.time1--;
		}
		if(R_List.time2 <= 0)
		{
			if(R_List.time2 != -10)
				UITools.SetUILabel(defaultGameObj.transform.FindChild("Label2"), "[238e23]" + FountController.instance.getInfo(FountController.instance.kemianfeizhaomu));
			R_List.time2 = -10;
		}
		else
		{
			UITools.SetUILabel(defaultGameObj.transform.FindChild("Label2"), getTime(R_List.time2) + FountController.instance.getInfo(FountController.instance.houkemianfeizhaomu));
			R_List.time2--;
		}
		if(R_List.time3 <= 0)
		{
			if(R_List.time3 != -10)
				UITools.SetUILabel(defaultGameObj.transform.FindChild("Label3"), "[238e23]" + FountController.instance.getInfo(FountController.instance.kemianfeizhaomu));
			R_List.time3 = -10;
		}
		else
		{
			UITools.SetUILabel(defaultGameObj.transform.FindChild("Label3"), getTime(R_List.time3) + FountController.instance.getInfo(FountController.instance.houkemianfeizhaomu));
			R_List.time3--;
		}
		if(R_List.time1 <= 0 && R_List.time2 <= 0 && R_List.time3 <= 0)
		{
			CancelInvoke();
		}
	}
	/// <summary>
	/// 时间格式整理
	/// </summary>
	private string getTime(int time)
	{
		int miao = time % 60;
		int fen = time / 60;
		int shi = fen / 60;
		fen %= 60;
		return (shi < 10 ? "0"+shi : shi.ToString()) + ":" + (fen < 10 ? "0"+fen : fen.ToString()) + ":" + (miao < 10 ? "0"+miao : miao.ToString());
	}
	/// <summary>
	/// 礼包数据显示
	/// </summary>
	private void GiftsData()
	{
		// Builds one gift row per entry of G_List under the panel's UIGrid, then asks the grid to
		// lay them out again.
		Transform SList = defaultGameObj.transform.FindChild("DraggablePanel/UIGrid");
		GameObject item = (GameObject)Resources.Load("UI/element/ItemLibaoPackage");
		SchoolInfoVO sVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
		for (int i = 0; i < G_List.Count; i++)
		{
			Debug_our.LogError("i》》》"+i+"G_List[i]"+G_List[i].id);
			setGiftsData(SList,item,G_List[i],sVo);
		}
		SList.GetComponent<UIGrid>().repositionNow = true;
	}
	
	/// <summary>
	/// Fills one gift row. It shows "unlimited" when buyLimitNum is -1 and the limit count
	/// otherwise. buy_Type 3 marks the pack as already bought and shows the ItemBuyed block.
	/// buy_Type 1 with a camp level below buy_Limit hides the buy button and shows the required
	/// level. The price block is then filled on whichever of ItemBuy or ItemBuyed was chosen.
	/// </summary>
	private void setGiftsData(Transform SList, GameObject item,SC_LBGoodsVO vo,SchoolInfoVO sVo){
		Debug_our.LogError("vo.id"+vo.id);
		Transform itemBuy;
		GoodsData data = GoodsConfigData.getSelf().getGoodsData(vo.id);
		Transform trans = ((GameObject)Instantiate(item)).transform;
		
		setData(SList,trans,vo,data);
		
		trans.FindChild("ItemBuy/ButtonBuy").GetComponent<UIButtonMessage>().target = gameObject;
		
		if(vo.buyLimitNum == -1){
			UITools.SetUILabel(trans.FindChild("Label1"), FountController.instance.getInfo(FountController.instance.kewuxiangoumai));
		}
		else
		{
			UITools.SetUILabel(trans.FindChild("Label1"), FountController.instance.getInfo(FountController.instance.jinxiangoumai)+" "+vo.buyLimitNum+" "+FountController.instance.getInfo(FountController.instance.ci));
		}
		
		ShopData data1 = ShopConfigData.getSelf().getShopData(vo.SP_Id);

		UITools.SetUILabel(trans.FindChild("Label2"), data1.des);
		
		if(vo.buy_Type == 3){

			trans.FindChild("ItemBuy").gameObject.SetActive(false);

			Transform _itemBuyed = trans.FindChild("ItemBuyed");

			itemBuy = _itemBuyed;

			_itemBuyed.gameObject.SetActive(true);
			
		}else{

			Transform _itemBuy = trans.FindChild("ItemBuy");

			itemBuy = _itemBuy;

			_itemBuy.gameObject.SetActive(true);
			
			trans.FindChild("ItemBuyed").gameObject.SetActive(false);
			int lev = sVo.campLv;

			if(vo.buy_Type == 1 && lev < vo.buy_Limit){
				_itemBuy.FindChild("ButtonBuy").gameObject.SetActive(false);
				
				_itemBuy.FindChild("Label").gameObject.SetActive(true);
				
				UITools.SetUILabel(_itemBuy.FindChild("Label"), vo.buy_Limit + FountController.instance.getInfo(FountController.instance.jikegoumai));
				
			}
			
		}
		
		// A discounted item shows jiage1 with the original price and the discount price. Otherwise
		// it shows jiage2 with just the price. The buy handlers later read the price from
		// whichever block is active.
		if(vo.isDiscount){
			itemBuy.FindChild("jiage2").gameObject.SetActive(false);
			itemBuy.FindChild("jiage1").gameObject.SetActive(true);
			UITools.SetUILabel(itemBuy.FindChild("jiage1/LabelNumber1"), vo.price.ToString());
			Vector3 vec = itemBuy.FindChild("jiage1/LabelNumber3").transform.localScale;
			// Sets LabelNumber3's x scale to 25 per character of the original price text. Example:
			// "120" has 3 characters, so the x scale is 75.
			float num = itemBuy.FindChild("jiage1/LabelNumber1").GetComponent<UILabel>().text.Length*25;
			itemBuy.FindChild("jiage1/LabelNumber3").transform.localScale = new Vector3(num,vec.y,vec.z);
			UITools.SetUILabel(itemBuy.FindChild("jiage1/LabelNumber2"), vo.discount_Price.ToString());
		}else{
			itemBuy.FindChild("jiage1").gameObject.SetActive(false);
			itemBuy.FindChild("jiage2").gameObject.SetActive(true);
			
			UITools.SetUILabel(itemBuy.FindChild("jiage2/LabelNumber1"), vo.price.ToString());
		}

	}
	
	/// <summary>
	/// Sets a goods id that StoreData will move to the top of the store list. The field is static,
	/// so the value carries over to the next window that builds the store, and StoreData resets it
	/// after use.
	/// </summary>
	public void SetViewGoodsId(int id)
	{
		viewGoodsId = id;
	}
	
	private static int viewGoodsId = -1;
	
	/// <summary>
	/// Comparison for List.Sort: the viewGoodsId item comes first, then the rest by ascending id.
	/// Example: with viewGoodsId 2005, the ids 1003, 2005 and 1001 sort as 2005, 1001, 1003.
	/// </summary>
	private int SortList(SC_LBGoodsVO a, SC_LBGoodsVO b)
	{
		if(a.id == viewGoodsId)
			return -1;
		if(b.id == viewGoodsId)
			return 1;
		if(a.id < b.id)
			return -1;
		if(a.id > b.id)
			return 1;
		return 0;
	}
	/// <summary>
	/// 商城数据显示
	/// </summary>
	private void StoreData()
	{
		// The list is sorted only when a goods id was set through SetViewGoodsId.
		Transform SList = defaultGameObj.transform.FindChild("DraggablePanel/UIGrid");
		GameObject item = (GameObject)Resources.Load("UI/element/ItemShopPackage");
		//对商城界面进行重新排序，
		//半价抢购的海东青要排在最前
		if(viewGoodsId != -1)
			S_List.Sort(SortList);
		for (int i = 0; i < S_List.Count; i++)
		{
			Debug_our.LogError("i>>"+i+"S_List[i].id"+S_List[i].id);
			Transform trans = ((GameObject)Instantiate(item)).transform;
			//将宝石数据显示功能增加
			if(S_List[i].id <= 1000)
			{
				BaoShiData data1 = BaoShiConfigData.getSelf().getBaoShiData(S_List[i].id);
				setData_baoshi(SList,trans,S_List[i],data1);
			}
			else
			{
				GoodsData data = GoodsConfigData.getSelf().getGoodsData(S_List[i].id);
				setData(SList,trans,S_List[i],data);
			}
			SC_LBGoodsVO vo = S_List[i];
			
			trans.FindChild("ButtonBuy").GetComponent<UIButtonMessage>().target = gameObject;
			UITools.SetUILabel(trans.FindChild("Label2"), vo.item_Num.ToString());
			
			if(vo.isDiscount){
				trans.FindChild("jiage2").gameObject.SetActive(false);
				trans.FindChild("jiage1").gameObject.SetActive(true);
				UITools.SetUILabel(trans.FindChild("jiage1/LabelNumber1"), vo.price.ToString());
				Vector3 vec = trans.FindChild("jiage1/LabelNumber3").transform.localScale;
				float num = trans.FindChild("jiage1/LabelNumber1").GetComponent<UILabel>().text.Length * 25;
				trans.FindChild("jiage1/LabelNumber3").transform.localScale = new Vector3(num,vec.y,vec.z);
				UITools.SetUILabel(trans.FindChild("jiage1/LabelNumber2"), vo.discount_Price.ToString());
			}else{
				trans.FindChild("jiage1").gameObject.SetActive(false);
				trans.FindChild("jiage2").gameObject.SetActive(true);
				
				UITools.SetUILabel(trans.FindChild("jiage2/LabelNumber1"), vo.price.ToString());
			}
			
			ShopData shopData = ShopConfigData.getSelf().getShopData(vo.SP_Id);
			UITools.SetUILabel(trans.FindChild("Label3"), shopData.des);
		}
		SList.GetComponent<UIGrid>().repositionNow = true;
		
		// Clears the id to put first, so later store builds keep plain id order unless
		// SetViewGoodsId is called again.
		viewGoodsId = -1;
	}
	/// <summary>
	/// Puts a gem row under the grid, names it after SP_Id so the reply handlers can find it by
	/// path, and attaches the VO to both the row and its find button for the click handlers. Label
	/// 1 shows the "store26" sprite, label 2 shows "store25", and any other value hides the corner
	/// sprite. The colour grade is data.grade divided by 3 using integer division.
	/// </summary>
	private void setData_baoshi(Transform SList, Transform trans , SC_LBGoodsVO vo, BaoShiData data)
	{
		trans.parent = SList;
		trans.localPosition = Vector3.zero;
		trans.localScale = Vector3.one;
		trans.name = vo.SP_Id.ToString();
		
		trans.GetComponent<GUIItem>().GameProperty = vo;
		
		trans.FindChild("Cao/ButtonFind").GetComponent<UIButtonMessage>().target = gameObject;
		trans.FindChild("Cao/ButtonFind").GetComponent<GUIItem>().GameProperty = vo;
		UITools.SetUILabel(trans.FindChild("LabelName"), ColorManager.SetFontColor(data.classPath, data.grade/3));
		
		if(vo.label == 1){
			trans.FindChild("Sprite (store26)").GetComponent<UISprite>().spriteName = "store26";
		}else if(vo.label == 2){
			trans.FindChild("Sprite (store26)").GetComponent<UISprite>().spriteName = "store25";
		}else{
			trans.FindChild("Sprite (store26)").gameObject.SetActive(false);
		}
		
		UITools.SetUITexture(trans.FindChild("Cao/Texture"), "Icons/icon/" + data.icon);
		
		UITools.SetBaoShiSprite(trans.FindChild("Cao/Sprite (MPXX0039)"), data.grade);
		UITools.SetUILabel(trans.FindChild("Cao/Label"), "x" + vo.num);
		
	}
	
	
	/// <summary>
	/// Same as setData_baoshi but for goods: it uses the goods name, quality and icon2. The count
	/// label is written as "x" followed by vo.num, and the buy handlers strip the first character
	/// back off.
	/// </summary>
	private void setData(Transform SList, Transform trans , SC_LBGoodsVO vo, GoodsData data)
	{
		trans.parent = SList;
		trans.localPosition = Vector3.zero;
		trans.localScale = Vector3.one;
		trans.name = vo.SP_Id.ToString();
		trans.GetComponent<GUIItem>().GameProperty = vo;
		
		trans.FindChild("Cao/ButtonFind").GetComponent<UIButtonMessage>().target = gameObject;
		trans.FindChild("Cao/ButtonFind").GetComponent<GUIItem>().GameProperty = vo;
		UITools.SetUILabel(trans.FindChild("LabelName"), ColorManager.SetFontColor(data.name, data.quality));
		
		if(vo.label == 1){
			trans.FindChild("Sprite (store26)").GetComponent<UISprite>().spriteName = "store26";
		}else if(vo.label == 2){
			trans.FindChild("Sprite (store26)").GetComponent<UISprite>().spriteName = "store25";
		}else{
			trans.FindChild("Sprite (store26)").gameObject.SetActive(false);
		}
		
		UITools.SetUITexture(trans.FindChild("Cao/Texture"), "Icons/icon/" + data.icon2);
		
		UITools.SetUISprite(trans.FindChild("Cao/Sprite (MPXX0039)"), data.quality);
		UITools.SetUILabel(trans.FindChild("Cao/Label"), "x" + vo.num);
		
	}
	/// <summary>
	/// 显示buy选择物品闲话对话框
	/// </summary>
	private void showTip(GameObject gameObj)
	{
		Debug_our.Log("showTip------------->>>"+gameObj.name);
		Debug_our.Log("showTip------------->>>"+gameObj.transform.name);
		Transform g = gameObj.transform.parent.parent;
		GUIItem item = gameObj.transform.parent.parent.GetComponent<GUIItem>();
		SC_LBGoodsVO vo = (SC_LBGoodsVO)gameObj.transform.parent.parent.GetComponent<GUIItem>().GameProperty;
		Debug.Log("~~~~~  guiitem :  "+g.GetComponent<GUIItem>().GameProperty);
		if(vo.id <= 1000)
		{
			BaoShiData data = BaoShiConfigData.getSelf().getBaoShiData(vo.id);
			
			Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.GuanBin));
			Tips.ShowTips(TipsBigType.BaoShi, data);
		}
		else
		{
			GoodsVO vo2 = (GoodsVO)gameObj.GetComponent<GUIItem>().GameProperty;
			GoodsData data = GoodsConfigData.getSelf().getGoodsData(vo2.id);
			if(data.type!=3)
			{
				Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.GuanBin));
				Tips.ShowTips(TipsBigType.WuPin, vo2);
			}
			else
			{
				GiftBagControl.Instance.AddInfoData(FountController.instance.getInfo(FountController.instance.GuanBin), data.effect1);
				GiftBagControl.Instance.show();
			}
		}
	}
	/// <summary>
	/// Store buy handler. The buy button is a direct child of the row. If the shop entry needs a
	/// higher VIP level than the player has, a message is shown. Otherwise the NumberTips dialog
	/// opens with the name, the count text and a unit price read from the active price block. If
	/// neither or both blocks are active, the unit price stays 0.
	/// </summary>
	private void itemBuy(GameObject gameObj)
	{
		GUIItem item = gameObj.transform.parent.GetComponent<GUIItem>();
		SchoolInfoVO sVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
		if(item != null && item.GameProperty!= null)
		{
	
			SC_LBGoodsVO vo = (SC_LBGoodsVO) item.GameProperty;
			int sp_Id = vo.SP_Id;
			if(ShopConfigData.getSelf().getShopData(sp_Id).needVIP > sVo.vipLvl)
			{
				SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xuyaodadao)+"VIP" +ShopConfigData.getSelf().getShopData(sp_Id).needVIP+FountController.instance.getInfo(FountController.instance.kegoumai));
			}
			else{
				GameObject obj = transform.Find("StorePanel/NumberTips").gameObject;
				obj.SetActive(true);
				NumberTipsControl ns = obj.GetComponent<NumberTipsControl>();
				string Goodsnumber = gameObj.transform.parent.Find("Cao/Label").GetComponent<UILabel>().text;
				string GoosName = gameObj.transform.parent.Find("LabelName").GetComponent<UILabel>().text;
				int singlePrice = 0;
				if(gameObj.transform.parent.Find("jiage1").gameObject.activeSelf && !gameObj.transform.parent.Find("jiage2").gameObject.activeSelf)
				{
					singlePrice = Convert.ToInt32(gameObj.transform.parent.Find("jiage1").Find("LabelNumber2").GetComponent<UILabel>().text);
				}
				if(!gameObj.transform.parent.Find("jiage1").gameObject.activeSelf && gameObj.transform.parent.Find("jiage2").gameObject.activeSelf)
				{
					singlePrice = Convert.ToInt32(gameObj.transform.parent.Find("jiage2").Find("LabelNumber1").GetComponent<UILabel>().text);
				}
				
				// Runs when the quantity dialog is confirmed. Zero or a negative amount sends
				// nothing. Example: count text "x5" becomes 5 after the leading character is
				// removed, so buying 3 records a total of 15 for the success tip.
				Action<int> callBack = delegate(int mount) {
					if(mount > 0){
						game.util.Dictionary dic = new game.util.Dictionary();
						dic["type"] = 1;
						dic["SP_Id"] = vo.SP_Id;
						dic["num"] = mount;
						CachedGoodsId = ShopConfigData.getSelf().getShopData(vo.SP_Id).goodsId;
						CachedGoodsName = GoosName;
						int currentGoodsNumber = Convert.ToInt32(Goodsnumber.Substring(1, Goodsnumber.Length - 1));
						CachedTotalNumber = currentGoodsNumber * mount;
						NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_BUY_GOODS, dic);
					}
				};
				ns.init(GoosName +Goodsnumber, singlePrice, callBack);
			}
		}
	}
	/// <summary>
	/// 购买礼包物品
	/// </summary>
	/// <param name="gameObj">Game object.</param>
	private void liBaoBuy(GameObject gameObj)
	{
		GUIItem item = gameObj.transform.parent.parent.GetComponent<GUIItem>();
		if(item != null && item.GameProperty!= null)
		{

			string Goodsnumber = gameObj.transform.parent.parent.Find("Cao/Label").GetComponent<UILabel>().text;
			string GoosName = gameObj.transform.parent.parent.Find("LabelName").GetComponent<UILabel>().text;
			int singlePrice = 0;
			if(gameObj.transform.parent.Find("jiage1").gameObject.activeSelf && !gameObj.transform.parent.Find("jiage2").gameObject.activeSelf)
			{
				singlePrice = Convert.ToInt32(gameObj.transform.parent.Find("jiage1").Find("LabelNumber2").GetComponent<UILabel>().text);
			}
			if(!gameObj.transform.parent.Find("jiage1").gameObject.activeSelf && gameObj.transform.parent.Find("jiage2").gameObject.activeSelf)
			{
				singlePrice = Convert.ToInt32(gameObj.transform.parent.Find("jiage2").Find("LabelNumber1").GetComponent<UILabel>().text);
			}
			SC_LBGoodsVO vo = (SC_LBGoodsVO) item.GameProperty;
			
			game.util.Dictionary dic = new game.util.Dictionary();
			dic["type"] = 2;
			dic["SP_Id"] = vo.SP_Id;
			dic["num"] = 1;
			
	
			
			CachedGoodsId = ShopConfigData.getSelf().getShopData(vo.SP_Id).goodsId;
			CachedGoodsName = GoosName;
			int currentGoodsNumber = Convert.ToInt32(Goodsnumber.Substring(1, Goodsnumber.Length - 1));
			CachedTotalNumber = currentGoodsNumber * 1;
			NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_BUY_GOODS, dic);
			
		}
	}
	/// <summary>
	/// 抽将
	/// </summary>
	/// <param name="gameObj">Game object.</param>
	private void clickRecruit(GameObject gameObj)
	{
		Resources.UnloadUnusedAssets();
		game.util.Dictionary dic = new game.util.Dictionary();
		string name = gameObj.name;
		switch(name)
		{
			case "ButtonRecruit1":
				dic["type"] = 1;
				dic["isPay"] = (R_List.nowNum <= 0 ? true : false);
				break;
			case "ButtonRecruit2":
				dic["type"] = 2;
				dic["isPay"] = (R_List.time2 <= 0 ? false : true);
				break;
			case "ButtonRecruit3":
				dic["type"] = 3;
				dic["isPay"] = (R_List.time3 <= 0 ? false : true);
				break;
		}
		NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_BUY_HERO_C, dic);
	}
	#endregion
	/// <summary>
	/// Store purchase reply. It shows the success tip from the cached purchase and resets the
	/// cache. It then finds the row by its SP_Id name: goods ids below 500 show the player's gem
	/// count from hero info, and larger ids show the returned "num".
	/// </summary>
	public void storeUpdata (game.util.Dictionary dic)
	{
		this.transform.Find("BuySuccessTips").GetComponent<BuySuccessTips>().Init(CachedGoodsName,CachedTotalNumber,CachedGoodsId);
		CachedGoodsName = string.Empty;
		CachedGoodsId = -1;
		CachedTotalNumber = -1;
		Debug_our.Log("storeUpdata-->>" + dic["id"]);
		Debug.Log("store Upadta-- >>" + dic["id"]);
		Transform panel = transform.FindChild("StorePanel");
		Transform item = panel.FindChild("DraggablePanel/UIGrid/" + dic["id"]);
		if(item != null)
		{
			int goodsId = ShopConfigData.getSelf().getShopData((int)dic["id"]).goodsId;
			
			if(goodsId < 500)
			{
				int num = KindUtil.GetHeroInfo().baoshimapinfoVOs[goodsId].baoshi_num;
				UITools.SetUILabel(item.FindChild("Label2"), num.ToString());
			}
			else
			{
				UITools.SetUILabel(item.FindChild("Label2"), dic["num"].ToString());
			}
			GUIItem guiItem = item.GetComponent<GUIItem>();
			if(goodsId >= 500 && guiItem != null && guiItem.GameProperty != null)
			{
				UITools.SetUILabel(item.FindChild("Label2"), dic["num"].ToString());
			}
		}
	}
	/// <summary>
	/// Gift purchase reply. After the success tip, an unlimited pack (buyLimitNum -1) returns
	/// early, which also skips the badge refresh. A limited pack is set to buy_Type 3, and its row
	/// is destroyed and rebuilt so setGiftsData shows the bought state.
	/// </summary>
	public void giftsUpdata (game.util.Dictionary dic)
	{
		this.transform.Find("BuySuccessTips").GetComponent<BuySuccessTips>().Init(CachedGoodsName,CachedTotalNumber,CachedGoodsId);
		CachedGoodsName = string.Empty;
		CachedGoodsId = -1;
		CachedTotalNumber = -1;
		Transform panel = transform.FindChild("GiftsPanel");
		Transform item = panel.FindChild("DraggablePanel/UIGrid/" + dic["id"]);
		if(store != null)
		{
			GUIItem guiItem = item.GetComponent<GUIItem>();
			if(guiItem != null && guiItem.GameProperty != null)
			{
				SC_LBGoodsVO vo = (SC_LBGoodsVO)guiItem.GameProperty;
				if(vo.buyLimitNum == -1)
					return;
				vo.buy_Type = 3;
				
				Destroy(item.gameObject);
				
				GameObject listItem = (GameObject)Resources.Load("UI/element/ItemLibaoPackage");
				SchoolInfoVO sVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
				setGiftsData(panel.FindChild("DraggablePanel/UIGrid"), listItem,vo,sVo);
				item = listItem.transform;
			
				panel.FindChild("DraggablePanel/UIGrid").GetComponent<UIGrid>().repositionNow = true;
				UITools.SetUILabel(item.FindChild("Label1"), FountController.instance.getInfo(FountController.instance.jinxiangoumai)+" "+vo.buyLimitNum+" "+FountController.instance.getInfo(FountController.instance.ci));
			}
		}
		CheckJiaoBiao();
	}
	
	/// <summary>
	/// Recruit reply. "type" selects which timer gets the new "time". For type 1, a free-ready
	/// timer also updates nowNum and allNum. The window is hidden while the effect plays, and the
	/// countdown is restarted only if no invoke is running, so ticks do not stack.
	/// </summary>
	public void RecruitUpdata (game.util.Dictionary dic)
	{
		switch((int)dic["type"])
		{
		case 1:
			R_List.time1 = (int)dic["time"];
			if(R_List.time1 <= 0)
			{
				R_List.nowNum = (int)dic["nowNum"];
				R_List.allNum = (int)dic["allNum"];
				Debug_our.Log((int)dic["nowNum"]+":"+(int)dic["allNum"]);
			}
			break;
		case 2:
			R_List.time2 = (int)dic["time"];
			break;
		case 3:
			R_List.time3 = (int)dic["time"];
			break;
		}
		_dic = dic;
		isShow(false);
		if (!IsInvoking())
		{
			updateTime();
			openInvoke();
		}
		
		if(dic.ContainsKey("xingyunzhi"))
		{
			xingyunzhiUI(((int)dic["xingyunzhi"]));
		}
		
		// In App Store check mode the effect is skipped and the award is shown at once through
		// onPlayOver.
		if(ResourceLoader.instance.isAppStoreCheckModelOpen){
			CheckJiaoBiao();
			onPlayOver(null,null);
			return;
		}
		
		// The effect is attached to the window's parent, because the window itself is inactive at
		// this point. onPlayOver finds it there under "Fx_zhaomu(Clone)".
		GameObject effect = (GameObject) Instantiate(Resources.Load("battleAssets/effect2d/Fx_zhaomu"));
		
		effect.transform.parent = transform.parent;//挂在父物体上面的效果
		
		effect.transform.localPosition = new Vector3(0, 0, -1);
		
		effect.transform.localScale = Vector3.one;
		
		UISpriteAnimation ani = (UISpriteAnimation)effect.transform.Find("Fx_zhaomu").GetComponent("UISpriteAnimation");
		// Frame-rate settings passed to the effect's UISpriteAnimation. autoDestroy is also set so
		// the effect can remove itself.
		ani.framesPerSecond = 3;
		ani.framesChange =5;
		ani.framesPerSecond2 = 15;
		
		ani.autoDestroy = true;
		
		SpriteEffectTrigger trigger = effect.GetComponent<SpriteEffectTrigger>();
		
		if(trigger == null){
			trigger = effect.AddComponent<SpriteEffectTrigger>();
		}
		SpriteEffectTrigger.PlayCompleteDelegate _d = new SpriteEffectTrigger.PlayCompleteDelegate(onPlayOver);
		
		trigger.PlayCompleteEvent += _d;
		
		ani.addEventListener(effect, UISpriteAnimation.EVENT_PLAY_EOMPLETE);//对动画过程中的可能的消息作为事件
		CheckJiaoBiao();
	}
	/// <summary>
	/// 抽将命令，播放完毕后执行回调 打开通知UI界面
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="e">E.</param>
	private void onPlayOver(object sender, EventArgs e)
	{
		//界面关闭时进行卸载相关的界面 避免持续占用内存
		Transform t = gameObject.transform.parent.Find("Fx_zhaomu(Clone)");
		
		if(t!=null){
			t.parent = null;
			Destroy(t.gameObject);
		}
		
		isShow(true);
		
		AwardItem item = new AwardItem();
		if((bool)_dic["flag"]){
			item.type = 5;
		}else{
			item.type = 51;
			item.num = (int)_dic["hpNum"]*1;
		}
		item.id = (int)_dic["dzId"];
		GetGoodsShowInfoControl.Instance.AddInfoData(item);
		GetGoodsShowInfoControl.Instance.ShowInfo();
		
		_dic.Clear();
		_dic = null;
	}
	/// <summary>
	/// Shows or hides the whole window object. Hiding a GameObject does not stop an InvokeRepeating
	/// that is already running, so the countdown keeps going.
	/// </summary>
	private void isShow(bool bl)
	{
		DebugForGame.Log("isShow:" + bl);
		gameObject.SetActive(bl);
	}

	/// <summary>
	/// Recharge button. If charging is switched off, only a message is shown. The third-party route
	/// opens its own panel. Otherwise the VIP facade is asked to open recharge and this window is
	/// destroyed.
	/// </summary>
	private void showCZ()
	{
		if(ResourceLoader.instance.ShutDownCharge)
		{
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.chongzhiweikaifang));
			return;
		}
		if(ResourceLoader.instance.DirectToThreePartCharge)
		{
			VipMediator.showThreeChongPanel(null);
			return;
		}
		Facade.GetInstance("VIP_FACADE").SendNotification("OPEN_CHONGZHI");
		
		Destroy (gameObject);
	}
				
	private void showVip()
	{
		Facade.GetInstance("VIP_FACADE").SendNotification("OPEN_VIP");
		
		Destroy (gameObject);
	}
	/// <summary>
	/// Removes this window from the GUI manager's request list and opens the assistant panel.
	/// </summary>
	private void GoJinBi()
	{
		GUIManage.Instance.RemoveRequestUI(gameObject);
		MainUICtroler.instance.ShowZhuShou();
	}
	
	// 关闭按钮
	protected override void Close ()
	{
		if(IsInvoking())
		{
			CancelInvoke();
		}
		base.Close();
	}
	
	/// <summary>
	/// The lucky value at which the bar is full and the effect shows.
	/// </summary>
	int maxXingyunzhi = 100;
	/// <summary>
	/// Shows the lucky value as "v/100" and fills the bar. Negative values are shown as 0, and
	/// values of 100 or more fill the bar. Example: 37 gives the label "37/100" and a slider of
	/// 0.37.
	/// </summary>
	private void xingyunzhiUI(int valueint){
		
		if(valueint < 0){
			valueint=0;
		}
		UITools.SetUILabel(transform.FindChild("RecruitPanel/Label14"), (valueint) + "/" + maxXingyunzhi);
		if(valueint == 0)
		{
			transform.FindChild("RecruitPanel/Progress Bar").GetComponent<UISlider>().sliderValue = 0f;
		}
		else if(valueint >= maxXingyunzhi)
		{
			transform.FindChild("RecruitPanel/Progress Bar").GetComponent<UISlider>().sliderValue = 1f;
		}
		else {
			//计算 星运值所占的比例  设置 star_Value/MAX_Star_Value  即可
			transform.FindChild("RecruitPanel/Progress Bar").GetComponent<UISlider>().sliderValue = (float)valueint/(float)maxXingyunzhi;
		}
		
		
		xingyunzhiEffect(valueint);

		
	}
	/// <summary>
	/// 满值时候显示特效>>>然后再消除特效>>>随着增加需要重新显示
	/// </summary>
	/// <param name="valueint">Valueint.</param>
	private void xingyunzhiEffect(int valueint){
		if(valueint >= maxXingyunzhi){
			
			transform.FindChild("RecruitPanel/Effect").gameObject.SetActive(true);
		}else{
			transform.FindChild("RecruitPanel/Effect").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 角标：读取UI数据中对应次数
	/// </summary>
	private void CheckJiaoBiao()
	{
		if(MainUICtroler.instance.JiaoBIaoData!=null)
		{
			for(int i=0;i<MainUICtroler.instance.JiaoBIaoData.Count;i++){
				if(MainUICtroler.instance.JiaoBIaoData[i].id == 3001){
					if(MainUICtroler.instance.JiaoBIaoData[i].Numbers > 0)
					{
						
						transform.transform.Find("Tab/RecruitPanel/Sprite (store02)").gameObject.SetActive(true);
						
					}
					else 
					{
						transform.transform.Find("Tab/RecruitPanel/Sprite (store02)").gameObject.SetActive(false);
					}
				}
				else if(MainUICtroler.instance.JiaoBIaoData[i].id == 3002){
					if(MainUICtroler.instance.JiaoBIaoData[i].Numbers > 0)
					{
						
						transform.transform.Find("Tab/GiftsPanel/Sprite (store02)").gameObject.SetActive(true);
						
					}
					else 
					{
						transform.transform.Find("Tab/GiftsPanel/Sprite (store02)").gameObject.SetActive(false);
					}
				}
			}
		}
	}
}
