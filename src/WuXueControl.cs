/*
 * Runs a skill screen with two modes: a tabbed, filterable list of the player's skills and an
 * upgrade view where up to five other unequipped skills are picked as material for one skill.
 * Awake builds one panelContoler per tab and fills allSkilldatas from the HERO_PLAYER_INFO proxy.
 * showWuxuePanel filters a tab's list and hands it to those controllers, which call back into
 * setdata and sort to build groups of four items; needUpdateFlag tells them when a tab must be
 * rebuilt. An item's upgrade button reaches ChangeUI and InitLevelUI, which list candidates in
 * rows of four and, past twenty, let Update page rows in and out. ClickBox and UpdateSkillLevelUI
 * keep the selection and its percentage in step, SkillLevelButton sends the request, and
 * WuXueLevelCallBack shows the result and marks every tab stale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using game.facade.data;
using game.facade.net;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using PureMVC.Interfaces;
using UnityEngine;

/// <summary>
/// Instance returns whichever object ran Awake last, since each Awake overwrites the static
/// reference.
/// </summary>
public class WuXueControl : GUIControl
{
    public WuXueControl() : base() { }

    /// <summary>
    /// Number of tabs: Awake builds this many controllers and rebuild flags, and getTheData builds
    /// this many lists, so tab numbers 0 to 4 are the valid ones.
    /// </summary>
    private const int maxPage = 5;
    /// <summary>
    /// Most candidates the upgrade list keeps built at once, five rows of four; above this
    /// InitLevelUI starts with CurrentHead at 5 and turns on paging in Update.
    /// </summary>
    private const int maxItem = 20;
    /// <summary>
    /// Null until the first instance runs Awake.
    /// </summary>
    static private WuXueControl wxc;
    static public WuXueControl Instance
    {
        get { return WuXueControl.wxc; }
    }
    /// <summary>
    /// Member names double as the names of the three filter buttons under wuxuePanel/Filt, looked
    /// up through ToString. EQUIP keeps skills whose diZiStr is not empty, UNEQUIP those whose
    /// diZiStr is empty.
    /// </summary>
    public enum FiltType
    {
        ALL,
        EQUIP,
        UNEQUIP
    }
    /// <summary>
    /// One controller per tab, its index matching the tab number.
    /// </summary>
    List<panelContoler<HeroPlayerSkillVO>> allWuXuePanlesControlers = new List<panelContoler<HeroPlayerSkillVO>>();
    /// <summary>
    /// Every direct child of this object, collected in Awake; showWuxuePanel activates only the one
    /// named wuxuePanel.
    /// </summary>
    List<GameObject> allBigPanels = new List<GameObject>();
    /// <summary>
    /// Index 0 holds every skill; indices 1 to 4 hold the skills whose leiXing1 is 1 to 4.
    /// </summary>
    List<List<HeroPlayerSkillVO>> allSkilldatas = new List<List<HeroPlayerSkillVO>>();
    /// <summary>
    /// Per-tab flag that makes panelContoler.show rebuild; set for all tabs on a filter change or
    /// an upgrade reply, cleared once the tab is shown.
    /// </summary>
    List<bool> needUpdateFlag = new List<bool>();
    private UIDraggablePanel leveldragglePanel;
    /// <summary>
    /// True only while the candidate list has more than maxItem entries; gates the paging in
    /// Update.
    /// </summary>
    bool dynamicFlag = false;
    /// <summary>
    /// 1 lets Update page the candidate list; 2 marks a page operation in progress.
    /// </summary>
    int addFlag = 1;
    /// <summary>
    /// Index of the next candidate row to build at the bottom; the built window covers rows
    /// CurrentHead-5 to CurrentHead-1.
    /// </summary>
    int CurrentHead = 0;
    /// <summary>
    /// Scroll value from the last settled frame; paging waits until two settled frames agree.
    /// </summary>
    float perFrameScrollValue = 0;
    /// <summary>
    /// Candidate rows under levelUIGrid in display order, so Update can drop the top or bottom row.
    /// </summary>
    LinkedList<Transform> pages = new LinkedList<Transform>();
    /// <summary>
    /// Parent of the flat item list built by UpdateData.
    /// </summary>
    public Transform uiGrid;
    public Transform levelUIGrid;
    FiltType filtType;
    /// <summary>
    /// Tab last shown, reshown after a filter change or on leaving the upgrade view.
    /// </summary>
    int currentType = 0;
    /// <summary>
    /// Unequipped skills other than currentVO, lowest pingZhi first; the upgrade rows are built
    /// from this list.
    /// </summary>
    List<HeroPlayerSkillVO> levelskill = new List<HeroPlayerSkillVO>();
    /// <summary>
    /// Skill being upgraded, taken from the clicked item in ChangeUI and refreshed in
    /// WuXueLevelCallBack.
    /// </summary>
    public HeroPlayerSkillVO currentVO;
    /// <summary>
    /// Wires the three filter buttons to OnFilt each time the object is enabled and recolours them
    /// to match filtType.
    /// </summary>
    void OnEnable()
    {
        UIEventListener.Get(transform.Find("wuxuePanel/Filt/" + FiltType.ALL).gameObject).onClick = OnFilt;
        UIEventListener.Get(transform.Find("wuxuePanel/Filt/" + FiltType.EQUIP).gameObject).onClick = OnFilt;
        UIEventListener.Get(transform.Find("wuxuePanel/Filt/" + FiltType.UNEQUIP).gameObject).onClick = OnFilt;
        RefreshFiltButton();
    }
    /// <summary>
    /// Ticks every tab controller whose list is ready, then pages the upgrade candidate list unless
    /// a page operation is running. Paging needs no scroll momentum and a scroll value equal to the
    /// previous settled frame's, so a drag still in motion never triggers it.
    /// </summary>
    void Update()
    {
        for (int i = 0; i < allWuXuePanlesControlers.Count; i++)
        {
            if (allWuXuePanlesControlers[i].ListHadInit)
                allWuXuePanlesControlers[i].update();
        }
        if (addFlag != 1)
            return;
        if (dynamicFlag)
        {
            if (leveldragglePanel.currentMomentum.magnitude == 0f)
            {
                float scrollValue = leveldragglePanel.verticalScrollBar.scrollValue;
                // Past 0.74 the view is near the bottom: if candidates remain beyond the window,
                // the top row is destroyed and the next one built.
                if (scrollValue == perFrameScrollValue && scrollValue > 0.74f)
                {
                    // CurrentHead*4 is the first unbuilt candidate. Example with 30 candidates:
                    // after InitLevelUI rows 0 to 4 hold items 0 to 19 and CurrentHead is 5, so
                    // the first page-down builds row 5 from items 20 to 23 and CurrentHead becomes
                    // 6.
                    if (CurrentHead * 4 < levelskill.Count && addFlag == 1)
                    {
                        // Marks the operation busy so no second page starts before this one
                        // finishes.
                        addFlag = 2;
                        // The loading indicator covers the swap and is hidden before addFlag is
                        // released.
                        Loading.Instance.isLoading(true);
                        Transform page = pages.First.Value;
                        pages.RemoveFirst();
                        // DestroyImmediate takes the row out of levelUIGrid at once, so the
                        // Reposition below lays out only the remaining rows.
                        DestroyImmediate(page.gameObject);
                        page = null;
                        // A full row of four fits; otherwise only the remaining items are filled.
                        // With 30 candidates and CurrentHead 7, 32 is not below 30, so the else
                        // branch fills items 28 and 29 into row 7.
                        if ((CurrentHead + 1) * 4 < levelskill.Count)
                        {
                            for (int i = CurrentHead * 4; i < (CurrentHead + 1) * 4; i++)
                            {
                                // The row index is i/4, already whole by integer division, and the
                                // slot is Item0 to Item3 by i%4; a row comes from the SkillItem
                                // prefab only when not present yet.
                                Transform grid = levelUIGrid.Find("SkillItem_" + Mathf.CeilToInt((i / 4)));
                                if (grid == null)
                                {
                                    grid = ((GameObject)Instantiate(Resources.Load("UI/WuXue/SkillItem"))).transform;
                                    grid.parent = levelUIGrid;
                                    grid.localScale = Vector3.one;
                                    grid.name = "SkillItem_" + Mathf.CeilToInt((i / 4));
                                    pages.AddLast(grid);
                                }
                                Transform child = grid.Find("Item" + i % 4);
                                InitLevelUIGrid(levelskill[i], child);
                            }
                        }
                        else
                        {
                            for (int i = CurrentHead * 4; i < levelskill.Count; i++)
                            {
                                Transform grid = levelUIGrid.Find("SkillItem_" + Mathf.CeilToInt((i / 4)));
                                if (grid == null)
                                {
                                    grid = ((GameObject)Instantiate(Resources.Load("UI/WuXue/SkillItem"))).transform;
                                    grid.parent = levelUIGrid;
                                    grid.localScale = Vector3.one;
                                    grid.name = "SkillItem_" + Mathf.CeilToInt((i / 4));
                                    pages.AddLast(grid);
                                }
                                Transform child = grid.Find("Item" + i % 4);
                                InitLevelUIGrid(levelskill[i], child);
                            }
                        }

                        // The window has moved one row down.
                        CurrentHead++;
                        levelUIGrid.GetComponent<UIGrid>().Reposition();
                        // Recentres the scroll bar after the swap, away from both thresholds, so
                        // the next page needs another scroll.
                        leveldragglePanel.verticalScrollBar.scrollValue = 0.5f;
                        leveldragglePanel.UpdateScrollbars(true);
                        Loading.Instance.isLoading(false);
                        addFlag = 1;
                    }
                }
                else if (scrollValue == perFrameScrollValue && scrollValue < 0.26f && CurrentHead > 5)
                {
                    // Runs below 0.26 and only when CurrentHead is above 5, meaning a row before
                    // the window was dropped; it destroys the bottom row and rebuilds row
                    // CurrentHead-6. Example: CurrentHead 6 rebuilds items 0 to 3 as row 0 at the
                    // front of pages, and CurrentHead returns to 5.
                    if (addFlag == 1)
                    {
                        addFlag = 2;
                        Loading.Instance.isLoading(true);
                        Transform page = pages.Last.Value;
                        pages.RemoveLast();
                        DestroyImmediate(page.gameObject);
                        page = null;
                        for (int i = (CurrentHead - 5 - 1) * 4; i < (CurrentHead - 5) * 4; i++)
                        {
                            Transform grid = levelUIGrid.Find("SkillItem_" + Mathf.CeilToInt((i / 4)));
                            if (grid == null)
                            {
                                grid = ((GameObject)Instantiate(Resources.Load("UI/WuXue/SkillItem"))).transform;
                                grid.parent = levelUIGrid;
                                grid.localScale = Vector3.one;
                                grid.name = "SkillItem_" + Mathf.CeilToInt((i / 4));
                                pages.AddFirst(grid);
                            }
                            Transform child = grid.Find("Item" + i % 4);
                            InitLevelUIGrid(levelskill[i], child);
                        }
                        CurrentHead--;

                        levelUIGrid.GetComponent<UIGrid>().Reposition();
                        leveldragglePanel.verticalScrollBar.scrollValue = 0.5f;
                        leveldragglePanel.UpdateScrollbars(true);
                        Loading.Instance.isLoading(false);
                        addFlag = 1;
                    }
                }
                // Read after any paging, so right after a page it holds the recentred 0.5.
                perFrameScrollValue = leveldragglePanel.verticalScrollBar.scrollValue;
            }
        }
    }
    /// <summary>
    /// Activates only wuxuePanel, filters allSkilldatas[type] by filtType into a new list and
    /// passes it to panelContoler.show with the tab's rebuild flag, which is then cleared. type
    /// must be 0 to 4.
    /// </summary>
    void showWuxuePanel(int type, bool show)
    {
        for (int i = 0; i < allBigPanels.Count; i++)
        {
            if (allBigPanels[i].name.Equals("wuxuePanel"))
            {
                allBigPanels[i].SetActive(true);
            }
            else
            {
                allBigPanels[i].SetActive(false);
            }
        }

        currentType = type;
        List<HeroPlayerSkillVO> datas = allSkilldatas[type];
        // A fresh list each call, so allSkilldatas always keeps every skill whatever the filter.
        List<HeroPlayerSkillVO> fiteredData = new List<HeroPlayerSkillVO>();
        foreach (HeroPlayerSkillVO skill in datas)
        {
            if (filtType == FiltType.ALL)
            {
                fiteredData.Add(skill);
            }
            else if (filtType == FiltType.UNEQUIP && skill.diZiStr == string.Empty)
            {
                fiteredData.Add(skill);
            }
            else if (filtType == FiltType.EQUIP && skill.diZiStr != string.Empty)
            {
                fiteredData.Add(skill);
            }
        }
        // Logged before show consumes the flag.
        if (needUpdateFlag[type])
        {
            Debug_our.LogError("type:" + type + "需要更新");
        }
        panelContoler<HeroPlayerSkillVO>.show(allWuXuePanlesControlers, type, show, ref fiteredData, needUpdateFlag[type]);
        if (needUpdateFlag[type])
        {
            needUpdateFlag[type] = false;
        }
    }
    /// <summary>
    /// Rebuilds allSkilldatas from the proxy's skill list. Equipped skills (non-empty diZiStr) come
    /// before unequipped ones, each group in sortSkill order, and lists 1 to 4 keep that order
    /// because one pass over the combined list fills them. A skill whose leiXing1 is not 1 to 4
    /// appears only in list 0.
    /// </summary>
    private void getTheData()
    {
        SchoolInfoVO vo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        List<HeroPlayerSkillVO> datas = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> equippedSkills = new List<HeroPlayerSkillVO>(),
            unequippedSkills = new List<HeroPlayerSkillVO>();

        List<HeroPlayerSkillVO> datas01 = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> datas02 = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> datas03 = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> datas04 = new List<HeroPlayerSkillVO>();
        foreach (HeroPlayerSkillVO sk in vo.skillList)
        {
            if (sk.diZiStr == string.Empty)
            {
                unequippedSkills.Add(sk);
            }
            else
            {
                equippedSkills.Add(sk);
            }
        }
        equippedSkills.Sort(sortSkill);
        unequippedSkills.Sort(sortSkill);
        datas.AddRange(equippedSkills);
        datas.AddRange(unequippedSkills);
        // Cleared so a repeat call, as from WuXueLevelCallBack, replaces the five lists instead of
        // appending more.
        allSkilldatas.Clear();
        allSkilldatas.Add(datas);//0

        for (int i = 0; i < datas.Count; i++)
        {
            int refer = JiNengConfigData.getSelf().getWuXueData(datas[i].orderId).leiXing1;
            if (refer == 1)
            {
                datas01.Add(datas[i]);
            }
            if (refer == 2)
            {
                datas02.Add(datas[i]);
            }
            if (refer == 3)
            {
                datas03.Add(datas[i]);
            }
            if (refer == 4)
            {
                datas04.Add(datas[i]);
            }
        }
        allSkilldatas.Add(datas01);//1
        allSkilldatas.Add(datas02);
        allSkilldatas.Add(datas03);
        allSkilldatas.Add(datas04);//4
    }
    /// <summary>
    /// Items built by SetItem and setdata; SetShowType shows or hides them by category.
    /// </summary>
    List<Transform> list = new List<Transform>();
    /// <summary>
    /// Rebuilds the flat list under uiGrid: destroys its children, then makes one item per skill in
    /// the same equipped-first order as getTheData and asks the grid to reposition on its next
    /// update. The v arguments are not read.
    /// </summary>
    public override void UpdateData(params object[] v)
    {
        Loading.Instance.isLoading(true); int childCount = uiGrid.childCount;
        list.Clear();//清除原有的list
        // Walking from the last index down keeps GetChild(i) valid whether removal is immediate or
        // deferred.
        for (int i = childCount - 1; i >= 0; i--)
        {
            NGUITools.Destroy(uiGrid.GetChild(i).gameObject);
        }
        SchoolInfoVO vo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        List<HeroPlayerSkillVO> datas = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> equippedSkills = new List<HeroPlayerSkillVO>(),
                                            unequippedSkills = new List<HeroPlayerSkillVO>();
        foreach (HeroPlayerSkillVO sk in vo.skillList)
        {
            if (sk.diZiStr == string.Empty)
            {
                unequippedSkills.Add(sk);
            }
            else
            {
                equippedSkills.Add(sk);
            }
        }
        equippedSkills.Sort(sortSkill);
        unequippedSkills.Sort(sortSkill);
        datas.AddRange(equippedSkills);
        datas.AddRange(unequippedSkills);
        for (int i = 0; i < datas.Count; i++)
        {
            SetItem(datas[i]);
        }
        uiGrid.GetComponent<UIGrid>().repositionNow = true;
        Loading.Instance.isLoading(false);
    }
    /// <summary>
    /// Instantiates one TipsSkills item under uiGrid, stores vo in its GUIItem, sends its
    /// upgrade1Panel button to ChangeUI and its own button to ShowTips, and fills labels and icons
    /// from the JiNengData row for vo.orderId.
    /// </summary>
    void SetItem(HeroPlayerSkillVO vo)
    {
        JiNengData data = JiNengConfigData.getSelf().getWuXueData(vo.orderId);
        Transform item = (Instantiate(Resources.Load("UI/WuXue/TipsSkills")) as GameObject).transform;
        // Keeps only the text before the first '(' of the instantiated copy's name.
        item.name = item.name.Split('(')[0];
        item.GetComponent<GUIItem>().GameProperty = vo;
        UIButtonMessage message = item.FindChild("upgrade1Panel").GetComponent<UIButtonMessage>();
        message.target = gameObject;
        message.functionName = "ChangeUI"; ;
        message = item.GetComponent<UIButtonMessage>();
        message.target = gameObject;
        message.functionName = "ShowTips";
        item.parent = uiGrid;
        item.localPosition = -Vector3.forward;
        item.localScale = Vector3.one;
        UITools.SetUILabel3(item.FindChild("LabelName"), data.name, data.pingZhi);
        UITools.SetUILabel(item.FindChild("LabelLevel"), vo.lv + FountController.instance.getInfo(FountController.instance.Ji));
        UITools.SetUISprite2(item.FindChild("Sprite (20)"), data.pingZhi);
        SetWuXueType1(item.FindChild("equipCao/Sprite (zhuangbei009)"), data.leiXing1);
        string str = GetWuXueType(data.leiXing2);
        // A shangHaiXiShuStr of "-1" selects the attribute form: shuXingJiaCheng splits at ':'
        // into a ShuXingJianSuoConfigData key and a value, and the text becomes the entry's show
        // text, '+', GetShenJia of the value (factor 100 when isPer) and '%' when isPer. Otherwise
        // it is the leiXing2 type text followed by GetShenJia of shangHaiXiShuStr.
        if (data.shangHaiXiShuStr.Equals("-1"))
        {
            string[] arrValue = data.shuXingJiaCheng.Split(':');
            ShuXingJianSuoData sudata = ShuXingJianSuoConfigData.getSelf().data[arrValue[0]];
            str = sudata.show;
            str = str + "+" + UITools.GetShenJia(arrValue[1], vo.lv, sudata.isPer ? 100 : 1) + (sudata.isPer ? "%" : string.Empty);
        }
        else
        {
            str +=
                UITools.GetShenJia(data.shangHaiXiShuStr, vo.lv, 1);
        }

        UITools.SetUILabel(item.FindChild("Label1"), str);
        UITools.SetUITexture(item.FindChild("equipCao/Texture"), "Icons/icon/" + data.tuBiao);
        UITools.SetUISprite(item.FindChild("equipCao/Sprite (MPXX0039)"), data.pingZhi);
        UITools.SetUILabel(item.FindChild("LabelNumber2"), UITools.GetShenJia(data.shenJia, vo.lv, 1).ToString());
        UITools.SetUILabel(item.FindChild("LabelNumber1"), data.zhenQiZhanYong.ToString());
        // Empty for an unequipped skill, in which case the equip marker sprite is hidden.
        str = vo.diZiStr.Equals(string.Empty) ? string.Empty : FountController.instance.getInfo(FountController.instance.ZhuangBeiYu) + vo.diZiStr;
        UITools.SetUILabel(item.FindChild("LabelEquip"), str);
        if (str == null || str.Equals(string.Empty)) item.FindChild("Sprite (zhuangbei016)").gameObject.SetActive(false);
        list.Add(item);
    }
    /// <summary>
    /// Registers the static instance, records every top-level panel, builds one controller per tab
    /// from wuxuePanel/DraggablePanel{i}, its UIGrid and Pages{i} with setdata and sort as
    /// callbacks, then loads allSkilldatas. Unity runs it before OnEnable.
    /// </summary>
    public void Awake()
    {
        wxc = this;
        for (int i = 0; i < transform.childCount; i++)
        {
            allBigPanels.Add(transform.GetChild(i).gameObject);
        }
        allWuXuePanlesControlers.Clear();
        for (int i = 0; i < maxPage; i++)
        {
            UIGrid grid = transform.Find("wuxuePanel/DraggablePanel" + i + "/UIGrid").GetComponent<UIGrid>();
            UIDraggablePanel drag = transform.Find("wuxuePanel/DraggablePanel" + i).GetComponent<UIDraggablePanel>();
            UILabel page = transform.Find("wuxuePanel/Pages" + i).GetComponent<UILabel>();
            // Logs when a found object lacks the expected component; the controller is added
            // either way, so indexes stay aligned with tab numbers.
            if (grid == null || drag == null || page == null)
            {
                Debug_our.LogError("数据为空！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！");
            }
            allWuXuePanlesControlers.Add(new panelContoler<HeroPlayerSkillVO>(drag, grid, page, setdata, sort));
            // One rebuild flag per tab, starting false.
            needUpdateFlag.Add(false);
        }
        allSkilldatas.Clear();
        getTheData(); //更新数据
        leveldragglePanel = transform.Find("upgrade1Panel/Panel").GetComponent<UIDraggablePanel>();
    }
    /// <summary>
    /// Build callback for panelContoler: each index from begain up to but not including end goes to
    /// slot i%4 of group skillGroup_{i/4}, which is created from the skillGroup prefab when absent
    /// and added to the controller's pages list at the tail or head as IsAddFromTail says. Example:
    /// i 9 lands in skillGroup_2, slot 1. The pages parameter is the controller's list, not this
    /// class's field.
    /// </summary>
    void setdata(ref List<HeroPlayerSkillVO> datas, int begain, int end, ref UIGrid grid, ref LinkedList<Transform> pages, bool IsAddFromTail)
    {
        Debug_our.LogError("setdata(ref List<HeroPlayerSkillVO> 111111111111111111");
        for (int i = begain; i < end; i++)
        {
            Transform uiGrid = grid.transform;
            string GroupList = "skillGroup_";
            Transform group = uiGrid.Find(GroupList + Mathf.CeilToInt((i / 4)));
            if (group == null)
            {
                group = ((GameObject)Instantiate(Resources.Load("UI/WuXue/skillGroup"))).transform;
                group.parent = grid.transform;
                group.localPosition = Vector3.zero;
                group.localRotation = Quaternion.identity;
                group.localScale = Vector3.one;
                group.name = GroupList + (i / 4);
                if (IsAddFromTail)
                {
                    pages.AddLast(group);
                }
                else
                {
                    pages.AddFirst(group);
                }
            }
            Transform skillTips = group.Find("TipsSkills_" + i % 4);
            // Each slot holds a placeholder BgTexture_k and an item TipsSkills_k; filling the slot
            // hides the placeholder and shows the item.
            group.Find("BgTexture_" + i % 4).gameObject.SetActive(false);
            skillTips.gameObject.SetActive(true);
            skillTips.GetComponent<GUIItem>().GameProperty = datas[i];
            UIButtonMessage message = skillTips.FindChild("upgrade1Panel").GetComponent<UIButtonMessage>();
            message.target = gameObject;
            message.functionName = "ChangeUI";

            Transform button = skillTips.Find("equipCao/ButtonFind");
            // The ShowTips message and a GUIItem are added to the find button only when it has no
            // UIButtonMessage yet, so this runs on a slot's first fill.
            if (button.GetComponent<UIButtonMessage>() == null)
            {
                Debug_our.LogError("没有家 button");
                UIButtonMessage findButtonMessage = button.gameObject.AddComponent<UIButtonMessage>();
                findButtonMessage.target = gameObject;
                findButtonMessage.functionName = "ShowTips";
                if (button.GetComponent<GUIItem>() == null)
                {
                    GUIItem item = button.gameObject.AddComponent<GUIItem>();
                    item.GameProperty = datas[i];
                }
            }
            // Same label and icon rules as SetItem.
            JiNengData data = JiNengConfigData.getSelf().getWuXueData(datas[i].orderId);
            UITools.SetUILabel3(skillTips.FindChild("LabelName"), data.name, data.pingZhi);
            UITools.SetUILabel(skillTips.FindChild("LabelLevel"), datas[i].lv + FountController.instance.getInfo(FountController.instance.Ji));
            UITools.SetUISprite2(skillTips.FindChild("Sprite (20)"), data.pingZhi);
            SetWuXueType1(skillTips.FindChild("equipCao/Sprite (zhuangbei009)"), data.leiXing1);
            string str = GetWuXueType(data.leiXing2);
            if (data.shangHaiXiShuStr.Equals("-1"))
            {
                string[] arrValue = data.shuXingJiaCheng.Split(':');
                ShuXingJianSuoData sudata = ShuXingJianSuoConfigData.getSelf().data[arrValue[0]];
                str = sudata.show;
                str = str + "+" + UITools.GetShenJia(arrValue[1], datas[i].lv, sudata.isPer ? 100 : 1) + (sudata.isPer ? "%" : string.Empty);
            }
            else
            {
                str += UITools.GetShenJia(data.shangHaiXiShuStr, datas[i].lv, 1);
            }

            UITools.SetUILabel(skillTips.FindChild("Label1"), str);
            UITools.SetUITexture(skillTips.FindChild("equipCao/Texture"), "Icons/icon/" + data.tuBiao);
            UITools.SetUISprite(skillTips.FindChild("equipCao/Sprite (MPXX0039)"), data.pingZhi);
            UITools.SetUILabel(skillTips.FindChild("LabelNumber2"), UITools.GetShenJia(data.shenJia, datas[i].lv, 1).ToString());
            UITools.SetUILabel(skillTips.FindChild("LabelNumber1"), data.zhenQiZhanYong.ToString());
            str = datas[i].diZiStr.Equals(string.Empty) ? string.Empty : FountController.instance.getInfo(FountController.instance.ZhuangBeiYu) + datas[i].diZiStr;
            UITools.SetUILabel(skillTips.FindChild("LabelEquip"), str);
            if (str == null || str.Equals(string.Empty)) skillTips.FindChild("Sprite (zhuangbei016)").gameObject.SetActive(false);
            list.Add(skillTips);
        }
        Debug_our.LogError("setdata(ref List<HeroPlayerSkillVO> 111111111111111111");
    }
    /// <summary>
    /// Sends InitUI to this object's components, tolerating no receiver, then shows tab 0.
    /// </summary>
    protected override void InitData()
    {
        this.SendMessage("InitUI", SendMessageOptions.DontRequireReceiver);
        showWuxuePanel(0, true);
    }
    /// <summary>
    /// Highest pingZhi first, by comparing the second skill's value with the first's; List.Sort is
    /// not stable, so equal pingZhi keep no set order.
    /// </summary>
    private int sortSkill(HeroPlayerSkillVO skill1, HeroPlayerSkillVO skill2)
    {
        JiNengData data1 = JiNengConfigData.getSelf().getWuXueData(skill1.orderId);
        JiNengData data2 = JiNengConfigData.getSelf().getWuXueData(skill2.orderId);
        return data2.pingZhi.CompareTo(data1.pingZhi);
    }
    /// <summary>
    /// Compares transforms by the integer after the first '_', so SkillItem_10 follows SkillItem_9
    /// rather than sorting as text; a name without '_' gets -1 and sorts first, and a non-integer
    /// suffix makes Convert.ToInt32 throw.
    /// </summary>
    private int SortByName(Transform a, Transform b)
    {
        string aName = a.name;
        string[] nameA = aName.Split('_');
        int sortLhs = -1;
        if (nameA != null && nameA.Length > 1)
        {
            sortLhs = Convert.ToInt32(nameA[1]);
        }
        string bName = b.name;
        string[] nameB = bName.Split('_');
        int sortRhs = -1;
        if (nameB != null && nameB.Length > 1)
        {
            sortRhs = Convert.ToInt32(nameB[1]);
        }
        return sortLhs.CompareTo(sortRhs);
    }
    /// <summary>
    /// Sorts in place and returns the same list; serves as the controllers' ordering callback and
    /// as the candidate grid's sortByCustom.
    /// </summary>
    private List<Transform> sort(ref List<Transform> tranforms)
    {
        tranforms.Sort(SortByName);
        return tranforms;
    }
    #region  回调
    protected override void ChangeUIFinish(GameObject gameObj, GameObject clickItemObj)
    {
    }
    /// <summary>
    /// Opens the WuGong tip for the skill on the clicked object's GUIItem and registers SkillLevel
    /// as the tip button's handler, labelled with the ShengJi text and given the clicked object.
    /// Does nothing when no property is stored.
    /// </summary>
    private void ShowTips(GameObject gameObj)
    {
        Debug_our.LogError("skill show tips");
        object gameProperty = gameObj.GetComponent<GUIItem>().GameProperty;
        if (gameProperty != null)
        {
            Debug_our.LogError("obj 不为null");
            Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.ShengJi), new object[] { gameObj }, SkillLevel);
            Tips.ShowTips(TipsBigType.WuGong, new object[] { gameProperty });
        }

    }
    /// <summary>
    /// Walks two parents up from the object passed in ShowTips and sends OnClick to that item's
    /// upgrade1Panel child, whose button message points at ChangeUI. For a setdata item the object
    /// is equipCao/ButtonFind, so two parents up is TipsSkills_k.
    /// </summary>
    private void SkillLevel(params object[] v)
    {
        HeroPlayerSkillVO vo = (HeroPlayerSkillVO)((GameObject)v[0]).GetComponent<GUIItem>().GameProperty;
        ((GameObject)v[0]).transform.parent.parent.FindChild("upgrade1Panel").SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        Debug_our.Log("技能升级");
    }
    /// <summary>
    /// Tab button names are tab numbers; a name that is not an integer makes Convert.ToInt32 throw.
    /// </summary>
    void Tab(GameObject gameObj)
    {
        showWuxuePanel(System.Convert.ToInt32(gameObj.name), true);
    }
    /// <summary>
    /// Switches only when the clicked filter differs from the current one; then every tab is
    /// flagged, since each holds items filtered the old way, and the current tab is reshown. The
    /// buttons are recoloured in every case.
    /// </summary>
    void OnFilt(GameObject gameObj)
    {
        if (gameObj.name == FiltType.ALL.ToString() && filtType != FiltType.ALL)
        {
            filtType = FiltType.ALL;
            for (int i = 0; i < needUpdateFlag.Count; i++)
            {
                needUpdateFlag[i] = true;
            }
            showWuxuePanel(currentType, true);
        }
        else if (gameObj.name == FiltType.EQUIP.ToString() && filtType != FiltType.EQUIP)
        {
            filtType = FiltType.EQUIP;
            for (int i = 0; i < needUpdateFlag.Count; i++)
            {
                needUpdateFlag[i] = true;
            }
            showWuxuePanel(currentType, true);
        }
        else if (gameObj.name == FiltType.UNEQUIP.ToString() && filtType != FiltType.UNEQUIP)
        {
            filtType = FiltType.UNEQUIP;
            for (int i = 0; i < needUpdateFlag.Count; i++)
            {
                needUpdateFlag[i] = true;
            }
            showWuxuePanel(currentType, true);
        }
        RefreshFiltButton();
    }
    /// <summary>
    /// Paints the active filter button white and the other two gray.
    /// </summary>
    void RefreshFiltButton()
    {
        if (filtType == FiltType.ALL)
        {
            transform.Find("wuxuePanel/Filt/" + FiltType.ALL + "/Background").GetComponent<UISprite>().color = Color.white;
            transform.Find("wuxuePanel/Filt/" + FiltType.ALL + "/Label").GetComponent<UILabel>().color = Color.white;
            transform.Find("wuxuePanel/Filt/" + FiltType.EQUIP + "/Background").GetComponent<UISprite>().color = Color.gray;
            transform.Find("wuxuePanel/Filt/" + FiltType.EQUIP + "/Label").GetComponent<UILabel>().color = Color.gray;
            transform.Find("wuxuePanel/Filt/" + FiltType.UNEQUIP + "/Background").GetComponent<UISprite>().color = Color.gray;
            transform.Find("wuxuePanel/Filt/" + FiltType.UNEQUIP + "/Label").GetComponent<UILabel>().color = Color.gray;
        }
        else if (filtType == FiltType.EQUIP)
        {
            transform.Find("wuxuePanel/Filt/" + FiltType.ALL + "/Background").GetComponent<UISprite>().color = Color.gray;
            transform.Find("wuxuePanel/Filt/" + FiltType.ALL + "/Label").GetComponent<UILabel>().color = Color.gray;
            transform.Find("wuxuePanel/Filt/" + FiltType.EQUIP + "/Background").GetComponent<UISprite>().color = Color.white;
            transform.Find("wuxuePanel/Filt/" + FiltType.EQUIP + "/Label").GetComponent<UILabel>().color = Color.white;
            transform.Find("wuxuePanel/Filt/" + FiltType.UNEQUIP + "/Background").GetComponent<UISprite>().color = Color.gray;
            transform.Find("wuxuePanel/Filt/" + FiltType.UNEQUIP + "/Label").GetComponent<UILabel>().color = Color.gray;
        }
        else if (filtType == FiltType.UNEQUIP)
        {
            transform.Find("wuxuePanel/Filt/" + FiltType.ALL + "/Background").GetComponent<UISprite>().color = Color.gray;
            transform.Find("wuxuePanel/Filt/" + FiltType.ALL + "/Label").GetComponent<UILabel>().color = Color.gray;
            transform.Find("wuxuePanel/Filt/" + FiltType.EQUIP + "/Background").GetComponent<UISprite>().color = Color.gray;
            transform.Find("wuxuePanel/Filt/" + FiltType.EQUIP + "/Label").GetComponent<UILabel>().color = Color.gray;
            transform.Find("wuxuePanel/Filt/" + FiltType.UNEQUIP + "/Background").GetComponent<UISprite>().color = Color.white;
            transform.Find("wuxuePanel/Filt/" + FiltType.UNEQUIP + "/Label").GetComponent<UILabel>().color = Color.white;
        }
    }
    /// <summary>
    /// Shows items whose skill's leiXing1 equals type, or every item when type is 0, hides the
    /// rest, then resets the scroll view. Items without a HeroPlayerSkillVO property are left as
    /// they are.
    /// </summary>
    void SetShowType(int type)
    {
        for (int i = 0; i < list.Count; i++)
        {
            GUIItem item = list[i].GetComponent<GUIItem>();
            if (item != null && item.GameProperty is HeroPlayerSkillVO)
            {
                HeroPlayerSkillVO vo = ((HeroPlayerSkillVO)item.GameProperty);
                JiNengData data = JiNengConfigData.getSelf().getWuXueData(vo.orderId);
                if (data.leiXing1 == type || type == 0)
                {
                    list[i].gameObject.SetActive(true);
                }
                else
                {
                    list[i].gameObject.SetActive(false);
                }
            }
        }
        SetDrag();
    }
    /// <summary>
    /// Stops any SpringPanel on the grid's parent so it cannot keep moving the view, sets the
    /// panel's x position and clip centre to fixed values while keeping the other components, and
    /// repositions the grid.
    /// </summary>
    void SetDrag()
    {
        SpringPanel panelScrollPanel = uiGrid.parent.GetComponent<SpringPanel>();
        if (panelScrollPanel != null)
        {
            if (panelScrollPanel.enabled)
            {
                panelScrollPanel.enabled = false;
            }
        }
        UIGrid grid = uiGrid.GetComponent<UIGrid>();
        UIPanel panel = grid.transform.parent.GetComponent<UIPanel>();
        Vector3 panelPos = panel.transform.localPosition;
        panel.transform.localPosition = new Vector3(-2.67f, panelPos.y, panelPos.z);
        Vector4 clipRange = panel.clipRange;
        panel.clipRange = new Vector4(2.67f, clipRange.y, clipRange.z, clipRange.w);
        uiGrid.GetComponent<UIGrid>().Reposition();
    }
    /// <summary>
    /// Sets the category icon for leiXing1 values 1 to 4; any other value gives an empty sprite
    /// name.
    /// </summary>
    public static void SetWuXueType1(Transform trans, int type)
    {
        string spriteName = string.Empty;
        switch (type)
        {
            case 1:
                spriteName = "tishu";
                break;
            case 2:
                spriteName = "wuxue02";
                break;
            case 3:
                spriteName = "69";
                break;
            case 4:
                spriteName = "wuxue01";
                break;
        }
        trans.GetComponent<UISprite>().spriteName = spriteName;
    }
    /// <summary>
    /// Writes the type text for type2 followed by shanghai into the label.
    /// </summary>
    public static void SetWuXueType2(Transform trans, int type2, string shanghai)
    {
        string typeText = GetWuXueType(type2);
        UITools.SetUILabel(trans, typeText + shanghai);
    }
    /// <summary>
    /// Maps leiXing2 1 to 5 to localised text from FountController; any other value falls back to
    /// the text used for 2.
    /// </summary>
    public static string GetWuXueType(int type2)
    {
        string typeText = string.Empty;
        switch (type2)
        {
            case 1:
                typeText = FountController.instance.getInfo(FountController.instance.quanti);
                break;
            case 2:
                typeText = FountController.instance.getInfo(FountController.instance.danti);
                break;
            case 3:
                typeText = FountController.instance.getInfo(FountController.instance.hengsao);
                break;
            case 4:
                typeText = FountController.instance.getInfo(FountController.instance.jianshe);
                break;
            case 5:
                typeText = FountController.instance.getInfo(FountController.instance.guanchuan);
                break;
            default:
                typeText = FountController.instance.getInfo(FountController.instance.danti);
                break;
        }
        return typeText;
    }

    /// <summary>
    /// After the base handling, a click from an item's upgrade1Panel button makes that item's skill
    /// current and opens the upgrade view; a click named wuxuePanel leaves the upgrade view, to the
    /// disciple screen when DiZiInfoPanel.IsDiZi is set and to the current tab otherwise.
    /// </summary>
    protected override void ChangeUI(GameObject gameObj)
    {
        base.ChangeUI(gameObj);
        if (gameObj.name.Equals("upgrade1Panel"))
        {
            // The button is a child of the item whose GUIItem holds the skill.
            currentVO = (HeroPlayerSkillVO)gameObj.transform.parent.GetComponent<GUIItem>().GameProperty;
            InitLevelUI(true);
        }
        else if (gameObj.name.Equals("wuxuePanel"))
        {
            // Opened from the disciple panel: clear the flag, take this UI off GUIManage's list,
            // request the disciple UI, switch it to the disciple being shown and destroy this
            // object.
            if (DiZiInfoPanel.IsDiZi)
            {
                DiZiInfoPanel.IsDiZi = false;
                SchoolInfoVO vo = KindUtil.GetHeroInfo();
                HeroPlayerInfoVO diZiVO = vo.diZiList[DiZiInfoPanel.CurrentDiZiShowId];
                GUIManage.Instance.removeUIFromList(gameObject);

                GUIManage.Instance.ShowRequestUIStr("diziAboutUI(Clone)");
                DiZiAboutControl.Instance.infoPanel.GetComponent<DiZiInfoPanel>().ChangeRole(diZiVO);
                Destroy(gameObject);
            }
            else
            {
                // Clearing dynamicFlag first stops Update from paging a list being torn down.
                dynamicFlag = false;
                levelskill.Clear();
                pages.Clear();
                // Destroy is deferred to the end of the frame, so childCount and the indexes stay
                // fixed while this loop runs.
                for (int i = 0; i < levelUIGrid.childCount; i++)
                {
                    Destroy(levelUIGrid.GetChild(i).gameObject);
                }
                leveldragglePanel.verticalScrollBar.scrollValue = 0;
                UIPanel panel = levelUIGrid.parent.GetComponent<UIPanel>();
                panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, 0, panel.transform.localPosition.z);
                UIDragOnChild drag = levelUIGrid.gameObject.GetComponent<UIDragOnChild>();
                drag.ReSet();
                drag.enabled = false;
                Debug_our.LogError("回调 wuxuepanel");
                showWuxuePanel(currentType, true);
            }
        }
    }
    #region 武学升级
    /// <summary>
    /// 初始化领悟界面
    /// </summary>
    public void InitLevelUI(bool FromTheClient)
    {
        // Builds the upgrade view for currentVO, which must be set: clears candidates, selection
        // and rows, lists every unequipped skill other than currentVO lowest pingZhi first, builds
        // at most maxItem in rows of four and fills the current-skill labels. FromTheClient true
        // also switches to selection sub-panel 1; WuXueLevelCallBack passes false to keep its
        // result sub-panel. dynamicFlag goes on only at the end, after layout, so Update never
        // pages a half-built list.
        dynamicFlag = false;
        levelskill.Clear();
        pages.Clear();
        leveldragglePanel.verticalScrollBar.scrollValue = 0;
        // Clearing the selection first makes UpdateSkillLevelUI show five empty slots and 0%.
        listSkillVO.Clear();
        UpdateSkillLevelUI();
        if (FromTheClient)
        {
            transform.FindChild("upgrade1Panel/1").gameObject.SetActive(true);
            transform.FindChild("upgrade1Panel/2").gameObject.SetActive(false);
        }
        int childCount = levelUIGrid.childCount;
        // Walking from the last index down keeps GetChild(i) valid as children are removed.
        for (int i = childCount - 1; i >= 0; i--)
        {
            NGUITools.Destroy(levelUIGrid.GetChild(i).gameObject);
        }
        UIDragOnChild drag = levelUIGrid.gameObject.GetComponent<UIDragOnChild>();
        drag.enabled = true;
        UIGrid uiGrid = levelUIGrid.gameObject.GetComponent<UIGrid>();
        // Rows are named SkillItem_n, so the grid orders them by n through SortByName.
        uiGrid.sortByCustom = sort;
        UIPanel panel = levelUIGrid.parent.GetComponent<UIPanel>();
        Transform panelTrans = panel.transform;
        panelTrans.localPosition = new Vector3(panel.transform.localPosition.x, -50f, panel.transform.localPosition.z);
        panel.clipRange = new Vector4(panel.clipRange.x, -7.5f, panel.clipRange.z, panel.clipRange.w);
        levelUIGrid.GetComponent<UIGrid>().Reposition();

        JiNengData currentData = JiNengConfigData.getSelf().getWuXueData(currentVO.orderId);
        SchoolInfoVO vo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        foreach (HeroPlayerSkillVO sk in vo.skillList)
        {
            // Matched by skillId, so currentVO is never offered as material for itself.
            if (sk.diZiStr == string.Empty && currentVO.skillId != sk.skillId)
            {
                levelskill.Add(sk);
            }
        }
        // Ascending pingZhi, the reverse of sortSkill.
        levelskill.Sort(
                    (skill1, skill2) =>
                    {
                        JiNengData data1 = JiNengConfigData.getSelf().getWuXueData(skill1.orderId);
                        JiNengData data2 = JiNengConfigData.getSelf().getWuXueData(skill2.orderId);
                        return data1.pingZhi.CompareTo(data2.pingZhi);
                    }
                    );
        int length = 0;
        // Example: 23 candidates build rows 0 to 4 from items 0 to 19 and set CurrentHead to 5,
        // leaving items 20 to 22 for Update to page in; 7 candidates build rows 0 and 1, the
        // second holding three items.
        if (levelskill.Count > maxItem)
        {
            length = maxItem;
            CurrentHead = 5;
        }
        else
        {
            length = levelskill.Count;
        }
        // LabelWu shows only when there is no candidate and is hidden once any slot is built.
        if (length == 0)
        {
            transform.FindChild("upgrade1Panel/Panel/LabelWu").gameObject.SetActive(true);
        }
        for (int i = 0; i < length; i++)
        {
            transform.FindChild("upgrade1Panel/Panel/LabelWu").gameObject.SetActive(false);
            Transform grid = levelUIGrid.Find("SkillItem_" + Mathf.CeilToInt((i / 4)));
            if (grid == null)
            {
                grid = ((GameObject)Instantiate(Resources.Load("UI/WuXue/SkillItem"))).transform;
                grid.parent = levelUIGrid;
                grid.localScale = Vector3.one;
                grid.name = "SkillItem_" + Mathf.CeilToInt((i / 4));
                pages.AddLast(grid);
            }
            Transform child = grid.Find("Item" + i % 4);
            InitLevelUIGrid(levelskill[i], child);
        }
        UITools.SetUILabel(transform.FindChild("upgrade1Panel/Label1"), vo.money.ToString());
        UITools.SetUILabel3(transform.FindChild("upgrade1Panel/Label9"), currentData.name, currentData.pingZhi);
        UITools.SetUISprite2(transform.FindChild("upgrade1Panel/Sprite (zhuangbei009)"), currentData.pingZhi);
        UITools.SetUILabel(transform.FindChild("upgrade1Panel/Label2"), currentVO.lv.ToString());
        string str = GetWuXueType(currentData.leiXing2);
        if (currentData.shangHaiXiShuStr.Equals("-1"))
        {
            string[] arrValue = currentData.shuXingJiaCheng.Split(':');
            ShuXingJianSuoData sudata = ShuXingJianSuoConfigData.getSelf().data[arrValue[0]];
            str = sudata.show;
            str = str + "+" + UITools.GetShenJia(arrValue[1], currentVO.lv, sudata.isPer ? 100 : 1) + (sudata.isPer ? "%" : string.Empty);
        }
        else
        {
            str +=
                UITools.GetShenJia(currentData.shangHaiXiShuStr, currentVO.lv, 1);
        }
        // Label3 and Label5 both get the current attribute text; Label6 gets GetNextLevelAttr, and
        // Label8 in sub-panel 1 the GetWuXueLevelMoney cost.
        UITools.SetUILabel(transform.FindChild("upgrade1Panel/Label3"), str);
        UITools.SetUILabel(transform.FindChild("upgrade1Panel/Label5"), str);
        UITools.SetUILabel(transform.FindChild("upgrade1Panel/Label4"), currentData.zhenQiZhanYong.ToString());
        UITools.SetUILabel(transform.FindChild("upgrade1Panel/Label6"), GetNextLevelAttr(currentVO));
        UITools.SetUILabel(transform.FindChild("upgrade1Panel/1/Label8"), GetWuXueLevelMoney(currentData.shenJia, currentVO.lv).ToString());

        levelUIGrid.GetComponent<UIGrid>().Reposition();
        if (levelskill.Count > maxItem)
        {
            dynamicFlag = true;
        }
    }
    /// <summary>
    /// Fills one candidate slot: stores vo in its GUIItem, activates the slot and its children,
    /// points its checkbox at this object and ticks it when vo is already chosen, so a row rebuilt
    /// by paging still shows earlier picks. Value uses SetItem's attribute rule without the type or
    /// show text.
    /// </summary>
    private void InitLevelUIGrid(HeroPlayerSkillVO vo, Transform trans)
    {
        trans.GetComponent<GUIItem>().GameProperty = vo;
        for (int i = 0; i < trans.childCount; i++)
        {
            trans.GetChild(i).gameObject.SetActive(true);
        }
        trans.FindChild("Checkbox").GetComponent<UIButtonMessage>().target = gameObject;
        if (listSkillVO.Contains(vo))
        {
            trans.FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = true;
        }
        trans.gameObject.SetActive(true);
        JiNengData jinengData = JiNengConfigData.getSelf().getWuXueData(vo.orderId);
        UITools.SetUILabel3(trans.FindChild("Name"), jinengData.name, jinengData.pingZhi);
        UITools.SetUISprite2(trans.FindChild("Sprite (18)"), jinengData.pingZhi);
        UITools.SetUILabel(trans.FindChild("Level"), vo.lv.ToString());
        UITools.SetUILabel(trans.FindChild("Type"), GetWuXueType(jinengData.leiXing2));
        if (jinengData.shangHaiXiShuStr.Equals("-1"))
        {
            string[] arrValue = jinengData.shuXingJiaCheng.Split(':');
            ShuXingJianSuoData sudata = ShuXingJianSuoConfigData.getSelf().data[arrValue[0]];
            UITools.SetUILabel(trans.FindChild("Value"), "+" + UITools.GetShenJia(arrValue[1], vo.lv, sudata.isPer ? 100 : 1) + (sudata.isPer ? "%" : string.Empty));
        }
        else
        {
            UITools.SetUILabel(trans.FindChild("Value"),
                "+" + UITools.GetShenJia(jinengData.shangHaiXiShuStr, vo.lv, 1).ToString());
        }
        UITools.SetUITexture(trans.FindChild("equipCao/Texture"), "Icons/icon/" + jinengData.tuBiao);
        UITools.SetUISprite(trans.FindChild("equipCao/Sprite (MPXX0039)"), jinengData.pingZhi);
    }

    /// <summary>
    /// 武学所值金钱
    /// </summary>
    /// <param name="shenjia"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    private int GetWuXueLevelMoney(string shenjia, int lv)
    {
        // Reads shenjia as 'a;b' and returns a + lv*b rounded to an integer; '100;20' at lv 3
        // gives 160. Fewer than two parts or a non-numeric part makes it throw.
        int jinqian = 0;
        string[] arrValue = shenjia.Split(';');
        float FirstValue = Convert.ToSingle(shenjia.Split(';')[0]);
        float SecondValue = Convert.ToSingle(shenjia.Split(';')[1]);
        jinqian = Mathf.RoundToInt(FirstValue + lv * SecondValue);

        return jinqian;
    }

    /// <summary>
    /// Evaluates an 'a;b' pair as round(a + lv*b). In the attribute form the pair follows the key
    /// in shuXingJiaCheng and is scaled by 100 when isPer, so 'k:0.05;0.01' at lv 2 gives 7 and
    /// show text plus '+7%'. Otherwise the pair is shangHaiXiShuStr, so '50;10' at lv 4 gives the
    /// type text plus '+90'.
    /// </summary>
    private string GetNextLevelAttr(HeroPlayerSkillVO vo)
    {
        string attrText = string.Empty;
        int refernum = 0;
        JiNengData data = JiNengConfigData.getSelf().getWuXueData(vo.orderId);
        if (data.shangHaiXiShuStr.Equals("-1"))
        {
            string[] arrValue = data.shuXingJiaCheng.Split(':');
            ShuXingJianSuoData sudata = ShuXingJianSuoConfigData.getSelf().data[arrValue[0]];
            arrValue = arrValue[1].Split(';');
            float firstParam = Convert.ToSingle(arrValue[0]);
            float secondParam = Convert.ToSingle(arrValue[1]);
            refernum = Mathf.RoundToInt((firstParam + vo.lv * secondParam) * (sudata.isPer ? 100 : 1));
            attrText = sudata.show + "+" + refernum + (sudata.isPer ? "%" : string.Empty);
        }
        else //正常
        {
            float firstParam = Convert.ToSingle(data.shangHaiXiShuStr.Split(';')[0]);
            float secondParam = Convert.ToSingle(data.shangHaiXiShuStr.Split(';')[1]);
            refernum = Mathf.RoundToInt(firstParam + vo.lv * secondParam);
            attrText = GetWuXueType(data.leiXing2) + "+" + refernum;
        }
        return attrText;
    }

    /// <summary>
    /// Experience vo gives when consumed: the base plus lv-1 growth steps, so level 1 gives just
    /// the base; base 100, growth 20, lv 4 gives 160.
    /// </summary>
    private float GetCarryExp(HeroPlayerSkillVO vo)
    {
        JiNengData data = JiNengConfigData.getSelf().getWuXueData(vo.orderId);
        float exp = data.jiNengXieDaiJingYan + (vo.lv - 1) * data.jiNengXieDaiJingYanGrow;
        return exp;
    }

    /// <summary>
    /// Experience currentVO needs: the base plus lv growth steps, one step more than GetCarryExp
    /// counts at the same level.
    /// </summary>
    private float GetUpExp(HeroPlayerSkillVO vo)
    {
        JiNengData data = JiNengConfigData.getSelf().getWuXueData(vo.orderId);
        float exp = data.jiNengShengJiJingYan + vo.lv * data.jiNengShengJiJingYanGrow;
        return exp;
    }

    /// <summary>
    /// Toggles the candidate's skill in listSkillVO, read from the checkbox's parent slot. A sixth
    /// pick sets the checkbox to the opposite of the state seen on entry, leaves the list unchanged
    /// and returns without refreshing.
    /// </summary>
    private void ClickBox(GameObject gameObj)
    {
        HeroPlayerSkillVO vo = (HeroPlayerSkillVO)gameObj.transform.parent.GetComponent<GUIItem>().GameProperty;
        bool isChecked = gameObj.GetComponent<UICheckbox>().isChecked;
        // Contains compares with Equals, so a VO already chosen is removed rather than added
        // twice.
        if (listSkillVO.Contains(vo))
        {
            listSkillVO.Remove(vo);
        }
        else
        {
            if (listSkillVO.Count == 5)
            {
                gameObj.GetComponent<UICheckbox>().isChecked = !isChecked;
                return;
            }
            listSkillVO.Add(vo);
        }
        UpdateSkillLevelUI();
    }

    /// <summary>
    /// Shows chosen skills' icons in slots equipCao1 to equipCao5, hides unused slots, sums their
    /// GetCarryExp and shows the sum over GetUpExp(currentVO) as a whole percentage capped at 60.
    /// Example: target 1000 with picks of 300 and 200 shows 50%; picks totalling 700 show 60%.
    /// </summary>
    private void UpdateSkillLevelUI()
    {
        float scale = 0;//经验总转换比率
        float threeProperty = 0;//总共含有的消耗经验
        float targetPorperty = GetUpExp(currentVO);
        for (int i = 1; i <= 5; i++)
        {
            int refer = i - 1;
            if (refer < listSkillVO.Count)
            {
                JiNengData jineng = JiNengConfigData.getSelf().getWuXueData(listSkillVO[refer].orderId);
                Transform equip = transform.FindChild("upgrade1Panel/1/equipCao" + i);
                equip.FindChild("Sprite (MPXX0039)").GetComponent<UISprite>().enabled = true;
                equip.FindChild("Texture").GetComponent<UITexture>().enabled = true;
                UITools.SetUISprite(equip.FindChild("Sprite (MPXX0039)"), jineng.pingZhi);
                UITools.SetUITexture(equip.FindChild("Texture"), "Icons/icon/" + jineng.tuBiao);
                threeProperty += GetCarryExp(listSkillVO[refer]);
            }
            else
            {
                Transform equip = transform.FindChild("upgrade1Panel/1/equipCao" + i);
                equip.FindChild("Sprite (MPXX0039)").GetComponent<UISprite>().enabled = false;
                equip.FindChild("Texture").GetComponent<UITexture>().enabled = false;
            }
        }
        scale = threeProperty / targetPorperty;
        UITools.SetUILabel(transform.FindChild("upgrade1Panel/1/Label7"), (scale > 0.6 ? 60 : (int)(scale * 100)) + "%");
    }
    /// <summary>
    /// Unticks the checkbox of every slot in every built row, then empties the selection and
    /// refreshes slots and percentage.
    /// </summary>
    private void Cancel()
    {
        for (int i = 0; i < levelUIGrid.childCount; i++)
        {
            Transform page = levelUIGrid.GetChild(i);
            for (int j = 0; j < page.childCount; j++)
            {
                page.GetChild(j).FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = false;
            }
        }
        listSkillVO.Clear();
        UpdateSkillLevelUI();
    }
    /// <summary>
    /// Skills chosen as material, in pick order, at most five.
    /// </summary>
    List<HeroPlayerSkillVO> listSkillVO = new List<HeroPlayerSkillVO>();
    /// <summary>
    /// With nothing chosen it shows a message and stops. Otherwise it shows the loading indicator
    /// and sends WUXUE_LEVEL with the current skill's orderId and skillId, then a list of [orderId,
    /// skillId] per chosen skill; two picks give [o, s, [[o1, s1], [o2, s2]]]. The indicator stays
    /// on here.
    /// </summary>
    private void SkillLevelButton()
    {
        if (listSkillVO.Count == 0)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xuanzexiaohaoderenshu));
            return;
        }
        Loading.Instance.isLoading(true);
        List<object> wuxueInfo = new List<object>();
        wuxueInfo.Add(currentVO.orderId);
        wuxueInfo.Add(currentVO.skillId);
        List<object> skillList = new List<object>();
        for (int i = 0; i < listSkillVO.Count; i++)
        {
            List<object> skillInfo = new List<object>();
            skillInfo.Add(listSkillVO[i].orderId);
            skillInfo.Add(listSkillVO[i].skillId);
            skillList.Add(skillInfo);
        }
        wuxueInfo.Add(skillList);
        NetFacade.GetInstance().SendNotification("WUXUE_LEVEL", wuxueInfo);
    }
    /// <summary>
    /// Shows result sub-panel 2 and re-reads currentVO from the proxy by skillId, keeping the old
    /// object if none matches. Success shows lv-1 and lv, failure lv twice. It then rebuilds the
    /// upgrade view without leaving sub-panel 2, reloads allSkilldatas and flags every tab so each
    /// rebuilds from the reloaded lists.
    /// </summary>
    public void WuXueLevelCallBack(bool isSucceed)
    {//武学升级返回
        Debug.Log("武学升级返回 = " + isSucceed);
        transform.FindChild("upgrade1Panel/1").gameObject.SetActive(false);
        transform.FindChild("upgrade1Panel/2").gameObject.SetActive(true);
        SchoolInfoVO vo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        for (int i = 0; i < vo.skillList.Count; i++)
        {
            if (currentVO.skillId == vo.skillList[i].skillId)
            {
                currentVO = vo.skillList[i];
                break;
            }
        }

        if (isSucceed)
        {
            transform.FindChild("upgrade1Panel/2/Sprite").GetComponent<UISprite>().spriteName = "wuxue17";  //成功
            UITools.SetUILabel(transform.FindChild("upgrade1Panel/2/Label7"), (currentVO.lv - 1).ToString());
            UITools.SetUILabel(transform.FindChild("upgrade1Panel/2/Label8"), currentVO.lv.ToString());
        }
        else
        {
            transform.FindChild("upgrade1Panel/2/Sprite").GetComponent<UISprite>().spriteName = "wuxue12";  //失败
            UITools.SetUILabel(transform.FindChild("upgrade1Panel/2/Label7"), currentVO.lv.ToString());
            UITools.SetUILabel(transform.FindChild("upgrade1Panel/2/Label8"), currentVO.lv.ToString());
        }
        InitLevelUI(false);
        getTheData();
        for (int i = 0; i < needUpdateFlag.Count; i++)
        {
            needUpdateFlag[i] = true;
        }
    }
    /// <summary>
    /// Returns from result sub-panel 2 to selection sub-panel 1.
    /// </summary>
    private void JiXuButton()
    {
        transform.FindChild("upgrade1Panel/1").gameObject.SetActive(true);
        transform.FindChild("upgrade1Panel/2").gameObject.SetActive(false);
    }
    #endregion
    #endregion

    /// <summary>
    /// Clears DiZiInfoPanel.IsDiZi so a later ChangeUI does not route to the disciple screen,
    /// clears GUIManage's current UI, then runs the base close.
    /// </summary>
    protected override void Close()
    {
        DiZiInfoPanel.IsDiZi = false;
        GUIManage.Instance.ClearNowShowUI();
        base.Close();
    }
}
