/*
 * Shows a single popup describing goods the player has just received, for one goods entry or a
 * pair of them, and removes it again when it is dismissed. ShowInfo is the entry point and
 * ShowNext chooses a builder: one entry is routed by its type to a dedicated tip prefab, and two
 * entries go to a shared two-slot award prefab. Each builder instantiates its prefab into the
 * shared item field, fills its labels from the config tables, and points the prefab's buttons back
 * at this object through NGUI UIButtonMessage. CloseItem and its coroutine hide the panel, destroy
 * item and reset it to null. That reset is what allows the next ShowInfo call to show anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Scene singleton that owns at most one tip instance at a time, kept in item.
/// </summary>
public class GetGoodsTips : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake. Instance stays null until this component has woken.
	/// </summary>
	public static GetGoodsTips ggt;
	/// <summary>
	/// Tip currently on screen. Null means no tip is shown, and ShowInfo refuses to build a new one
	/// while it is set.
	/// </summary>
	private GameObject item;
	/// <summary>
	/// One-shot gate: ShowInfo acts only while this is true and clears it. Nothing in this class
	/// sets it back to true, so it must be set before every ShowInfo call.
	/// </summary>
	public bool show_flag;
	
	public static GetGoodsTips Instance 
	{
		get {return ggt;}
	}
	
	void Awake () 
	{
		ggt = this;
	}
	
	
	/// <summary>
	/// Consumes show_flag and builds a tip only when no earlier tip is still alive. A call made
	/// while a tip is open, or with the flag already cleared, does nothing, and the list is not
	/// queued.
	/// </summary>
	public void ShowInfo(List<com.game.common.game.model.vo.goods.GoodsItem> list) 
	{
		if (show_flag) {
			show_flag = false;
			if (item == null) {
				ShowNext(list);
			}
		}
	}
	
	
	/// <summary>
	/// Dispatches on list size. With one entry, type 3 to 8 picks the builder, and any other type
	/// builds nothing. Two entries go to ShowAward. An empty list, or three or more entries, builds
	/// nothing. The panel is only activated if item ended up set.
	/// </summary>
	public void ShowNext(List<com.game.common.game.model.vo.goods.GoodsItem> ai) 
	{
		if (ai.Count == 1) {
			switch (ai [0].type) {
			case 3:
				ShowDaoJu (ai [0].id);
				break;
			case 4:
				// Only equipment needs onlyid, because ShowZhuangBei reads the player's own copy
				// of the item for its stats.
				ShowZhuangBei (ai [0].id, ai [0].onlyid);
				break;
			case 5:
				ShowZhenFa (ai [0].id);
				break;
			case 6:
				ShowDiZi (ai [0].id);
				break;
			case 7:
				// The entry's count is passed so the soul tip can draw it as digit sprites.
				ShowHunPo (ai [0].id, ai [0].num);
				break;
			case 8:
				ShowJiNeng (ai [0].id);
				break;
			}
		}
		else if (ai.Count == 2)
		{
			ShowAward(ai);
		}
		// This parenting runs after the builder has finished. Its local z of -20 overrides the
		// zero or -50 position the builders set, so every tip ends up at the same depth under this
		// panel.
		if (item != null)
		{
			item.transform.parent = this.transform;
			item.transform.localPosition  = new Vector3(0,0,-20);
			item.transform.localScale = Vector3.one;
			// The panel is made visible only here. delayChangePanel hides it again.
			gameObject.SetActive ( true);
		}
	}
	
	
	/// <summary>
	/// Fills the TipsAwards prefab's Slot0, Slot1 and so on, one slot per entry. ShowNext calls it
	/// only with two entries. The table holding an id is chosen by how many decimal digits it has,
	/// and a negative id marks a fragment of that item.
	/// </summary>
	private void ShowAward(List<com.game.common.game.model.vo.goods.GoodsItem> ai)
	{
		item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/Tips/TipsAwards"));
		item.transform.localPosition = new Vector3(0,0,-50);
		for (int i = 0;i < ai.Count;i ++)
		{
			// Slot names are zero-based, so entry i maps to child "Slot"+i.
			Transform slot = item.transform.Find( "Slot" + i);
			if (ai [i].id > 0) 
			{
				// Digit count selects the table: 4 digits is formation data, 5 is disciple data, 6
				// is skill data, 7 is equipment and 8 is goods. For example, id 123456 has 6
				// digits and is looked up through getWuXueData. Any other length leaves the slot
				// as the prefab has it.
				switch (ai[i].id.ToString().Length)
				{
				case 4:
					ZhenFaData zfd = ZhenFaConfigData.getSelf().dataDic[ai[i].id];
					if (zfd != null) 
					{
						UITools.SetUILabel(slot.Find("NameLabel"),zfd.name);
						// Each filled slot shows the entry's count as "X" plus num, for example
						// "X3".
						UITools.SetUILabel(slot.Find("NumLabel"),"X"+ai [i].num);
						UITools.SetUISprite(slot.Find("pinzhi"), zfd.pinZhi);
						UITools.SetUITexture(slot.FindChild("show"), "Icons/icon/" + zfd.icon);
					}
					break;
				case 5:
					DiZiData dzd = DiZiCofigData.getSelf().dataDic[ai[i].id];
					if (dzd != null) 
					{
						UITools.SetUILabel(slot.Find("NameLabel"),dzd.name);
						UITools.SetUILabel(slot.Find("NumLabel"),"X"+ai [i].num);
						UITools.SetUISprite(slot.Find("pinzhi"), dzd.quality);
						// Disciple entries use the character's head portrait as their icon, not an
						// item icon.
						UITools.SetUITexture(slot.FindChild("show"), "role/" + dzd.showId + "/" + dzd.showId + "_touxiang");
					}
					break;
				case 6:
					JiNengData jnd = JiNengConfigData.getSelf().getWuXueData(ai[i].id
					                                                         );
					if (jnd != null)
					{
						UITools.SetUILabel(slot.Find("NameLabel"),jnd.name);
						UITools.SetUILabel(slot.Find("NumLabel"),"X"+ai [i].num);
						UITools.SetUISprite(slot.Find("pinzhi"), jnd.pingZhi);
						UITools.SetUITexture(slot.FindChild("show"), "Icons/icon/" + jnd.tuBiao);
					}
					break;
				case 7:
					EquipData ed = EquipConfigData.getSelf().getEquipData(ai[i].id);
					if (ed != null)
					{
						UITools.SetUILabel(slot.Find("NameLabel"),ed.name);
						UITools.SetUILabel(slot.Find("NumLabel"),"X"+ai [i].num);
						UITools.SetUISprite(slot.Find("pinzhi"), ed.pinZhi);
						UITools.SetUITexture(slot.FindChild("show"), "Icons/icon/" + ed.icon);
					}
					break;
				case 8:
					
					GoodsData gd = GoodsConfigData.getSelf().getGoodsData(ai[i].id);
					if (gd != null)
					{
						UITools.SetUILabel(slot.Find("NameLabel"),gd.name);
						UITools.SetUILabel(slot.Find("NumLabel"),"X"+ai [i].num);
						UITools.SetUISprite(slot.Find("pinzhi"), gd.quality);
						UITools.SetUITexture(slot.FindChild("show"), "Icons/icon/" + gd.icon2);
					}
					break;
				}
			 }
			else
			{
				// Zero and negative ids land here. The absolute value is classified by digit count
				// in the same way, but only 4, 6 and 7 digits are handled. Id 0 has one digit and
				// leaves the slot untouched.
				int d = Mathf.Abs(ai[i].id);
				switch (d.ToString().Length)
				{
				case 4:
					ZhenFaData zfd = ZhenFaConfigData.getSelf().dataDic[d];
					if (zfd != null) 
					{
						// Fragment entries append the text from the canpian key to the item name,
						// and below they use a fixed fragment icon per kind instead of the item's
						// own icon.
						UITools.SetUILabel(slot.Find("NameLabel"),zfd.name+FountController.instance.getInfo(FountController.instance.canpian));
						UITools.SetUILabel(slot.Find("NumLabel"),"X"+ai [i].num);
						UITools.SetUISprite(slot.Find("pinzhi"), zfd.pinZhi);
						UITools.SetUITexture(slot.FindChild("show"), "Icons/icon/zhenfacanpian1");
					}
					break;
				case 6:
					JiNengData jnd = JiNengConfigData.getSelf().getWuXueData(d
					                                                         );
					if (jnd != null)
					{
						UITools.SetUILabel(slot.Find("NameLabel"),jnd.name+FountController.instance.getInfo(FountController.instance.canpian));
						UITools.SetUILabel(slot.Find("NumLabel"),"X"+ai [i].num);
						UITools.SetUISprite(slot.Find("pinzhi"), jnd.pingZhi);
						UITools.SetUITexture(slot.FindChild("show"), "Icons/icon/jinengcanpian1");
					}
					break;
				case 7:
					EquipData ed = EquipConfigData.getSelf().getEquipData(d);
					if (ed != null)
					{
						UITools.SetUILabel(slot.Find("NameLabel"),ed.name+FountController.instance.getInfo(FountController.instance.canpian));
						UITools.SetUILabel(slot.Find("NumLabel"),"X"+ai [i].num);
						UITools.SetUISprite(slot.Find("pinzhi"), ed.pinZhi);
						UITools.SetUITexture(slot.FindChild("show"), "Icons/icon/zhuangbeicanpian1");
						
					}
					break;
				}
			}
			
		}
		// The award prefab already carries UIButtonMessage on its buttons, so they are fetched,
		// not added. Both buttons only close the tip.
		UIButtonMessage closeBtn = item.transform.Find("CloseButton").GetComponent<UIButtonMessage>();
		closeBtn.target = gameObject;
		closeBtn.functionName = "CloseItem";
		
		UIButtonMessage goBtn = item.transform.Find("GetButton").GetComponent<UIButtonMessage>();
		goBtn.target = gameObject;
		goBtn.functionName = "CloseItem";
		
	}
	
	
	/// <summary>
	/// Invoked by name through UIButtonMessage, which is why a private method is used and a
	/// GameObject parameter is accepted. The Go* methods call it with null. Teardown is delayed by
	/// 0.2 seconds.
	/// </summary>
	private void CloseItem(GameObject target)
	{
		StartCoroutine (delayChangePanel (0.2f  ));
	}
	/// <summary>
	/// Teardown order matters here. The panel is hidden, item is detached and destroyed, and item
	/// is nulled last so that ShowInfo can build again.
	/// </summary>
	IEnumerator delayChangePanel(float waitTime) 
	{
		yield return new WaitForSeconds(waitTime);
		gameObject.SetActive ( false);
		// Destroy only takes effect at the end of the frame, so detaching first takes the old tip
		// out of this panel's hierarchy immediately.
		item.transform.parent = null;
		Destroy(item);
		item = null;
		
		// When no guide is currently displayed and the guide is at step 49, the next highlight is
		// shown on the close button of the lveduoUI screen. That screen is looked up by path under
		// GUIManage.
		if (!GuideManager.isShow  ) 
		{
			if (GuideManager.NowIndex == 49)
			{
				GameObject guid =   (GUIManage.Instance.transform.Find ("lveduoUI(Clone)/ButtonClose").gameObject);
				 GuideManager.Instance.showGuide (
						49,guid,new Vector2(168.0646f,29.20236f),Vector3.zero	);
				
			}
			
		}
		
		
	}
	
	/// <summary>
	/// Wired to ButtonGo in the equipment tip. It opens diziAboutUI and then closes this tip.
	/// </summary>
	private void GoEquip()
	{	
		GUIManage.Instance.RequestFirstUI("diziAboutUI");	
		CloseItem(null);
	}
	/// <summary>
	/// Wired to ButtonGo in the skill tip. It opens the same diziAboutUI screen as GoEquip.
	/// </summary>
	private void GoWuXue()
	{	
		GUIManage.Instance.RequestFirstUI("diziAboutUI");	
		CloseItem(null);
	}
	/// <summary>
	/// Wired to ButtonFind in the disciple tip. It opens the disciple list instead.
	/// </summary>
	private void GoDiZi()
	{	
		GUIManage.Instance.RequestFirstUI("diziListUI");	
		CloseItem(null);
	}
	
	/// <summary>
	/// Builds the formation tip. Unlike the other single-item builders it does not parent or
	/// position item itself, and relies on ShowNext doing so afterwards.
	/// </summary>
	private void ShowZhenFa(int id)
	{
		
		Debug_our.Log("显示获得阵法:"+id );
		
		item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/Tips/TipsZhenfa"));
		
		ZhenFaData zhenFa = ZhenFaConfigData.getSelf().dataDic[id];
		
		
		// Prefixing the quality colour and closing with NGUI's "[-]" tag tints only the name. The
		// outline is white above quality 1 and black at quality 1 or below.
		item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(zhenFa.pinZhi) + zhenFa.name + "[-]";
		if (zhenFa.pinZhi > 1) {
			item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
		}else
		{
			item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
		}
		item.transform.Find("Label2").GetComponent<UILabel>().text = "1";
		// Each bonus string is read as "key:value;...". The key selects the attribute-display row,
		// and the value is the text before the first ';'. For example, "k:0.5;..." with isPer set
		// gives 0.5*100 and shows "+50%", while a flat value is shown as is after "+".
		string[] ary = zhenFa.zhenShouPlus.Split(':');
		ShuXingJianSuoData sData = ShuXingJianSuoConfigData.getSelf().data[ary[0]];
		item.transform.Find("Label3").GetComponent<UILabel>().text = "" +sData.show ;
		DebugForGame.Log ( ary[1]);
		item.transform.Find("Label4").GetComponent<UILabel>().text = "+" + ( sData.isPer ? Convert.ToSingle (ary[1].Split(';')[0])*100 +"%": ary[1].Split(';')[0]);
		
		// The second bonus string is parsed in the same way and fills Label5 and Label6.
		ary = zhenFa.zhenZhongPlus.Split(':');
		sData = ShuXingJianSuoConfigData.getSelf().data[ary[0]];
		item.transform.Find("Label5").GetComponent<UILabel>().text = "" +sData.show ;
		item.transform.Find("Label6").GetComponent<UILabel>().text = "+" + ( sData.isPer ? Convert.ToSingle (ary[1].Split(';')[0])*100 +"%": ary[1].Split(';')[0]);
		
		// The third bonus string is parsed in the same way and fills Label7 and Label8.
		ary = zhenFa.zhenWeiPlus.Split(':');
		sData = ShuXingJianSuoConfigData.getSelf().data[ary[0]];
		item.transform.Find("Label7").GetComponent<UILabel>().text = "" +sData.show ;
		item.transform.Find("Label8").GetComponent<UILabel>().text = "+" + ( sData.isPer ? Convert.ToSingle (ary[1].Split(';')[0])*100 +"%": ary[1].Split(';')[0]);
		
		item.transform.Find("Label9").GetComponent<UILabel>().text = "" + zhenFa.desc;
		// Only the first ';'-separated segment of shenJia is shown.
		item.transform.Find("Label11").GetComponent<UILabel>().text = "" +zhenFa.shenJia .Split(';')[0];
		DebugForGame.Log ("zhenFa.icon:" + zhenFa.icon);
		item.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/" + zhenFa.icon);
		
		item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName (zhenFa.pinZhi) ;
		item.transform.Find("slot1/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(zhenFa.pinZhi);
		
		
		// The buttons on this prefab do not come with UIButtonMessage, so one is added per button.
		// Both close the tip.
		UIButtonMessage closeBtn = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		closeBtn.target = gameObject;
		closeBtn.functionName = "CloseItem";
		
		UIButtonMessage turnoffBtn = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
		turnoffBtn.target = gameObject;
		turnoffBtn.functionName = "CloseItem";
		
	}
	
	/// <summary>
	/// Builds the disciple recruit tip from the disciple's default stats. The level and percentage
	/// suffixes are fixed text, not computed values.
	/// </summary>
	void ShowDiZi(int id)
	{
		
		
		game.log.Log.log(new object[]{"show Dizi:" + id});
		
		item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/Tips/TipsRecruitApprentice"));
		DiZiData diZi = DiZiCofigData.getSelf().dataDic[id];
		
		// Fixed level text. The tip always presents a freshly recruited disciple.
		item.transform.Find("info/Label1").GetComponent<UILabel>().text = "1(+0)";
		item.transform.Find("info/Label2").GetComponent<UILabel>().text = diZi.des;
		item.transform.Find("info/LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(diZi.quality ) + diZi.name + "[-]";
		if (diZi.quality > 1) {
			item.transform.Find("info/LabelName").GetComponent<UILabel>().effectColor = Color.white;
		}else
		{
			item.transform.Find("info/LabelName").GetComponent<UILabel>().effectColor = Color.black;
		}
		
		item.transform.Find("Sprite (20)").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName (diZi.quality  );
		// The full-body portrait path is built from showId twice: the folder name and the file
		// prefix.
		item.transform.Find("TextureCharacter").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + diZi.showId + "/" + diZi.showId + "_shenti");
		item.transform.Find("info/Label3").GetComponent<UILabel>().text =  diZi.attrStr;
		item.transform.Find("info/Label4").GetComponent<UILabel>().text = "" + diZi.qiXueDef ;
		item.transform.Find("info/Label6").GetComponent<UILabel>().text = "" + diZi.wuGongDef ;
		
		item.transform.Find("info/Label8").GetComponent<UILabel>().text = "" + diZi.neiLiDef  ;
		item.transform.Find("info/Label10").GetComponent<UILabel>().text = "" + diZi.shenFaDef ;
		item.transform.Find("info/Label12").GetComponent<UILabel>().text = "" +diZi.fangYuDef  ;
		// The secondary stats always carry a literal "(0%)" suffix.
		item.transform.Find("info/Label5").GetComponent<UILabel>().text = "" + diZi.mingZhongDef + "(0%)" ;
		
		
		item.transform.Find("info/Label7").GetComponent<UILabel>().text = "" + diZi.shanBiDef + "(0%)" ;
		item.transform.Find("info/Label9").GetComponent<UILabel>().text = "" + diZi.baoJiDef + "(0%)" ;
		item.transform.Find("info/Label11").GetComponent<UILabel>().text = "" + diZi.kangBaoDef + "(0%)" ;
		item.transform.Find("info/Label13").GetComponent<UILabel>().text = "" + diZi.huiXinDef + "(0%)" ;
		
		UIButtonMessage closeBtn = item.transform.Find("ButtonAccept").gameObject.AddComponent<UIButtonMessage>();
		closeBtn.target = gameObject;
		closeBtn.functionName = "CloseItem";
		
		// ButtonFind leads to the disciple list via GoDiZi, while ButtonAccept just closes the
		// tip.
		UIButtonMessage goBtn = item.transform.Find("ButtonFind").gameObject.AddComponent<UIButtonMessage>();
		goBtn.target = gameObject;
		goBtn.functionName = "GoDiZi";
		// The tip is parented here and again in ShowNext. The later call decides the final
		// position.
		item.transform.parent = this.transform;
		item.transform.localPosition = Vector3.zero;
		item.transform.localRotation = Quaternion.identity;
		item.transform.localScale = Vector3.one;
		
		// At guide step 7 the accept button is highlighted, and a click listener is added on top
		// of the existing UIButtonMessage. A click then both closes the tip and runs GuildClick.
		if(GuideManager.NowIndex == 7)
			{
				GuideManager.Instance.showGuide(7,item.transform.Find("ButtonAccept").gameObject,new Vector2(-289,-109),new Vector3(-11,29,0));
				
				UIEventListener.Get(item.transform.Find("ButtonAccept").gameObject).onClick += GuildClick;
			}
		
	}
	
	/// <summary>
	/// Guide click hook. It lets the store screen continue its guide, and only if that screen
	/// currently has an instance.
	/// </summary>
	void GuildClick(GameObject t)
	{
	
		game.log.Log.log(new object[]{"GuildClick   "+t.name});	
		if(StoreControl.Instance != null)
		{	StoreControl.Instance.CheckGuide();
		}
	}
	
	/// <summary>
	/// Builds the skill tip. Type 4 (leiXing1) shows a passive attribute bonus, and every other
	/// type shows which attributes the skill scales with, drawn as a two-part progress bar.
	/// </summary>
	private void ShowJiNeng(int id)
	{
		
		
		item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/Tips/TipsWuxue"));
		
		JiNengData jiNeng = JiNengConfigData.getSelf().getWuXueData(id);
		
		item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(jiNeng.pingZhi) + jiNeng.name + "[-]";
		if (jiNeng.pingZhi > 1) {
			item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
		}else
		{
			item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
		}
		item.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/" + jiNeng.tuBiao);
		item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName =KindUtil.getQualitySpriteName (jiNeng.pingZhi);
		// Picks the type badge sprite. See SetWuXueType1 for the mapping.
		SetWuXueType1(item.transform.Find("Sprite (68)"),jiNeng.leiXing1);
		item.transform.Find("slot1/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(jiNeng.pingZhi);
		item.transform.Find("Label2").GetComponent<UILabel>().text = "" + 1+ FountController.instance.getInfo(FountController.instance.Ji);
		item.transform.Find("Label3").GetComponent<UILabel>().text = "" +jiNeng.shenJia .Split(';')[0];
		item.transform.Find("Label4").GetComponent<UILabel>().text = "" +jiNeng.zhenQiZhanYong +"";
		item.transform.Find("Label6").GetComponent<UILabel>().text = "" + jiNeng.miaoShu;
		
		
		// Type 4 has no scaling attributes, so the usage label, both attribute labels and the bar
		// are hidden. Label1 instead shows the shuXingJiaCheng bonus, parsed with the same
		// "key:value;..." rule as the formation bonuses.
		if (jiNeng.leiXing1 == 4) {
			item.transform.Find("Label5").gameObject.SetActive(false);
			item.transform.Find("att1").gameObject.SetActive(false);
			item.transform.Find("att2").gameObject.SetActive(false);
			item.transform.Find("Progress Bar").gameObject.SetActive(false);
			string[] ary = jiNeng.shuXingJiaCheng.Split(':');
			ShuXingJianSuoData sData = ShuXingJianSuoConfigData.getSelf().data[ary[0].ToString()];
			item.transform.Find("Label1").GetComponent<UILabel>().text = sData.show + "+"  + ( sData.isPer ? Convert.ToSingle (ary[1].Split(';')[0])*100 +"%": ary[1].Split(';')[0]);
		}else
		{
			// These objects are re-enabled explicitly, because the prefab may have them in either
			// state.
			item.transform.Find("Label5").gameObject.SetActive(true);
			item.transform.Find("att1").gameObject.SetActive(true);
			item.transform.Find("att2").gameObject.SetActive(true);
			item.transform.Find("Progress Bar").gameObject.SetActive(true);
			// A value of exactly 10 in any of the three attributes selects the single-attribute
			// layout. Because the two-attribute path fills the bar with attribute/10, 10
			// corresponds to a full bar, so the slider is set to 1 and the second label is left
			// blank.
			if (jiNeng.shenFa == 10 || jiNeng.waiGong == 10 || jiNeng.neiGong == 10) {
				item.transform.Find("att1").GetComponent<UILabel>().text = GetSkillType(jiNeng.leiXing1);
				item.transform.Find("att2").GetComponent<UILabel>().text = "";
				item.transform.Find("Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_" + jiNeng.leiXing1;
				item.transform.Find("Progress Bar").GetComponent<UISlider>().sliderValue = 1;
				string usageText =  FountController.instance.getInfo(FountController.instance.shizhanyunyongshicheng) + GetSkillType(jiNeng.leiXing1)   ;
				UITools.SetUILabel (item.transform.Find ("Label5"), usageText);
				
				// Label1 shows the damage kind named for leiXing2, followed by the first damage
				// coefficient.
				item.transform.Find("Label1").GetComponent<UILabel>().text = KindUtil.GetJiNengAttrType(jiNeng.leiXing2 ) + jiNeng.shangHaiXiShu[0];
			}else
			{
				string jianSu = String.Empty;
				string liLiang = String.Empty;
				// Picks the two attribute names to compare. Type 1 uses sudu if shenFa > 0, else
				// jingqi, and pairs it with liliang. Type 2 chooses the first name the same way
				// and pairs it with liliang when it is jingqi, otherwise with jingqi. Type 3 is
				// always sudu paired with jingqi if neiGong > 0, else liliang. Any other type
				// leaves both names empty.
				switch (jiNeng.leiXing1) {
				case 1:
					jianSu = jiNeng.shenFa > 0 ? FountController.instance.getInfo(FountController.instance.sudu) : FountController.instance.getInfo(FountController.instance.jingqi);
					liLiang =  FountController.instance.getInfo(FountController.instance.liliang);
					break;
				case 2:
					jianSu = jiNeng.shenFa > 0 ? FountController.instance.getInfo(FountController.instance.sudu) : FountController.instance.getInfo(FountController.instance.jingqi);
					if(jianSu.Equals( FountController.instance.getInfo(FountController.instance.jingqi)))
					{
						liLiang = FountController.instance.getInfo(FountController.instance.liliang);
					}else
					{
						liLiang = FountController.instance.getInfo(FountController.instance.jingqi);
					}
					
					break;
				case 3:
					jianSu =  FountController.instance.getInfo(FountController.instance.sudu);
					liLiang = jiNeng.neiGong > 0 ? FountController.instance.getInfo(FountController.instance.jingqi)  : FountController.instance.getInfo(FountController.instance.liliang);
					break;
				}
				item.transform.Find("att1").GetComponent<UILabel>().text = jianSu;
				item.transform.Find("att2").GetComponent<UILabel>().text = liLiang;
				
				// The sprite numbers come from GetSkillType(string), which matches the label text
				// against the DiZiInfoPanel_ entries and falls back to 1 when nothing matches.
				item.transform.Find("Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(liLiang);
				item.transform.Find("Progress Bar/Background").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(jianSu);
				// The bar fill is liLiang's attribute value divided by 10. For example, waiGong 7
				// gives 0.7 when liLiang matches the liliang text.
				item.transform.Find("Progress Bar").GetComponent<UISlider>().sliderValue = GetSkillReleaseItem(liLiang,jiNeng);
				
				// The usage sentence interleaves each attribute's formatted value from
				// GetSkillReleaseScale with the cheng text and the attribute name, first for
				// jianSu and then for liLiang.
				string usageText =  FountController.instance.getInfo(FountController.instance.shizhanyunyong) + GetSkillReleaseScale(jianSu,jiNeng) + FountController.instance.getInfo(FountController.instance.cheng)+jianSu + GetSkillReleaseScale(liLiang,jiNeng) + FountController.instance.getInfo(FountController.instance.cheng)+liLiang   ;
				UITools.SetUILabel (item.transform.Find ("Label5"), usageText);
				
				item.transform.Find("Label1").GetComponent<UILabel>().text = KindUtil.GetJiNengAttrType(jiNeng.leiXing2 ) + jiNeng.shangHaiXiShu[0];
			}
			
		}
		
		item.transform.parent = this.transform;
		item.transform.localPosition = Vector3.zero;
		item.transform.localRotation = Quaternion.identity;
		item.transform.localScale = Vector3.one;
		
		UIButtonMessage closeBtn = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		closeBtn.target = gameObject;
		closeBtn.functionName = "CloseItem";

		UIButtonMessage hiddenBtn = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
		hiddenBtn.target = gameObject;
		hiddenBtn.functionName = "CloseItem";
		
		UIButtonMessage goBtn = item.transform.Find("ButtonGo").gameObject.AddComponent<UIButtonMessage>();
		goBtn.target = gameObject;
		goBtn.functionName = "GoWuXue";
	}
	
	/// <summary>
	/// Builds the equipment tip. It reads static data from the config table by id, and the owned
	/// copy's rolled values from the hero's equipList by onlyid.
	/// </summary>
	private void ShowZhuangBei(int id,long onlyid)
	{	
		item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/Tips/TipEquip"));
		EquipData equip = EquipConfigData.getSelf().getEquipData(id);
		game.model.vo.HeroPlayer.SchoolInfoVO info = (game.model.vo.HeroPlayer.SchoolInfoVO)game.facade.data.DataFacade.GetInstance().RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
		com.game.common.game.model.vo.equip.EquipVO2 vo = info.equipList[onlyid];
		
		item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(equip.pinZhi) + equip.name + "[-]";
		if (equip.pinZhi > 1) {
			item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
		}else
		{
			item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
		}
		// chushi comes from the owned copy, not from the config, so two copies of the same
		// equipment can show different values.
		item.transform.Find("Label1").GetComponent<UILabel>().text = "+"+ vo.chushi;
		item.transform.Find("Label2").GetComponent<UILabel>().text = "" +  1 + FountController.instance.getInfo(FountController.instance.Ji);
		UITools.SetUILabel (item.transform.FindChild("FenLei/Label"), EquipControl.GetEquipType(equip.ztype));
		
		
		// "-1" means no extra attributes, and both lines then show the Wu text. Otherwise entries
		// are separated by ';' and each entry is "key:value". For example, "a:0.1;b:30" fills
		// Label3 from a and Label4 from b.
		if (equip.shuXingFuJia != "-1")
		{
			string[] s = equip.shuXingFuJia.Split(';');
			
			ShuXingJianSuoData SData = ShuXingJianSuoConfigData.getSelf().data[ s[0].Split(':')[0]];
			DebugForGame.Log ("值1:" + s[0].Split(':')[1]);
			item.transform.Find("Label3").GetComponent<UILabel>().text = "" + SData.show + "+" + ( SData.isPer ? Convert.ToSingle (s[0].Split(':')[1])*100 +"%": s[0].Split(':')[1]);
			
			// With only one entry, the second line falls back to the Wu text.
			if (s.Length == 1) {
				item.transform.Find("Label4").GetComponent<UILabel>().text = "" + FountController.instance.getInfo(FountController.instance.Wu);
			}else
			{
				SData = ShuXingJianSuoConfigData.getSelf().data[ s[1].Split(':')[0]];
				DebugForGame.Log ("值2:" + s[1].Split(':')[1]);
				item.transform.Find("Label4").GetComponent<UILabel>().text = "" + SData.show + "+" + ( SData.isPer ? Convert.ToSingle (s[1].Split(':')[1])*100 +"%": s[1].Split(':')[1]);
			}
		}else
		{
			item.transform.Find("Label3").GetComponent<UILabel>().text = "" + FountController.instance.getInfo(FountController.instance.Wu);
			item.transform.Find("Label4").GetComponent<UILabel>().text = "" +  FountController.instance.getInfo(FountController.instance.Wu);
		}
		
		
		item.transform.Find("Label5").GetComponent<UILabel>().text = "" + equip.desc;
		UITools.SetUISprite3(item.transform.Find("Sprite (zhuangbei015)"), vo.smaQuality);
		item.transform.Find("Label6").GetComponent<UILabel>().text = "" +FountController.instance.getInfo(FountController.instance.chushi) + vo.chushi + " " + FountController.instance.getInfo(FountController.instance.chengzhang) +  vo.chengzhang;
		item.transform.Find("Label7").GetComponent<UILabel>().text = "" +equip.shenJia .Split(';')[0];
		// Only the attribute name of the base stat is shown, taken from the key before ':' in
		// shuXingDef.
		item.transform.Find("Label8").GetComponent<UILabel>().text = ShuXingJianSuoConfigData.getSelf().data[ equip.shuXingDef .Split(':')[0]].show + ":";
		DebugForGame.Log ("eData.icon:" + equip.icon);
		item.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/" + equip.icon);
		
		item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName (equip.pinZhi) ;
		
		// suitID -1 means the item belongs to no set. Set items show the taozhuang frame and hide
		// the plain quality frame, and other items do the reverse.
		if (equip.suitID != -1) {
			UITools.SetUISprite6( item.transform.Find("slot1/taozhuang/kuang"),equip.pinZhi);
			item.transform.Find("slot1/taozhuang").gameObject.SetActive(true);
			item.transform.Find("slot1/Sprite (MPXX0039)").gameObject.SetActive(false);
		}else
		{
			item.transform.Find("slot1/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(equip.pinZhi);
			item.transform.Find("slot1/taozhuang").gameObject.SetActive(false);
			item.transform.Find("slot1/Sprite (MPXX0039)").gameObject.SetActive(true);
		}
		
		UIButtonMessage closeBtn = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		closeBtn.target = gameObject;
		closeBtn.functionName = "CloseItem";
		
		
		UIButtonMessage turnoffBtn = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
		turnoffBtn.target = gameObject;
		turnoffBtn.functionName = "CloseItem";
		
		
		UIButtonMessage goBtn = item.transform.Find("ButtonGo").gameObject.AddComponent<UIButtonMessage>();
		goBtn.target = gameObject;
		// ButtonGo leads to diziAboutUI via GoEquip. The other two buttons only close the tip.
		goBtn.functionName = "GoEquip";
		item.transform.parent = this.transform;
		item.transform.localPosition = Vector3.zero;
		item.transform.localRotation = Quaternion.identity;
		item.transform.localScale = Vector3.one;
		
		// When no guide is currently displayed and the guide is at step 48, ButtonTurnoff is
		// highlighted. Closing this tip then leads into the step 49 check in delayChangePanel.
		if (!GuideManager.isShow  ) 
		{
			if (GuideManager.NowIndex == 48)
			{
				GameObject guideTarget =   (item.transform.Find ("ButtonTurnoff").gameObject);
				GuideManager.Instance.showGuide ( 48,guideTarget,new Vector2(-186.8154f,98.40044f),new Vector3(0,0,0)	);
				
				
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Builds the consumable goods tip. Both of its buttons only close it.
	/// </summary>
	private void ShowDaoJu(int id)
	{
		item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/Tips/TipsDaoju"));
		
		GoodsData goods = GoodsConfigData.getSelf().getGoodsData(id);
		
		item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(goods.quality) + goods.name + "[-]";
		if (goods.quality > 1) {
			item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
		}else
		{
			item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
		}
		
		
		// Label1 shows the quantity currently in the bag according to KindUtil, not the amount
		// just received.
		item.transform.Find("Label1").GetComponent<UILabel>().text = ""+KindUtil.GetBagGoodsNum(id);
		item.transform.Find("Label2").GetComponent<UILabel>().text = "" + goods.gaiShu;
		item.transform.Find("Label3").GetComponent<UILabel>().text = "" + goods.description;
		DebugForGame.Log ("goods.icon2:" + goods.icon2);
		item.transform.Find("slot/Texture").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/" + goods.icon2);
		
		item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName (goods.quality) ;
		item.transform.Find("slot/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(goods.quality);
		
		UIButtonMessage closeBtn = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		closeBtn.target = gameObject;
		closeBtn.functionName = "CloseItem";
		
		UIButtonMessage goBtn = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
		goBtn.target = gameObject;
		goBtn.functionName = "CloseItem";
		item.transform.parent = this.transform;
		item.transform.localPosition = Vector3.zero;
		item.transform.localRotation = Quaternion.identity;
		item.transform.localScale = Vector3.one;
		
	}
	
	/// <summary>
	/// Builds the disciple soul tip. num is the amount received and is drawn with digit sprites
	/// instead of a label.
	/// </summary>
	void ShowHunPo(int id,int num)
	{
		game.log.Log.log(new object[]{"show Hunpo:" + id});
		
		item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/Tips/TipsRecruitSoul"));
		
		DiZiData diZi = DiZiCofigData.getSelf().dataDic[id];
		
		item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(diZi.quality ) + diZi.name + "[-]";
		
		if (diZi.quality > 1) {
			item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
		}else
		{
			item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
		}
		
		item.transform.Find("Label1").GetComponent<UILabel>().text = "" +diZi.des;
		
		item.transform.Find("slot/Texture").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + diZi.showId + "/" + diZi.showId + "_touxiang");
		
		item.transform.Find("slot/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(diZi.quality);
		// Quality above 4 shows a marker badge. Quality 5 and 6 set its sprite, and any higher
		// quality keeps the prefab's sprite.
		if (diZi.quality > 4) {
			item.transform.FindChild("slot/biaozhi").gameObject.SetActive(true);
			if (diZi.quality == 5) {
				item.transform.FindChild("slot/biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
			}else if (diZi.quality == 6) {
				item.transform.FindChild("slot/biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
			}
		}else
		{
			item.transform.FindChild("slot/biaozhi").gameObject.SetActive(false);
		}
		
		item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName =  "" + KindUtil.getQualitySpriteName (diZi.quality );
		Transform one = item.transform.Find("one");
		Transform two = item.transform.Find("two");
		// Two-digit counts use the "two" group, with the tens digit from num / 10 and the units
		// digit from num % 10. For example, 23 draws GetNum(2) then GetNum(3). Counts below 10 use
		// the single-digit "one" group.
		if (num >= 10) {
			one.gameObject.SetActive(false);
			two.gameObject.SetActive(true);
			
			two.Find("num1").GetComponent<UISprite>().spriteName = "" + KindUtil.GetNum(num / 10);
			two.Find("num2").GetComponent<UISprite>().spriteName = "" + KindUtil.GetNum(num  % 10);
		}else
		{	one.gameObject.SetActive(true);
			two.gameObject.SetActive(false);
			one.Find("num1").GetComponent<UISprite>().spriteName = "" + KindUtil.GetNum(num);
			
		}
		
		UIButtonMessage closeBtn = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		closeBtn.target = gameObject;
		closeBtn.functionName = "CloseItem";
		
		UIButtonMessage turnoffBtn = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
		turnoffBtn.target = gameObject;
		turnoffBtn.functionName = "CloseItem";
		
		item.transform.parent = this.transform;
		item.transform.localPosition = Vector3.zero;
		item.transform.localRotation = Quaternion.identity;
		item.transform.localScale = Vector3.one;
	}
	
	
	/// <summary>
	/// Maps a skill type to its badge sprite: types 1 and 2 share wuxue02, type 3 uses 69 and type
	/// 4 uses wuxue01. Any other type sets an empty sprite name.
	/// </summary>
	public static void  SetWuXueType1(Transform trans,int type)
	{
		string name = string.Empty;
		switch (type) {
		case 1:
			name = "wuxue02";
			break;
		case 2:
			name = "wuxue02";
			break;
		case 3:
			name = "69";
			break;
		case 4:
			name = "wuxue01";
			break;
			
		}
		
		trans.GetComponent<UISprite>().spriteName = name;
		
	}
	
	/// <summary>
	/// Maps skill type 1, 2 or 3 to the liliang, jingqi or sudu text. Other types give an empty
	/// string.
	/// </summary>
	private static string GetSkillType(int type)
	{
		string returnStr = string.Empty;
		switch (type) {
		case 1:
			returnStr =  FountController.instance.getInfo(FountController.instance.liliang);
			break;
		case 2:
			returnStr =  FountController.instance.getInfo(FountController.instance.jingqi);
			break;
		case 3:
			returnStr =  FountController.instance.getInfo(FountController.instance.sudu);
			break;
			
		}
		
		return returnStr;
	}
	
	/// <summary>
	/// Reverse of the text lookup, but it compares against the DiZiInfoPanel_ entries and defaults
	/// to 1 when the text matches none of them, including an empty string.
	/// </summary>
	private static int GetSkillType(string typeStr)
	{
		int returnType = 1;
		if (typeStr == FountController.GetSelf().getInfo( FountController.GetSelf().DiZiInfoPanel_liliang) ) {
			returnType = 1;
		}else if (typeStr ==  FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi)) {
			returnType = 2;
		}else if (typeStr ==  FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu)) {
			returnType = 3;
		}
		
		return returnType;
	}
	
	
	/// <summary>
	/// Returns the matched attribute divided by 10 as the bar fill: waiGong for the liliang text,
	/// neiGong for jingqi and shenFa for sudu. For example, neiGong 4 gives 0.4. Unmatched text
	/// gives 1.
	/// </summary>
	public static float GetSkillReleaseItem(string typeStr,JiNengData jnd)
	{
		float returnType =1 ;
		if (typeStr == FountController.GetSelf().getInfo( FountController.GetSelf().DiZiInfoPanel_liliang)) {
			returnType = jnd.waiGong /10f;
		}else if (typeStr == FountController.GetSelf().getInfo( FountController.GetSelf().DiZiInfoPanel_jingqi) ) {
			returnType = jnd.neiGong /10f;
		}else if (typeStr == FountController.GetSelf().getInfo( FountController.GetSelf().DiZiInfoPanel_sudu) ) {
			returnType = jnd.shenFa /10f;
		}
		
		return returnType;
	}
	
	
	/// <summary>
	/// Uses the same text-to-attribute matching as GetSkillReleaseItem, but returns the raw
	/// attribute formatted by UITools.GetBigInt. Unmatched text gives an empty string.
	/// </summary>
	public static string GetSkillReleaseScale(string typeStr,JiNengData jnd)
	{
		string returnType = string.Empty;
		if (typeStr == FountController.GetSelf().getInfo( FountController.GetSelf().DiZiInfoPanel_liliang)) {
			returnType = UITools.GetBigInt(jnd.waiGong) ;
		}else if (typeStr == FountController.GetSelf().getInfo( FountController.GetSelf().DiZiInfoPanel_jingqi) ) {
			returnType = UITools.GetBigInt(jnd.neiGong) ;
		}else if (typeStr == FountController.GetSelf().getInfo( FountController.GetSelf().DiZiInfoPanel_sudu) ) {
			returnType = UITools.GetBigInt(jnd.shenFa) ;
		}
		
		return returnType;
	}
	
}
