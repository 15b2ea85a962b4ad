/*
 * Builds a horizontally scrolling NGUI list of weishouVO entries read from the HERO_PLAYER_INFO
 * proxy, four entries per page object named "WeiShouListitem_N" with slots "diziAboutUI_0" to
 * "diziAboutUI_3". Awake caches the panel, grid and page label, then InitWeishou clears old pages
 * and starts delayInitWeiShou to fill them. With more than 20 entries, only a window of five pages
 * exists at once. Update then recycles a page from one end of the window to the other once
 * scrolling has settled near an edge, tracking the window with CurrentHead. Clicking an entry
 * calls Buttonshangchang, which sends "WEISHOU_K" and closes the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using game.model.vo.HeroPlayer;

public class weishouControl : MonoBehaviour
{
    /// <summary>
    /// Number of pages kept alive in dynamic mode. It is also the lower bound CurrentHead must
    /// exceed before backward loading is allowed.
    /// </summary>
    private const int maxCountOfPage = 5;

    //当超过20个尾兽时，开启滚动加载
    private const int maxCountOfDiZi = 20;
    private Transform currentTrans;
    private static DiZiControl dzc;
    /// <summary>
    /// Page transforms in on-screen order. Forward loading removes the first and appends at the
    /// end; backward loading removes the last and inserts at the front.
    /// </summary>
    LinkedList<Transform> pages = new LinkedList<Transform>();

    UIDraggablePanel dragglePanel; //所属panel
    GameObject HunPoObj;

    //是否开启动态加载
    private bool dynamicFlag = false;

    //动态加载的最大支持的页数
    private int CurrentMaxCountPages;
    //动态加载当前的头
    private int CurrentHead;

    private List<weishouVO> heros;

    private UIGrid grid;

    private bool diziListHadInit = false;


    //上一帧的滚动值
    private float perFrameScrollValue;

    private UILabel page;

    /// <summary>
    /// 1 means idle. It is set to 2 while a page swap runs, and Update does nothing unless it is 1.
    /// </summary>
    private int addFlag = 1;

    /// <summary>
    /// Both fields are static, so the step-19 guide is shown at most once even across new instances
    /// of this list.
    /// </summary>
    private static GameObject guid19 = null;
    private static bool guid19HadShow = false;

    public weishouControl()
    {
       
    }

    private static weishouControl WSC = null;

    public static weishouControl Instance
    {
        get
        {
            return WSC;
        }
    }

    void Awake()
    {
        Debug_our.LogError("尾兽初始信息》》》》》》");
        // Instance returns whichever instance ran Awake last.
        WSC = this;
        if (dragglePanel == null)
        {
            dragglePanel = this.transform.Find("Panel").GetComponent<UIDraggablePanel>();
            grid = this.transform.Find("Panel/WeiShouList").GetComponent<UIGrid>();
            page = this.transform.Find("Pages").GetComponent<UILabel>();
            page.text = "0/0";
        }
        InitWeishou();
    }

    void Update()
    {
        // The static and dynamic paths below both act only when the panel has no momentum and the
        // scroll value equals the previous frame's, meaning the scroll has settled.
        if (addFlag != 1)
            return;
        if (dynamicFlag == false)
        {
            if (pages.Count == 0)
                return;
            //主要是当物理作用停止的时候，正式进行校准计算
            if (dragglePanel.currentMomentum.magnitude == 0)
            {
                float curScrollValue = dragglePanel.horizontalScrollBar.scrollValue;
                if (curScrollValue == this.perFrameScrollValue)
                {
                    // Maps the scroll value onto page positions. Example: 3 pages at scroll 0.5
                    // gives RoundToInt(2 × 0.5) = 1, so the label shows "2/3".
                    int currentPageNum =
                        Mathf.RoundToInt((float)(pages.Count - 1) * (float)curScrollValue);

                    page.text = (currentPageNum + 1) + "/" + this.CurrentMaxCountPages;
                }
            }


            // Remembered so the next frame can tell whether scrolling has stopped.
            this.perFrameScrollValue = dragglePanel.horizontalScrollBar.scrollValue;
            return;
        }
        if (dynamicFlag)
        {
            if (dragglePanel.currentMomentum.magnitude == 0)
            {
                float curScrollValue = dragglePanel.horizontalScrollBar.scrollValue;

                // With five pages, the page positions lie 0.25 apart, so a value above 0.74 means
                // the view rests on one of the two last positions of the window.
                if (curScrollValue == this.perFrameScrollValue && curScrollValue > 0.74f)
                {
                    // Loads forward only if page CurrentHead has at least one entry, i.e. its
                    // first index CurrentHead × 4 is below the count.
                    if (this.CurrentHead * 4 < heros.Count)
                    {
                        if (addFlag == 1)
                        {
                            addFlag = 2;
                            Loading.Instance.isLoading(true);
                            // DestroyImmediate takes the old first page out of the hierarchy now,
                            // so it is gone before the new page is created and the grid
                            // repositions.
                            Transform first = pages.First.Value;
                            pages.RemoveFirst();
                            GameObject.DestroyImmediate(first.gameObject);
                            first = null;

                            Transform dzList = transform.Find("Panel/WeiShouList");
                            // Chooses between a full page of four and a final partial page.
                            // Example: with 22 entries and CurrentHead 5, 24 < 22 fails, so only
                            // indices 20 and 21 are filled and the other two slots keep the
                            // prefab's state.
                            if ((this.CurrentHead + 1) * 4 < heros.Count)
                            {
                                for (int index = CurrentHead * 4;
                                    index < (CurrentHead + 1) * 4;
                                    index++)
                                {
                                    // index/4 is already integer division, so the page number is
                                    // the quotient. Index 21 gives page 5.
                                    Transform item =
                                        dzList.Find("WeiShouListitem_" + Mathf.CeilToInt(index / 4));
                                    if (item == null)
                                    {
                                        item =
                                            ((GameObject)
                                                Object.Instantiate(
                                                    Resources.Load("UI/WeiShouListitem"))).transform;
                                        item.parent = dzList;
                                        item.localPosition = new Vector3(0, 0, 0);
                                        item.localScale = Vector3.one;
                                        item.localRotation = new Quaternion();
                                        item.name = "WeiShouListitem_" + Mathf.CeilToInt(index / 4);
                                        DebugForGame.Log("dz create a new obj " + index);
                                        pages.AddLast(item);
                                    }

                                    // The slot within the page is index % 4, and ItemData.index
                                    // records the entry's position in heros.
                                    Transform child = item.Find("diziAboutUI_" + index % 4);
                                    child.GetComponent<ItemData>().index = index;
                                    SetweishouList(heros[index], child);
                                }
                            }
                            else
                            {
                                for (int index = CurrentHead * 4; index < heros.Count; index++)
                                {
                                    Transform item =
                                        dzList.Find("WeiShouListitem_" + Mathf.CeilToInt(index / 4));
                                    if (item == null)
                                    {
                                        item =
                                            ((GameObject)
                                                Object.Instantiate(
                                                    Resources.Load("UI/WeiShouListitem"))).transform;
                                        item.parent = dzList;
                                        item.localPosition = new Vector3(0, 0, 0);
                                        item.localScale = Vector3.one;
                                        item.localRotation = new Quaternion();
                                        item.name = "WeiShouListitem_" + Mathf.CeilToInt(index / 4);
                                        DebugForGame.Log("dz create a new obj " + index);
                                        pages.AddLast(item);
                                    }

                                    Transform child = item.Find("diziAboutUI_" + index % 4);
                                    child.GetComponent<ItemData>().index = index;
                                    SetweishouList(heros[index], child);
                                }
                            }

                            // CurrentHead advances only after its page is filled. The grid then
                            // sorts pages numerically by name suffix and repositions.
                            CurrentHead++;
                            this.grid.sortByCustom = this.sort;
                            this.grid.Reposition();
                            dragglePanel.ResetPosition();
                            // Centring the scroll at 0.5 leaves it between the 0.26 and 0.74
                            // thresholds, so the next settled frame does not trigger another swap.
                            dragglePanel.horizontalScrollBar.scrollValue = 0.5f; //必须要先更改
                            dragglePanel.UpdateScrollbars(true);
                            Loading.Instance.isLoading(false);
                            addFlag = 1;
                        }
                    }
                }
                else if (curScrollValue == this.perFrameScrollValue && curScrollValue < 0.26f
                         && this.CurrentHead > maxCountOfPage)
                {
                    // Backward loading needs CurrentHead above five, i.e. the window no longer
                    // starts at page 0, so the page loaded below has a non-negative index.
                    if (addFlag == 1)
                    {
                        addFlag = 2;
                        Transform last = pages.Last.Value;
                        pages.RemoveLast();
                        GameObject.DestroyImmediate(last.gameObject);
                        last = null;

                        Transform dzList = transform.Find("Panel/WeiShouList");
                        // Refills page CurrentHead-6, the one just before the window. Example:
                        // with CurrentHead 7 (window pages 2 to 6), page 6 is destroyed and
                        // indices 4 to 7 fill page 1, leaving the window at pages 1 to 5.
                        for (int index = (this.CurrentHead - 5 - 1) * 4;
                            index < (this.CurrentHead - 5) * 4;
                            index++)
                        {
                            Transform item =
                                dzList.Find("WeiShouListitem_" + Mathf.CeilToInt(index / 4));
                            if (item == null)
                            {
                                item =
                                    ((GameObject)
                                        Object.Instantiate(Resources.Load("UI/WeiShouListitem"))).transform;
                                item.parent = dzList;
                                item.localPosition = new Vector3(0, 0, 0);
                                item.localScale = Vector3.one;
                                item.localRotation = new Quaternion();
                                item.name = "WeiShouListitem_" + Mathf.CeilToInt(index / 4);
                                DebugForGame.Log("dz create a new obj " + index);
                                pages.AddFirst(item);
                            }

                            Transform child = item.Find("diziAboutUI_" + index % 4);
                            child.GetComponent<ItemData>().index = index;
                            SetweishouList(heros[index], child);
                        }
                        // Decremented after loading so the window bounds match the pages now in
                        // the list.
                        CurrentHead--;

                        this.grid.sortByCustom = this.sort;
                        this.grid.Reposition();
                        dragglePanel.ResetPosition();
                        dragglePanel.horizontalScrollBar.scrollValue = 0.5f; //必须要先更改
                        dragglePanel.UpdateScrollbars(true);
                        Loading.Instance.isLoading(false);
                        addFlag = 1;
                    }
                }

                // Dynamic label: the window position is RoundToInt(scroll / 0.25), from 0 to 4,
                // offset by the window's first page CurrentHead-5. Example: CurrentHead 7 and
                // scroll 0.5 give 7 - 5 + 1 + 2 = 5; with 30 entries the label reads "5/8".
                if (curScrollValue == this.perFrameScrollValue)
                {
                    float unitScrollValue = 0.25f;
                    float scrollValue =
                        dragglePanel.horizontalScrollBar.scrollValue/unitScrollValue;
                    int currentPageNum = Mathf.RoundToInt(scrollValue);

                    page.text = (CurrentHead - maxCountOfPage + 1 + currentPageNum) + "/" +
                                ((heros.Count - 1)/4 + 1);
                }
            }


            this.perFrameScrollValue = dragglePanel.horizontalScrollBar.scrollValue;
        }
    }

    /// <summary>
    /// Compares page names by the integer after the first '_', so "WeiShouListitem_10" sorts after
    /// "_9" rather than after "_1". A name without '_' counts as -1, and a non-numeric suffix makes
    /// Convert.ToInt32 throw FormatException.
    /// </summary>
    private int SortByName(Transform a, Transform b)
    {
        string na = a.name;
        string[] nstra = na.Split('_');
        int ia = -1;
        if (nstra != null && nstra.Length > 1)
        {
            ia = System.Convert.ToInt32(nstra[1]);
        }

        string nb = b.name;
        string[] nstrb = nb.Split('_');
        int ib = -1;
        if (nstrb != null && nstrb.Length > 1)
        {
            ib = System.Convert.ToInt32(nstrb[1]);
        }

        return ia.CompareTo(ib);
    }

    //从小到大
    private List<Transform> sort(ref List<Transform> tranforms)
    {
        // Sorts the grid's list in place and returns that same list, as UIGrid.sortByCustom
        // expects.
        tranforms.Sort(new System.Comparison<Transform>(this.SortByName));
        return tranforms;
    }

    /// <summary>
    /// Destroy only takes effect at the end of the frame. The coroutine resumes after a wait, so by
    /// the time it looks pages up by name the old children are gone.
    /// </summary>
    void InitWeishou()
    {
      
        if (this.transform.FindChild("Panel/WeiShouList") != null)
        {
            Transform DzList = this.transform.Find("Panel/WeiShouList");
            for (int index = 0; index < DzList.childCount; index++)
            {
                Transform items = DzList.GetChild(index);
                GameObject.Destroy(items.gameObject);
            }
        }
        pages.Clear();
        StartCoroutine(this.delayInitWeiShou(0.005f));
    }

    IEnumerator delayInitWeiShou(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // diziListHadInit makes the fill run at most once per instance. Later runs only log and
        // stop.
        if (diziListHadInit)
        {
            Debug_our.LogError("已经初始化啦!!!!!!!!!!!!!!! 还进来干嘛");
            yield break;
        }
        Loading.Instance.isLoading(true);
        Transform dzList = transform.Find("Panel/WeiShouList");
      
        //从全局model中拉取数据
        SchoolInfoVO sVo =
             (SchoolInfoVO)
            game.facade.data.DataFacade.GetInstance()
                .RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
        Dictionary<int, weishouVO> hhhh = sVo.weiShouinfoVO;
        Debug_our.LogError("尾兽信息过来的weiShouinfoVO.Count：：："+hhhh.Count);
        heros = new List<weishouVO>();
        List<weishouVO> herosWeiShangzhen=new List<weishouVO>();
        // heros takes the dictionary's values in enumeration order, and all later index arithmetic
        // refers to that order.
        foreach (var data in sVo.weiShouinfoVO)
        {
            herosWeiShangzhen.Add(data.Value);
        }
        heros.AddRange(herosWeiShangzhen);
        if (sVo.weiShouinfoVO.Count > maxCountOfDiZi)
        {
            dynamicFlag = true;
        }


        int maxInit = 0;
        // Example: 30 entries switches to dynamic mode, fills 20 entries on five pages and sets
        // CurrentHead to 5. With 10 entries, static mode fills all 10 on (10 - 1) / 4 + 1 = 3
        // pages.
        if (dynamicFlag)
        {
            maxInit = maxCountOfDiZi;
            CurrentMaxCountPages = maxCountOfPage;
            CurrentHead = 5;
        }
        else
        {
            maxInit = heros.Count;
            CurrentMaxCountPages = (heros.Count - 1)/4 + 1;
        }
        // With no entries, the list shows the MeiWeishou message, marks itself initialised and
        // clears the loading indicator. No page is created, so pages stays empty and Update's
        // static path returns early.
        if (heros.Count == 0)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.MeiWeishou));
            diziListHadInit = true;
            Loading.Instance.isLoading(false);
            yield break;
        }
        int index = 0;
        while (index < maxInit)
        {
            Transform item = dzList.Find("WeiShouListitem_" + Mathf.CeilToInt(index/4));
            if (item == null)
            {
                item = ((GameObject) Object.Instantiate(Resources.Load("UI/WeiShouListitem"))).transform;
                item.parent = dzList;
                item.localPosition = new Vector3(0, 0, 0);
                item.localScale = Vector3.one;
                item.localRotation = new Quaternion();
                item.name = "WeiShouListitem_" + Mathf.CeilToInt(index/4);
                DebugForGame.Log("dz create a new obj " + index);
                pages.AddLast(item);
            }

            Transform child = item.Find("diziAboutUI_" + index%4);
            child.GetComponent<ItemData>().index = index;
            // When the guide is at step 19, the first entry's info object is remembered as the
            // guide target.
            if (index == 0 && GuideManager.NowIndex == 19)
            {
                guid19 = child.gameObject.transform.Find("info/diziAboutUI").gameObject;
            }
            SetweishouList(heros[index], child);

            index++;
        }
        page.text = "1/" + CurrentMaxCountPages;
        this.grid.sortByCustom = this.sort;
        this.transform.Find("Panel/WeiShouList").GetComponent<UIGrid>().Reposition();


        Transform tf = transform.Find("Panel/WeiShouList");
        // Overrides the list's local y after Reposition, keeping x and z.
        tf.localPosition = new Vector3(tf.localPosition.x, -16.51f, tf.localPosition.z);

        diziListHadInit = true;
        Loading.Instance.isLoading(false);
        // 尾兽详情界面引导第十九步下一步
        if (guid19 != null && guid19HadShow == false)
        {

            Debug_our.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>.");
            // Runs after loading is cleared, so the guide appears over a filled list.
            GuideManager.Instance.showGuide(19, guid19, new Vector2((168.0646f), 29.20236f), new Vector3(-260, 0, 0));
            guid19HadShow = true;
        }
    }
    /// <summary>
    /// Fills one slot from a weishouVO and the static weishouData returned by Getweishoudata for
    /// vo.Id. It hides the slot's BgTexture and shows its info block.
    /// </summary>
    void SetweishouList(weishouVO vo, Transform child)
    {
        Transform dzInfo = child.Find("BgTexture");
        dzInfo.gameObject.SetActive(false);
        Transform dzAboutUI = child.Find("info");
        dzAboutUI.gameObject.SetActive(true);
        dzAboutUI.Find("level").GetComponent<UILabel>().text = vo.level + FountController.instance.getInfo(FountController.instance.Ji);
        UILabel na = dzAboutUI.Find("name").GetComponent<UILabel>();
        weishouData weiShouInit = WeishouInit.GetSilef().Getweishoudata(vo.Id);
        na.text = weiShouInit.name;
        dzAboutUI.Find("shenjia").GetComponent<UILabel>().text = vo.shenjia.ToString();
        dzAboutUI.Find("tailtype").GetComponent<UILabel>().text = weiShouInit.leixing;
        dzAboutUI.Find("leixing").GetComponent<UILabel>().text = "+" + vo.attValue;
        dzAboutUI.Find("Labeltype").GetComponent<UILabel>().text = weiShouInit.tailtype + string.Empty;

        Debug_our.LogError("   index 上阵位置》》》  " + vo.index + "  onlyId:" + vo.onlyId+"     Id:"+vo.Id+string.Empty);
        // An index above zero marks a placed entry. The "chuzhan" badge and Dot are shown, and
        // only the Dot child "a" + index among a1 to a7 is active. Zero or negative hides both.
        bool active = vo.index > 0;
        dzAboutUI.Find("chuzhan").gameObject.SetActive(active);
        Transform Dot = dzAboutUI.Find("Dot");
        Dot.gameObject.SetActive(active);
        if (active)
        {
            for (int i = 1; i <= 7; i++)
            {
                Dot.Find("a" + i).gameObject.SetActive(i == vo.index);
            }
        }
        if (vo.index > 0)
        {
            UITools.SetUILabel(dzAboutUI.Find("chuzhan/Label"), FountController.instance.getInfo(FountController.instance.yishangzhen));
            dzAboutUI.Find("chuzhan/Sprite (redDi1)").GetComponent<UISprite>().spriteName = "lvbiao";
            dzAboutUI.Find("chuzhan").gameObject.SetActive(true);
        }
        int id = vo.Id;
        Debug_our.LogError("VO.ID:>>>>>>>>>>>>::"+ vo.Id);
        // The texture path subtracts 100 from the Id. Example: Id 105 loads "role/weiShou/tail_5".
        dzAboutUI.Find("show").GetComponent<UITexture>().mainTexture = 
            (Texture2D)Resources.Load("role/weiShou/tail_"+(id-100));
        dzAboutUI.Find("show").GetComponent<UITexture>().MakePixelPerfect();

        // Clicking the slot's button sends Buttonshangchang to this object with a dictionary
        // holding the slot's weishouVO under "data".
        UIButtonMessage bt = dzAboutUI.Find("dizichuangongUI").GetComponent<UIButtonMessage>();
        bt.functionName = "Buttonshangchang";
        bt.target = this.gameObject;
        game.util.Dictionary data = new game.util.Dictionary();
        data["data"] = vo;

        bt.data = data;
    }

    public void Close()
    {
        // The list is destroyed after a short delay, and the parent's "Manoeuver(Clone)" child is
        // shown again.
        GameObject.Destroy(this.gameObject, 0.01f);
        this.transform.parent.Find("Manoeuver(Clone)").gameObject.SetActive(true);
        
    }

    void Buttonshangchang(game.util.Dictionary sz)
    {
        // Looks for an existing Item under the slot path named by ManoeuverControl.Instance.weizhi
        // within this object's hierarchy.
        Transform child = this.transform.FindChild("Weishou/Left/" + ManoeuverControl.Instance.weizhi + "/Item");

        weishouVO vo = (weishouVO) sz["data"];
        // The request is sent only if that slot has no Item and the entry's index is -1. Any other
        // index, including 0, shows the weishouyishangzhen message instead.
        if (child == null && vo.index == -1)
        {
            game.util.Dictionary data = new game.util.Dictionary();
            data["type"] = weishouType.shangzhen;

            if (ManoeuverControl.Instance.weizhi != null)
            {
                data["weizhi"] = ManoeuverControl.Instance.weizhi;
            }

            // The entry's onlyId goes under "onley" and its Id under "util", alongside the
            // shangzhen type and the position when it is not null.
            data["onley"] = vo.onlyId;
            data["util"] = vo.Id;

          
            // The request goes through the NET_FACADE facade as "WEISHOU_K", not through the
            // default facade.
            PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("WEISHOU_K", data);
            Debug.Log("我要上阵weizhi》》》》》》》》》》"+data["weizhi"].ToString()+"     util: "+data["util"].ToString()+ "   onley ID :"+ vo.onlyId);

            // The list closes right after sending, without waiting for a reply.
            Close();
        }
        else
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.weishouyishangzhen));
            Debug.LogError("该阵位已有尾兽把守！！");
        }
    }
}
