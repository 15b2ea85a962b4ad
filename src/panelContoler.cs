/*
 * Drives a horizontally scrolling NGUI list whose items are grouped four to a page. The caller's
 * howToSetData delegate builds the item objects, and the page label shows "current/total". The
 * static show picks one controller from a list, initializes or rebuilds it, and hides the others.
 * When the data has at most maxCountOfTotal items, init builds all of them. Otherwise it builds
 * only the first maxCountOfPages pages and sets dynamicFlag, and update, called each frame, slides
 * that loaded window through the data whenever the scroll bar comes to rest near either end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class panelContoler<T> {
    public UIGrid grid;
    public UIDraggablePanel draggablePanel;
    public bool dynamicFlag = false;
    /// <summary>
    /// Total page count as a ceiling division by four; for example, 9 items give (8 / 4) + 1 = 3.
    /// </summary>
    public int CurrentMaxCountPages = 0;
    /// <summary>
    /// In dynamic mode, the index one past the last loaded page, so the loaded window covers pages
    /// CurrentHead - maxCountOfPages through CurrentHead - 1.
    /// </summary>
    public int CurrentHead = 0;
    /// <summary>
    /// While true, update does nothing; reset sets it and a completed init clears it.
    /// </summary>
    public bool reseting = false;
    public bool ListHadInit = false;
    /// <summary>
    /// Scroll value from the previous update; an unchanged value together with zero momentum is
    /// taken to mean the panel has come to rest.
    /// </summary>
    public float preFrameScrollValue = 0;
    public UILabel page;
    /// <summary>
    /// Size of the loaded window in pages for dynamic mode; at four items per page it matches
    /// maxCountOfTotal (5 × 4 = 20).
    /// </summary>
    public int maxCountOfPages = 5;
    /// <summary>
    /// Data sizes above this switch init into dynamic loading.
    /// </summary>
    public int maxCountOfTotal = 20;

    // 不断变化  push
    public LinkedList<Transform> pages = new LinkedList<Transform>();
    /// <summary>
    /// Holds the same list object the caller passed to show, not a copy.
    /// </summary>
    public List<T> datas = new List<T>();

    /// <summary>
    /// The controller always calls this with begin and end as a half-open range of indices into
    /// datas; the flag is false only when the items belong before the current window.
    /// </summary>
    public setdata howToSetData;
    public delegate void setdata(
                ref List<T> datas,
                int begain ,
                int end,
                ref UIGrid grid,
                ref LinkedList<Transform> pages,
                bool isAddFromTheTail
                );

    /// <summary>
    /// Reassigned to the grid before every Reposition call.
    /// </summary>
    public UIGrid.SortByCustom gridSort;

    // 用于动态判定是不是 加载+或者-中 1为没有操作；2为操作
    public int addFlag = 1;

    /// <summary>
    /// If any argument is null, it logs and returns, leaving every field at its default.
    /// </summary>
    public panelContoler(
            UIDraggablePanel draggablePanel
        , UIGrid grid
        , UILabel page
        , setdata howToSetData
        , UIGrid.SortByCustom gridSort) {
        if (draggablePanel == null
            || grid == null || page == null
            || howToSetData == null || gridSort == null) {
            Debug_our.LogError("初始化数据有空的 ");
            return;
        }

        this.draggablePanel = draggablePanel;
        this.grid = grid;
        this.page = page;
        this.howToSetData = howToSetData;
        this.gridSort = gridSort;
    }

    // 外部方法 ====================================================================
    // 是不是5:初始化，显示，刷新数据
    public static void show(
            List<panelContoler<T>> allWuXuePanlesControlers
            , int index
            , bool show
            , ref  List<T> data
            , bool needForceUpdate
        ) {
        // An empty list or an out-of-range index makes show do nothing at all, not even hide the
        // other panels.
        if (allWuXuePanlesControlers != null
            && allWuXuePanlesControlers.Count > 0
            && allWuXuePanlesControlers.Count> index) {
            // 去激活其他的列表
            for (int i = 0; i < allWuXuePanlesControlers.Count; ++i) {
                // 激活:
                if (i == index) {
                    // 空判断
                    if (allWuXuePanlesControlers[i].draggablePanel != null
                        && allWuXuePanlesControlers[i].page != null) {
                        // The first show builds the list; later shows rebuild it only when
                        // needForceUpdate is set, and otherwise keep the existing items.
                        if (!allWuXuePanlesControlers[i].ListHadInit) {
                            // data 判断
                            allWuXuePanlesControlers[i].init(ref data);
                        } else {
                            if (allWuXuePanlesControlers[i].ListHadInit && needForceUpdate) {
                                // 强制刷新或者没有刷新

                                /// ======= 清空
                                if (allWuXuePanlesControlers[i].grid.transform.childCount > 0) {
                                    // The child count is captured first and index 0 is always
                                    // destroyed, because DestroyImmediate detaches each child at
                                    // once and shifts the rest down.
                                    int num = allWuXuePanlesControlers[i].grid.transform.childCount;
                                    for (int j = 0; j < num; ++j) {
                                        Transform child = allWuXuePanlesControlers[i].grid.transform.GetChild(0);
                                        GameObject.DestroyImmediate(child.gameObject);
                                    }
                                }


                                // reset clears ListHadInit so the init that follows is not
                                // skipped.
                                allWuXuePanlesControlers[i].reset();
                                allWuXuePanlesControlers[i].init(ref data);
                            }

                        }
                        // The chosen controller's panel and label follow show, while every other
                        // controller is hidden regardless of it.
                        allWuXuePanlesControlers[i].draggablePanel.gameObject.SetActive(show);
                        allWuXuePanlesControlers[i].page.gameObject.SetActive(show);
                    }
                } else if (allWuXuePanlesControlers[i].draggablePanel && allWuXuePanlesControlers[i].page != null) {
                    allWuXuePanlesControlers[i].draggablePanel.gameObject.SetActive(false);
                    allWuXuePanlesControlers[i].page.gameObject.SetActive(false);
                }
            }
        } else {
            return;
        }
    }

    public void reset()
    {
        // Makes update return early until init has finished rebuilding.
        reseting = true;

        // 初始化的标志
        this.ListHadInit = false;


        //最大显示的数目
        CurrentHead = 0;

        //是否需要动态加载
        dynamicFlag = false;

        // 滑动标记的初始化
        addFlag = 1;

        preFrameScrollValue = 0;

        // 面板物体的储存
        pages.Clear();

        // Returns the scroll bar to the left end so a rebuilt list starts on page one.
        this.draggablePanel.horizontalScrollBar.scrollValue = 0;
    }

    // 内部方法 ==============================================================
    /// <summary>
    ///  初始化 UIDraggablePanel 游戏显示
    ///  初始化大小5，多余动态加载
    ///  中途需要刷新数据执行此方法reseting初始化数据
    /// </summary>
    /// <param name="_allDatas">所有的数据</param>
    void init(ref List<T> _allDatas) {

        // An already built list is left alone; call reset first to rebuild it.
        if (this.ListHadInit) {
            return;
        }

        Loading.Instance.isLoading(true);
        // With null or empty data nothing is built, yet the list still counts as initialized, so
        // later shows do not retry unless forced.
        if (_allDatas == null || _allDatas.Count == 0) {
            Debug_our.LogError(" 数据的空的，或者为0个");
            Loading.Instance.isLoading(false);

            this.ListHadInit = true;
            return;
        }

        this.datas = _allDatas;

        // 清理
        if (this.grid.transform.childCount > 0) {
            // Same capture-then-destroy-index-0 pattern as in show, so any leftover items are
            // removed before building.
            int num = this.grid.transform.childCount;
            for (int i = 0; i < num; ++i) {
                GameObject.DestroyImmediate(this.grid.transform.GetChild(0).gameObject);
            }
        }


        // 页面个数>5加载 maxCountOfTotal 个数
        if (this.datas.Count > maxCountOfTotal) {
            // For example, 21 items exceed 20, so only the first 20 are built and the rest load
            // while scrolling.
            dynamicFlag = true;
        }

        // 动态加载
        int num_item = 0;
        if (dynamicFlag) {
            // The initial window is items 0 to 19, that is pages 0 to 4, so CurrentHead starts at
            // maxCountOfPages.
            num_item = maxCountOfTotal; // 初始化前进基数

            // 计算最大页数
            CurrentMaxCountPages = ((this.datas.Count - 1) / 4) + 1;
            CurrentHead = this.maxCountOfPages;

        } else {
            // At most maxCountOfTotal items, so every item is built at once.
            num_item = this.datas.Count; // 初始化前进基数

            //计算最大页数
            CurrentMaxCountPages = ((this.datas.Count - 1) / 4) + 1;
        }

        Debug_our.LogError("开始初始化面板>>>>>>>>>>>>>>>>>>>>");

        Debug_our.LogError("初始化面板之后pages 的个数" + this.pages.Count);

        // 代表传进去的个数要大于显示个数 全部初始化
        this.howToSetData(
            ref this.datas,
            0,
            num_item,
            ref this.grid,
            ref this.pages,
            true);
        // The label starts on page one because the scroll bar is moved to the left end below.
        this.page.text = "1/" + CurrentMaxCountPages.ToString();

        this.grid.sortByCustom = this.gridSort;

        if (this.gridSort == null) {
            Debug_our.LogError("操 空的");
        }

        // 初始化时候显示左边的，转到第一页
        this.grid.Reposition();
        this.draggablePanel.horizontalScrollBar.scrollValue = 0f;
        this.draggablePanel.UpdateScrollbars(true);

        // ListHadInit is set only after building, so show will not build this list again until
        // reset.
        this.ListHadInit = true;
        this.reseting = false;


        Loading.Instance.isLoading(false);
    }

    /// <summary>
    /// The owner must call this every frame, since rest detection compares this frame's scroll
    /// value with the previous one.
    /// </summary>
    public void update() {
        if (reseting) {
            return;
        }

        // 判断是不是加|减过程
        if (this.addFlag != 1) {
            // Skips the frame while a shift is marked as in progress.
            return;
        }

        // 动态刷新
        if (dynamicFlag) {
            // 缓冲结束停止滑动
            if (this.draggablePanel.currentMomentum.magnitude == 0) {
                // 第一种可能是向下滑动，并且到底部缓冲动画结束
                float scrollValue = this.draggablePanel.horizontalScrollBar.scrollValue;
                // Right edge: the panel has rested beyond 0.74 of the scroll range, and a shift
                // happens only if items exist past the window (CurrentHead * 4 < datas.Count).
                if (scrollValue == preFrameScrollValue && scrollValue > 0.74f) {
                    // 右边 减
                    if (CurrentHead * 4 < this.datas.Count && this.addFlag == 1) {
                        this.addFlag = 2;

                        Loading.Instance.isLoading(true);
                        // 删除 head 添加 max-head+1;
                        // 删除经典，添加从尾部开始添加 4个
                        Transform wait_to_delate = this.pages.First.Value;
                        // Drops the leftmost loaded page so the window keeps its size after the
                        // new page is appended.
                        this.pages.RemoveFirst();

                        GameObject.DestroyImmediate(wait_to_delate.gameObject);
                        wait_to_delate = null;

                        // The next page may be partial; for example, 21 items with CurrentHead 5
                        // build items 20 to 21 rather than 20 to 24.
                        if ((((CurrentHead + 1) * 4) < this.datas.Count)) {
                            this.howToSetData(
                                ref this.datas,
                                CurrentHead * 4,
                                ((CurrentHead + 1) * 4),
                                ref this.grid,
                                ref this.pages,
                                true);
                        } else {
                            this.howToSetData(
                                ref this.datas,
                                CurrentHead * 4,
                                this.datas.Count,
                                ref this.grid,
                                ref this.pages,
                                true);
                        }
                        CurrentHead++;

                        this.grid.sortByCustom = this.gridSort;
                        this.grid.Reposition();
                        this.draggablePanel.ResetPosition();
                        // Recentres the scroll bar so the next shift needs the user to scroll
                        // towards an edge again.
                        this.draggablePanel.horizontalScrollBar.scrollValue = 0.5f;
                        this.draggablePanel.UpdateScrollbars(true);

                        Loading.Instance.isLoading(false);
                        addFlag = 1;
                    }
                } else if (scrollValue == preFrameScrollValue && scrollValue < 0.26f && CurrentHead > this.maxCountOfPages && addFlag == 1) {
                    // Left edge: only possible when pages before the window exist, that is, when
                    // CurrentHead is above maxCountOfPages.
                    this.addFlag = 2;
                    /// 加法
                    Transform wait_to_delate = this.pages.Last.Value;
                    // Drops the rightmost page, then builds the page just before the window at the
                    // head.
                    this.pages.RemoveLast();
                    GameObject.DestroyImmediate(wait_to_delate.gameObject);
                    wait_to_delate = null;

                    // 直接加  this.CurrentHead>this.maxCountOfPages
                    this.howToSetData(
                        ref this.datas,
                        ((CurrentHead) - this.maxCountOfPages - 1) * 4, // (CurrentHead-maxCountOfPages-1)*4
                        ((CurrentHead) - this.maxCountOfPages) * 4,
                        ref this.grid,
                        ref this.pages,
                        false);
                    // For example, CurrentHead 6 means pages 1 to 5 are loaded; the call above
                    // builds items 0 to 4 (page 0), and CurrentHead becomes 5.
                    CurrentHead--;

                    this.grid.sortByCustom = this.gridSort;
                    this.grid.Reposition();
                    this.draggablePanel.ResetPosition();
                    this.draggablePanel.horizontalScrollBar.scrollValue = 0.5f;
                    this.draggablePanel.UpdateScrollbars(true);

                    Loading.Instance.isLoading(false);
                    addFlag = 1;
                }

                // 更新序数
                if (scrollValue == preFrameScrollValue) {
                    // step is the scroll distance between neighbouring pages in the window: 1 / (5
                    // - 1) = 0.25.
                    float step = 1.0f / ( this.maxCountOfPages- 1.0f);
                    float divide = (this.draggablePanel.horizontalScrollBar.scrollValue / step);
                    int round = Mathf.RoundToInt(divide);
                    // Page number is the first loaded page plus the rounded offset plus one; for
                    // example, CurrentHead 7 at scroll 0.5 gives round 2 and 7 - 5 + 2 + 1 = 5.
                    this.page.text = ((CurrentHead - this.maxCountOfPages + round + 1)).ToString()
                    + "/"
                    + (((this.datas.Count - 1) / 4) + 1).ToString();
                }

            }
            // 每帧执行，用于判断下一帧没有滑动则确定滑动停止执行动画
            preFrameScrollValue = this.draggablePanel.horizontalScrollBar.scrollValue;

        } else {
            #region "固定数目的切换"
            // 这一行 编辑器执行会报异常---因为没有执行init 方法的缘故
            if (pages.Count == 0) {
                // Nothing has been built yet, so there is no page to number.
                return;
            }

            // 缓冲结束停止滑动
            if (this.draggablePanel.currentMomentum.magnitude == 0) {
                // 第一种可能是向下滑动，并且到底部缓冲动画结束
                float scrollValue = this.draggablePanel.horizontalScrollBar.scrollValue;
                if (scrollValue == preFrameScrollValue) {
                    // 更新page  this.pages.Count 一定大于0，wtm
                    int round = Mathf.RoundToInt((this.pages.Count - 1) * scrollValue);

                    // Maps the scroll position across all built pages; for example, 3 pages at
                    // scroll 0.5 give round((3 - 1) × 0.5) + 1 = 2.
                    this.page.text = (round + 1).ToString() + "/" + CurrentMaxCountPages;
                }
            }
            // 每帧执行，用于判断下一帧没有滑动则确定滑动停止执行动画
            preFrameScrollValue = this.draggablePanel.horizontalScrollBar.scrollValue;
            #endregion
        }
    }
}
