/*
 * Shows the player's equipment as horizontally dragged pages of four items each, and lets an item
 * be sold or sent to forging. InitData calls UpdateData, which rebuilds fullEquip and CurrentEquip
 * from the player's equipList with worn items first and creates page objects under uiGrid. The
 * filter and type buttons go through SetShowType and the InitItem coroutine to rebuild the pages
 * from fullEquip, while Resposition refills the existing pages in place. When CurrentEquip holds
 * more than maxItem items, only maxPage pages exist at once, and Update slides that window one
 * page at a time once a drag settles near either end. The fields CurrentHead, pages, dynamicFlag
 * and CurrentMaxCountPages are shared by all of these paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.facade.data;
using com.game.common.game.model.vo.equip;

/// <summary>
/// GUI panel exposed through the static Instance once InitData has run.
/// </summary>
public class EquipControl : GUIControl {

    private const int maxPage = 5; //一次显示的最大界面数
    private const int maxItem = 20;  //一页显示的最大装备数
	/// <summary>
	/// Cached in InitData; Update reads its momentum and scroll bar value to tell when a drag has
	/// come to rest.
	/// </summary>
	private UIDraggablePanel dragglePanel;
	/// <summary>
	/// The UIGrid component that SetDrag and Resposition give the page-number sort.
	/// </summary>
	private UIGrid grid;
    /// <summary>
    /// True only while CurrentEquip holds more than maxItem items; then Update slides the five-page
    /// window instead of only updating the page label.
    /// </summary>
    private bool dynamicFlag = false;
    /// <summary>
    /// Total pages for the page label: count / 4 rounded up, but 1 for an empty list, so 22 items
    /// give 6, 20 give 5 and 0 give 1.
    /// </summary>
    private int CurrentMaxCountPages = 0;
    /// <summary>
    /// In sliding mode, the index of the first page not yet loaded on the right; the loaded pages
    /// run from CurrentHead - maxPage to CurrentHead - 1, so 7 means pages 2 to 6.
    /// </summary>
    private int CurrentHead = 0;
    //动态添加用
    private LinkedList<Transform> pages = new LinkedList<Transform>();
    //界面防错锁
    private int addFlag = 1;

    /// <summary>
    /// A frame with no momentum whose value equals this one means the bar has stopped moving.
    /// </summary>
    private float perFrameScrollValue = 0; //获取滚动条之前数值

    private bool equipListHadInit = false;  //装备列表已被初始化(动态加载时用)
    private UILabel page;
    /// <summary>
    /// Static and public; UpdateData and Resposition rebuild it, and SetShowType filters from it
    /// without rereading player data.
    /// </summary>
    public static List<EquipVO2> fullEquip;//已经排序的所有装备
    private List<EquipVO2> CurrentEquip;//当前需要显示的装备
    /// <summary>
    /// Worn-state filter: EQUIP keeps items whose name is not empty, UNEQUIP those whose name is
    /// empty; OnFilt matches the button names against these member names.
    /// </summary>
    public enum FiltType
    {
        ALL,
        EQUIP,
        UNEQUIP
    }
    FiltType filtType = FiltType.ALL;
    /// <summary>
    /// Parent of the page objects named EquipListitem_&lt;page&gt;, each holding four slots
    /// EquipAboutUI_0 to EquipAboutUI_3.
    /// </summary>
    public Transform uiGrid;
    /// <summary>
    /// The info node of the slot that DaZao last sent to forging; UpdateItem writes into it.
    /// </summary>
    private Transform currentTrans;
    /// <summary>
    /// Type tab set by Tab from the button name; 0 keeps every ztype.
    /// </summary>
    private int CurrentType = 0;

    /// <summary>
    /// Runs every frame. Once the drag has stopped, it updates the page label, and in sliding mode
    /// it swaps a page at whichever end the view rests near.
    /// </summary>
    void Update()
    {
        // addFlag is set to 2 for the length of a page swap, so no second swap can start until it
        // returns to 1.
        if (addFlag != 1) return;
        // While ForgeControl.no_equip_update is set, the window does not slide and the label uses
        // the plain formula in the else branch.
        if (dynamicFlag && !ForgeControl.no_equip_update)
        {
            //基本动态思路就是：判断右移或左移，是则减头加尾，否则继续判断
            //判断右移或左移的方式是:当一帧内滑动快接近结束时检测scrollvalue的变化，为右移或左移

            if (dragglePanel.currentMomentum.magnitude == 0f)
            {
                float value = dragglePanel.horizontalScrollBar.scrollValue;
                // Equal to last frame's value means the bar has settled; at 0.25 per page, a value
                // above 0.74 means the view is on the fourth or fifth loaded page.
                if (value == perFrameScrollValue && value > 0.74f)
                {
                    // Slides only while items remain past the window: with 22 items and
                    // CurrentHead 5, 20 < 22, so page 5 with items 20 and 21 is added.
                    if (CurrentHead * 4 < CurrentEquip.Count && addFlag == 1)
                    {
                        addFlag = 2;
                        //减去一页
                        Loading.Instance.isLoading(true);

                        Transform trans = pages.First.Value;
                        pages.RemoveFirst();
                        // DestroyImmediate rather than Destroy, so the dropped page is already
                        // gone from uiGrid when SetDrag repositions the grid.
                        DestroyImmediate(trans.gameObject);
                        trans = null;

                        //加一页
                        if ((CurrentHead + 1) * 4 < CurrentEquip.Count)
                        {
                            // Fills items CurrentHead*4 to CurrentHead*4+3. The page name uses the
                            // integer division i / 4, which CeilToInt leaves unchanged.
                            for (int i = CurrentHead * 4; i < ((CurrentHead + 1) * 4); i++)
                            {
                                //初始化界面页数
                                CurrentMaxCountPages = ((CurrentEquip.Count - 1) / 4) + 1;

                                Transform uiParent = uiGrid.Find("EquipListitem_" + Mathf.CeilToInt(i / 4));
                                if (uiParent == null)
                                {
                                    uiParent = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Equip/EquipListitem"))).transform;
                                    uiParent.parent = uiGrid;
                                    uiParent.localPosition = -Vector3.forward;
                                    uiParent.localScale = Vector3.one;
                                    uiParent.name = "EquipListitem_" + Mathf.CeilToInt(i / 4);
                                    pages.AddLast(uiParent);
                                }
                                // Slot i % 4 of the page, e.g. item 21 goes to EquipAboutUI_1 of
                                // EquipListitem_5.
                                Transform child = uiParent.Find("EquipAboutUI_" + (i % 4));
                                SetItem(CurrentEquip[i], child);
                            }

                        }
                        else
                        {
                            // Last, possibly partial page: only the remaining items are written,
                            // and slots past the end of the list are not touched.
                            for (int i = CurrentHead * 4; i < CurrentEquip.Count; i++)
                            {
                                //初始化界面页数
                                CurrentMaxCountPages = ((CurrentEquip.Count - 1) / 4) + 1;

                                Transform uiParent = uiGrid.Find("EquipListitem_" + Mathf.CeilToInt(i / 4));
                                if (uiParent == null)
                                {
                                    uiParent = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Equip/EquipListitem"))).transform;
                                    uiParent.parent = uiGrid;
                                    uiParent.localPosition = -Vector3.forward;
                                    uiParent.localScale = Vector3.one;
                                    uiParent.name = "EquipListitem_" + Mathf.CeilToInt(i / 4);
                                    pages.AddLast(uiParent);
                                }
                                Transform child = uiParent.Find("EquipAboutUI_" + (i % 4));
                                SetItem(CurrentEquip[i], child);
                            }
                        }
                        // The window now covers pages CurrentHead - maxPage to CurrentHead - 1.
                        CurrentHead++;

                        //隐藏位置重置
                        SetDrag();

                        //如果此时按住方向键滚动条会自动跳转，故无取消触摸强制反弹
                        dragglePanel.horizontalScrollBar.scrollValue = 0.5f;
                        // Recalculates the scroll bars after the swap and the forced 0.5.
                        dragglePanel.UpdateScrollbars(true);
                        Loading.Instance.isLoading(false);
                        // Unlocks Update for the next swap.
                        addFlag = 1;
                    }
                }
                else if (value == perFrameScrollValue && value < 0.26f && CurrentHead > maxPage)
                {
                    // Reached when the bar has settled below 0.26 (first or second loaded page)
                    // and CurrentHead > maxPage, that is, while page 0 is not loaded.
                    if (addFlag == 1)
                    {
                        addFlag = 2;
                        //减去一页
                        Loading.Instance.isLoading(true);

                        // Drops the rightmost page, then reloads the page just before the window.
                        Transform trans = pages.Last.Value;
                        pages.RemoveLast();
                        DestroyImmediate(trans.gameObject);
                        trans = null;

                        //加一页
                        for (int i = (CurrentHead - (maxPage + 1)) * 4; i < (CurrentHead - maxPage) * 4; i++)
                        {
                            //初始化界面页数
                            CurrentMaxCountPages = ((CurrentEquip.Count - 1) / 4) + 1;

                            // Items (CurrentHead - maxPage - 1) * 4 to that number plus 3;
                            // CurrentHead 7 reloads page 1, items 4 to 7. This page lies before
                            // the window, so it is always full.
                            Transform uiParent = uiGrid.Find("EquipListitem_" + Mathf.CeilToInt(i / 4));
                            if (uiParent == null)
                            {
                                uiParent = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Equip/EquipListitem"))).transform;
                                uiParent.parent = uiGrid;
                                uiParent.localPosition = -Vector3.forward;
                                uiParent.localScale = Vector3.one;
                                uiParent.name = "EquipListitem_" + Mathf.CeilToInt(i / 4);
                                // AddFirst keeps the linked list in display order; the grid's own
                                // layout follows the name suffix through sort.
                                pages.AddFirst(uiParent);
                            }
                            Transform child = uiParent.Find("EquipAboutUI_" + (i % 4));
                            SetItem(CurrentEquip[i], child);
                        }
                        // The window moves one page left, e.g. from pages 2–6 to pages 1–5.
                        CurrentHead--;

                        //隐藏位置重置
                        SetDrag();

                        //如果此时按住方向键滚动条会自动跳转，故无取消触摸强制反弹
                        dragglePanel.horizontalScrollBar.scrollValue = 0.5f;
                        dragglePanel.UpdateScrollbars(true);
                        Loading.Instance.isLoading(false);
                        addFlag = 1;
                    }
                }

                // Label = first loaded page + rounded scroll / 0.25 + 1; CurrentHead 7 and scroll
                // 0.5 give 2 + 2 + 1 = 5.
                if (value == perFrameScrollValue)
                {
                    // 5页，每页占 0.25
                    float fl = 0.25f;
                    float retn = (dragglePanel.horizontalScrollBar.scrollValue) / fl;
                    int retn_t = Mathf.RoundToInt(retn);
                    int sdfadd = CurrentHead - maxPage;
                    page.text = (sdfadd + 1 + retn_t).ToString() + "/" + CurrentMaxCountPages.ToString();
                }

            }
            // Stored after the checks so the next frame compares against this frame's value.
            perFrameScrollValue = dragglePanel.horizontalScrollBar.scrollValue;
        }
        else
        {
            // With no pages there is nothing to label.
            if (pages.Count == 0) return;
            if (dragglePanel.currentMomentum.magnitude == 0)
            {
                if (dragglePanel.horizontalScrollBar.scrollValue == perFrameScrollValue)
                {
                    // Spreads the scroll value over the loaded pages, so 3 pages at 0.5 give index
                    // 1 and the label 2/N.
                    int page_index = Mathf.RoundToInt((pages.Count - 1) * dragglePanel.horizontalScrollBar.scrollValue);
                    page.text = ((page_index + 1)).ToString() + "/" + CurrentMaxCountPages.ToString();
                }
            }
            perFrameScrollValue = dragglePanel.horizontalScrollBar.scrollValue;
        }
    }

    /// <summary>
    /// Full rebuild from the player's data: wires the filter buttons, sorts, applies only the worn
    /// filter, destroys every page and builds up to maxPage new ones.
    /// </summary>
    public override void UpdateData(params System.Object[] v)
    {
        UIEventListener.Get(transform.Find("equipPanel/Filt/ALL").gameObject).onClick = OnFilt;
        UIEventListener.Get(transform.Find("equipPanel/Filt/EQUIP").gameObject).onClick = OnFilt;
        UIEventListener.Get(transform.Find("equipPanel/Filt/UNEQUIP").gameObject).onClick = OnFilt;
        RefreshFiltButton();
        //先初始化
        SchoolInfoVO playerVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        Loading.Instance.isLoading(true);
        fullEquip = new List<EquipVO2>();
        CurrentEquip = new List<EquipVO2>();
        List<EquipVO2> WearList = new List<EquipVO2>();
        List<EquipVO2> UnWearList = new List<EquipVO2>();
        foreach (EquipVO2 equip in playerVO.equipList.Values)
        {
            // An empty name marks an unworn item; every other item counts as worn.
            if (equip.name == string.Empty)
                UnWearList.Add(equip);
            else
                WearList.Add(equip);
        }
        //未装备的
        UnWearList.Sort((equip1, equip2) =>
        {
            // Each compare puts equip2 before equip1, so the order is descending: higher pinZhi
            // first, then higher smaQuality, then higher equipId.
            EquipData e1 = EquipConfigData.getSelf().getEquipData(equip1.equipId);
            EquipData e2 = EquipConfigData.getSelf().getEquipData(equip2.equipId);

            if (e2.pinZhi.CompareTo(e1.pinZhi) == 0)
            {
                return equip2.smaQuality.CompareTo(equip1.smaQuality) == 0 ? equip2.equipId.CompareTo(equip1.equipId) : equip2.smaQuality.CompareTo(equip1.smaQuality);
            }

            return e2.pinZhi.CompareTo(e1.pinZhi);
        });
        //已装备的
        WearList.Sort((equip1, equip2) =>
        {
            // Same descending order as the unworn list.
            EquipData e1 = EquipConfigData.getSelf().getEquipData(equip1.equipId);
            EquipData e2 = EquipConfigData.getSelf().getEquipData(equip2.equipId);

            if (e2.pinZhi.CompareTo(e1.pinZhi) == 0)
            {
                return equip2.smaQuality.CompareTo(equip1.smaQuality) == 0 ? equip2.equipId.CompareTo(equip1.equipId) : equip2.smaQuality.CompareTo(equip1.smaQuality);
            }

            return e2.pinZhi.CompareTo(e1.pinZhi);
        });
        // Worn items always come before unworn ones in fullEquip.
        fullEquip.AddRange(WearList);
        fullEquip.AddRange(UnWearList);
        if (filtType == FiltType.ALL || filtType == FiltType.EQUIP)
        {
            CurrentEquip.AddRange(WearList);
        }
        if (filtType == FiltType.ALL || filtType == FiltType.UNEQUIP)
        {
            CurrentEquip.AddRange(UnWearList);
        }
        int count = 0;
        // Immediate destruction lets uiGrid.Find below recreate pages under the same names in this
        // same frame.
        for (int i = uiGrid.childCount - 1; i >= 0; i--)
            DestroyImmediate(uiGrid.GetChild(i).gameObject);
        pages.Clear();
        dynamicFlag = false;
        CurrentHead = 0;
        // Over maxItem items, only the first five pages are built and sliding starts with
        // CurrentHead = maxPage; otherwise every page is built.
        if (CurrentEquip.Count > maxItem)
        {
            count = maxItem;
            // The == 0 test gives an empty list 1 page, so the label reads 1/1 rather than 1/0.
            if (CurrentEquip.Count % 4 != 0 || CurrentEquip.Count == 0)
                CurrentMaxCountPages = (CurrentEquip.Count / 4) + 1;
            else
                CurrentMaxCountPages = (CurrentEquip.Count / 4);

            CurrentHead = maxPage;
        }
        else
        {
            count = CurrentEquip.Count;
            if (CurrentEquip.Count % 4 != 0 || CurrentEquip.Count == 0)
                CurrentMaxCountPages = (CurrentEquip.Count / 4) + 1;
            else
                CurrentMaxCountPages = (CurrentEquip.Count / 4);
        }

        // Item i goes to page i / 4, slot i % 4; a page is instantiated the first time one of its
        // items is reached.
        for (int i = 0; i < count; i++)
        {
            Transform uiParent = uiGrid.Find("EquipListitem_" + Mathf.CeilToInt(i / 4));
            if (uiParent == null)
            {
                uiParent = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Equip/EquipListitem"))).transform;
                uiParent.parent = uiGrid;
                // -Vector3.forward puts the page at z = -1 under the grid.
                uiParent.localPosition = -Vector3.forward;
                uiParent.localScale = Vector3.one;
                uiParent.name = "EquipListitem_" + Mathf.CeilToInt(i / 4);
                pages.AddLast(uiParent);
            }

            Transform child = uiParent.Find("EquipAboutUI_" + (i % 4));
            SetItem(CurrentEquip[i], child);
        }

        //初始底板错误修正
        SetDrag();
        // After a rebuild the label always restarts at page 1.
        page.text = "1" + "/" + CurrentMaxCountPages.ToString();

        // This test uses the filtered list, the same as InitItem.
        if (CurrentEquip.Count > maxItem)
        {
            dynamicFlag = true;
        }
        Loading.Instance.isLoading(false);
    }

    /// <summary>
    /// Refreshes the list after the player's equipment changes while keeping the same first loaded
    /// page. It takes the item shown in that page's first slot, rebuilds the lists, and refills
    /// pages from that item's new position onward.
    /// </summary>
    public void Resposition()
    {
        //页数和每页的条目数都不会变
        //页数是固定的，因为动态加载是每次只加载一页，那么在动态加载过程中移动滚动条并不会改变页数
        //每页的条目数是用户界面都是由用户一手操作打开，一手操作强化完成的
        //所以容易确定的是需要强化的装备肯定不在当前的列表页数之后
        //那么只要在首页数不变的前提下修改每页内容就可以达到自动刷新内容列表的机制
        int Pagehead = int.MaxValue;
        // Finds the lowest page number among the grid children, read from the suffix after '_'. At
        // least one page must exist, or Pagehead stays int.MaxValue and the lookups below find
        // nothing.
        for (int i = 0; i < uiGrid.childCount; i++)
        {
            int pageNo = Convert.ToInt32(uiGrid.GetChild(i).name.Split('_')[1]);
            if (pageNo < Pagehead)
                Pagehead = pageNo;
        }
        Transform pageTrans = uiGrid.Find("EquipListitem_" + Pagehead);

        Transform itemTrans = pageTrans.Find("EquipAboutUI_" + 0);
        //获取当前页代表的装备位置中的头部
        EquipVO2 vo = (EquipVO2)itemTrans.GetComponent<GUIItem>().GameProperty;
        int index = 0;
        // If that item is no longer in the list, refilling starts again from item 0.
        if (CurrentEquip.Contains(vo))
        {
            index = CurrentEquip.IndexOf(vo);
        }

        SchoolInfoVO playerVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        // Cleared in place rather than replaced, so the same list objects are refilled.
        fullEquip.Clear();
        CurrentEquip.Clear();
        List<EquipVO2> WearList = new List<EquipVO2>();
        List<EquipVO2> UnWearList = new List<EquipVO2>();
        foreach (EquipVO2 equip in playerVO.equipList.Values)
        {
            if (equip.name == string.Empty)
                UnWearList.Add(equip);
            else
                WearList.Add(equip);
        }
        //未装备的
        UnWearList.Sort((equip1, equip2) =>
        {
            EquipData e1 = EquipConfigData.getSelf().getEquipData(equip1.equipId);
            EquipData e2 = EquipConfigData.getSelf().getEquipData(equip2.equipId);

            if (e2.pinZhi.CompareTo(e1.pinZhi) == 0)
            {
                return equip2.smaQuality.CompareTo(equip1.smaQuality) == 0 ? equip2.equipId.CompareTo(equip1.equipId) : equip2.smaQuality.CompareTo(equip1.smaQuality);
            }

            return e2.pinZhi.CompareTo(e1.pinZhi);
        });
        //已装备的
        WearList.Sort((equip1, equip2) =>
        {
            EquipData e1 = EquipConfigData.getSelf().getEquipData(equip1.equipId);
            EquipData e2 = EquipConfigData.getSelf().getEquipData(equip2.equipId);

            if (e2.pinZhi.CompareTo(e1.pinZhi) == 0)
            {
                return equip2.smaQuality.CompareTo(equip1.smaQuality) == 0 ? equip2.equipId.CompareTo(equip1.equipId) : equip2.smaQuality.CompareTo(equip1.smaQuality);
            }

            return e2.pinZhi.CompareTo(e1.pinZhi);
        });
        fullEquip.AddRange(WearList);
        fullEquip.AddRange(UnWearList);
        List<EquipVO2> equipList = null;
        if (filtType == FiltType.ALL)
            equipList = fullEquip;
        else if (filtType == FiltType.EQUIP)
            equipList = WearList;
        else if (filtType == FiltType.UNEQUIP)
            equipList = UnWearList;
        // Here the type tab is applied too, besides the worn filter; CurrentType 0 keeps all
        // types.
        foreach (EquipVO2 equip in equipList)
        {
            EquipData tmp = EquipConfigData.getSelf().getEquipData(equip.equipId);
            if (tmp.ztype == CurrentType || CurrentType == 0)
            {
                CurrentEquip.Add(equip);
            }
        }
        int pageCount = 0;
        int count = 0;
        {
            // Same page formula as UpdateData: count / 4 rounded up, with 1 for an empty list.
            if (CurrentEquip.Count % 4 != 0 || CurrentEquip.Count == 0)
                pageCount = (CurrentEquip.Count / 4) + 1;
            else
                pageCount = (CurrentEquip.Count / 4);
        }

        // Refills at most maxPage pages; below that, whichever of the old and new totals is
        // larger. Pages left over from a longer list are therefore blanked rather than left stale,
        // e.g. old 3 and new 2 refill 3 pages with the last one empty.
        if (CurrentMaxCountPages >= maxPage)
            count = maxPage;
        else if (CurrentMaxCountPages > pageCount)
            count = CurrentMaxCountPages;
        else
            count = pageCount;

        for (int j = 0; j < count; j++)
        {
            // Pagehead + j: when the window starts at page 3, pages 3 to 7 are refilled from item
            // 12 onward.
            pageTrans = uiGrid.Find("EquipListitem_" + (Pagehead + j));
            if (pageTrans == null)
            {
                pageTrans = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Equip/EquipListitem"))).transform;
                pageTrans.parent = uiGrid;
                pageTrans.localPosition = new Vector3(0, 0, -10);
                pageTrans.localScale = Vector3.one;
                pageTrans.name = "EquipListitem_" + (Pagehead + j);
                pages.AddLast(pageTrans);
            }

            // Sets the page-number sort and flags the grid to reposition on its next update.
            grid.sortByCustom = new UIGrid.SortByCustom(sort);
            uiGrid.GetComponent<UIGrid>().repositionNow = true;

            for (int i = 0; i < 4; i++)
            {
                itemTrans = pageTrans.Find("EquipAboutUI_" + (i % 4));
                if (index < CurrentEquip.Count)
                {
                    SetItem(CurrentEquip[index], itemTrans);
                    index++;
                }
                else
                {
                    // Past the end of the list: shows the empty placeholder and hides the info
                    // block.
                    itemTrans.Find("BgTexture").gameObject.SetActive(true);
                    itemTrans.Find("info").gameObject.SetActive(false);
                }
            }
        }

        // The page currently shown, read back from the label text before the '/'.
        int NowPage = System.Convert.ToInt32(page.text.Split('/')[0]);
        // Growing from exactly 5 to 6 pages turns sliding on, with pages 0 to 4 loaded and
        // CurrentHead = 5.
        if (CurrentMaxCountPages == maxPage && pageCount == maxPage + 1)
        {
            CurrentMaxCountPages = pageCount;
            CurrentHead = maxPage;
            dynamicFlag = true;
        }

        // Shrinking from 6 to 5 pages turns sliding off, unless the label shows the last page.
        if (CurrentMaxCountPages == maxPage+1 && pageCount == maxPage && NowPage !=CurrentMaxCountPages)
        {
            CurrentMaxCountPages = pageCount;
            dynamicFlag = false;
        }

        // The total only grows here; apart from the case above, it keeps its previous value.
        if (pageCount> CurrentMaxCountPages)
            CurrentMaxCountPages = pageCount;
    }

    /// <summary>
    /// Binds one slot to an item. It stores the item on the slot's GUIItem (read back by ShowTips
    /// and Resposition), hides the placeholder, routes the buttons to this object, and fills labels
    /// and sprites from the item and its config entry.
    /// </summary>
    private void SetItem(EquipVO2 vo, Transform child)
    {
        EquipData data = EquipConfigData.getSelf().getEquipData(vo.equipId);
        child.GetComponent<GUIItem>().GameProperty = vo;
        child.Find("BgTexture").gameObject.SetActive(false);
        Transform nchild = child.Find("info");
        nchild.gameObject.SetActive(true);

        // UIButtonMessage calls the named method on this.gameObject: forgePanel goes to
        // DaZaoButton, while Box and equipCao/ButtonFind go to ShowTips.
        UIButtonMessage btnmessage = nchild.FindChild("forgePanel").GetComponent<UIButtonMessage>();
        btnmessage.target = this.gameObject;
        btnmessage.functionName = "DaZaoButton";
        btnmessage = nchild.FindChild("Box").GetComponent<UIButtonMessage>();
        btnmessage.target = this.gameObject;
        btnmessage.functionName = "ShowTips";
        btnmessage = nchild.FindChild("equipCao/ButtonFind").GetComponent<UIButtonMessage>();
        btnmessage.target = this.gameObject;
        btnmessage.functionName = "ShowTips";


        UITools.SetUILabel3(nchild.FindChild("LabelName"), data.name, data.pinZhi);
        UITools.SetUILabel(nchild.FindChild("LabelLevel"), vo.lv + FountController.instance.getInfo(FountController.instance.Ji));
        UITools.SetUISprite2(nchild.FindChild("Sprite (20)"), data.pinZhi);
        UITools.SetUISprite3(nchild.FindChild("Sprite (zhuangbei015)"), vo.smaQuality);
        UITools.SetUILabel6(nchild.FindChild("StarLv"), vo.starLv);
        UITools.SetUITexture(nchild.FindChild("equipCao/Texture"), "Icons/icon/" + data.icon);
        // A suitID of -1 means no suit, so the plain frame shows instead of the suit frame.
        if (data.suitID != -1)
        {
            UITools.SetUISprite6(nchild.FindChild("equipCao/taozhuang/kuang"), data.pinZhi);
            nchild.FindChild("equipCao/taozhuang").gameObject.SetActive(true);
            nchild.FindChild("equipCao/Sprite (MPXX0039)").gameObject.SetActive(false);
        }
        else
        {
            UITools.SetUISprite(nchild.FindChild("equipCao/Sprite (MPXX0039)"), data.pinZhi);
            nchild.FindChild("equipCao/taozhuang").gameObject.SetActive(false);
            nchild.FindChild("equipCao/Sprite (MPXX0039)").gameObject.SetActive(true);
        }
        // Reads the first basic attribute, so listBasic needs at least one entry.
        UITools.SetUILabel(nchild.FindChild("LabelType"), UITools.GetEquipAttributeInfo(vo.listBasic[0].typeAttr).show);
        UITools.SetUILabel(nchild.FindChild("LabelNumber1"), Mathf.RoundToInt(Convert.ToSingle(vo.listBasic[0].valueAttr)).ToString());
        UITools.SetUILabel(nchild.FindChild("LabelNumber2"), UITools.GetShenJia(data.shenJia, vo.lv, 1).ToString());
        SetEquipType(nchild.FindChild("equipCao/Sprite (zhuangbei009)"), data.ztype);
        // A non-empty name is shown after a localized prefix; an empty name leaves the label blank
        // and hides Sprite (zhuangbei016).
        string equipName = vo.name.Equals(string.Empty) ? (string.Empty) : FountController.instance.getInfo(FountController.instance.ZhuangBeiYu) + vo.name;
        UITools.SetUILabel(nchild.FindChild("LabelEquip"), equipName);
        if (equipName == null || equipName.Equals(string.Empty))
        {
            nchild.FindChild("Sprite (zhuangbei016)").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Writes the same display fields as SetItem into currentTrans, the info node chosen by DaZao,
    /// then stores vo on the parent slot's GUIItem. It leaves the button routing and the
    /// placeholder alone.
    /// </summary>
    private void UpdateItem(EquipVO2 vo)
    {
        EquipData data = EquipConfigData.getSelf().getEquipData(vo.equipId);
        if (currentTrans == null)
        {
            Debug.Log("############## currentTrans is null!!!");
        }
        UITools.SetUILabel3(currentTrans.FindChild("LabelName"), data.name, data.pinZhi);
        UITools.SetUILabel(currentTrans.FindChild("LabelLevel"), vo.lv + FountController.instance.getInfo(FountController.instance.Ji));
        UITools.SetUISprite2(currentTrans.FindChild("Sprite (20)"), data.pinZhi);
        UITools.SetUISprite3(currentTrans.FindChild("Sprite (zhuangbei015)"), vo.smaQuality);
        UITools.SetUILabel6(currentTrans.FindChild("StarLv"), vo.starLv);
        UITools.SetUITexture(currentTrans.FindChild("equipCao/Texture"), "Icons/icon/" + data.icon);
        if (data.suitID != -1)
        {
            UITools.SetUISprite6(currentTrans.FindChild("equipCao/taozhuang/kuang"), data.pinZhi);
            currentTrans.FindChild("equipCao/taozhuang").gameObject.SetActive(true);
            currentTrans.FindChild("equipCao/Sprite (MPXX0039)").gameObject.SetActive(false);
        }
        else
        {
            UITools.SetUISprite(currentTrans.FindChild("equipCao/Sprite (MPXX0039)"), data.pinZhi);
            currentTrans.FindChild("equipCao/taozhuang").gameObject.SetActive(false);
            currentTrans.FindChild("equipCao/Sprite (MPXX0039)").gameObject.SetActive(true);
        }
        UITools.SetUILabel(currentTrans.FindChild("LabelType"), UITools.GetEquipAttributeInfo(vo.listBasic[0].typeAttr).show);
        UITools.SetUILabel(currentTrans.FindChild("LabelNumber1"), Mathf.RoundToInt(Convert.ToSingle(vo.listBasic[0].valueAttr)).ToString());
        UITools.SetUILabel(currentTrans.FindChild("LabelNumber2"), UITools.GetShenJia(data.shenJia, vo.lv, 1).ToString());
        SetEquipType(currentTrans.FindChild("equipCao/Sprite (zhuangbei009)"), data.ztype);
        string equipName = vo.name.Equals(string.Empty) ? (string.Empty) : FountController.instance.getInfo(FountController.instance.ZhuangBeiYu) + vo.name;
        UITools.SetUILabel(currentTrans.FindChild("LabelEquip"), equipName);
        if (equipName == null || equipName.Equals(string.Empty))
        {
            currentTrans.FindChild("Sprite (zhuangbei016)").gameObject.SetActive(false);
        }

        UITools.SetUILabel(currentTrans.FindChild("LabelLevel"), vo.lv + FountController.instance.getInfo(FountController.instance.Ji));
        UITools.SetUILabel(currentTrans.FindChild("LabelNumber1"), Mathf.RoundToInt(Convert.ToSingle(vo.listBasic[0].valueAttr)).ToString());
        UITools.SetUILabel(currentTrans.FindChild("LabelNumber2"), UITools.GetShenJia(data.shenJia, vo.lv, 1).ToString());

        // currentTrans is the info node, so its parent is the slot that holds the GUIItem.
        currentTrans.parent.GetComponent<GUIItem>().GameProperty = vo;
    }


    protected override void ChangeUIFinish(GameObject gameObj, GameObject clickItemObj)
    {
        if (gameObj == null) { Debug_our.LogError("》》》》》》》》》》》》"); }
        if (clickItemObj == null) { Debug_our.LogError(">>>>>>>>>>>>>>++++++"); }
        // Initialises the ForgeControl under forgePanel, then hands it gameObj and the parent of
        // the clicked object.
        transform.FindChild("forgePanel").GetComponent<ForgeControl>().Init();
        ForgeControl.Instance.UpdateData(new System.Object[] { gameObj, clickItemObj.transform.parent.gameObject });
    }

    #region 分页过滤
    /// <summary>
    /// 切换装备类型
    /// </summary>
    /// <param name="gameObj"></param>
    private void Tab(GameObject gameObj)
    {
        // The tab button's name must parse as an integer type id; 0 shows all types.
        CurrentType = System.Convert.ToInt32(gameObj.name);
        SetShowType(System.Convert.ToInt32(gameObj.name));
    }

    /// <summary>
    /// 切换装备过滤类型
    /// </summary>
    /// <param name="gameObj"></param>
    private void OnFilt(GameObject gameObj)
    {
        // Re-filters only when the clicked button names a different filter; the button colours are
        // refreshed either way.
        if (gameObj.name == FiltType.ALL.ToString() && filtType != FiltType.ALL)
        {
            filtType = FiltType.ALL;
            SetShowType(CurrentType);
        }
        else if (gameObj.name == FiltType.EQUIP.ToString() && filtType != FiltType.EQUIP)
        {
            filtType = FiltType.EQUIP;
            SetShowType(CurrentType);
        }
        else if (gameObj.name == FiltType.UNEQUIP.ToString() && filtType != FiltType.UNEQUIP)
        {
            filtType = FiltType.UNEQUIP;
            SetShowType(CurrentType);
        }
        RefreshFiltButton();
    }

    /// <summary>
    /// 刷新过滤按钮状态
    /// </summary>
    void RefreshFiltButton()
    {
        // The selected filter is drawn white and the other two gray.
        if (filtType == FiltType.ALL)
        {
            transform.Find("equipPanel/Filt/ALL/Background").GetComponent<UISprite>().color = Color.white;
            transform.Find("equipPanel/Filt/ALL/Label").GetComponent<UILabel>().color = Color.white;

            transform.Find("equipPanel/Filt/EQUIP/Background").GetComponent<UISprite>().color = Color.gray;
            transform.Find("equipPanel/Filt/EQUIP/Label").GetComponent<UILabel>().color = Color.gray;

            transform.Find("equipPanel/Filt/UNEQUIP/Background").GetComponent<UISprite>().color = Color.gray;
            transform.Find("equipPanel/Filt/UNEQUIP/Label").GetComponent<UILabel>().color = Color.gray;

        }
        else if (filtType == FiltType.EQUIP)
        {
            transform.Find("equipPanel/Filt/ALL/Background").GetComponent<UISprite>().color = Color.gray;
            transform.Find("equipPanel/Filt/ALL/Label").GetComponent<UILabel>().color = Color.gray;

            transform.Find("equipPanel/Filt/EQUIP/Background").GetComponent<UISprite>().color = Color.white;
            transform.Find("equipPanel/Filt/EQUIP/Label").GetComponent<UILabel>().color = Color.white;

            transform.Find("equipPanel/Filt/UNEQUIP/Background").GetComponent<UISprite>().color = Color.gray;
            transform.Find("equipPanel/Filt/UNEQUIP/Label").GetComponent<UILabel>().color = Color.gray;
        }
        else if (filtType == FiltType.UNEQUIP)
        {
            transform.Find("equipPanel/Filt/ALL/Background").GetComponent<UISprite>().color = Color.gray;
            transform.Find("equipPanel/Filt/ALL/Label").GetComponent<UILabel>().color = Color.gray;

            transform.Find("equipPanel/Filt/EQUIP/Background").GetComponent<UISprite>().color = Color.gray;
            transform.Find("equipPanel/Filt/EQUIP/Label").GetComponent<UILabel>().color = Color.gray;

            transform.Find("equipPanel/Filt/UNEQUIP/Background").GetComponent<UISprite>().color = Color.white;
            transform.Find("equipPanel/Filt/UNEQUIP/Label").GetComponent<UILabel>().color = Color.white;
        }
    }

    /// <summary>
    /// Re-filters fullEquip by type and worn state without rereading player data, then rebuilds the
    /// pages in InitItem.
    /// </summary>
    private void SetShowType(int type)
    {
        Loading.Instance.isLoading(true);

        for (int i = 0; i < uiGrid.childCount; i++)
        {
            Transform child = uiGrid.GetChild(i);
            // Destroy takes effect at the end of the frame, so the old pages stay under uiGrid
            // until then; InitItem waits before looking pages up by name.
            UnityEngine.Object.Destroy(child.gameObject);
        }
        pages.Clear();
        dynamicFlag = false;
        CurrentEquip.Clear();

        for (int i = 0; i < fullEquip.Count; i++)
        {
            EquipData tmp = EquipConfigData.getSelf().getEquipData(fullEquip[i].equipId);
            // A type of 0 keeps every ztype.
            if (type == 0 || tmp.ztype == type)
            {
                if (filtType == FiltType.ALL)
                {
                    CurrentEquip.Add(fullEquip[i]);
                }
                else if (filtType == FiltType.EQUIP && fullEquip[i].name != string.Empty)
                {
                    CurrentEquip.Add(fullEquip[i]);
                }
                else if (filtType == FiltType.UNEQUIP && fullEquip[i].name == string.Empty)
                {
                    CurrentEquip.Add(fullEquip[i]);
                }
            }
        }

        // WaitForSeconds resumes no earlier than the next frame, after the deferred destroys have
        // run.
        StartCoroutine(InitItem(0.005f));
    }

    /// <summary>
    /// Orders transforms by the integer after the first '_', and a name without '_' counts as -1
    /// and sorts first. This puts EquipListitem_10 after EquipListitem_9, where a string compare
    /// would put it before.
    /// </summary>
    private int SortByName(Transform a, Transform b)
    {
        string aName = a.name;
        string[] NameArr = aName.Split('_');
        int aNum = -1;
        if (NameArr != null && NameArr.Length > 1)
        {
            aNum = Convert.ToInt32(NameArr[1]);
        }

        string bName = b.name;
        string[] bNameArr = bName.Split('_');
        int bNum = -1;
        if (bNameArr != null && bNameArr.Length > 1)
        {
            bNum = Convert.ToInt32(bNameArr[1]);
        }

        return aNum.CompareTo(bNum);
    }

    private List<Transform> sort(ref List<Transform> tranforms)
    {
        // Sorts the grid's list in place, so the layout follows page numbers rather than creation
        // order, including for pages made with AddFirst.
        tranforms.Sort(new Comparison<Transform>(SortByName));
        return tranforms;
    }

    /// <summary>
    /// 等待后初始化装备列表
    /// </summary>
    /// <param name="waitTime"></param>
    /// <returns></returns>
    private IEnumerator InitItem(float waitTime)
    {
        // Waits first so the pages destroyed by SetShowType are gone before uiGrid.Find looks up
        // page names.
        yield return new WaitForSeconds(waitTime);

        // Same page build as UpdateData, from the already filtered CurrentEquip.
        int count = 0;
        if (CurrentEquip.Count > maxItem)
        {
            count = maxItem;
            if (CurrentEquip.Count % 4 != 0 || CurrentEquip.Count == 0)
                CurrentMaxCountPages = (CurrentEquip.Count / 4) + 1;
            else
                CurrentMaxCountPages = (CurrentEquip.Count / 4);

            CurrentHead = maxPage;
        }
        else
        {
            count = CurrentEquip.Count;
            if (CurrentEquip.Count % 4 != 0 || CurrentEquip.Count == 0)
                CurrentMaxCountPages = (CurrentEquip.Count / 4) + 1;
            else
                CurrentMaxCountPages = (CurrentEquip.Count / 4);
        }

        for (int i = 0; i < count; i++)
        {
            Transform uiParent = uiGrid.Find("EquipListitem_" + Mathf.CeilToInt(i / 4));
            if (uiParent == null)
            {
                uiParent = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Equip/EquipListitem"))).transform;
                uiParent.parent = uiGrid;
                uiParent.localPosition = -Vector3.forward;
                uiParent.localScale = Vector3.one;
                uiParent.name = "EquipListitem_" + Mathf.CeilToInt(i / 4);
                pages.AddLast(uiParent);
            }

            Transform child = uiParent.Find("EquipAboutUI_" + (i % 4));
            SetItem(CurrentEquip[i], child);
        }
        SetDrag();
        page.text = "1" + "/" + CurrentMaxCountPages.ToString();
        if (CurrentEquip.Count > maxItem)
        {
            // Sliding is switched on only after the first five pages exist.
            dynamicFlag = true;
        }
        Loading.Instance.isLoading(false);
    }

    /// <summary>
    /// Resets the scroll position before laying out the grid. It stops any running SpringPanel,
    /// then moves the panel to x = -2.67 and the clip centre to x = 2.67 so the two offsets cancel.
    /// Finally it installs the page-number sort and repositions at once.
    /// </summary>
    private void SetDrag()
    {
        SpringPanel sp = uiGrid.parent.GetComponent<SpringPanel>();
        if (sp != null && sp.enabled) sp.enabled = false;

        UIGrid grid = uiGrid.GetComponent<UIGrid>();
        UIPanel gridPanel = grid.transform.parent.GetComponent<UIPanel>();
        Vector3 origpos = gridPanel.transform.localPosition;
        gridPanel.transform.localPosition = new Vector3(-2.67f, origpos.y, origpos.z);
        Vector4 origrange = gridPanel.clipRange;
        gridPanel.clipRange = new Vector4(2.67f, origrange.y, origrange.z, origrange.w);
        this.grid.sortByCustom = new UIGrid.SortByCustom(sort);
        // Reposition runs now, unlike repositionNow, so the layout is final before Update reads
        // the scroll bar.
        uiGrid.GetComponent<UIGrid>().Reposition();
    }
    #endregion

    /// <summary>
    /// Picks the type icon sprite by ztype; types 2, 3 and 5 share one sprite, and any other value
    /// sets an empty sprite name.
    /// </summary>
    public static void SetEquipType(Transform trans, int zType)
    {
        string zTypeStr = string.Empty;

        switch (zType)
        {
            case 1: zTypeStr = "zhuangbei010"; break; //"兵器";
            case 2: zTypeStr = "68"; break; //"头饰"; 
            case 3: zTypeStr = "68"; break; //"符饰"; 
            case 5: zTypeStr = "68"; break; //"鞋子"; 
            case 4: zTypeStr = "zhuangbei009"; break; //"饰品"; 
        }

        trans.GetComponent<UISprite>().spriteName = zTypeStr;
    }

    /// <summary>
    /// Localized type name for ztype 1 to 5; an empty string for any other value.
    /// </summary>
    public static string GetEquipType(int zType)
    {
        string zTypeStr = string.Empty;

        switch (zType)
        {
            case 1: zTypeStr = FountController.instance.getInfo(FountController.instance.BingQi); break; //"兵器";
            case 2: zTypeStr = FountController.instance.getInfo(FountController.instance.TouShi); break; //"头饰"; 
            case 3: zTypeStr = FountController.instance.getInfo(FountController.instance.FuShi); break; //"符饰"; 
            case 4: zTypeStr = FountController.instance.getInfo(FountController.instance.ShiPing); break;//"饰品"; 
            case 5: zTypeStr = FountController.instance.getInfo(FountController.instance.XieZi); break; //"鞋子"; 
        }
        return zTypeStr;
    }

    private void ShowTips(GameObject gameObj)
    {
        // The GUIItem sits on the slot: ButtonFind is three levels below it
        // (info/equipCao/ButtonFind) and Box is two levels below (info/Box).
        System.Object obj = gameObj.name.Equals("ButtonFind") ? gameObj.transform.parent.parent.parent.GetComponent<GUIItem>().GameProperty : gameObj.transform.parent.parent.GetComponent<GUIItem>().GameProperty;
        if (obj != null)
        {
            // Registers the sell action with the item and the forge action with the clicked object
            // before the tip is shown.
            Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.ChuShou), new System.Object[] { obj }, ChuShou);
            Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.DaZhan), new System.Object[] { gameObj }, DaZao);
            Tips.ShowTips(TipsBigType.ZhuangBie, new System.Object[] { obj });
        }
    }

    private void DaZaoButton(GameObject gameObj)
    {
        // Forwards the sibling Box to DaZao, so the forge button resolves forgePanel the same way
        // the tip does.
        GameObject gameobj = gameObj.transform.parent.FindChild("Box").gameObject;
        DaZao(gameobj);
    }

    private void ChuShou(params System.Object[] v)
    {
        game.util.Dictionary dict = new game.util.Dictionary();
        // v[0] is the EquipVO2 registered in ShowTips; the sell dialog gets its equipId and
        // onlyId.
        dict["equipId"] = ((EquipVO2)v[0]).equipId;
        dict["onlyId"] = ((EquipVO2)v[0]).onlyId;
        TanChuKuangControl.Instance.Show(TanChuKuangType.SellEquip, dict);
    }

    private void DaZao(params System.Object[] v)
    {
        // v[0] is the clicked Box or ButtonFind; both lead to the slot's info/forgePanel.
        GameObject gameobj = (GameObject)v[0];
        Transform trans = gameobj.name.Equals("ButtonFind") ? gameobj.transform.parent.parent.FindChild("forgePanel") : gameobj.transform.parent.FindChild("forgePanel");
        ChangeUI(trans.gameObject);

        // Records the info node, which UpdateItem later writes into.
        currentTrans = trans.parent;
    }

    protected override void Close()
    {
        // Clears GUIManage's current UI before the base close, then resets DiZiInfoPanel.IsDiZi.
        GUIManage.Instance.ClearNowShowUI();
        base.Close();
        DiZiInfoPanel.IsDiZi = false;
    }

    protected override void InitData()
    {
        // Registers this object as Instance; the panel, grid and page label are looked up only on
        // the first call.
        ec = this;
        if (dragglePanel == null)
        {
            dragglePanel = transform.Find("equipPanel/DraggablePanel").GetComponent<UIDraggablePanel>();
            grid = transform.Find("equipPanel/DraggablePanel/UIGrid").GetComponent<UIGrid>();
            page = transform.Find("equipPanel/Pages").GetComponent<UILabel>();
            page.text = "0/0";
        }

        UpdateData();
        // Builds the list first, then sends InitUI to any receiver on this object, without
        // requiring one to exist.
        SendMessage("InitUI", SendMessageOptions.DontRequireReceiver);

    }

    public static EquipControl Instance
    {
        get
        {
            // The last EquipControl that ran InitData; null before that.
            return ec;
        }
    }
    private static EquipControl ec = null;
}
