/*
 * Runs a formation screen built with NGUI: seven slots that show placed members from
 * SchoolInfoVO.locDic, a paged picker for placing or swapping one, a side panel for the current
 * zhenfa, and a second seven-slot weishou board with info, recall and upgrade popups. Placing and
 * swapping go out as ZHENFA, WEISHOU_K or XIAOHUOBAN_SHANGZHEN notifications, and the screen is
 * redrawn through UpdateData or updatemianplan. ShangZhen and HuanRen fill heros, pages and
 * CurrentHead, which Update then uses each frame to swap pages in and out once more than maxItem
 * entries exist. The target slot is carried in itemid, loc or weizhi, and the picked weishou in
 * WsVo and wsdata, so the methods that set these must run before the handlers that read them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using game.model.vo.HeroPlayer;
using game.util;
using game.model.vo.goods;
using game.log;
using game.facade.data;
using game.model.proxy;
using game.facade;
using game.facade.net;
using PureMVC.Patterns;

public class ManoeuverControl : GUIControl
{
    /// <summary>
    /// Backing field for Instance; it stays null until InitData runs and then refers to the screen
    /// initialised last.
    /// </summary>
    private static ManoeuverControl mc = null;
    public static ManoeuverControl Instance
    {
        get
        {
            return mc;
        }
    }
    /// <summary>
    /// Number of four-card pages kept built at once in the picker; with more entries than that,
    /// Update recycles pages as the list scrolls.
    /// </summary>
    const int maxPage = 5;
    /// <summary>
    /// Cards kept built at once: 5 pages × 4 = 20. ShangZhen and HuanRen build at most this many
    /// and switch dynamicFlag on when heros holds more.
    /// </summary>
    const int maxItem = maxPage * 4;
    /// <summary>
    /// item的拖动面板
    /// </summary>
    UIDraggablePanel dragglePanel;
    /// <summary>
    /// item的拉格子
    /// </summary>
    UIGrid grid;
    /// <summary>
    /// 是不是需要动态加载item
    /// </summary>
    bool dynamicFlag = false;
    /// <summary>
    /// 需要动态显示的页数
    /// </summary>
    int CurrentMaxCountPages;
    /// <summary>
    /// 当前显示的页数
    /// </summary>
    int CurrentHead;
    /// <summary>
    /// Built picker pages in left-to-right order. Update removes from one end and adds to the
    /// other, so the first node holds the lowest loaded page and the last node the highest.
    /// </summary>
    LinkedList<Transform> pages = new LinkedList<Transform>();
    /// <summary>
    /// 上一帧滚动条数值
    /// </summary>
    float perFrameScrollValue;
    /// <summary>
    /// 动态增加子节点的标志 1为未增加状态，2为正在增加的状态
    /// </summary>
    int addFlag = 1;
    bool PackageListHadInit = false;

    /// <summary>
    /// Page counter of the picker, written as current/total by ShangZhen, HuanRen and Update; the
    /// non-dynamic branch of Update writes it only when it is not null.
    /// </summary>
    UILabel page;
    /// <summary>
    /// 换人的时候临时保存界面目的的
    /// </summary>
    List<HeroPlayerInfoVO> heros;
    /// <summary>
    /// 上阵，换人
    /// </summary>
    string Buttonflag;
    /// <summary>
    /// 换人位置
    /// </summary>
    int itemid;

    /// <summary>
    /// Popup for a placed member, filled by SetTips and shown by MyClickEvent; InitData, HuanRen
    /// and HuanRenClick hide it.
    /// </summary>
    public GameObject tipsGameObj;

    /// <summary>
    /// Root of the picker, instantiated from UI/DiZiHuanrenUI by ShangZhen or HuanRen; Update and
    /// SetDrag find the page grid under it, and Back and Close destroy it.
    /// </summary>
    GameObject shangzhenTrans;
    /// <summary>
    /// Buttons of the weishou side panel. ShowRight wires them and sets each field back to null,
    /// and xiazhenRight blanks their function names only when a field is set.
    /// </summary>
    UIButtonMessage shouhui, tisheng, xiangxi;
    /// <summary>
    /// Config row of the selected weishou, set by ShowRight, Tisheng and shuxingtips and read by
    /// tishengWeishou; xiazhenLeft resets it to null.
    /// </summary>
    weishouData wsdata;
    /// <summary>
    /// Selected weishou, taken from the dictionary a side button carries; xiazhenLeft resets it to
    /// null.
    /// </summary>
    public weishouVO WsVo;
    /// <summary>
    /// Set by isbool when a recall is sent; the next board redraw clears it, either in
    /// uptadeWeishouzhenFa or in ShowWeishou.
    /// </summary>
    public bool isShangzhen = false;
    /// <summary>
    /// Scratch slot item for xiazhenLeft, which leaves it null after its loop; ShowWeishou only
    /// builds a new item while it is null.
    /// </summary>
    Transform tempe;
    /// <summary>
    /// Weishou slot name as text, taken from the clicked slot by onclik and ShowInfo; isbool parses
    /// it back into a position number.
    /// </summary>
    public string weizhi;
    List<GoodsVO> Goods;
    /// <summary>
    /// Weishou popup opened last (recall confirm, upgrade or details); isbool and tishengWeishou
    /// hide it.
    /// </summary>
    GameObject weishoutrans;
    bool isbl;

    /// <summary>
    /// 数据初始化
    /// </summary>
    protected override void InitData()
    {
        // CheckGuild runs last, so its delayed guide step sees minWeizhi as UpdateData left it.
        // The loading mask covers the synchronous redraw of the slots and the zhenfa panel.
        Loading.Instance.isLoading(true);
        this.CheckZhenFaNum();
        IsDiZi = false;
        mc = this;
        CloseTips();
        UpdateData();
        this.Show();
        Loading.Instance.isLoading(false);
        CheckGuild();
    }

    /// <summary>
    /// Polls the picker each frame. A drag counts as settled when the panel has no momentum and the
    /// scroll value equals last frame's value. Only then are pages swapped or the page label
    /// updated.
    /// </summary>
    void Update()
    {
        // addFlag is 2 only while a page swap is running, and Update does nothing in that state.
        if (addFlag != 1)
        {
            return;
        }
        // dynamicFlag means heros holds more than maxItem entries. Only a five-page window of it
        // is built, and CurrentHead is one past the last loaded page index; after the first build
        // it is 5, with pages 0 to 4 loaded.
        if (dynamicFlag)
        {
            if (dragglePanel.currentMomentum.magnitude == 0)
            {
                //拖动已停止
                float newValue = dragglePanel.horizontalScrollBar.scrollValue;
                if (newValue == perFrameScrollValue)
                {
                    //滚动条向左拉动
                    if (newValue > 0.74f)
                    {
                        // Loads the next page only when entries exist beyond the window. Example:
                        // 23 entries with CurrentHead 5 give 20 < 23, so page 0 is dropped and
                        // page 5 is built from entries 20 to 22.
                        if ((CurrentHead * 4 < heros.Count) && (addFlag == 1))
                        {
                            //标志置为正在添加子节点状态
                            addFlag = 2;
                            Loading.Instance.isLoading(true);
                            //删掉最初的
                            Transform deletgo = pages.First.Value;
                            // The lowest page is taken out of the list and destroyed at once, so
                            // the group keeps five pages and a later Find by name cannot return
                            // it.
                            pages.RemoveFirst();
                            GameObject.DestroyImmediate(deletgo.gameObject);
                            deletgo = null;
                            // True when entries continue past page CurrentHead. Otherwise the loop
                            // runs only up to heros.Count, so on a short last page the remaining
                            // slots are never passed to SetItem. Example: 23 entries at
                            // CurrentHead 5 give 24 < 23, which is false, and entries 20 to 22 are
                            // filled.
                            if ((CurrentHead + 1) * 4 < heros.Count)
                            {
                                for (int i = CurrentHead * 4; i < (CurrentHead + 1) * 4; i++)
                                {
                                    Transform group=shangzhenTrans.transform.FindChild("Panel/DiZiList");
                                    // The page index is i / 4 in integer division and the slot is
                                    // i % 4, so entry 21 goes to dizihuanrenListitem_5, slot 1. A
                                    // page that already exists under that name is reused and not
                                    // added to pages again.
                                    Transform singlePageTransform = group.Find("dizihuanrenListitem_" + Mathf.CeilToInt((i / 4)));
                                    if (singlePageTransform == null)
                                    {
                                        // A new page comes from the list-item prefab and is named
                                        // by its index, which SortByName reads to order the grid.
                                        singlePageTransform = ((GameObject)(GameObject.Instantiate(Resources.Load("UI/DiZiHuanRen/dizihuanrenListitem")))).transform;
                                        singlePageTransform.parent = group;
                                        singlePageTransform.localPosition = new Vector3(-2.3f, 0, 0);
                                        singlePageTransform.localScale = Vector3.one;
                                        singlePageTransform.name = "dizihuanrenListitem_" + Mathf.CeilToInt((i / 4));
                                        pages.AddLast(singlePageTransform);
                                    }
                                    Transform child = singlePageTransform.Find("dizihuanrenAboutUI_" + i % 4);

                                    SetItem(heros[i], child);
                                }
                            }
                            else
                            {
                                for (int i = (CurrentHead) * 4; i < heros.Count; i++)
                                {
                                    Transform group = shangzhenTrans.transform.FindChild("Panel/DiZiList");
                                    Transform singlePageTransform = group.Find("dizihuanrenListitem_" + Mathf.CeilToInt((i / 4)));
                                    if (singlePageTransform == null)
                                    {
                                        singlePageTransform = ((GameObject)(GameObject.Instantiate(Resources.Load("UI/DiZiHuanRen/dizihuanrenListitem")))).transform;
                                        singlePageTransform.parent = group;
                                        singlePageTransform.localPosition = new Vector3(-2.3f, 0, 0);
                                        singlePageTransform.localScale = Vector3.one;
                                        singlePageTransform.name = "dizihuanrenListitem_" + Mathf.CeilToInt((i / 4));
                                        pages.AddLast(singlePageTransform);
                                    }
                                    Transform child = singlePageTransform.Find("dizihuanrenAboutUI_" + i % 4);

                                    SetItem(heros[i], child);
                                }
                            }
                            // The window moves on by one page. SetDrag re-sorts the grid, and the
                            // scroll is put back at 0.5, the middle of five pages, so the next
                            // swap needs another drag past 0.74 or 0.26.
                            CurrentHead++;
                            SetDrag();
                            dragglePanel.horizontalScrollBar.scrollValue = 0.5f;
                            dragglePanel.UpdateScrollbars(true);
                            Loading.Instance.isLoading(false);
                            //标志置为未添加节点状态
                            addFlag = 1;
                        }
                    }
                    //滚动条向右拉动
                    else if (newValue < 0.26f)
                    {
                        // Pages before the window exist only once CurrentHead is above maxPage,
                        // that is, after page 0 has been dropped. Example: CurrentHead 6 holds
                        // pages 1 to 5; this drops page 5, rebuilds page 0 from entries 0 to 3 and
                        // sets CurrentHead to 5.
                        if (CurrentHead > maxPage)
                        {
                            //标志置为正在添加子节点状态
                            addFlag = 2;
                            Loading.Instance.isLoading(true);

                            //删掉最右边的
                            Transform deletgo = pages.Last.Value;
                            // Dropping the highest page keeps the group at five pages while one
                            // page is added at the front.
                            pages.RemoveLast();
                            GameObject.DestroyImmediate(deletgo.gameObject);
                            deletgo = null;
                            //前添加子节
                            for (int i = (CurrentHead - maxPage - 1) * 4; i < (CurrentHead - maxPage) * 4; i++)
                            {
                                Transform group = shangzhenTrans.transform.FindChild("Panel/DiZiList");
                                Transform singlePageTransform = group.Find("dizihuanrenListitem_" + Mathf.CeilToInt((i / 4)));
                                if (singlePageTransform == null)
                                {
                                    singlePageTransform = ((GameObject)(GameObject.Instantiate(Resources.Load("UI/DiZiHuanRen/dizihuanrenListitem")))).transform;
                                    singlePageTransform.parent = group;
                                    singlePageTransform.localPosition = new Vector3(-2.3f, 0, 0);
                                    singlePageTransform.localScale = Vector3.one;
                                    singlePageTransform.name = "dizihuanrenListitem_" + Mathf.CeilToInt((i / 4));
                                    // Added at the front so that pages keeps its left-to-right
                                    // order.
                                    pages.AddFirst(singlePageTransform);
                                }
                                Transform child = singlePageTransform.Find("dizihuanrenAboutUI_" + i % 4);

                                SetItem(heros[i], child);
                            }
                            CurrentHead--;
                            SetDrag();
                            dragglePanel.horizontalScrollBar.scrollValue = 0.5f;
                            dragglePanel.UpdateScrollbars(true);
                            Loading.Instance.isLoading(false);
                            //标志置为未添加节点状态
                            addFlag = 1;
                        }
                    }
                    // Shows the page under the view: the window's five pages map to scroll steps
                    // of 0.25. Example: CurrentHead 6 at scroll 0.5 gives tempIndex 2, so page 6 -
                    // 5 + 1 + 2 = 4 of (23 - 1) / 4 + 1 = 6.
                    if (newValue == perFrameScrollValue)
                    {
                        float oneValue = 0.25f;
                        float tempValue = dragglePanel.horizontalScrollBar.scrollValue / oneValue;
                        int tempIndex = Mathf.RoundToInt(tempValue);
                        page.text = (CurrentHead - maxPage + 1 + tempIndex).ToString() + "/" + ((heros.Count - 1) / 4 + 1);
                    }
                }
            }
            // Stored every frame, also during a drag, so the next frame can tell whether the
            // scroll value is still changing.
            perFrameScrollValue = dragglePanel.horizontalScrollBar.scrollValue;
        }
        else
        {
            // Nothing is built before ShangZhen or HuanRen runs, so there is no page to report.
            if (pages.Count == 0)
            {
                return;
            }
            if (dragglePanel.currentMomentum.magnitude == 0)
            {
                //拖动已停止
                float newValue = dragglePanel.horizontalScrollBar.scrollValue;
                if (newValue == perFrameScrollValue)
                {
                    // Maps the scroll value onto the built pages. Example: 3 pages at scroll 0.5
                    // give round(2 × 0.5) = 1, shown as 2/3.
                    int index = Mathf.RoundToInt((pages.Count - 1) * newValue);
                    if (page != null)
                    {
                        page.text = (index + 1).ToString() + "/" + CurrentMaxCountPages;
                    }
                }
            }
            perFrameScrollValue = dragglePanel.horizontalScrollBar.scrollValue;
        }
    }
    /// <summary>
    /// Orders page transforms by the part of the name after the first underscore, compared as
    /// integers, so dizihuanrenListitem_10 comes after _9. A name with no underscore counts as -1
    /// and sorts first; Convert.ToInt32 throws when that part is not a number.
    /// </summary>
    private int SortByName(Transform a, Transform b)
    {
        string pointsNameOne = a.name;
        string[] strArrOne = pointsNameOne.Split('_');
        int numberOne = -1;
        if (strArrOne != null && strArrOne.Length > 1)
        {
            numberOne = System.Convert.ToInt32(strArrOne[1]);
        }
        string pointsNameTwo = b.name;
        string[] strArrTwo = pointsNameTwo.Split('_');
        int numberTwo = -1;
        if (strArrTwo != null && strArrTwo.Length > 1)
        {
            numberTwo = System.Convert.ToInt32(strArrTwo[1]);
        }
        return numberOne.CompareTo(numberTwo);
    }
    /// <summary>
    /// Sorts the given list in place and returns that same list, in the shape UIGrid.SortByCustom
    /// expects.
    /// </summary>
    private List<Transform> sort(ref List<Transform> tranforms)
    {
        tranforms.Sort(SortByName);
        return tranforms;
    }

    /// <summary>
    /// Prepares the picker grid after pages change. It stops any running SpringPanel so it cannot
    /// pull the view afterwards, then places the panel at x -2.67 with its clip centre at x 2.67,
    /// so the two offsets cancel. Last, it sets SortByName as the custom sort and lays the pages
    /// out in numeric order.
    /// </summary>
    void SetDrag()
    {
        Transform group = shangzhenTrans.transform.FindChild("Panel/DiZiList");
        SpringPanel spring = group.parent.GetComponent<SpringPanel>();
        if (spring != null && spring.enabled)
        {
            spring.enabled = false;
        }
        UIGrid listGrid = group.GetComponent<UIGrid>();
        UIPanel panel = listGrid.transform.parent.GetComponent<UIPanel>();
        Vector3 position = panel.transform.localPosition;
        panel.transform.localPosition = new Vector3(-2.67f, position.y, position.z);
        Vector4 clip = panel.clipRange;
        panel.clipRange = new Vector4(2.67f, clip.y, clip.z, clip.w);
        grid.sortByCustom = new UIGrid.SortByCustom(sort);
        group.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Handles a drop given as [dragged item, target slot], where the slot's name is its number. A
    /// member item named Item is sent as ZHENFA with [slot, config id]. A weishou item named Item2
    /// is sent as WEISHOU_K of type HuanWei with the slot and both ids. Any other name does
    /// nothing.
    /// </summary>
    private void DragFinish(List<Transform> list)
    {
        if (list[0].name.Equals("Item"))
        {
            Loading.Instance.isLoading(true);
            DiZiData data = (DiZiData)list[0].GetComponent<GUIItem>().GameProperty;
            NetFacade.GetInstance().SendNotification("ZHENFA", new List<int> { System.Convert.ToInt32(list[1].name), data.id });
        }
        else if (list[0].name.Equals("Item2"))
        {
            weishouVO vo = (weishouVO)list[0].GetComponent<GUIItem>().GameProperty;
            UnityEngine.Debug.Log("拖动     " + vo.onlyId +"       "+ vo.Id + "     "+ vo.index + "      "+ System.Convert.ToInt32(list[1].name));
            Dictionary PL = new Dictionary();
            PL["type"] = weishouType.HuanWei;
            PL["Mwei"] = System.Convert.ToInt32(list[1].name);
            PL["onlyid"] = vo.onlyId;
            PL["id"] = vo.Id;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("WEISHOU_K", PL);
        }
    }


    /// <summary>
    /// Opens the tips for a placed member. The clicked item's DiZiData gives the member record, and
    /// the slot number read from the parent's name is kept in loc, which HuanRen and SetItem later
    /// put into the swap request.
    /// </summary>
    void MyClickEvent(GameObject obj)
    {
        DiZiData diziData = (DiZiData)obj.GetComponent<GUIItem>().GameProperty;
        HeroPlayerInfoVO vo = GetDiZiInfo(diziData.id);
        SetTips(vo, diziData);
        loc = System.Convert.ToInt32(obj.transform.parent.name);
        tipsGameObj.SetActive(true);
    }

    /// <summary>
    /// Fills the tips popup and keeps the member in tempVo and tempDiZiData for ChaKan. Each stat
    /// is compared with its base value at the current level, round(def + (lv - 1) × add), and gets
    /// the first colour tag only when the actual value is higher.
    /// </summary>
    void SetTips(HeroPlayerInfoVO vo, DiZiData diziData)
    {
        tempVo = vo;
        tempDiZiData = diziData;
        UITools.SetUILabel3(tipsGameObj.transform.FindChild("LabelName"), diziData.name, diziData.quality);
        UITools.SetUITexture(tipsGameObj.transform.FindChild("TextureCharacter"), "role/" + diziData.showId + "/" + diziData.showId + "_shenti");
        SetUISprite2(tipsGameObj.transform.FindChild("Sprite (18)"), diziData.quality);

        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label2"), vo.lv + "(+0)");
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label3"), diziData.des);

        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label4"), diziData.attrStr);

        // Example: qiXueDef 100 and qiXueAdd 12 at lv 6 give 100 + 5 × 12 = 160. A qiXue of 175
        // gets the first tag; 160 or less gets the second.
        int num = Mathf.RoundToInt(diziData.qiXueDef + (vo.lv - 1) * diziData.qiXueAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label5"), ((num < vo.qiXue) ? "[238e23]" : "[000000]") + vo.qiXue);

        num = Mathf.RoundToInt(diziData.wuGongDef + (vo.lv - 1) * diziData.wuGongAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label7"), ((num < vo.wuLi )? "[238e23]" : "[000000]") + vo.wuLi);

        num = Mathf.RoundToInt(diziData.neiLiDef + (vo.lv - 1) * diziData.neiLiAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label9"), ((num < vo.neiLi) ? "[238e23]" : "[000000]") + vo.neiLi);

        num = Mathf.RoundToInt(diziData.shenFaDef + (vo.lv - 1) * diziData.shenFaAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label11"), ((num < vo.shenFa) ? "[238e23]" : "[000000]") + vo.shenFa);

        num = Mathf.RoundToInt(diziData.fangYuDef + (vo.lv - 1) * diziData.fangYuAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label13"), ((num < vo.fangYu) ? "[238e23]" : "[000000]") + vo.fangYu);

        num = Mathf.RoundToInt(diziData.mingZhongDef + (vo.lv - 1) * diziData.mingZhongAdd);
        // The last five stats also append their Plus value as a percentage after the number.
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label6"), ((num < vo.mingZhong) ? "[238e23]" : "[000000]") + vo.mingZhong + "(+" + vo.mingZhongPlus + "%)");

        num = Mathf.RoundToInt(diziData.shanBiDef + (vo.lv - 1) * diziData.shanBiAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label8"), ((num < vo.shanBi) ? "[238e23]" : "[000000]") + vo.shanBi + "(+" + vo.shanBiPlus + "%)");

        num = Mathf.RoundToInt(diziData.baoJiDef + (vo.lv - 1) * diziData.baoJiAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label10"), ((num < vo.baoJi) ? "[238e23]" : "[000000]") + vo.baoJi + "(+" + vo.baoJiPlus + "%)");

        num = Mathf.RoundToInt(diziData.kangBaoDef + (vo.lv - 1) * diziData.kangBaoAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label12"), ((num < vo.kangBao) ? "[238e23]" : "[000000]") + vo.kangBao + "(+" + vo.kangBaoPlus + "%)");

        num = Mathf.RoundToInt(diziData.huiXinDef + (vo.lv - 1) * diziData.huiXinAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label14"), ((num < vo.huiXin) ? "[238e23]" : "[000000]") + vo.huiXin + "(+" + vo.huiXinPlus + "%)");
    }

    void CloseTips()
    {
        tipsGameObj.SetActive(false);
    }

    /// <summary>
    /// Slot number of the member whose tips are open. MyClickEvent sets it, and swap mode uses it
    /// as the target slot.
    /// </summary>
    int loc = 0;
    /// <summary>
    /// Set once UpdateData finds its first empty slot, so minWeizhi keeps the lowest empty slot.
    /// </summary>
    bool caped = false;
    /// <summary>
    /// First card built by ShangZhen; CheckGuild points guide steps 11, 53 and 57 at its place
    /// button.
    /// </summary>
    Transform tar;
    /// <summary>
    /// Locks tabs that are not yet open. The ZhenFa tab is locked when zhenFaList is empty, and the
    /// XiaoHuoBan tab while campLv is below the unlock level of config entry 1. A locked tab has
    /// its UICheckbox disabled and gets a no-function hint; the XiaoHuoBan hint includes the unlock
    /// level.
    /// </summary>
    void CheckZhenFaNum()
    {
        SchoolInfoVO vo = KindUtil.GetHeroInfo();
        if (vo.zhenFaList.Count <= 0)
        {
            Transform zhenfaTab = this.transform.Find("Tab/ZhenFa");
            (zhenfaTab.GetComponent<UICheckbox>()).enabled = false;
            GUIManage.Instance.ShowNoFunction(zhenfaTab, FountController.instance.getInfo(FountController.instance.MeiZhanFa));
        }
        xiaohuobanjiesuoData xiaohuobandata = xiaohuobanjiesuoConfigData.getSelf().getxiaohuobanData(1);
        if (vo.campLv < xiaohuobandata.unlocklevel)
        {
            Transform tranform = this.transform.Find("Tab/XiaoHuoBan");
            (tranform.GetComponent<UICheckbox>()).enabled = false;
            GUIManage.Instance.ShowNoFunction(tranform, FountController.instance.getInfo(FountController.instance.duiwudengjixu) + xiaohuobandata.unlocklevel + FountController.instance.getInfo(FountController.instance.jikaiqi));
        }

    }

    /// <summary>
    /// Lowest empty formation slot found by UpdateData, or -1 when all seven are filled; guide
    /// steps 52 and 56 run only when it is set.
    /// </summary>
    int minWeizhi = -1;

    /// <summary>
    /// Shows a member in formation slot loc, under BuZhen/Left/loc. It hides the lock, then either
    /// builds the item from UI/Manoeuver/Item or refreshes the existing one with the same label,
    /// frame, badge and portrait.
    /// </summary>
    void UpdateItem(DiZiData diziData, int loc)
    {
        if (this.transform.FindChild("BuZhen/Left/" + loc + "/lock") != null)
        {
            this.transform.FindChild("BuZhen/Left/" + loc + "/lock").gameObject.SetActive(false);
        }

        Transform item = this.transform.FindChild("BuZhen/Left/" + loc + "/Item");
        if (item == null)
        {
            Transform itemGameObject = ((GameObject)(GameObject.Instantiate(Resources.Load("UI/Manoeuver/Item")))).transform;
            // Instantiate adds a (Clone) suffix; cutting the name at '(' leaves the plain name
            // Item that DragFinish checks.
            itemGameObject.name = itemGameObject.name.Split('(')[0];
            itemGameObject.GetComponent<GUIItem>().GameProperty = diziData;
            // ItemDrag gets this screen's transform, and a click on the item goes to MyClickEvent.
            itemGameObject.GetComponent<ItemDrag>().trans = this.transform;
            itemGameObject.parent = this.transform.FindChild("BuZhen/Left/" + loc);
            itemGameObject.localPosition = -Vector3.forward;
            itemGameObject.localScale = Vector3.one;
            UIButtonMessage message = itemGameObject.GetComponent<UIButtonMessage>();
            if (message != null)
            {
                message.functionName = "MyClickEvent";
                message.target = this.gameObject;
            }
            UITools.SetUILabel3(itemGameObject.parent.FindChild("Label"), diziData.name, diziData.quality);
            SetUISprite(itemGameObject.FindChild("PinJi"), diziData.quality);
            // Quality 5 and 6 show the badge, each with its own sprite. Above 6 the badge shows
            // with whatever sprite it already has, and 4 or below hides it.
            if (diziData.quality > 4)
            {

                itemGameObject.Find("biaozhi").gameObject.SetActive(true);
                if (diziData.quality == 5)
                {
                    itemGameObject.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                }
                else if (diziData.quality == 6)
                {
                    itemGameObject.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                }


            }
            else
            {
                itemGameObject.Find("biaozhi").gameObject.SetActive(false);
            }
            UITools.SetUITexture(itemGameObject.FindChild("Texture"), "role/" + diziData.showId + "/" + diziData.showId + "_touxiang");
        }
        else
        {
            item.GetComponent<GUIItem>().GameProperty = diziData;
            UITools.SetUILabel3(item.parent.FindChild("Label"), diziData.name, diziData.quality);
            SetUISprite(item.FindChild("PinJi"), diziData.quality);
            if (diziData.quality > 4)
            {

                item.Find("biaozhi").gameObject.SetActive(true);
                if (diziData.quality == 5)
                {
                    item.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                }
                else if (diziData.quality == 6)
                {
                    item.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                }


            }
            else
            {
                item.Find("biaozhi").gameObject.SetActive(false);
            }
            UITools.SetUITexture(item.FindChild("Texture"), "role/" + diziData.showId + "/" + diziData.showId + "_touxiang");
        }

    }

    /// <summary>
    /// Clears slot loc only when it holds an item. It resets the label to the empty-slot text with
    /// white and black colours, destroys the item and shows the lock again. A slot that is already
    /// empty is left as it is.
    /// </summary>
    void DelItem(int loc)
    {
        Transform item = this.transform.FindChild("BuZhen/Left/" + loc + "/Item");
        if (item != null)
        {
            UITools.SetUILabel5(this.transform.FindChild("BuZhen/Left/" + loc + "/Label"), FountController.instance.getInfo(FountController.instance.weibushu), UnityEngine.Color.white, UnityEngine.Color.black);
            NGUITools.Destroy(item.gameObject);
            if (this.transform.FindChild("BuZhen/Left/" + loc + "/lock") != null)
            {
                this.transform.FindChild("BuZhen/Left/" + loc + "/lock").gameObject.SetActive(true);
            }
        }

    }

    /// <summary>
    /// Looks the member record up in the hero proxy's diZiList by id; MyClickEvent passes the id
    /// from the item's DiZiData.
    /// </summary>
    HeroPlayerInfoVO GetDiZiInfo(int diziId)
    {
        SchoolInfoVO vo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        return vo.diZiList[diziId];
    }

    /// <summary>
    /// Picks the slot frame sprite for quality 0 to 4, where 0 and 1 share one sprite; any other
    /// quality sets an empty sprite name.
    /// </summary>
    void SetUISprite(Transform trans, int quality)
    {
        string name = string.Empty;
        switch (quality)
        {
            case 0:
            case 1:
                name = "17";
                break;
            case 2:
                name = "19";
                break;
            case 3:
                name = "18";
                break;
            case 4:
                name = "16";
                break;
        }
        trans.GetComponent<UISprite>().spriteName = name;
    }

    /// <summary>
    /// Same kind of mapping for the tips popup, where 4 to 6 share one sprite; other values give an
    /// empty name.
    /// </summary>
    void SetUISprite2(Transform trans, int quality)
    {
        string name = string.Empty;
        switch (quality)
        {
            case 0:
            case 1:
                name = "20";
                break;
            case 2:
                name = "18";
                break;
            case 3:
                name = "19";
                break;
            case 4:
            case 5:
            case 6:
                name = "7";
                break;
        }
        trans.GetComponent<UISprite>().spriteName = name;
    }

    /// <summary>
    /// Redraws the seven formation slots from locDic, which maps a slot number to a config id.
    /// Filled slots go through UpdateItem, empty ones through DelItem, and the first empty slot
    /// becomes minWeizhi. Example: keys 1, 2 and 4 fill those slots and set minWeizhi to 3.
    /// </summary>
    public override void UpdateData(params object[] v)
    {
        SchoolInfoVO vo = KindUtil.GetHeroInfo();
        // Reset first, so a full formation leaves minWeizhi at -1.
        minWeizhi = -1;
        caped = false;
        for (int i = 1; i <= 7; i++)
        {
            if (vo.locDic.ContainsKey(i))
            {
                DiZiData diZiData = DiZiCofigData.getSelf().dataDic[vo.locDic[i]];
                UpdateItem(diZiData, i); ;
            }
            else
            {
                if (caped == false)
                {
                    caped = true;
                    minWeizhi = i;
                }
                DelItem(i);
            }
        }

        // The cap in the count label comes from the ZhangMen row for campLv and is shown against
        // locDic.Count.
        ZhangMenData zhangMenVo = ZhangMenConfigData.getSelf().getZhangMenData(vo.campLv);
        int maxDiziNum = zhangMenVo.diziNum;
        //人数

        int currentNum = vo.locDic.Count;
        UITools.SetUILabel(this.transform.FindChild("BuZhen/DiZiNumLabel"), FountController.instance.getInfo(FountController.instance.ShangZhenRenShu) + currentNum + "/" + maxDiziNum);

        //小队总战斗力
        UITools.SetUILabel(this.transform.FindChild("BuZhen/shenjia"), "" + vo.nowChuZhanShenJia);
        diziShangZheTishi(maxDiziNum, vo.campLv);
    }
    /// <summary>
    /// Shows when the cap rises next. At a cap of 7 or more the hint sprites are hidden. Below that
    /// they are shown, and the level of the row whose cap is one higher becomes the number of
    /// levels still needed. Example: cap 4, a row with diziNum 5 at lv 20 and campLv 12 show 8.
    /// </summary>
    void diziShangZheTishi(int maxDiziNum, int currentCampLv)
    {
        if (maxDiziNum >= 7)
        {
            if (this.transform.FindChild("BuZhen/nextSprite0").gameObject.activeSelf)
            {
                this.transform.FindChild("BuZhen/nextSprite0").gameObject.SetActive(false);
            }
            if (this.transform.FindChild("BuZhen/nextSprite1").gameObject.activeSelf)
            {
                this.transform.FindChild("BuZhen/nextSprite1").gameObject.SetActive(false);
            }
            if (this.transform.FindChild("BuZhen/nextLevel1").gameObject.activeSelf)
            {
                this.transform.FindChild("BuZhen/nextLevel1").gameObject.SetActive(false);
            }
            if (this.transform.FindChild("BuZhen/nextLevel2").gameObject.activeSelf)
            {
                this.transform.FindChild("BuZhen/nextLevel2").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!this.transform.FindChild("BuZhen/nextSprite0").gameObject.activeSelf)
            {
                this.transform.FindChild("BuZhen/nextSprite0").gameObject.SetActive(true);
            }
            if (!this.transform.FindChild("BuZhen/nextSprite1").gameObject.activeSelf)
            {
                this.transform.FindChild("BuZhen/nextSprite1").gameObject.SetActive(true);
            }
            if (!this.transform.FindChild("BuZhen/nextLevel1").gameObject.activeSelf)
            {
                this.transform.FindChild("BuZhen/nextLevel1").gameObject.SetActive(true);
            }
            if (!this.transform.FindChild("BuZhen/nextLevel2").gameObject.activeSelf)
            {
                this.transform.FindChild("BuZhen/nextLevel2").gameObject.SetActive(true);
            }
            int nextLevel = diziShangZheLevel(maxDiziNum + 1);
            // When diziShangZheLevel returns 60, its value when no row matches, 60 is shown as it
            // is rather than as a difference.
            if (nextLevel == 60)
            {
                nextLevelSprite(60);
            }
            else
            {
                nextLevelSprite(nextLevel - currentCampLv);
            }
        }
    }
    /// <summary>
    /// 根据弟子上限判断下一个等级
    /// </summary>
    /// <param name="dizinum"></param>
    /// <returns></returns>
    int diziShangZheLevel(int dizinum)
    {
        // Returns the lv of the first row, in dictionary order, whose diziNum equals dizinum; 60
        // is returned when none does.
        foreach (ZhangMenData data in ZhangMenConfigData.getSelf().dataDic.Values)
        {
            if (data.diziNum == dizinum)
            {
                return data.lv;
            }
        }
        return 60;
    }

    /// <summary>
    /// Draws level as two digit sprites: the tens in nextLevel1, hidden when 0, and the units in
    /// nextLevel2. Example: 8 hides the tens and shows maojiao8; 60 shows maojiao6 and maojiao0.
    /// </summary>
    void nextLevelSprite(int level)
    {
        int first = level / 10;
        int second = level % 10;
        if (first > 0)
        {
            this.transform.FindChild("BuZhen/nextLevel1").GetComponent<UISprite>().enabled = true;
            this.transform.FindChild("BuZhen/nextLevel1").GetComponent<UISprite>().spriteName = getWordageAtlasNum(first);

        }
        else
        {
            this.transform.FindChild("BuZhen/nextLevel1").GetComponent<UISprite>().enabled = false;
        }
        this.transform.FindChild("BuZhen/nextLevel2").GetComponent<UISprite>().spriteName = getWordageAtlasNum(second);
    }

    /// <summary>
    /// Maps a digit from 0 to 9 to its sprite name. Any other value, such as a tens value of 10 or
    /// a negative remainder, gives maojiao1.
    /// </summary>
    string getWordageAtlasNum(int num)
    {
        if (num >= 0 && num <= 9)
        {
            return "maojiao" + num;
        }
        return "maojiao1";
    }
    /// <summary>
    /// Refreshes only the total label, without redrawing the slots.
    /// </summary>
    public void UpdateShenjia()
    {
        SchoolInfoVO vo = KindUtil.GetHeroInfo();
        //小队总战斗力
        UITools.SetUILabel(this.transform.FindChild("BuZhen/shenjia"), "" + vo.nowChuZhanShenJia);
    }

    /// <summary>
    /// Fills the right panel with the current zhenfa. When nowZhenFaId is in zhenFaList, its config
    /// row is looked up by orderId, and the three bonus rows come from ZhenValue at that zhenfa's
    /// level. Otherwise the placeholder sprites are shown and each row label gets the Wu text.
    /// </summary>
    void Show()
    {
        Log.log(new object[] { "Show" });
        SchoolInfoVO school = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        Transform right = this.transform.FindChild("BuZhen/Right");
        if (school.zhenFaList.ContainsKey(school.nowZhenFaId))
        {
            if (this.transform.FindChild("BuZhen/zhenfaSprite0").gameObject.activeSelf)
            {
                this.transform.FindChild("BuZhen/zhenfaSprite0").gameObject.SetActive(false);
            }
            if (this.transform.FindChild("BuZhen/zhenfaSprite1").gameObject.activeSelf)
            {
                this.transform.FindChild("BuZhen/zhenfaSprite1").gameObject.SetActive(false);
            }
            ZhenFaData data = ZhenFaConfigData.getSelf().dataDic[school.zhenFaList[school.nowZhenFaId].orderId];

            UITools.SetUILabel3(right.FindChild("SkillName"), data.name, data.pinZhi);
            right.FindChild("Sprite").GetComponent<UISprite>().enabled = true;
            UITools.SetUISprite(right.FindChild("Sprite"), data.pinZhi);
            UITools.SetUITexture(right.FindChild("Texture"), "Icons/icon/" + data.icon);
            string param = string.Empty;

            UITools.SetUILabel(right.FindChild("Bottom/Label1"), ZhenValue(data.zhenShouPlus, school.zhenFaList[school.nowZhenFaId].zhenFaLv, ref param));
            UITools.SetUILabel(right.FindChild("Bottom/Value1"), param);

            UITools.SetUILabel(right.FindChild("Bottom/Label2"), ZhenValue(data.zhenZhongPlus, school.zhenFaList[school.nowZhenFaId].zhenFaLv, ref param));
            UITools.SetUILabel(right.FindChild("Bottom/Value2"), param);

            UITools.SetUILabel(right.FindChild("Bottom/Label3"), ZhenValue(data.zhenWeiPlus, school.zhenFaList[school.nowZhenFaId].zhenFaLv, ref param));
            UITools.SetUILabel(right.FindChild("Bottom/Value3"), param);
        }
        else
        {
            this.transform.FindChild("BuZhen/Right/Sprite").GetComponent<UISprite>().enabled = false;
            if (!this.transform.FindChild("BuZhen/zhenfaSprite0").gameObject.activeSelf)
            {
                this.transform.FindChild("BuZhen/zhenfaSprite0").gameObject.SetActive(true);
            }
            if (!this.transform.FindChild("BuZhen/zhenfaSprite1").gameObject.activeSelf)
            {
                this.transform.FindChild("BuZhen/zhenfaSprite1").gameObject.SetActive(true);
            }
            UITools.SetUILabel(right.FindChild("Bottom/Label1"), FountController.instance.getInfo(FountController.instance.Wu));
            UITools.SetUILabel(right.FindChild("Bottom/Label2"), FountController.instance.getInfo(FountController.instance.Wu));
            UITools.SetUILabel(right.FindChild("Bottom/Label3"), FountController.instance.getInfo(FountController.instance.Wu));
        }
    }
    /// <summary>
    /// Turns a bonus key of the form attribute:formula into a label and a value. The part before
    /// ':' selects a ShuXingJianSuoData row, whose show text is returned. The part after it goes
    /// with lv to UITools.GetShenJia, using standH 100 and a % sign for percentage attributes, or 1
    /// otherwise. A key with no ':' makes str[1] throw.
    /// </summary>
    string ZhenValue(string key, int lv, ref string value)
    {
        string[] str = key.Split(':');
        ShuXingJianSuoData data = ShuXingJianSuoConfigData.getSelf().data[str[0]];
        int standH = 1;
        if (data.isPer)
        {
            standH = 100;
        }
        value = "+" + UITools.GetShenJia(str[1], lv, standH) + (data.isPer ? "%" : string.Empty);
        return data.show;
    }

    /// <summary>
    /// Opens the picker to place a member in the slot named by gameObj, or into xiaohuoban when
    /// that panel is shown. It stops early when the formation is full (outside xiaohuoban) or no
    /// candidate exists. Otherwise it builds at most maxItem cards, hides the formation or
    /// xiaohuoban panel and the tabs, and starts CheckGuild; Back undoes the hiding.
    /// </summary>
    public void ShangZhen(GameObject gameObj)
    {
        Loading.Instance.isLoading(true);
        // Only the list is cleared; the pages of an earlier picker went with shangzhenTrans, which
        // Back and Close destroy.
        pages.Clear();
        dynamicFlag = false;
        Buttonflag = "shangzhen";
        if (!xiaohuoban.IsShow)
        {
            // The button's name is the target slot number, and SetItem puts it into every card's
            // request.
            itemid = System.Convert.ToInt32(gameObj.name);
        }
        SchoolInfoVO schoolVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        ZhangMenData zhangMenVo = ZhangMenConfigData.getSelf().getZhangMenData(schoolVo.campLv);
        int maxDiziNum = zhangMenVo.diziNum;
        //人数

        int currentNum = schoolVo.locDic.Count;

        // The full-formation check is skipped for xiaohuoban, which places into its own slot.
        if ((!xiaohuoban.IsShow && currentNum == maxDiziNum))
        {
            Loading.Instance.isLoading(false);
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.MaxChuZhanDiZi));
            return;
        }

        heros = new List<HeroPlayerInfoVO>();
        List<HeroPlayerInfoVO> noLoc = new List<HeroPlayerInfoVO>();
        List<HeroPlayerInfoVO> locFour = new List<HeroPlayerInfoVO>();
        // Candidates are members whose loc is at or below 0. Those at -2 come first, then the
        // rest, and each group is sorted by config quality from high to low. List.Sort does not
        // keep the order of equal qualities.
        foreach (HeroPlayerInfoVO vo in schoolVo.diZiList.Values)
        {

            if (vo.loc <= 0)
            {
                if (vo.loc == (-2))
                {
                    noLoc.Add(vo);
                }
                else
                {
                    locFour.Add(vo);
                }
            }
        }
        noLoc.Sort((HeroPlayerInfoVO hero1, HeroPlayerInfoVO hero2) =>
        {
            DiZiData data;
            DiZiData dataTwo;
            data = DiZiCofigData.getSelf().dataDic[hero1.showId];
            dataTwo = DiZiCofigData.getSelf().dataDic[hero2.showId];
            return dataTwo.quality.CompareTo(data.quality);
        });
        locFour.Sort((HeroPlayerInfoVO hero1, HeroPlayerInfoVO hero2) =>
        {
            DiZiData data;
            DiZiData dataTwo;
            data = DiZiCofigData.getSelf().dataDic[hero1.showId];
            dataTwo = DiZiCofigData.getSelf().dataDic[hero2.showId];
            return dataTwo.quality.CompareTo(data.quality);
        });
        heros.AddRange(noLoc);
        heros.AddRange(locFour);
        if (heros.Count <= 0)
        {
            Loading.Instance.isLoading(false);
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.MeiChengYuDiZi));
            return;
        }
        // A new picker root is made on every call, and its return and close buttons send to this
        // screen.
        shangzhenTrans = ((GameObject)(GameObject.Instantiate(Resources.Load("UI/DiZiHuanrenUI"))));
        shangzhenTrans.transform.FindChild("ButtoReturn").GetComponent<UIButtonMessage>().target = this.gameObject;
        shangzhenTrans.transform.FindChild("Close").GetComponent<UIButtonMessage>().target = this.gameObject;
        shangzhenTrans.transform.parent = GUIManage.Instance.transform;
        shangzhenTrans.transform.localPosition = Vector3.zero;
        shangzhenTrans.transform.localScale = Vector3.one;
        Transform group = shangzhenTrans.transform.FindChild("Panel/DiZiList");
        // The panel, grid and page label are fetched only while dragglePanel is still null.
        if (dragglePanel == null)
        {
            dragglePanel = group.parent.GetComponent<UIDraggablePanel>();
            grid = group.GetComponent<UIGrid>();
            page = shangzhenTrans.transform.Find("Pages").GetComponent<UILabel>();
            page.text = "0/0";
        }
        int num = 0;

        // The page count rounds up: 23 entries give 23 % 4 = 3, so 5 + 1 = 6 pages, while 20
        // entries give 5. Above maxItem only the first 20 are built, and CurrentHead starts at
        // maxPage.
        if (heros.Count > maxItem)
        {
            num = maxItem;
            if (heros.Count % 4 != 0 || heros.Count == 0)
            {
                CurrentMaxCountPages = heros.Count / 4 + 1;
            }
            else
            {
                CurrentMaxCountPages = heros.Count / 4;
            }
            CurrentHead = maxPage;
        }
        else
        {
            num = heros.Count;
            if (heros.Count % 4 != 0 || heros.Count == 0)
            {
                CurrentMaxCountPages = heros.Count / 4 + 1;
            }
            else
            {
                CurrentMaxCountPages = heros.Count / 4;
            }
        }
        // Entry i goes to page i / 4, slot i % 4; for example, entry 9 lands on page 2, slot 1.
        for (int i = 0; i < num; i++)
        {
            Transform singlePageTransform = group.Find("dizihuanrenListitem_" + Mathf.CeilToInt((i / 4)));
            if (singlePageTransform == null)
            {
                singlePageTransform = ((GameObject)(GameObject.Instantiate(Resources.Load("UI/DiZiHuanRen/dizihuanrenListitem")))).transform;
                singlePageTransform.parent = group;
                singlePageTransform.localPosition = new Vector3(-2.3f, 0, 0);
                singlePageTransform.localScale = Vector3.one;
                singlePageTransform.name = "dizihuanrenListitem_" + Mathf.CeilToInt((i / 4));
                pages.AddLast(singlePageTransform);
            }
            Transform child = singlePageTransform.Find("dizihuanrenAboutUI_" + i % 4);

            SetItem(heros[i], child);
            // The first card is kept in tar for the guide.
            if (i == 0)
            {
                tar = child;
            }
        }
        SetDrag();
        page.text = "1/" + CurrentMaxCountPages;
        // Paging in Update starts only now, after the first window has been built.
        if (heros.Count > maxItem)
        {
            dynamicFlag = true;
        }
        // xiaohuoban.IsShow decides which panel is hidden, and Back reads the same flag to restore
        // it.
        if (xiaohuoban.IsShow)
        {
            this.transform.FindChild("XiaoHuoBan").gameObject.SetActive(false);
        }
        else
        {
            this.transform.FindChild("BuZhen").gameObject.SetActive(false);
        }
        this.transform.FindChild("Tab").gameObject.SetActive(false);
        Loading.Instance.isLoading(false);
        CheckGuild();
    }
    /// <summary>
    /// Opens the same picker to swap out the member whose tips are open, with its slot in loc. It
    /// builds the candidate list and pages as ShangZhen does, but it has no full-formation check,
    /// does not set tar and does not start the guide.
    /// </summary>
    void HuanRen()
    {

        pages.Clear();
        dynamicFlag = false;
        Buttonflag = "huanren";
        tipsGameObj.SetActive(false);
        SchoolInfoVO schoolVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        heros = new List<HeroPlayerInfoVO>();
        List<HeroPlayerInfoVO> noLoc = new List<HeroPlayerInfoVO>();
        List<HeroPlayerInfoVO> locFour = new List<HeroPlayerInfoVO>();
        foreach (HeroPlayerInfoVO vo in schoolVo.diZiList.Values)
        {
            if (vo.loc <= 0)
            {
                if (vo.loc == (-2))
                {
                    noLoc.Add(vo);
                }
                else
                {
                    locFour.Add(vo);
                }
            }
        }
        noLoc.Sort((HeroPlayerInfoVO hero1, HeroPlayerInfoVO hero2) =>
        {
            DiZiData data;
            DiZiData dataTwo;
            data = DiZiCofigData.getSelf().dataDic[hero1.showId];
            dataTwo = DiZiCofigData.getSelf().dataDic[hero2.showId];
            return dataTwo.quality.CompareTo(data.quality);
        });
        locFour.Sort((HeroPlayerInfoVO hero1, HeroPlayerInfoVO hero2) =>
        {
            DiZiData data;
            DiZiData dataTwo;
            data = DiZiCofigData.getSelf().dataDic[hero1.showId];
            dataTwo = DiZiCofigData.getSelf().dataDic[hero2.showId];
            return dataTwo.quality.CompareTo(data.quality);
        });
        heros.AddRange(noLoc);
        heros.AddRange(locFour);
        if (heros.Count <= 0)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.MeiChengYuDiZi));
            return;
        }
        shangzhenTrans = ((GameObject)(GameObject.Instantiate(Resources.Load("UI/DiZiHuanrenUI"))));
        shangzhenTrans.transform.FindChild("ButtoReturn").GetComponent<UIButtonMessage>().target = this.gameObject;
        shangzhenTrans.transform.FindChild("Close").GetComponent<UIButtonMessage>().target = this.gameObject;
        shangzhenTrans.transform.parent = GUIManage.Instance.transform;
        shangzhenTrans.transform.localPosition = Vector3.zero;
        shangzhenTrans.transform.localScale = Vector3.one;
        Transform group = shangzhenTrans.transform.FindChild("Panel/DiZiList");
        if (dragglePanel == null)
        {
            dragglePanel = group.parent.GetComponent<UIDraggablePanel>();
            grid = group.GetComponent<UIGrid>();
            page = shangzhenTrans.transform.Find("Pages").GetComponent<UILabel>();
            page.text = "0/0";
        }
        int num = 0;

        if (heros.Count > maxItem)
        {
            num = maxItem;
            if (heros.Count % 4 != 0 || heros.Count == 0)
            {
                CurrentMaxCountPages = heros.Count / 4 + 1;
            }
            else
            {
                CurrentMaxCountPages = heros.Count / 4;
            }
            CurrentHead = maxPage;
        }
        else
        {
            num = heros.Count;
            if (heros.Count % 4 != 0 || heros.Count == 0)
            {
                CurrentMaxCountPages = heros.Count / 4 + 1;
            }
            else
            {
                CurrentMaxCountPages = heros.Count / 4;
            }
        }
        for (int i = 0; i < num; i++)
        {
            Transform singlePageTransform = group.Find("dizihuanrenListitem_" + Mathf.CeilToInt((i / 4)));
            if (singlePageTransform == null)
            {
                singlePageTransform = ((GameObject)(GameObject.Instantiate(Resources.Load("UI/DiZiHuanRen/dizihuanrenListitem")))).transform;
                singlePageTransform.parent = group;
                singlePageTransform.localPosition = new Vector3(-2.3f, 0, 0);
                singlePageTransform.localScale = Vector3.one;
                singlePageTransform.name = "dizihuanrenListitem_" + Mathf.CeilToInt((i / 4));
                pages.AddLast(singlePageTransform);
            }
            Transform child = singlePageTransform.Find("dizihuanrenAboutUI_" + i % 4);

            SetItem(heros[i], child);
        }
        SetDrag();
        page.text = "1/" + CurrentMaxCountPages;
        if (heros.Count > maxItem)
        {
            dynamicFlag = true;
        }
        this.transform.FindChild("BuZhen").gameObject.SetActive(false);
        this.transform.FindChild("Tab").gameObject.SetActive(false);

    }

    /// <summary>
    /// Fills one card from a member record and decides what its button sends. For xiaohuoban the
    /// card carries the record and its button calls USE. Otherwise the card carries [slot, showId],
    /// and only the place or the swap button stays visible, depending on Buttonflag. The slot is
    /// itemid when placing and loc when swapping.
    /// </summary>
    void SetItem(HeroPlayerInfoVO vo, Transform child)
    {
        child.Find("BgTexture").gameObject.SetActive(false);
        if (xiaohuoban.IsShow)
        {
            child.GetComponent<GUIItem>().GameProperty = vo;
        }
        Transform Info = child.Find("info");
        Info.gameObject.SetActive(true);
        DiZiData data = DiZiCofigData.getSelf().dataDic[vo.showId];
        UITools.SetUITexture(child.FindChild("info/show"), "role/" + data.showId + "/" + data.showId + "_shenti");
        child.FindChild("info/show").GetComponent<UITexture>().MakePixelPerfect();

        UITools.SetUILabel3(child.FindChild("info/name"), data.name, data.quality);
        UITools.SetUILabel(child.FindChild("info/Label2"), data.attrStr);

        UITools.SetUILabel(child.FindChild("info/level"), vo.lv + FountController.instance.getInfo(FountController.instance.Ji) + "(" + vo.breakLv + ")");
        UITools.SetUILabel(child.FindChild("info/shenjia"), vo.price.ToString() + "");
        child.FindChild("info/pinzhi").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(data.quality);
        // Members at loc -2 get a badge with the yizhuwei text.
        if (vo.loc == -2)
        {
            UITools.SetUILabel(child.Find("info/chuzhan/Label"), FountController.instance.getInfo(FountController.instance.yizhuwei));
            child.Find("info/chuzhan/Sprite (redDi1)").GetComponent<UISprite>().spriteName = "lvbiao";
            child.Find("info/chuzhan").gameObject.SetActive(true);
        }
        if (xiaohuoban.IsShow)
        {
            child.FindChild("info/diziHuanRenUI").gameObject.SetActive(false);
            UITools.SetUILabel(child.FindChild("info/diziShangZhenUI/Label"), FountController.instance.getInfo(FountController.instance.ShiYong));
            UIButtonMessage mes = child.FindChild("info/diziShangZhenUI").GetComponent<UIButtonMessage>();
            mes.target = this.gameObject;
            mes.functionName = "USE";
        }
        else
        {
            if (Buttonflag == "shangzhen")
            {
                // ShangZhenClick and HuanRenClick read this list back from the button's parent's
                // parent, which is this card.
                GUIItem guiItem = child.GetComponent<GUIItem>();
                List<int> loc = new List<int>();
                loc.Add(itemid);
                loc.Add(vo.showId);
                guiItem.GameProperty = loc;
                child.FindChild("info/diziShangZhenUI").GetComponent<UIButtonMessage>().target = this.gameObject;
                child.FindChild("info/diziHuanRenUI").gameObject.SetActive(false);
            }
            else
            {
                GUIItem guiItem = child.GetComponent<GUIItem>();
                List<int> loc = new List<int>();
                loc.Add(this.loc);
                loc.Add(vo.showId);
                guiItem.GameProperty = loc;
                child.FindChild("info/diziHuanRenUI").GetComponent<UIButtonMessage>().target = this.gameObject;
                child.FindChild("info/diziShangZhenUI").gameObject.SetActive(false);
            }
        }
        // A click on the card itself opens ShowDiZiTips; the component is added when the prefab
        // has none.
        UIButtonMessage itemMessage = child.GetComponent<UIButtonMessage>();
        if (itemMessage == null)
        {
            itemMessage = child.gameObject.AddComponent<UIButtonMessage>();
        }
        itemMessage.target = this.gameObject;
        itemMessage.functionName = "ShowDiZiTips";
        Dictionary data2 = new Dictionary();
        data2["hero"] = vo;
        data2["type"] = "sz";
        itemMessage.data = data2;


    }

    /// <summary>
    /// Opens the member info popup with one button. Type sz, the type SetItem passes, names the
    /// button btnShangZhen and calls ShangZhenClick on this screen; any other type uses btnHuanRen
    /// and HuanRenClick.
    /// </summary>
    void ShowDiZiTips(Dictionary d)
    {
        Log.log(new object[] { "dizi tips" });

        Dictionary data = new Dictionary();
        data["hero"] = d["hero"];
        data["btnNum"] = 1;
        string btnStr = (string)d["type"] == "sz" ? "btnShangZhen" : "btnHuanRen";
        data[btnStr] = string.Empty;
        data[btnStr + "_target"] = this.gameObject;
        data[btnStr + "_functionName"] = (string)d["type"] == "sz" ? "ShangZhenClick" : "HuanRenClick";
        TanChuKuangControl.Instance.Show(TanChuKuangType.DiZiInfo, data);
    }

    /// <summary>
    /// Shows the guide step that matches GuideManager.NowIndex, 0.2 s later and under a loading
    /// mask. Steps 10, 52 and 56 point at a formation slot (slot 1, or minWeizhi), steps 11, 53 and
    /// 57 at the first card's place button, and steps 12, 54 and 58 at the close button. Steps 52
    /// to 54 need secondShangZhenStatus First, and steps 56 to 58 need Second.
    /// </summary>
    void CheckGuild()
    {
        Loading.Instance.isLoading(true);
        DelayManager.instance.delayToFunction(0.2f, () =>
        {
            Loading.Instance.isLoading(false);
            Debug.LogError("进入到这儿啊");
            if (GuideManager.NowIndex == 10)
            {
                GuideManager.Instance.showGuide(10, this.transform.FindChild("BuZhen/Left/1").gameObject, new Vector2(290, -80), new Vector3(52, 26, 0));
            }
            else if (GuideManager.NowIndex == 12)
            {
                Debug.LogError("进入到这里面");
                GuideManager.Instance.showGuide(12, this.transform.Find("BuZhen/Close").gameObject, new Vector2(0, 29.20236f), new Vector3(-38, -7, 0));
            }
            else if (GuideManager.NowIndex == 11 && tar != null)
            {
                GuideManager.Instance.showGuide(11, tar.FindChild("info/diziShangZhenUI").gameObject, new Vector2(0, 29.20236f), new Vector3(100, 13, 0));
            }
            else if (GuideManager.NowIndex == 52 && minWeizhi != -1 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.First)
            {
                // Step 52 also runs the one-shot callback from TipsGuideControl, clearing its flag
                // before calling it.
                if (TipsGuideControl.SpecialFlagForShangZhen)
                {
                    TipsGuideControl.SpecialFlagForShangZhen = false;
                    if (TipsGuideControl.SpecialCallBackForShangZhen != null)
                    {
                        TipsGuideControl.SpecialCallBackForShangZhen();
                    }
                }
                GuideManager.Instance.showGuide(52, this.transform.FindChild("BuZhen/Left/" + minWeizhi).gameObject, new Vector2(290, -80), new Vector3(52, 26, 0));
            }
            else if (GuideManager.NowIndex == 53 && tar != null && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.First)
            {
                GuideManager.Instance.showGuide(53, tar.FindChild("info/diziShangZhenUI").gameObject, new Vector2(0, 29.20236f), new Vector3(100, 13, 0));
            }
            else if (GuideManager.NowIndex == 54 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.First)
            {
                GuideManager.Instance.showGuide(54, this.transform.Find("BuZhen/Close").gameObject, new Vector2(0, 29.20236f), new Vector3(-38, -7, 0));
            }
            else if (GuideManager.NowIndex == 56 && minWeizhi != -1 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.Second)
            {
                GuideManager.Instance.showGuide(56, this.transform.FindChild("BuZhen/Left/" + minWeizhi).gameObject, new Vector2(290, -80), new Vector3(52, 26, 0));
            }
            else if (GuideManager.NowIndex == 57 && tar != null && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.Second)
            {
                GuideManager.Instance.showGuide(57, tar.FindChild("info/diziShangZhenUI").gameObject, new Vector2(0, 29.20236f), new Vector3(100, 13, 0));
            }
            else if (GuideManager.NowIndex == 58 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.Second)
            {
                GuideManager.Instance.showGuide(58, this.transform.Find("BuZhen/Close").gameObject, new Vector2(0, 29.20236f), new Vector3(-38, -7, 0));
            }
        });
    }
    /// <summary>
    /// Leaves the picker: it destroys the root, shows again the panel that ShangZhen or HuanRen
    /// hid, and resets xiaohuoban.IsShow. The flag is read before the reset so that the right panel
    /// comes back.
    /// </summary>
    void Back()
    {
        UnityEngine.Debug.LogError("<<<<<123");
        NGUITools.Destroy(shangzhenTrans);
        if (xiaohuoban.IsShow)
        {
            this.transform.FindChild("XiaoHuoBan").gameObject.SetActive(true);
        }
        else
        {
            this.transform.FindChild("BuZhen").gameObject.SetActive(true);
        }
        this.transform.FindChild("Tab").gameObject.SetActive(true);
        xiaohuoban.IsShow = false;
        Debug_our.LogError("<<<<<124");
        CheckGuild();
        UnityEngine.Debug.LogError("<<<<<125");
    }

    /// <summary>
    /// Sends the card's [slot, showId] list as ZHENFA with the loading mask on, then closes the
    /// picker.
    /// </summary>
    void ShangZhenClick(GameObject gameObj)
    {
        Debug_our.LogError("<<<<<<<<asd");
        Loading.Instance.isLoading(true);
        List<int> loc = (List<int>)gameObj.transform.parent.parent.GetComponent<GUIItem>().GameProperty;
        Debug_our.LogError("<<<<<<<<uyy");
        NetFacade.GetInstance().SendNotification("ZHENFA", loc);
        UnityEngine.Debug.LogError("<<<<<<<<hhhh");
        Back();
    }

    /// <summary>
    /// While a lujianUI clone exists under the GUI root, the texture Icons/scene/29 is shown
    /// through PublicBGCtroler. Then the base close runs, the picker root is destroyed and
    /// xiaohuoban.IsShow is reset.
    /// </summary>
    protected override void Close()
    {
        
        if(GUIManage.Instance.transform.Find("lujianUI(Clone)") != null)
        {
            PublicBGCtroler.instance.ShowTextureBG("Icons/scene/29", false);
        }
        base.Close();
        NGUITools.Destroy(shangzhenTrans);
        xiaohuoban.IsShow = false;
    }

    /// <summary>
    /// Member shown in the tips popup, set together with tempVo by SetTips; ChaKan reads tempVo.
    /// </summary>
    DiZiData tempDiZiData;
    HeroPlayerInfoVO tempVo;

    /// <summary>
    /// Sends the swap request [loc, showId] as ZHENFA, hides the tips and closes the picker.
    /// </summary>
    void HuanRenClick(GameObject gameObj)
    {
        List<int> loc = (List<int>)gameObj.transform.parent.parent.GetComponent<GUIItem>().GameProperty;
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("ZHENFA", loc);
        tipsGameObj.SetActive(false);
        Back();
    }
    /// <summary>
    /// Acts as a click on the ZhenFa tab; DontRequireReceiver keeps SendMessage quiet when nothing
    /// handles OnClick.
    /// </summary>
    void MyClick(GameObject gameObj)
    {
        this.transform.FindChild("Tab/ZhenFa").SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Opens helper 1001 with two callbacks, one that hides this screen and one that shows it
    /// again.
    /// </summary>
    void Helper()
    {
        SetUpUIControler.showHelper(1001, () =>
        {
            gameObject.SetActive(false);
        }, () =>
        {
            gameObject.SetActive(true);
        });
    }
    /// <summary>
    /// Static, so it outlives the screen: ChaKan sets it before opening diziAboutUI, and InitData
    /// clears it.
    /// </summary>
    static bool isDiZi = false;
    public static bool IsDiZi
    {
        get
        {
            return isDiZi;
        }
        set
        {
            isDiZi = value;
        }
    }

    /// <summary>
    /// Hides this screen and opens diziAboutUI for tempVo, so SetTips must have run first.
    /// </summary>
    void ChaKan(GameObject gameObj)
    {
        gameObject.SetActive(false);
        IsDiZi = true;
        Dictionary data = new Dictionary();
        data["showId"] = tempVo.showId;
        GameObject diziAboutUI = GUIManage.Instance.RequestFirstUI("diziAboutUI", data);
    }

    /// <summary>
    /// Puts the chosen member into the selected xiaohuoban slot. Back closes the picker first. Then
    /// the slot's xiaohuobanVO2 gives loc, and the card (the button's parent's parent) gives the
    /// member, sent as XIAOHUOBAN_SHANGZHEN with both member ids.
    /// </summary>
    void USE(GameObject gameObj)
    {
        Back();
        xiaohuobanVO2 vo = (xiaohuobanVO2)xiaohuoban.Instance.SelectedSlot.transform.GetComponent<GUIItem>().GameProperty;
        HeroPlayerInfoVO info = (HeroPlayerInfoVO)gameObj.transform.parent.parent.transform.GetComponent<GUIItem>().GameProperty;
        Dictionary data = new Dictionary();
        data["loc"] = vo.loc;
        data["diziID"] = info.showId;
        data["diziOnlyID"] = info.id;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("XIAOHUOBAN_SHANGZHEN", data);
        Loading.Instance.isLoading(true);
    }
    /// <summary>
    /// Empties the weishou board. It clears the selection, and for slots 1 to 7 it destroys any
    /// Item2 at once, resets the label and shows the lock. Destroying at once keeps FindChild from
    /// returning the old item in the same frame. tempe ends null, which ShowWeishou needs before it
    /// builds.
    /// </summary>
    void xiazhenLeft()
    {
        WsVo = null;
        wsdata = null;
        for (int i = 0; i < 7; i++)
        {
            tempe = this.transform.FindChild("Weishou/Left/" + (i + 1) + "/Item2");
            if (tempe != null)
            {
                UnityEngine.Object.DestroyImmediate(tempe.gameObject);
                tempe = null;
            }
            UITools.SetUILabel(this.transform.Find("Weishou/Left/" + (i + 1) + "/Label"), FountController.instance.getInfo(FountController.instance.weibushu));
            this.transform.FindChild("Weishou/Left/" + (i + 1) + "/lock").gameObject.SetActive(true);

        }
        Debug_our.LogError("_____________________________清场结束———————————————————");
    }
    /// <summary>
    /// Redraws the weishou board after a 0.2 s delay, through a coroutine.
    /// </summary>
    public void updatemianplan()
    {

        StartCoroutine(uptadeWeishouzhenFa(0.2f));
    }
    /// <summary>
    /// wSsZweizhi holds one entry per position: -1 is empty, -2 is locked, and any other value is
    /// the onlyId of the weishou shown there. Position i is slot i + 1.
    /// </summary>
    IEnumerator uptadeWeishouzhenFa(float fl)
    {
        yield return new WaitForSeconds(fl);
        SchoolInfoVO svo = KindUtil.GetHeroInfo();

        xiazhenLeft();
        for (int i = 0; i < 7; i++)
        {
            UITools.SetUILabel(this.transform.FindChild("Weishou/Left/" + (i + 1).ToString() + "/Label"), FountController.instance.getInfo(FountController.instance.weibushu));
            if (svo.wSsZweizhi[i] == (-1))
            {
                Debug_our.LogError("  ID=-1表示位置未占用" + i + "  " + isShangzhen);
                this.transform.FindChild("Weishou/Left/" + (i + 1).ToString() + "/suo").gameObject.SetActive(false);
                UITools.SetUILabel(this.transform.FindChild("Weishou/Left/" + (i + 1).ToString() + "/Label"), FountController.instance.getInfo(FountController.instance.weibushu));
                // After a recall, the first empty slot found drops the flag, so it runs only once.
                // The board was already cleared before the loop.
                if (isShangzhen)
                {

                    isShangzhen = false;
                }

            }
            else if (svo.wSsZweizhi[i] == (-2))
            {
                Debug_our.LogError("    ID=-2表示位置未开启" + i );
                this.transform.FindChild("Weishou/Left/" + (i + 1).ToString() + "/suo").gameObject.SetActive(true);
                // A locked slot shows its suo mark, and clicks on it go to weikaiqi with the slot
                // as the sender.
                UIButtonMessage buton = this.transform.FindChild("Weishou/Left/" + (i + 1).ToString()).GetComponent<UIButtonMessage>();
                if (buton != null)
                {
                    buton.target = this.gameObject;
                    buton.functionName = "weikaiqi";
                }
            }
            else
            {
                // Each weishou whose onlyId matches is shown; ShowWeishou places it by its own
                // index, not by i.
                for (int j = 0; j < svo.weiShouinfoVO.Count; j++)
                {
                    if (svo.weiShouinfoVO[j].onlyId == svo.wSsZweizhi[i])
                    {
                        this.ShowWeishou(svo.weiShouinfoVO[j]);
                        Debug_our.LogError("上阵尾兽onlyId+：" + svo.wSsZweizhi[i].ToString() + "  onlyId:" + svo.weiShouinfoVO[j].onlyId + "    上阵位置index》》:" + svo.weiShouinfoVO[j].index + "  i:" + i + "    j:" + j + "      尾兽ID :" + svo.weiShouinfoVO[j].Id);
                    }

                }
            }
        }
    }
    /// <summary>
    /// Reports the unlock level of a locked slot. The clicked object's name is the slot number,
    /// which keys the WshoujiesuoData table.
    /// </summary>
    void weikaiqi(GameObject obj)
    {

        string fds = obj.name.ToString();
        int j = 0;
        if (fds != null)
        {
            j = System.Convert.ToInt32(fds);
        }
        weishoujiesuointi data = WshoujiesuoData.getSelf().dataDir[j];
        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.weizhiweikaiqi) + data.unlocklevel);
    }
    /// <summary>
    /// Opens the weishou list under the same parent, hides this screen, and keeps the clicked slot
    /// name in weizhi, which ShowWeishou and isbool read.
    /// </summary>
    void onclik(GameObject obj)
    {

        Transform LeftList = ((GameObject)GameObject.Instantiate(Resources.Load("UI/weishouListUI"))).transform;
        LeftList.parent = this.transform.parent;
        LeftList.localPosition = -Vector3.forward;
        LeftList.localScale = Vector3.one;
        this.gameObject.SetActive(false);
        weizhi = obj.name.ToString();
    }
    /// <summary>
    /// Places a weishou item on the board. With an index above 0, the item goes into slot index, is
    /// named Item2 so DragFinish treats it as a weishou, and calls ShowInfo on click; nothing is
    /// built while tempe is set. Otherwise, index -1 unlocks the slot in weizhi, and a pending
    /// recall clears the board.
    /// </summary>
    public void ShowWeishou(weishouVO vo)
    {
        weishouData wsdata = WeishouInit.GetSilef().intData[vo.Id];
        if (vo.index > 0)//这个尾兽在地子的身上，
        {
            Debug_our.LogError(" ____________________________________________________________啊" + vo.index);
            int i = vo.index;
            if (this.transform.FindChild("Weishou/Left/" + i + "/lock") != null)
            {
                this.transform.FindChild("Weishou/Left/" + i + "/lock").gameObject.SetActive(false);
            }
            this.transform.FindChild("Weishou/Left/" + i + "/suo").gameObject.SetActive(false);
            if (tempe == null)
            {
                Transform gb = ((GameObject)(GameObject.Instantiate(Resources.Load("UI/Manoeuver/Item")))).transform;
                gb.name = "Item2";
                gb.GetComponent<GUIItem>().GameProperty = vo;
                gb.GetComponent<ItemDrag>().trans = this.transform;
                gb.parent = this.transform.FindChild("Weishou/Left/" + i);
                gb.localPosition = -Vector3.forward;
                gb.localScale = Vector3.one;
                UIButtonMessage message = gb.GetComponent<UIButtonMessage>();
                if (message != null)
                {
                    message.functionName = "ShowInfo";
                    message.target = this.gameObject;
                }
                (gb.parent.FindChild("Label")).GetComponent<UILabel>().text = wsdata.name;
                gb.Find("biaozhi").gameObject.SetActive(false);
                UITools.SetUITexture(gb.FindChild("Texture"), "role/weiShou/weishou" + (wsdata.id - 100));
            }
            else
            {
                UnityEngine.Debug.Log("这是个什么鬼？？？？");
            }

        }
        else
        {
            Debug_our.LogError("  被锁的位置还有尾兽__________________这是干嘛？" + isShangzhen + "     " + vo.index + "    " + weizhi);
            if (vo.index == -1)
            {

                this.transform.FindChild("Weishou/Left/" + weizhi + "/suo").gameObject.SetActive(false);
            }
            if (isShangzhen)
            {

                isShangzhen = false;
                xiazhenLeft();
            }
        }
    }
    /// <summary>
    /// Resets the weishou side panel to its empty texts, with level and value 0, and blanks the
    /// function names of any button fields still set.
    /// </summary>
    public void xiazhenRight()
    {
        Transform obj = this.transform.Find("Weishou/Right/Texture").transform;
        obj.gameObject.SetActive(false);
        UITools.SetUILabel(this.transform.Find("Weishou/Right/leixing"), FountController.instance.getInfo(FountController.instance.leixinng));
        UITools.SetUILabel(this.transform.Find("Weishou/Right/SkillName"), FountController.instance.getInfo(FountController.instance.weishoumiaoshu));
        UITools.SetUILabel(this.transform.Find("Weishou/Right/Label"), FountController.instance.getInfo(FountController.instance.weishou));
        UITools.SetUILabel(this.transform.Find("Weishou/Right/LV2"), "0");
        UITools.SetUILabel(this.transform.Find("Weishou/Right/shengjia2"), "0");
        if (xiangxi != null)
            xiangxi.functionName = string.Empty;
        if (shouhui != null)
            shouhui.functionName = string.Empty;
        if (tisheng != null)
            tisheng.functionName = string.Empty;
    }
    /// <summary>
    /// Handles a click on a board item: the item's weishouVO goes to ShowRight, and the slot name
    /// goes into weizhi.
    /// </summary>
    public void ShowInfo(GameObject obj)
    {
        Dictionary Guidic = new Dictionary();
        Guidic["vo"] = (weishouVO)obj.GetComponent<GUIItem>().GameProperty;
        string fds = obj.transform.parent.name;
        weizhi = fds;

        ShowRight(Guidic);
    }
    /// <summary>
    /// Fills the side panel for the weishou in Guidic. It wires Box, shouhui and tisheng to
    /// shuxingtips, ShouHuiweishou and Tisheng, all with that same dictionary. Each field is set
    /// back to null right after, so the null tests pass on every call and the buttons get the
    /// newest dictionary.
    /// </summary>
    public void ShowRight(Dictionary Guidic)
    {

        WsVo = (weishouVO)Guidic["vo"];
        wsdata = WeishouInit.GetSilef().intData[WsVo.Id];

        UnityEngine.Debug.Log(WsVo.level + "     " + WsVo.Id + "     " + WsVo.onlyId);
        UnityEngine.Debug.LogError("尾兽等级" + WsVo.level);
        UITools.SetUILabel(this.transform.Find("Weishou/Right/Label"), wsdata.name);
        UITools.SetUITexture(this.transform.Find("Weishou/Right/Texture"), "role/weiShou/weishou" + (wsdata.id - 100));
        UITools.SetUILabel2(this.transform.Find("Weishou/Right/leixing"), wsdata.leixing);
        this.transform.Find("Weishou/Right/SkillName").GetComponent<UILabel>().text = wsdata.discripor;
        UITools.SetUILabel2(this.transform.Find("Weishou/Right/LV2"), WsVo.level + "");
        UITools.SetUILabel2(this.transform.Find("Weishou/Right/shengjia2"), WsVo.shenjia + "");



        if (xiangxi == null)
        {
            xiangxi = this.transform.Find("Weishou/Right/Box").GetComponent<UIButtonMessage>();
            xiangxi.functionName = "shuxingtips";
            xiangxi.data = Guidic;
            xiangxi = null;
        }

        if (shouhui == null)
        {
            shouhui = this.transform.FindChild("Weishou/Right/shouhui").GetComponent<UIButtonMessage>();
            shouhui.target = this.gameObject;
            shouhui.functionName = "ShouHuiweishou";
            shouhui.data = Guidic;

            shouhui = null;
        }
        if (tisheng == null)
        {
            tisheng = this.transform.Find("Weishou/Right/tisheng").GetComponent<UIButtonMessage>();
            tisheng.target = this.gameObject;
            UnityEngine.Debug.Log("当前物体名称。。。。。。" + tisheng.transform.name);
            tisheng.functionName = "Tisheng";
            tisheng.data = Guidic;
            tisheng = null;
        }
    }
    /// <summary>
    /// Asks to recall a placed weishou. With an index above 0 it shows the confirm popup, whose
    /// button calls isbool, and sets the dictionary's vo to null. All three side buttons share that
    /// dictionary, so until ShowRight runs again they find no weishou and show the select message.
    /// </summary>
    public void ShouHuiweishou(Dictionary data)
    {
        WsVo = (weishouVO)data["vo"];
        if (WsVo != null)
        {
            Debug_our.LogError("index:" + WsVo.index + "   " + WsVo.onlyId + "    " + WsVo.Id);
            if (data != null && WsVo.index > 0)
            {
                weishoutrans = this.transform.Find("Weishou/shouhuitips").gameObject;
                weishoutrans.SetActive(true); ;
                UIButtonMessage qr = weishoutrans.transform.FindChild("ButtonQR").GetComponent<UIButtonMessage>();
                qr.target = this.gameObject;
                qr.functionName = "isbool";
                data["vo"] = null;
            }

        }
        else
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xuanzeshangzhenweishu));
            UnityEngine.Debug.LogError("请选择一只上阵尾兽！");
        }



    }
    /// <summary>
    /// Sends the recall for slot weizhi as WEISHOU_K of type xiezhen and sets isShangzhen, which
    /// the next board redraw clears.
    /// </summary>
    void isbool()
    {
        isShangzhen = true;
        int weizhi = System.Convert.ToInt32(this.weizhi);
        Dictionary PL = new Dictionary();
        PL["type"] = weishouType.xiezhen;
        PL["weizhi"] = weizhi;
        Debug_our.LogError("尾兽下阵位置>>>>" + weizhi + "    " + isShangzhen);
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("WEISHOU_K", PL);
        weishoutrans.SetActive(false);

    }
    /// <summary>
    /// Opens the upgrade popup for a placed weishou below level 10. Costs come from the row for
    /// level + 1, as the part after '_' in cost and tencost. A weishou whose id minus 100 is 10 is
    /// priced in goods 11000031 at the tencost count; any other uses goods 11000030 at the cost
    /// count.
    /// </summary>
    public void Tisheng(Dictionary tisheng)
    {
        WsVo = (weishouVO)tisheng["vo"];
        if (WsVo != null)
        {
            UnityEngine.Debug.LogError("index:" + WsVo.index);
            int ier = 0;
            if (tisheng != null && WsVo.index > 0)
            {

                wsdata = WeishouInit.GetSilef().intData[WsVo.Id];
                Debug_our.LogError("当前等级" + WsVo.level + "     当前尾兽：" + wsdata.name);
                if (WsVo.level < 10)
                {
                    weishoushengjidata shengjidata = WeishoushengjiData.GetSilef().intData[WsVo.level + 1];
                    string[] soul= shengjidata.cost.Split('_');
                    string[] tenSoul = shengjidata.tencost.Split('_');
                    int tenie = System.Convert.ToInt32(tenSoul[1]);
                    int soulF = System.Convert.ToInt32(soul[1]);
                    Debug_our.LogError("需消耗魂魄》》" +soulF + "      十尾  "+ tenie);

                    weishoutrans = this.transform.Find("Weishou/jinjieTips").gameObject;
                    Transform trans = weishoutrans.transform;
                    if (!trans.gameObject.active)
                    {
                        trans.gameObject.SetActive(true);
                    }
                    trans.FindChild("dangqianjie" + "/" + "Label").gameObject.GetComponent<UILabel>().text = wsdata.name;
                    UITools.SetUITexture(trans.FindChild("dangqianjie/lock"), "role/weiShou/weishou" + (wsdata.id - 100));
                    trans.FindChild("dangqianjie" + "/" + "Label1").gameObject.GetComponent<UILabel>().text = wsdata.leixing + "+" + WsVo.attValue;

                    trans.FindChild("xiayijie" + "/" + "Label").gameObject.GetComponent<UILabel>().text = wsdata.name;
                    UITools.SetUITexture(trans.FindChild("xiayijie/lock"), "role/weiShou/weishou" + (wsdata.id - 100));
                    trans.FindChild("xiayijie" + "/" + "Label1").gameObject.GetComponent<UILabel>().text = wsdata.leixing + "+" + (WsVo.attValue + wsdata.shuxingchengzhang);

                    UIButtonMessage tis = trans.FindChild("ButtonUsed").GetComponent<UIButtonMessage>();
                    tis.target = this.gameObject;
                    tis.functionName = "tishengWeishou";
                    if ((wsdata.id - 100) == 10)
                    {

                        GoodsData datagoods = GoodsConfigData.getSelf().getGoodsData(11000031);
                        ier = KindUtil.GetBagGoodsNum(11000031);
                        // The holding must be strictly larger than the cost: a cost of 5 with 5
                        // held shows the shortage message instead of the counts.
                        if (ier > tenie)
                        {
                            UITools.SetUILabel(trans.FindChild("hunpo/hunpoNum"), "x" + tenie);
                            UITools.SetUITexture(trans.FindChild("hunpo/hunpotexter"), "Icons/icon/shiweihunpo");
                            trans.FindChild("hunpo" + "/" + "Label1").gameObject.GetComponent<UILabel>().text = datagoods.name;
                            trans.FindChild("hunpo" + "/" + "hunpoLabel").gameObject.GetComponent<UILabel>().text = ier + "";

                        }
                        else
                        {
                            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.shiweihunpobuzu));
                            UnityEngine.Debug.LogError("提示十尾魂魄不足》》》》");
                        }
                    }
                    else
                    {
                        GoodsData datagoods = GoodsConfigData.getSelf().getGoodsData(11000030);
                        ier = KindUtil.GetBagGoodsNum(11000030);
                        if (ier > soulF)
                        {
                            UITools.SetUILabel(trans.FindChild("hunpo/hunpoNum"), "x" + soulF);
                            UITools.SetUITexture(trans.FindChild("hunpo/hunpotexter"), "Icons/icon/weishouhunpo");
                            trans.FindChild("hunpo" + "/" + "Label1").gameObject.GetComponent<UILabel>().text = datagoods.name;
                            trans.FindChild("hunpo" + "/" + "hunpoLabel").gameObject.GetComponent<UILabel>().text = ier + "";
                        }
                        else
                        {
                            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.weishouhunpobuzu));
                            UnityEngine.Debug.LogError("提示尾兽魂魄不足》》》》");
                        }
                    }
                }
                else
                {
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.dengjiyizuida));
                    UnityEngine.Debug.LogError("等级提升至最大，不能再升级！");
                }
            }


        }
        else
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xuanzeshangzhenweishu));
            UnityEngine.Debug.LogError("请选择一只上阵尾兽！");
        }
    }
    /// <summary>
    /// Sends the upgrade for the weishou that Tisheng set, with its onlyId and config id, then
    /// closes the popup.
    /// </summary>
    void tishengWeishou()
    {
        Dictionary PL = new Dictionary();
        PL["type"] = weishouType.weishoushengji;
        PL["onley"] = WsVo.onlyId;
        PL["util"] = wsdata.id;
        Debug_our.LogError("提升尾兽。。。。。。" + wsdata.name + WsVo.onlyId);
        NetFacade.GetInstance().SendNotification("WEISHOU_K", PL);
        weishoutrans.SetActive(false);
    }
    /// <summary>
    /// Shows the details popup for a placed weishou, one with an index above 0. A null vo, as
    /// ShouHuiweishou leaves it, shows the select message instead.
    /// </summary>
    void shuxingtips(Dictionary data)
    {
        WsVo = (weishouVO)data["vo"];

        if (WsVo != null)
        {
            Debug_our.LogError("index:" + WsVo.index);
            wsdata = WeishouInit.GetSilef().intData[WsVo.Id];
            if (wsdata != null && WsVo.index > 0)
            {
                Debug_our.LogError("查看详细信息。。。。" + wsdata.id);
                weishoutrans = this.transform.Find("Weishou/shuxingtip").gameObject;
                Transform trans = weishoutrans.transform;
                trans.gameObject.SetActive(true);
                trans.FindChild("TitleLabel").GetComponent<UILabel>().text = wsdata.name;
                UITools.SetUITexture(trans.FindChild("touxiang/touxiangid"), "role/weiShou/weishou" + (wsdata.id - 100));
                trans.FindChild("weishouleixing").GetComponent<UILabel>().text = wsdata.tailtype;
                UITools.SetUILabel(trans.FindChild("lv"), WsVo.level + "");
                UITools.SetUILabel(trans.FindChild("shenjiainit"), WsVo.shenjia + "");
                UITools.SetUILabel(trans.FindChild("jiacheng"), wsdata.leixing);
                UITools.SetUILabel(trans.FindChild("shuxingchengzhang"), WsVo.attValue + "");
                UITools.SetUILabel(trans.FindChild("miaoshu"), wsdata.discripor);


            }

        }
        else
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xuanzeshangzhenweishu));
            UnityEngine.Debug.LogError("请选择一只上阵尾兽！");
        }
    }
    /// <summary>
    /// Closes a popup by the button's name: CloseSJ hides the upgrade popup and CloseSH the recall
    /// popup. The button's parent is hidden in every case.
    /// </summary>
    void Onclose(GameObject obj)
    {
        Debug_our.LogError(obj.name);
        if (obj.name == "CloseSJ")
        {
            this.transform.Find("Weishou/jinjieTips").gameObject.SetActive(false);
        }
        else if (obj.name == "CloseSH")
        {
            this.transform.Find("Weishou/shouhuitips").gameObject.SetActive(false);
        }
        obj.transform.parent.gameObject.SetActive(false);
    }
}
