/*
 * Lists the player's equipment that fits the slot selected in DiZiAboutControl and lets the player
 * put a chosen piece on the current disciple. InitData(SkillType) registers the instance and calls
 * UpdateData with no arguments, which gathers and sorts the gear in getTheData and then shows the
 * paged panel. The panel controller built in Awake calls back into setdata and sort to fill the
 * grid four items per group, and Update drives it once its list is initialized. A click opens a
 * tips popup whose button is wired to ChangeDiZiEquip, which sends the equip notification and
 * closes the list after a short delay. Static fields keep guide targets shared across instances.
 */
using UnityEngine;
using System.Linq;
using System;
using System.Collections.Generic;
using com.game.common.game.model.vo;
using com.game.common.game.model.vo.equip;
using vo = com.game.common.game.model.vo;
using game.model.vo.HeroPlayer;

// 装备列表
public class DiZiEquipControl : GUIControl
{
    /// <summary>
    /// Lets only the first qualifying item in setdata become a guide target; once set to false,
    /// nothing here sets it back.
    /// </summary>
    bool isSet = true;
    /// <summary>
    /// Chooses the forge button text in setdata: GengHuan gets one label, any other type gets the
    /// other.
    /// </summary>
    private DiZiSkillsControl.SkillType st;
    public Transform uiGrid;
    /// <summary>
    /// Guide targets captured in setdata and shown by UpdateData while the matching HadShow flag is
    /// false.
    /// </summary>
    static GameObject guid21 = null; 
    static GameObject guid68 = null;
    static bool guid21HadShow = false;
    static bool guid68HadShow = false;


    /// <summary>
    /// Set just before showPanel so the panel controller rebuilds from the new datas, then cleared
    /// once the panel has been shown.
    /// </summary>
    bool needUpdateFlag;

    /// <summary>
    /// Every item transform filled by setdata is appended here.
    /// </summary>
    List<Transform> list = new List<Transform>();
    List<panelContoler<vo::equip.EquipVO2>> allEquipPanelControler = new List<panelContoler<vo::equip.EquipVO2>>();

    /// <summary>
    /// Assigned in InitData, so Instance stays null until some list has been initialized.
    /// </summary>
    private static DiZiEquipControl dzsc = null;
    public static DiZiEquipControl Instance
    {

        get 
        {
                return  dzsc;
        }
    }
	public void InitData(DiZiSkillsControl.SkillType st){
        dzsc= this;
        this.st = st;
		UpdateData ();

    }
    protected override void InitData()
    {

    }
    /// <summary>
    /// Builds the single panel controller, which showPanel reaches as type 0; it needs the children
    /// DraggablePanel, DraggablePanel/UIGrid and Pages, and passes setdata and sort as its fill and
    /// order callbacks.
    /// </summary>
    void Awake()
    {
        UIDraggablePanel draggablePanel = transform.Find("DraggablePanel").GetComponent<UIDraggablePanel>();
        UIGrid grid = draggablePanel.transform.Find("UIGrid").GetComponent<UIGrid>();
        UILabel lb_pages = transform.Find("Pages").GetComponent<UILabel>();
        allEquipPanelControler.Add(new panelContoler<vo::equip.EquipVO2>(draggablePanel, grid, lb_pages, setdata,sort));
    }
    void Update()
    {
        for (int i = 0; i < allEquipPanelControler.Count; i++)
        {
            // Controllers whose list is not built yet are skipped.
            if (allEquipPanelControler[i].ListHadInit)
            {
                allEquipPanelControler[i].update();
            }
        }
    }
    void showPanel(int type, bool show)
    {
            if(needUpdateFlag)
            {
                Debug_our.LogError("type:EQUIP需要更新");
            }
            // datas goes by ref, so the controller pages over the list that getTheData just
            // refilled.
            panelContoler<vo::equip.EquipVO2>.show(allEquipPanelControler, type, show,ref datas,needUpdateFlag);
            if (needUpdateFlag)
                needUpdateFlag = false;
    }
    /// <summary>
    /// <remarks>用来给排序用的方法</remarks>
    /// </summary>
    int SortByName(Transform a, Transform b)
    {
        // Orders groups by the number after the first underscore, so EquipGroup_2 comes before
        // EquipGroup_10, which plain string order would reverse; a name with no underscore counts
        // as -1 and sorts first, and a non-numeric part makes Convert.ToInt32 throw
        // FormatException.
        string a_name = a.name;
        string[] a_strings = a_name.Split(new char[] { '_' });
        int a_number = -1;
        if (a_strings != null && a_strings.Length > 1)
        {
            a_number = Convert.ToInt32(a_strings[1]);
        }

        string b_name = b.name;
        string[] b_strings = b_name.Split(new char[] { '_' });
        int b_number = -1;
        if (b_strings != null && b_strings.Length > 1)
        {
            b_number = Convert.ToInt32(b_strings[1]);
        }
        return a_number.CompareTo(b_number);


    }
    /// <summary>
    /// Sorts the caller's list in place and returns that same list.
    /// </summary>
    private List<Transform> sort(ref List<Transform> tranforms)
    {
        tranforms.Sort(SortByName);
        return tranforms;
    }
    /// <summary>
    /// Filled by getTheData and read page by page by setdata through the controller.
    /// </summary>
    List<EquipVO2> datas = new List<vo::equip.EquipVO2>();
    void getTheData()
    {
        SchoolInfoVO schoolInfo = (SchoolInfoVO)((PureMVC.Patterns.Facade)game.facade.data.DataFacade.GetInstance()).RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;

        // The piece worn in the current slot; null means nothing is worn there.
        object o = DiZiAboutControl.Instance.GetCurrentEquip;
        EquipVO2 equip = null;
        if (o != null)
            equip = (EquipVO2)o;
        List<EquipVO2> list = new List<EquipVO2>();
        List<EquipVO2> list2 = new List<EquipVO2>();
        List<EquipVO2> list3 = new List<EquipVO2>();
        // Splits gear by name: named pieces are placed ahead of unnamed ones when the two lists
        // are joined.
        foreach (var item in schoolInfo.equipList.Values)
        {
            if (item.name == string.Empty)
                list3.Add(item);
            else
                list2.Add(item);
        }
        // Descending order by configured pinZhi, then smaQuality, then equipId; for example pinZhi
        // 5 precedes 3, and on a pinZhi tie a smaQuality of 4 precedes 2.
        list3.Sort((EquipVO2 equip1, EquipVO2 equip2) =>
        {
            EquipData data1 = EquipConfigData.getSelf().getEquipData(equip1.equipId);
            EquipData data2 = EquipConfigData.getSelf().getEquipData(equip2.equipId);
            if (data2.pinZhi.CompareTo(data1.pinZhi) == 0)
            {
                if (equip2.smaQuality.CompareTo(equip1.smaQuality) == 0)
                {
                    return equip2.equipId.CompareTo(equip1.equipId);
                }

                return equip2.smaQuality.CompareTo(equip1.smaQuality);
            }
            return data2.pinZhi.CompareTo(data1.pinZhi);
        });

        // Same ordering as the unnamed list, applied to the named pieces.
        list2.Sort((EquipVO2 equip1, EquipVO2 equip2) =>
        {
            EquipData data1 = EquipConfigData.getSelf().getEquipData(equip1.equipId);
            EquipData data2 = EquipConfigData.getSelf().getEquipData(equip2.equipId);
            if (data2.pinZhi.CompareTo(data1.pinZhi) == 0)
            {
                if (equip2.smaQuality.CompareTo(equip1.smaQuality) == 0)
                {
                    return equip2.equipId.CompareTo(equip1.equipId);
                }

                return equip2.smaQuality.CompareTo(equip1.smaQuality);
            }
            return data2.pinZhi.CompareTo(data1.pinZhi);
        });

        list.AddRange(list2);
        list.AddRange(list3);

        // Cleared before refilling so entries from an earlier call do not remain.
        datas.Clear();

        for (int i = 0; i < list.Count; i++)
        {
            EquipData data = EquipConfigData.getSelf().getEquipData(list[i].equipId);
            // Only gear whose configured ztype matches the slot chosen in DiZiAboutControl is
            // kept.
            if (DiZiAboutControl.Instance.CurrentLoc == data.ztype)
            {
                // Gear with the same name as the currently worn piece is left out (an unnamed worn
                // piece is matched by its own id), so the worn piece is not offered again; with
                // nothing worn, every matching piece is listed.
                if (equip == null || (string.IsNullOrEmpty(equip.name) ? !object.Equals(equip.onlyId, list[i].onlyId) : !equip.name.Equals(list[i].name)))
                {
                    datas.Add(list[i]);
                }
            }
        }
    }
    /// <summary>
    /// Fills items begain up to end (end excluded) into groups of four: item 9 goes to
    /// EquipGroup_2, slot ItemEquip_1. IsAddFromTail tells which end of the page list a newly
    /// created group joins.
    /// </summary>
    void setdata(ref List<vo::equip.EquipVO2> datas, int begain, int end,ref UIGrid grid, ref LinkedList<Transform> pages,bool IsAddFromTail)
    {
        Debug_our.LogError("总共的 初始化的个数是"+datas.Count);
			for (int i = begain; i < end; i++) 
			{
				// i / 4 is integer division, so CeilToInt rounds nothing and the name matches the
				// one given at creation.
				Transform tran = grid.transform.Find("EquipGroup_" + (Mathf.CeilToInt(i / 4)).ToString ());
				if (tran == null) 
				{
					// A missing group is loaded from Resources and reset to identity local
					// transform so it sits in the grid at its own origin.
					tran = ((GameObject)UnityEngine.Object.Instantiate (Resources.Load ("UI/DiZi/EquipGroup"))).transform;
					tran.parent = grid.transform;
					tran.localPosition = Vector3.zero;
					tran.localRotation = Quaternion.identity;
					tran.localScale = Vector3.one;
					tran.name = "EquipGroup_" + (i / 4).ToString ();
                    if (IsAddFromTail)
                    {
                        pages.AddLast(tran);
                    }
                    else
                    {
                        pages.AddFirst(tran);
                    }
				}

				// Shows the item slot and hides the placeholder background at the same index.
				Transform equip = tran.Find ("ItemEquip_" + i % 4);
				equip.gameObject.SetActive (true);
				tran.Find ("BgTexture_" + i % 4).gameObject.SetActive (false);

                EquipData data = EquipConfigData.getSelf().getEquipData(datas[i].equipId);
				
				//装备数据         
				equip.GetComponent<GUIItem> ().GameProperty = datas [i];
				// The item's GUIItem now holds its EquipVO2, which ShowTips and ChangeDiZiEquip
				// read back, and its button messages go to this component.
				equip.GetComponent<UIButtonMessage> ().target = gameObject;


                // Unnamed pieces get an empty name label and no name marker sprite.
                if (datas[i].name == null || datas[i].name.Equals(string.Empty))
                {
                    UITools.SetUILabel(equip.FindChild("LabelEquip"), datas[i].name);
                    equip.FindChild("Sprite (zhuangbei016)").GetComponent<UISprite>().enabled = false;
                    // While guide 68 is pending and not showing, the forge button of the first
                    // unnamed piece becomes its target.
                    if (!GuideManager.isShow && GuideManager.NowIndex == 68 && isSet)
                    {
                        isSet = false;
                        guid68 = equip.FindChild("forgePanel").gameObject;
                    }
                }
                else
                {
                    UITools.SetUILabel(equip.FindChild("LabelEquip"), FountController.GetSelf().getInfo(FountController.GetSelf().DiZiEquipControl_zhuangbeiyu) + datas[i].name);
                    equip.FindChild("Sprite (zhuangbei016)").GetComponent<UISprite>().enabled = true;

                }

                // Guide 21 takes the forge button of the first item filled, named or not, if isSet
                // is still true.
                if (!GuideManager.isShow && GuideManager.NowIndex == 21 && isSet)
                {
                    isSet = false;
                    guid21 = equip.FindChild("forgePanel").gameObject;
                }
                
				UIButtonMessage forgeItem = equip.FindChild ("forgePanel").GetComponent<UIButtonMessage> ();
                forgeItem.target = gameObject;
                if(st == DiZiSkillsControl.SkillType.GengHuan)
                {                  
                    UITools.SetUILabel(equip.FindChild("forgePanel/Label"), FountController.GetSelf().getInfo(FountController.GetSelf().DiZiEquipControl_genghuan));
                }
                else
                {
                    UITools.SetUILabel(equip.FindChild("forgePanel/Label"), FountController.GetSelf().getInfo(FountController.GetSelf().DiZiEquipControl_zhuangbei));
                }
				
				
				// pinZhi drives the name colour and several frame sprites below.
				UITools.SetUILabel3(equip.FindChild ("LabelName"), data.name, data.pinZhi);
                UITools.SetUILabel(equip.FindChild("LabelLevel"), datas[i].lv + FountController.GetSelf().getInfo(FountController.GetSelf().DiZiEquipControl_ji));
				UITools.SetUISprite2 (equip.FindChild ("Sprite (20)"), data.pinZhi);
				UITools.SetUISprite3 (equip.FindChild ("Sprite (zhuangbei015)"), datas [i].smaQuality);
				UITools.SetUILabel6 (equip.FindChild ("StarLv"), datas [i].starLv);

				UITools.SetUITexture (equip.FindChild ("equipCao/Texture"), "Icons/icon/" + data.icon);

                // A suitID of -1 means no suit: the plain frame is shown and the suit frame
                // hidden; otherwise the reverse.
                if (data.suitID != -1)
                {
                    UITools.SetUISprite6(equip.FindChild("equipCao/taozhuang/kuang"), data.pinZhi);
                    equip.FindChild("equipCao/taozhuang").gameObject.SetActive(true);
                    equip.FindChild("equipCao/Sprite (MPXX0039)").gameObject.SetActive(false);
                }
                else
                {
                    UITools.SetUISprite(equip.FindChild("equipCao/Sprite (MPXX0039)"), data.pinZhi);
                    equip.FindChild("equipCao/taozhuang").gameObject.SetActive(false);
                    equip.FindChild("equipCao/Sprite (MPXX0039)").gameObject.SetActive(true);
                }
				// Reads listBasic[0], so every listed piece needs at least one basic attribute.
				UITools.SetUILabel (equip.FindChild ("LabelType"), UITools.GetEquipAttributeInfo (datas [i].listBasic[0].typeAttr).show); 
                // The attribute value is rounded to the nearest whole number for display.
                UITools.SetUILabel(equip.FindChild("LabelNumber1"), Mathf.RoundToInt(Convert.ToSingle(datas[i].listBasic[0].valueAttr)).ToString());
                UITools.SetUILabel(equip.FindChild("LabelNumber2"), UITools.GetShenJia(data.shenJia, datas[i].lv,1).ToString());

				EquipControl.SetEquipType (equip.FindChild ("equipCao/Sprite (zhuangbei009)"), data.ztype);
				
				// LabelEquip ends up with this text, written after the earlier label calls for the
				// same child.
				string str = datas [i].name;
				
				if (datas[i].name==null||datas[i].name.Equals(string.Empty))
				{
					equip.FindChild("Sprite (zhuangbei016)").gameObject.SetActive(false);
				}else str = FountController.GetSelf().getInfo(FountController.instance.ZhuangBeiYu) + str;
				
				UITools.SetUILabel (equip.FindChild ("LabelEquip"), str);
                Debug_our.LogError("222222222222222222222");
				list.Add (equip);
			}
            Debug_our.LogError("111111111111111111111111111");
    }

    
	/// <summary>
	/// Only a call with no arguments rebuilds the list; any arguments leave it unchanged.
	/// </summary>
	public override void UpdateData (params object[] v){
		 Debug_our.Log ("v.Length = "+v.Length);

		if (v.Length == 0) {


			Loading.Instance.isLoading(true);
			getTheData ();
			
			// Forces the controller to rebuild from the fresh datas instead of reusing its pages.
			needUpdateFlag = true;
			showPanel (0, true);
            Loading.Instance.isLoading(false);
            //播放指引
            if (guid21 != null && !guid21HadShow)
            {
                // Points guide 21 at the captured forge button with a fixed highlight size and
                // offset.
                GuideManager.Instance.showGuide(21, guid21, new Vector2(168.0646f, 29.20236f), new Vector3(-357.8267f, -12.5f, 0));
            }

            if (guid68 != null && !guid68HadShow)
            {
                GuideManager.Instance.showGuide(68, guid68, new Vector2(168.0646f, 29.20236f), new Vector3(-357.8267f, -12.5f, 0));
            }

		}
    }

    /// <summary>
    /// 弹出装备提示
    /// </summary>
    void ShowTips(GameObject gameObj)
    {
        Debug_our.Log("弹出Tips");
        object theEquip = gameObj.GetComponent<GUIItem>().GameProperty;
        
        // Slots with no equipment attached open no tips.
        if (theEquip != null)
        {
            // The forge button text becomes the tips action label, and the forge button itself is
            // the argument handed back to ChangeDiZiEquip.
            string BtnName = gameObj.transform.FindChild("forgePanel/Label").GetComponent<UILabel>().text;
            Tips.Instance.addLinistener(BtnName, new object[] { gameObj.transform.FindChild("forgePanel").gameObject ,} , ChangeDiZiEquip);
            Tips.ShowTips(TipsBigType.ZhuangBie, new object[] { theEquip });
        }
    }
	void ChangeDiZiEquip(params object[] v)
	{
		// Unwraps the forge button passed through the tips listener.
		ChangeDiZiEquip((GameObject)v [0]);
	}

    /// <summary>
    /// 给弟子换装备
    /// </summary>
    /// <param name="gameObj">object</param>
    void ChangeDiZiEquip(GameObject gameObj)
    {
        //传递人物id和装备id数据
        Loading.Instance.isLoading(true);
        // gameObj is the forge button, so its parent is the item whose GUIItem holds the EquipVO2.
        EquipVO2 equip = (EquipVO2)gameObj.transform.parent.GetComponent<GUIItem>().GameProperty;
        Dictionary<string, object> ps = new Dictionary<string, object>();
        // The disciple's id and showId and the equipment's onlyId and equipId are the
        // notification's payload.
        ps.Add("diziOnlyId", DiZiAboutControl.Instance.CurrentDiZiInfo.id);
        ps.Add("diziId", DiZiAboutControl.Instance.CurrentDiZiInfo.showId);
        ps.Add("equipOnlyId", equip.onlyId);
        ps.Add("equipId", equip.equipId);
        ((PureMVC.Patterns.Facade)game.facade.net.NetFacade.GetInstance()).SendNotification("ZHUANGBEI_EQUIP", ps);

        Back();
    }
    /// <summary>
    /// Closing removes both this list and the disciple panel, then returns to the main UI.
    /// </summary>
    protected override void Close()
    {
        NGUITools.Destroy(gameObject);
        NGUITools.Destroy(DiZiAboutControl.Instance.gameObject);

        GUIManage.Instance.showMainUI();
    }
    void Back()
    {
        // Waits 0.2 seconds before closing the list.
        StartCoroutine(delayBack(0.2f));
    }
    System.Collections.IEnumerator delayBack(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        NGUITools.Destroy(gameObject);
        // The disciple panel is shown again once this list is destroyed.
        DiZiAboutControl.Instance.IsShow(true);
    }
}
