/*
 * Drives a panel with two views, a recharge list of goods and a VIP privilege list, and switches
 * between them by toggling child objects. InitData registers the static instance and calls
 * UpdateData, which redraws the current and next VIP level and the recharge progress from the hero
 * player proxy data, and redraws the gift buttons once the privilege rows exist. showCZ asks the
 * network facade for recharge data, and showCZInit fills the grid with one item per goods entry.
 * Buttons in the generated rows call sendCreadeOrder, itemBuy and showTip by name through
 * UIButtonMessage, and each handler reads the data object stored on the row's GUIItem.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game.model.vo.HeroPlayer;
using game.facade.data;
using PureMVC.Interfaces;
using game.util;
using game.model.vo.goods;
using game.facade.net;
using PureMVC.Patterns;
using game.facade;
using game.model.proxy;
using com.game.common.game.model.vo.vip;
using com.game.common.config.configData;


public class VipControl:GUIControl {
	
		
		/// <summary>
		/// Icon sprite names for recharge items, taken by list position; items past the last index
		/// reuse the last name.
		/// </summary>
		private string[] icons = {"vip21","vip20","vip14","vip12","vip15","vip13","vip30"};
		/// <summary>
		/// Goods list last passed to showCZInit; every grid item's GUIItem holds one entry from it.
		/// </summary>
		private List<SC_GoodsVO> S_List;
		public Transform uiGrid;
	
		private bool isShowCZ = false;
		/// <summary>
		/// Set once showVip has built the privilege rows, so rows are built only once and
		/// UpdateData knows it can redraw their button states.
		/// </summary>
		private bool isShowVip = false;
	
		private bool isYueKa=false ;
	
		/// <summary>
		/// Goods whose order request was sent last; sendCreadeOrder sets it before sending, so
		/// other code can read it after the request goes out.
		/// </summary>
		public static SC_GoodsVO CurrentGoods;
	
		private static VipControl vip = null;
		/// <summary>
		/// Null until InitData first runs on an instance.
		/// </summary>
		public static VipControl Instance { get {  return vip; } }
	
		void Update()
		{
			
		}
	
	
	
		/// <summary>
		/// Resets both view flags, so a reopened panel rebuilds its privilege rows on the next
		/// showVip.
		/// </summary>
		protected override void InitData()
		{
			ScreenlockControler.Instance.LockTheScreen();
			vip = this;
			isShowCZ = false;
			isShowVip = false;
			// Lets any other component on this GameObject run its own InitUI; nothing fails if
			// none has one.
			SendMessage("InitUI", SendMessageOptions.DontRequireReceiver);
	
			if(ZhuShouController.meiriRenWuQianWangHideCallBack!= null)
			{
				ZhuShouController.meiriRenWuQianWangHideCallBack();
			}
			Transform allItem = this.transform.FindChild("VipChongzhiPanel");
			// UpdateData locks and unlocks the screen itself, inside the lock taken above.
			UpdateData();
	
			ScreenlockControler.Instance.UnlockTheScreen();
		}
	
	
	
	
		/// <summary>
		/// The arguments are ignored; the data always comes from the hero player proxy.
		/// </summary>
		public override void UpdateData(
			params object[] v)
		{
	
			ScreenlockControler.Instance.LockTheScreen();
			if(ZhuShouController.meiriRenWuQianWangHideCallBack!= null)
			{
				ZhuShouController.meiriRenWuQianWangHideCallBack();
			}
			SchoolInfoVO sVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(
				ProxyName.HERO_PLAYER_INFO).Data;
			vipUpdata(sVo);
			// Row states are only redrawn once showVip has built the vip_ rows.
			if (isShowVip)
			{
				updataStatus(sVo);

			}
			ScreenlockControler.Instance.UnlockTheScreen();


		}
	
	

		/// <summary>
		/// The charge shutdown flag wins over the third-party flag; only when neither is set are
		/// the recharge-panel and YUEKA notifications sent.
		/// </summary>
		public void showCZ()
		{
			if(ResourceLoader.instance.ShutDownCharge){
				SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.chongzhiweikaifang));
				return;
			}
			if(ResourceLoader.instance.DirectToThreePartCharge){
				VipMediator.showThreeChongPanel(null);
				return;
			}
			NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_CHOGNZHI_PANEL);
			
			Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("YUEKA");
		}

		/// <summary>
		/// 是否显示月卡
		/// </summary>
		/// <param name="flag"></param>
		public void ShowYueka(bool flag) {
			this.isYueKa = flag;
			Debug.Log("月卡》》》flag" + flag);
			Debug_our.LogError("月卡》》》flag" + flag);
			for (int i = 0; i < this.uiGrid.childCount; i++)
			{
				Transform child = this.uiGrid.GetChild(i);
				GUIItem Gui = (GUIItem)child.GetComponent<GUIItem>();
				SC_GoodsVO Vo = (SC_GoodsVO)Gui.GameProperty;
				// Only the grid item whose goods id matches the bound goods of store card config 1
				// is restyled; other items are left as built.
				if (Vo.goodId == storeCardConfig.getSelf().GetStoreCardConfigData(1).bindgoodsID)
				{
					//icon 图片切换
					if (!this.isYueKa)
					{
						child.Find("Sprite").gameObject.SetActive(true);
						child.Find("Sprite (vip18)").gameObject.SetActive(false);
						child.Find("Sprite (vip20)").gameObject.SetActive(false);
						UITools.SetUILabel(child.Find("Button/Label"), Vo.moneyNumStr);
					}
					else {
						child.Find("Sprite").gameObject.SetActive(false);
						child.Find("Sprite (vip18)").gameObject.SetActive(true);
						child.Find("Sprite (vip20)").gameObject.SetActive(true);
						UITools.SetUILabel(child.Find("Button/Label"), Vo.moneyNumStr);
					}
					Debug.Log("i =" + i);
					Debug.Log("oepn=" + moduleLockConfig.GetSelf().getConfigFromID(3).isOpen);
					// When module 3 is locked, the item shows the vip18/vip20 sprites with the
					// fixed button text "30" whatever the flag. When it is open, "Sprite" is
					// turned back on in either case.
					if (!moduleLockConfig.GetSelf().getConfigFromID(3).isOpen) {
						child.Find("Sprite").gameObject.SetActive(false);
						child.Find("Sprite (vip18)").gameObject.SetActive(true);
						child.Find("Sprite (vip20)").gameObject.SetActive(true);
						UITools.SetUILabel(child.Find("Button/Label"),"30");
					} else {
						child.Find("Sprite").gameObject.SetActive(true);
					}

				}
			}
			Debug_our.LogError("执行完了《《《2222");
		}
		/// <summary>
		/// obj must be a List of SC_GoodsVO or the cast throws. The method shows the recharge view,
		/// rebuilds the goods grid in list order, sorts it by price, then fills the gift slots.
		/// </summary>
		public void showCZInit(object obj)
		{
			Debug_our.LogError("执行完了《《《000");
			S_List = (List<SC_GoodsVO>)obj;
			this.transform.FindChild("VipChongzhiPanel").gameObject.SetActive(true);
			this.transform.FindChild("ButtonVip").gameObject.SetActive(true);
			this.transform.FindChild("VipPrivilegePanel").gameObject.SetActive(false);
			this.transform.FindChild("ButtonChongzhi").gameObject.SetActive(false);
			// Hides gift slots 1 to 4; the loop further down shows again only those that get a
			// config.
			for (int i = 1; i < 5; i++) {
				transform.FindChild("VipChongzhiPanel/Slot" + i).gameObject.SetActive(false);
			}

			if (!isShowCZ)
			{
				isShowCZ = true;
			}
			Transform allItem = this.transform.FindChild("VipChongzhiPanel");
			
			// Destroy removes the old items at the end of the frame, not at once.
			for (int i = 0; i < uiGrid.childCount; i++)
			{
				Destroy(uiGrid.GetChild(i).gameObject);
			}
			Debug.Log("isYueKa=" + isYueKa);

			for (int i = 0; i < S_List.Count; i++) {
					SC_GoodsVO sc_GOODSVO = S_List[i];
					// Each item is a fresh copy of the chongzhiItem prefab, named Item0, Item1 and
					// so on.
					Transform item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/element/chongzhiItem"))).transform;
					item.parent = uiGrid;
					item.name = "Item" + i;
					item.localPosition = Vector3.zero;
					item.localScale =Vector3.one;
					
					// The goods entry is stored on the item so the buy button and the sort can
					// find it later.
					item.GetComponent<GUIItem>().GameProperty = sc_GOODSVO;
					((UILabel)item.Find("Label1").GetComponent<UILabel>()).text = string.Empty + sc_GOODSVO.goodName;
					((UILabel)item.Find("Label2").GetComponent<UILabel>()).text = string.Empty + sc_GOODSVO.yuanBaoNum;
					((UILabel)item.Find("Button/Label").GetComponent<UILabel>()).text = string.Empty + sc_GOODSVO.moneyNumStr;

					// Index 7 and above reuse the last icon, e.g. item 9 gets icons[6].
					if (i >= icons.Length)
					{
						((UISprite)item.Find("Sprite (vip20)").GetComponent<UISprite>()).spriteName = icons[icons.Length - 1];
					} else {
						((UISprite)item.Find("Sprite (vip20)").GetComponent<UISprite>()).spriteName = icons[i];
					}
					item.Find("Sprite (vip20)").GetComponent<UISprite>().MakePixelPerfect();
					UIButtonMessage buy = ((Transform)item.Find("Button")).gameObject.GetComponent<UIButtonMessage>();
					buy.target = gameObject;
					// A click on the buy button calls sendCreadeOrder on this object, passing the
					// button's GameObject.
					buy.functionName = "sendCreadeOrder";
				
			}
			((UIGrid)uiGrid.GetComponent<UIGrid>()).sortByCustom = sort;
			((UIGrid)uiGrid.GetComponent<UIGrid>()).repositionNow = true;



			//刷新档位礼包
			List<LiBaoJiangliConfig> lbconfiglist = LiBaoJiangliConfigData.GetSelf().GetAllLibao();
			// Gift configs are sorted by ascending id so slot n shows the nth lowest id.
			if (!object.ReferenceEquals(lbconfiglist, null) && lbconfiglist.Count > 0)
			{
			//按照id 进行排序

			lbconfiglist.Sort(delegate(LiBaoJiangliConfig oneconfig1, LiBaoJiangliConfig oneconfig2)
				{
					return oneconfig1.id-oneconfig2.id;
						
				}
				);
				
				// Fills at most four slots: with 6 configs Slot1 to Slot4 are used and the rest
				// dropped; with 2, only Slot1 and Slot2 show.
				for (int j = 0; j < lbconfiglist.Count && (j + 1) < 5; j++)
				{

					Transform slot = transform.FindChild("VipChongzhiPanel/Slot" + (j + 1));

					slot.gameObject.SetActive(true);

					if (!object.ReferenceEquals(lbconfiglist[j], null)){
				UITools.SetUISprite(slot.Find("pinji"), lbconfiglist[j].qualityLevel);
				UITools.SetUITexture(slot.Find("Texture"), "Icons/icon/" + lbconfiglist[j].iconName);
				UITools.SetUILabel(slot.Find("name"), lbconfiglist[j].Name);
				
					}
					

				}
			}
			Debug_our.LogError("执行完了《《《111");
	    }
	
	
	
		/// <summary>
		/// obj is the item's Button, so its parent is the chongzhiItem that carries the goods
		/// entry.
		/// </summary>
		public void sendCreadeOrder(GameObject obj)
		{
			Loading.Instance.isLoading(true);
			SC_GoodsVO gVo = (SC_GoodsVO) obj.transform.parent.GetComponent<GUIItem>().GameProperty;
			CurrentGoods = gVo;
			game.util.Dictionary dic = new game.util.Dictionary();
			// Orders one unit of the goods, identified by its goods id.
			dic.Add("SP_Id", gVo.goodId);
			dic.Add("num", 1);
			NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_ORDERMSG, dic);
		}
	
		/// <summary>
		/// Clears the recharge grid and shows the privilege view. The rows are built only on the
		/// first call after InitData; later calls just switch views.
		/// </summary>
		public void showVip()
		{
			UnityEngine.Debug.LogError("showVip");
			// Clears the recharge items so they are rebuilt by the next showCZInit.
			for (int i = 0; i < uiGrid.childCount; i++)
			{
				Destroy(uiGrid.GetChild(i).gameObject);
			}
			UnityEngine.Debug.LogError("showVip11");
			//关闭充值,显示VIP
			this.transform.FindChild("VipChongzhiPanel").gameObject.SetActive(false);
			this.transform.FindChild("ButtonVip").gameObject.SetActive(false);
			this.transform.FindChild("VipPrivilegePanel").gameObject.SetActive(true);
			this.transform.FindChild("ButtonChongzhi").gameObject.SetActive(true);
	
			if (!isShowVip)
			{
				UnityEngine.Debug.LogError("showVip22");
				isShowVip = true;
				SchoolInfoVO vipInfo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
				Dictionary<int, VipInfoVO> vipList = vipInfo.vipList;
				GameObject gg = Resources.Load("UI/VipItem") as GameObject;
				GameObject gg2 = Resources.Load("UI/element/VIPInfoItem") as GameObject;
				UnityEngine.Debug.LogError("showVip333");
				// Reads vipList[0] to vipList[Count-1], so the dictionary keys must run from 0
				// without gaps or the lookup throws KeyNotFoundException.
				for (int i = 0; i < vipList.Count; i++)
				{
					Transform item = ((GameObject)GameObject.Instantiate(gg)).transform;
					item.parent = this.transform.FindChild("VipPrivilegePanel/DraggablePanel/UIGrid");
					// The vip_i name is the key that updataStatus uses to find this row again.
					item.name = "vip_" + i;
					item.GetComponent<GUIItem>().GameProperty = vipList[i];
					// Unlike recharge items, these buttons get a UIButtonMessage added here, wired
					// to itemBuy and showTip.
					UIButtonMessage buy = ((Transform)item.FindChild("Tab/ButtonBuy")).gameObject.AddComponent<UIButtonMessage>();
					buy.target = this.gameObject;
					buy.functionName = "itemBuy";
					UIButtonMessage tip = item.Find("Slot").gameObject.AddComponent<UIButtonMessage>();
					tip.target = this.gameObject;
					tip.functionName = "showTip";

					item.localPosition = -Vector3.one;
					item.localScale = Vector3.one;
					
					// Levels 0 to 9 use one digit sprite and hide the second. From 10 the tens
					// digit goes to Level1/Level2 and the ones digit to Level11/Level22, e.g. 12
					// gives 1 and 2.
					if (vipList[i].viplevel < 10)
					{
						((UISprite)item.FindChild("Level1").GetComponent<UISprite>()).spriteName = getVipLevelSpriteName(vipList[i].viplevel);
						((Transform)item.FindChild("Level11")).gameObject.SetActive(false);
						((UISprite)item.FindChild("Level2").GetComponent<UISprite>()).spriteName = getVipLevelSpriteName(vipList[i].viplevel);
						((Transform)item.FindChild("Level22")).gameObject.SetActive(false);
					}
					else
					{
						((UISprite)item.FindChild("Level1").GetComponent<UISprite>()).spriteName = getVipLevelSpriteName(vipList[i].viplevel / 10);
						((UISprite)item.FindChild("Level11").GetComponent<UISprite>()).spriteName = getVipLevelSpriteName(vipList[i].viplevel % 10);
						((UISprite)item.FindChild("Level2").GetComponent<UISprite>()).spriteName = getVipLevelSpriteName(vipList[i].viplevel / 10);
						((UISprite)item.FindChild("Level22").GetComponent<UISprite>()).spriteName = getVipLevelSpriteName(vipList[i].viplevel % 10);
					}
					// The box details come from the goods config entry for this level's boxid.
					UITools.SetUILabel(item.FindChild("Label1"), vipList[i].goldadd.ToString());
	
					GoodsData gData = GoodsConfigData.getSelf().getGoodsData(vipList[i].boxid);
	
					UITools.SetUITexture(item.FindChild("Slot/Texture"), "Icons/icon/VIPX");
					
					Debug_our.LogError(gData.icon2.Substring(3, gData.icon2.Length - 3) + "<<<<<<<<<<<<<<<<<");
	
					// Shows icon2 without its first three characters; an icon2 shorter than three
					// characters throws here.
					UITools.SetUILabel(item.Find("Slot/LabelVipLevel"), gData.icon2.Substring(3, gData.icon2.Length - 3));
					Debug_our.LogError(gData.icon2 + "<<<<<<<<<<<<<<<<<<<<");
					UITools.SetUISprite(item.FindChild("Slot/Sprite (MPXX0037)"), gData.quality);
					UITools.SetUILabel(item.FindChild("Label2"), gData.gaiShu);
					UITools.SetUILabel(item.FindChild("Label3"), vipList[i].boxYuanJia.ToString());
					UITools.SetUILabel(item.FindChild("Label4"), vipList[i].boxTeJia.ToString());
	
					VipData vipconfig = VipConfigData.getSelf().getVipData(vipList[i].viplevel);
					// Adds one VIPInfoItem line per description string of this level's VIP config,
					// inside the row's own grid.
					for (int n = 0; n < vipconfig.des.Count; n++)
					{
						Transform info = ((GameObject)GameObject.Instantiate(gg2)).transform;
						info.parent = item.FindChild("DraggablePanel/UIGrid");
	
						info.localPosition = UnityEngine.Vector3.zero;
						info.localScale = Vector3.one;
						UITools.SetUILabel(info.FindChild("Label1"), vipconfig.des[n]);
					}

					
				}
	
				updataStatus(vipInfo);

			}
			// With charging shut down, the switch-to-recharge button stays hidden even in the VIP
			// view.
			if (ResourceLoader.instance.ShutDownCharge)
			{
				this.transform.FindChild("ButtonChongzhi").gameObject.SetActive(false);
			}
		}
	
		/// <summary>
		/// Maps a single digit 0 to 9 to a sprite name. Any other value, such as a tens digit of 10
		/// for level 105, gets the same name as 0.
		/// </summary>
		private string getVipLevelSpriteName(int level)
		{
			switch (level)
			{
				case 0: return "41";
				case 1: return "32";
				case 2: return "33";
				case 3: return "36";
				case 4: return "35";
				case 5: return "37";
				case 6: return "39";
				case 7: return "38";
				case 8: return "34";
				case 9: return "40";
				default: return "41";
			}
		}
		
		/// <summary>
		/// Rows not found under their vip_i name are skipped, so this does nothing before showVip
		/// has built them.
		/// </summary>
		private void updataStatus(SchoolInfoVO sVo)
		{
			Dictionary<int, VipInfoVO> vipList = sVo.vipList;
			for (int i = 0; i < vipList.Count; i++)
			{
				Transform t = this.transform.FindChild("VipPrivilegePanel/DraggablePanel/UIGrid/vip_" + i);
				if (t != null)
				{
					// Gift status 0 shows ButtonBuyed1, 1 shows the buy button, and any other
					// value shows ButtonBuyed2.
					if (vipList[i].giftStatus == 0)
					{
						((Transform)t.FindChild("Tab/ButtonBuy")).gameObject.SetActive(false);
						((Transform)t.FindChild("Tab/ButtonBuyed1")).gameObject.SetActive(true);
						((Transform)t.FindChild("Tab/ButtonBuyed2")).gameObject.SetActive(false);
					}
					else if (vipList[i].giftStatus == 1)
					{
						((Transform)t.FindChild("Tab/ButtonBuy")).gameObject.SetActive(true);
						((Transform)t.FindChild("Tab/ButtonBuyed1")).gameObject.SetActive(false);
						((Transform)t.FindChild("Tab/ButtonBuyed2")).gameObject.SetActive(false);
					}
					else
					{
						((Transform)t.FindChild("Tab/ButtonBuy")).gameObject.SetActive(false);
						((Transform)t.FindChild("Tab/ButtonBuyed1")).gameObject.SetActive(false);
						((Transform)t.FindChild("Tab/ButtonBuyed2")).gameObject.SetActive(true);
					}
				}
			}
		}
	
		/// <summary>
		/// Draws the current and next level with the same one- or two-digit rule as the rows, then
		/// the gold still needed and the progress toward the next level.
		/// </summary>
		public void vipUpdata(SchoolInfoVO sVo)
		{
			//vip当前等级
			if (sVo.vipLvl < 10)
			{
				((UISprite)this.transform.FindChild("CurrentLevel").GetComponent<UISprite>()).spriteName = getVipLevelSpriteName(sVo.vipLvl);
				((Transform)this.transform.FindChild("CurrentLevel2")).gameObject.SetActive(false);
			}
			else
			{
				((UISprite)this.transform.FindChild("CurrentLevel").GetComponent<UISprite>()).spriteName = getVipLevelSpriteName(sVo.vipLvl / 10);
				((Transform)this.transform.FindChild("CurrentLevel2")).gameObject.SetActive(true);
				((UISprite)this.transform.FindChild("CurrentLevel2").GetComponent<UISprite>()).spriteName = getVipLevelSpriteName(sVo.vipLvl % 10);
			}
			//vip升级等级
			int upLvl = sVo.vipLvl + 1;
			// For level 9 the next level is 10, which shows as 1 in UpgradeLevel and 0 in
			// UpgradeLevel2.
			if (upLvl < 10)
			{
				((UISprite)this.transform.FindChild("UpgradeLevel").GetComponent<UISprite>()).spriteName = getVipLevelSpriteName(upLvl);
				((Transform)this.transform.FindChild("UpgradeLevel2")).gameObject.SetActive(false);
			}
			else
			{
				((UISprite)this.transform.FindChild("UpgradeLevel").GetComponent<UISprite>()).spriteName = getVipLevelSpriteName(upLvl / 10);
				((Transform)this.transform.FindChild("UpgradeLevel2")).gameObject.SetActive(true);
				((UISprite)this.transform.FindChild("UpgradeLevel2").GetComponent<UISprite>()).spriteName = getVipLevelSpriteName(upLvl % 10);
			}
		
	
	
			//充值提示
			UITools.SetUILabel(this.transform.FindChild("Number"), sVo.getUpLevelGold.ToString());
			//绘制进度条
			((UISlider)this.transform.FindChild("Progress Bar").GetComponent<UISlider>()).sliderValue = (float)sVo.chongZhiGold / (float)(sVo.chongZhiGold + sVo.getUpLevelGold);
			// With 300 gold charged and 700 still needed, the bar is at 0.3 and the label reads
			// 300/1000. If both are 0, the float division gives NaN.
			UITools.SetUILabel(this.transform.FindChild("Progress Bar/Label"), sVo.chongZhiGold + "/" + (sVo.chongZhiGold + sVo.getUpLevelGold));
	
			
		}
	
		/// <summary>
		/// The clicked button sits at Tab/ButtonBuy, so two parents up is the vip_ row holding the
		/// VipInfoVO; the notification sends that row's VIP level.
		/// </summary>
		private void itemBuy(GameObject gameObj)
		{
			GUIItem gItem = gameObj.transform.parent.parent.GetComponent<GUIItem>();
			if (gItem != null && gItem.GameProperty != null)
			{
				VipInfoVO l = (VipInfoVO) gItem.GameProperty;
				NetFacade.GetInstance().SendNotification("VIP_BUY_BOX", l.viplevel);
			}
		}
	
		/// <summary>
		/// The clicked object is the row's Slot, so its parent carries the VipInfoVO whose box
		/// goods effect text fills the gift bag panel.
		/// </summary>
		private void showTip(GameObject gameObj)
		{
			Debug_our.Log("showTip------------->>>" + gameObj.name);
			UnityEngine.Debug.LogError("showTip111");
			VipInfoVO vipInfo = (VipInfoVO) gameObj.transform.parent.GetComponent<GUIItem>().GameProperty;
			UnityEngine.Debug.LogError("showTip222");
			GoodsData vo =GoodsConfigData.getSelf().getGoodsData(vipInfo.boxid);
			UnityEngine.Debug.LogError("showTip33");
			GiftBagControl.Instance.AddInfoData (FountController.instance.getInfo (FountController.instance.GuanBin) ,vo.effect1,null,null);
			UnityEngine.Debug.LogError("showTip44");
			GiftBagControl.Instance.show();
		}
	
		protected override void Close()
		{
			base.Close();
		}
	
	
		/// <summary>
		/// UIGrid sort callback: it orders items by the integer part of their price text, e.g.
		/// "6.00" gives 6, which comes before "30". int.Parse throws if that part is not an
		/// integer.
		/// </summary>
		private List<Transform> sort(ref List<Transform> trans)
		{
			trans.Sort(
					delegate(Transform a,Transform b )
				{
					SC_GoodsVO aVo = (SC_GoodsVO)a.GetComponent<GUIItem>().GameProperty;
					SC_GoodsVO bVo = (SC_GoodsVO)b.GetComponent<GUIItem>().GameProperty;
				   
					return int.Parse( aVo.moneyNumStr.Split('.')[0]).CompareTo(int.Parse(bVo.moneyNumStr.Split('.')[0]));
				}
			 );
			return trans;
		}
	
}
