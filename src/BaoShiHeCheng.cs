/*
 * Drives the gem synthesis screen for one gem kind: every card in the grid stands for one owned
 * copy of currentVO, and the player ticks between two and five copies to merge. Checkbox clicks go
 * to ClickBox, which keeps current_level_bag in range and calls UpdateBaoShiLevelUI to redraw the
 * slot icons, success rate and cost. The confirm button sends a BAOSHI_HECHENG notification with
 * the gem id and count and sets the static re_show flag, so the next Update rebuilds everything
 * through Show and InitLevelUI. When more than maxItem copies exist, only five pages of four cards
 * are kept, and Update swaps a page at either end of the scroll range.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using game.model.proxy;
using game.facade.data;
using game.facade.net;
using game.model.vo.HeroPlayer;
using PureMVC.Patterns;
using game.model.vo;
using System;

public class BaoShiHeCheng : MonoBehaviour {

    /// <summary>
    /// Found in Show as a component on levelUIGrid's parent, so Show must run before Update pages
    /// anything.
    /// </summary>
    private UIDraggablePanel leveldragglePanel;
    /// <summary>
    /// Page objects in grid order, first at the top; paging removes a page at one end and adds one
    /// at the other, so at most maxPage stay loaded.
    /// </summary>
    private LinkedList<Transform> pages = new LinkedList<Transform>();
    private int addFlag = 1; //设置在一次滑动过程中何仅加载一次数据 1为UPDATE中的方法不执行
    private const int maxPage = 5; //设置当前最多的页数
    private const int maxItem = 20; //设置当前最多的item
    bool dynamicFlag = false; //设置动态分页的开关
    /// <summary>
    /// Index of the next page to load below the loaded ones; while paging, pages CurrentHead-5 to
    /// CurrentHead-1 are on screen.
    /// </summary>
    private int CurrentHead; //当前界面上的首页标识
    /// <summary>
    /// Scroll value from the last frame the panel stood still; requiring an equal value means the
    /// bar has rested for two checks before a page swap.
    /// </summary>
    private float perFrameScrollValue; //设置滚动条的数值
    public Transform levelUIGrid;
    private baoshimapVO currentVO;


    public int baoshi_count; //拥有的宝石数量
    public baoshimapVO this_current_bsvo; //点击进来当前宝石
    public static bool first_show;//第一次进入强化界面
    List<baoshimapVO> levelbaoshi = new List<baoshimapVO>(); //拥有的宝石vo列表
    int check_remain_count; //上一次选择了多少颗宝石
    List<baoshimapVO> listbaoshimapVO = new List<baoshimapVO>(); //上一次选择了宝石
    /// <summary>
    /// Number of gems ticked for the merge, kept between 0 and maxPage by ClickBox.
    /// </summary>
    int current_level_bag;//防止重复点击
    /// <summary>
    /// Set to the running component in Show and exposed through Instance.
    /// </summary>
    static BaoShiHeCheng bshc;
    public static BaoShiHeCheng Instance { get { return bshc; } }
    void Start()
    {
        Show();
    }
    /// <summary>
    /// Static so code outside this instance can ask for a rebuild; Update consumes it once and
    /// clears it.
    /// </summary>
    public static bool re_show = false;
    void Update()
    {
        if (re_show)
        {
            Show();
            re_show = false;
        }
        // addFlag is 2 only while a page swap is running, which keeps a second swap from starting
        // in the middle.
        if (addFlag != 1)
        {
            return;
        }
        //动态添加  //
        if (dynamicFlag)
        {
            if (leveldragglePanel.currentMomentum.magnitude == 0) //如果滑动停止
            {
                float scrollValue = leveldragglePanel.verticalScrollBar.scrollValue;
                if (scrollValue == perFrameScrollValue && scrollValue > 0.74f)//到达page5的点时，开始加载后面的item
                {
                    // Swaps only while copies remain past the loaded pages. With 30 copies and
                    // CurrentHead 5: 20<30, page 0 is removed and copies 20 to 23 fill page 5;
                    // then 24 to 27 fill page 6; then, since 32 is not below 30, the last branch
                    // fills 28 and 29; at CurrentHead 8 the test 32<30 fails and paging stops.
                    if (CurrentHead * 4 < baoshi_count && addFlag == 1)    // 前4页添加过，不用再判断到达第5页时再次添加  //表示数据 数量不足 不需要添加   
                    {
                        addFlag = 2;
                        Loading.Instance.isLoading(true);
                        if (pages.First != null)
                        {
                            Transform t = pages.First.Value;
                            pages.RemoveFirst();
                            // DestroyImmediate removes the page at once, so a Find by name in the
                            // same frame cannot return it.
                            DestroyImmediate(t.gameObject);
                            t = null;
                        }
                        if ((CurrentHead + 1) * 4 < baoshi_count)
                        {
                            for (int i = CurrentHead * 4; i < (CurrentHead + 1) * 4; i++)
                            {
                                Transform tran = levelUIGrid.Find("bsLevelItem_" + Mathf.CeilToInt(i / 4));
                                if (tran == null)
                                {
                                    tran = (Instantiate(Resources.Load("UI/WuXue/BaoshiItem")) as GameObject).transform;
                                    tran.parent = levelUIGrid;
                                    tran.localScale = UnityEngine.Vector3.one;
                                    tran.name = "bsLevelItem_" + Mathf.CeilToInt(i / 4);
                                    pages.AddLast(tran);
                                }
                                Transform child = tran.Find("Item" + i % 4);
                                // Every card gets the same currentVO, since each card is one copy
                                // of the same gem.
                                InitLevelUIGrid(currentVO, child);
                            }
                        }
                        else//最后几个宝石
                        {
                            for (int i = CurrentHead * 4; i < baoshi_count; i++)
                            {
                                Transform tran = levelUIGrid.Find("bsLevelItem_" + Mathf.CeilToInt(i / 4));
                                if (tran == null)
                                {
                                    tran = (Instantiate(Resources.Load("UI/WuXue/BaoshiItem")) as GameObject).transform;
                                    tran.parent = levelUIGrid;
                                    tran.localScale = UnityEngine.Vector3.one;
                                    tran.name = "bsLevelItem_" + Mathf.CeilToInt(i / 4);
                                    pages.AddLast(tran);
                                }
                                Transform child = tran.Find("Item" + i % 4);
                                InitLevelUIGrid(currentVO, child);
                            }
                        }
                        CurrentHead++;
                        // The custom sort orders pages by the number after the underscore, so page
                        // 10 sorts after page 9 and a page added with AddFirst still lands on top.
                        levelUIGrid.GetComponent<UIGrid>().sortByCustom = sort;
                        levelUIGrid.GetComponent<UIGrid>().Reposition();

                        // Putting the bar back in the middle moves the view off the edge that
                        // triggered the swap, so the next still frame does not trigger it again.
                        leveldragglePanel.verticalScrollBar.scrollValue = 0.5f;
                        leveldragglePanel.UpdateScrollbars(true);

                        Loading.Instance.isLoading(false);
                        addFlag = 1;
                    }
                }
                else if (scrollValue == perFrameScrollValue && scrollValue < 0.26f && CurrentHead > maxPage && addFlag == 1)
                {
                    addFlag = 2;
                    Loading.Instance.isLoading(true);

                    //t为最后一页
                    Transform t = pages.Last.Value;
                    pages.RemoveLast();
                    DestroyImmediate(t.gameObject);
                    t = null;

                    // Rebuilds the page just above the loaded ones: with CurrentHead 7 this fills
                    // copies 4 to 7 into page 1, after dropping the bottom page.
                    for (int i = (CurrentHead - maxPage - 1) * 4; i < (CurrentHead - maxPage) * 4; i++)
                    {
                        Transform tran = levelUIGrid.Find("bsLevelItem_" + Mathf.CeilToInt(i / 4));
                        if (tran == null)
                        {
                            tran = (Instantiate(Resources.Load("UI/WuXue/BaoshiItem")) as GameObject).transform;
                            tran.parent = levelUIGrid;
                            tran.localScale = UnityEngine.Vector3.one;
                            tran.name = "bsLevelItem_" + Mathf.CeilToInt(i / 4);
                            pages.AddFirst(tran);
                        }
                        Transform child = tran.Find("Item" + i % 4);
                        InitLevelUIGrid(currentVO, child);
                    }
                    CurrentHead--;
                    levelUIGrid.GetComponent<UIGrid>().sortByCustom = sort;
                    levelUIGrid.GetComponent<UIGrid>().Reposition();
                    leveldragglePanel.verticalScrollBar.scrollValue = 0.5f;
                    leveldragglePanel.UpdateScrollbars(true);

                    Loading.Instance.isLoading(false);
                    addFlag = 1;
                }
                // Taken after any swap, so it holds the reset value of 0.5 when a swap just ran.
                perFrameScrollValue = leveldragglePanel.verticalScrollBar.scrollValue;
            }
        }
    }

    public void Show()
    {
        current_level_bag = 0;
        check_remain_count = 0;
        leveldragglePanel = levelUIGrid.parent.GetComponent<UIDraggablePanel>();
        // currentVO must be set before InitLevelUI, which looks up configuration and cards by its
        // gem id.
        currentVO = ForgeControl.current_baoshiVO;
        bshc = this;
        InitLevelUI(true);
    }

    private void InitLevelUI(bool FromTheClient)
    {
        dynamicFlag = false;
        // Destroys every card page first, so the loops below create fresh pages instead of finding
        // old ones.
        for (int i = levelUIGrid.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(levelUIGrid.GetChild(i).gameObject);
        }
        pages.Clear();
        levelbaoshi.Clear();
        listbaoshimapVO.Clear();
        Debug.Log("listbaoshimap :  " + this.listbaoshimapVO.Count);
        // Scroll goes back to the top so the first page is in view after a rebuild.
        leveldragglePanel.verticalScrollBar.scrollValue = 0;
        UpdateBaoShiLevelUI();
        // The callback passes false so the result panel "2" stays visible over the rebuilt list.
        if (FromTheClient)
        {
            transform.FindChild("1").gameObject.SetActive(true);
            transform.FindChild("2").gameObject.SetActive(false);
        }
        UIPanel panel = levelUIGrid.parent.GetComponent<UIPanel>();
        // Fixed panel offset and clip centre put the list back to its top position after any
        // scrolling.
        panel.transform.localPosition = new UnityEngine.Vector3(panel.transform.localPosition.x, -50, panel.transform.localPosition.z);
        panel.clipRange = new UnityEngine.Vector4(panel.clipRange.x, -7.5f, panel.clipRange.z, panel.clipRange.w);
        SchoolInfoVO vo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        BaoShiData data = BaoShiConfigData.getSelf().dataDic[currentVO.baoshi_id];
        // For a grade below 10 the next level is read from the configuration entry at gem id plus
        // one; at grade 10 next stays an empty object and its labels are not set further down.
        BaoShiData next = new BaoShiData();
        if (data.grade < 10)
        {
            next = BaoShiConfigData.getSelf().dataDic[currentVO.baoshi_id + 1];
        }
        Debug.Log("current_levle_bag : " + current_level_bag);
        // Success rates are read by the number of gems ticked; counts outside 2 to 5 show 0%.
        if (current_level_bag > 1 && current_level_bag <= 5)
        {
            BaoShiHeChengData hecheng_data = BaoShiHeChengConfigData.getSelf().dataDic[current_level_bag];
            UITools.SetUILabel(transform.FindChild("1/Label3"), hecheng_data.gailv);
        }
        else
        {
            string gailv="0%";
            UITools.SetUILabel(transform.FindChild("1/Label3"), gailv);
        }
        // The owned count comes from the player's gem map entry for the current gem id and sets
        // how many cards are built.
        this_current_bsvo = vo.baoshimapinfoVOs[ForgeControl.current_baoshiVO.baoshi_id];
        baoshi_count = this_current_bsvo.baoshi_num;
        Debug.Log("@@@@@@@@@@@@@@@@@@@@  ~~~   宝石现在数量为 ： " + baoshi_count.ToString());
        int count = 0;
        if (baoshi_count > maxItem)
        {
            count = maxItem;
            // Pages 0 to 4 are built now, so page 5 is the first one Update may load.
            CurrentHead = 5;
            for (int i = 0; i < count; i++)
            {
                transform.FindChild("LabelWu").gameObject.SetActive(false);
                Transform tran = levelUIGrid.Find("bsLevelItem_" + Mathf.CeilToInt(i / 4));
                if (tran == null)
                {
                    tran = (Instantiate(Resources.Load("UI/WuXue/BaoshiItem")) as GameObject).transform;
                    tran.parent = levelUIGrid;
                    tran.localScale = UnityEngine.Vector3.one;
                    tran.name = "bsLevelItem_" + Mathf.CeilToInt(i / 4);
                    pages.AddLast(tran);
                }
                Transform child = tran.Find("Item" + i % 4);
                InitLevelUIGrid(currentVO, child);
            }
        }else
        {
            // On a first showing with few copies, all 20 slots are built and their children
            // hidden, so the grid shows five pages of empty frames before the owned copies are
            // filled in.
            if (first_show)
            {
                for (int i = 0; i < maxItem; i++)
                {
                    transform.FindChild("LabelWu").gameObject.SetActive(true);
                    Transform tran = levelUIGrid.Find("bsLevelItem_" + Mathf.CeilToInt(i / 4));
                    if (tran == null)
                    {
                        tran = (Instantiate(Resources.Load("UI/WuXue/BaoshiItem")) as GameObject).transform;
                        tran.parent = levelUIGrid;
                        tran.localScale = UnityEngine.Vector3.one;
                        tran.name = "bsLevelItem_" + Mathf.CeilToInt(i / 4);
                        pages.AddLast(tran);
                    }
                    Transform child = tran.Find("Item" + i % 4);
                    RemoveLevelUIGrid(child);
                }
            }
            count = baoshi_count;
            for (int i = 0; i < count; i++)
            {
                transform.FindChild("LabelWu").gameObject.SetActive(false);
                Transform tran = levelUIGrid.Find("bsLevelItem_" + Mathf.CeilToInt(i / 4));
                if (tran == null)
                {
                    tran = (Instantiate(Resources.Load("UI/WuXue/BaoshiItem")) as GameObject).transform;
                    tran.parent = levelUIGrid;
                    tran.localScale = UnityEngine.Vector3.one;
                    tran.name = "bsLevelItem_" + Mathf.CeilToInt(i / 4);
                    pages.AddLast(tran);
                }
                Transform child = tran.Find("Item" + i % 4);
                InitLevelUIGrid(currentVO, child);
            }
        }
        // LabelWu is shown only when no copy of the gem is owned.
        if (count == 0)
        {
            transform.FindChild("LabelWu").gameObject.SetActive(true);
        }
        
        UITools.SetUILabel(transform.FindChild("Label1"), vo.money.ToString());
        UITools.SetUILabel3(transform.FindChild("Label5"), data.classPath, data.grade);
        UITools.SetUILabel(transform.FindChild("Label2"), data.grade.ToString());
        string cur = string.Empty;
        UITools.SetUILabel(transform.FindChild("dangqiandengji/Label4"), data.shuxing);
        UITools.SetUILabel(transform.FindChild("dangqiandengji/Label5"), data.desc.ToString());
        string ne= string.Empty;
        if (data.grade < 10)
        {
            UITools.SetUILabel(transform.FindChild("nextdengji/Label4"), next.shuxing);
            UITools.SetUILabel(transform.FindChild("nextdengji/Label5"), next.desc.ToString());
        }
        // Reposition lays the newly created pages out in the grid at once.
        levelUIGrid.GetComponent<UIGrid>().Reposition();

        // Paging in Update is turned on only when the copies do not fit in the maxItem cards built
        // above.
        if (baoshi_count > maxItem)
        {
            dynamicFlag = true;
        }
    }

    private void RemoveLevelUIGrid(Transform trans)
    {
        // Hiding the children leaves the card frame in place but empty.
        for (int i = 0; i < trans.childCount; i++)
        {
            trans.GetChild(i).gameObject.SetActive(false);
        }
    }

    private void InitLevelUIGrid(baoshimapVO vo, Transform trans)
    {
        // The card's GUIItem carries the VO, which ClickBox reads back from the checkbox's parent.
        trans.GetComponent<GUIItem>().GameProperty = vo;
        for (int i = 0; i < trans.childCount; i++)
        {
            trans.GetChild(i).gameObject.SetActive(true);
        }
        // Clicks on the checkbox are sent to this GameObject, where ClickBox handles them.
        trans.FindChild("Checkbox").GetComponent<UIButtonMessage>().target = gameObject;
        // Cleared first and then set again only for VOs held in listbaoshimapVO, so rebuilt cards
        // do not keep a stale tick.
        trans.FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = false;
        if (listbaoshimapVO.Contains(vo))
        {
            Debug.Log("vo : " + vo.baoshi_id + "  !!!!");
            trans.FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = true;
        }
        trans.gameObject.SetActive(true);
        BaoShiData data = BaoShiConfigData.getSelf().dataDic[vo.baoshi_id];
        UITools.SetUILabel3(trans.FindChild("Name"), data.classPath, data.grade);
        // Grades above 6 reuse the grade 6 sprite.
        if (data.grade <= 6)
        {
            UITools.SetUISprite2(trans.FindChild("Sprite (18)"), data.grade);
        }
        else
        {
            int grade = 6;
            UITools.SetUISprite2(trans.FindChild("Sprite (18)"), grade);
        }
        UITools.SetUILabel(trans.FindChild("Level"), data.grade.ToString());
        UITools.SetUITexture(trans.FindChild("equipCao/Texture"), "Icons/icon/" + data.icon);
        // The icon texture is forced to 90 by 90 whatever the texture size.
        trans.FindChild("equipCao/Texture").localScale = new UnityEngine.Vector3(90, 90, 0);
        trans.FindChild("Type").gameObject.SetActive(false);
        trans.FindChild("Value").gameObject.SetActive(false);
    }

    /// <summary>
    /// Expects shenjia as two ';'-separated numbers a;b and returns round(a + lv*b); "100;20" with
    /// lv 3 gives 160.
    /// </summary>
    private int GetLevelUpMoney(string shenjia, int lv)
    {
        int Money = 0;
        string[] shenjias = shenjia.Split(';');
        float a = Convert.ToSingle(shenjia.Split(';')[0]);
        float b = Convert.ToSingle(shenjia.Split(';')[1]);
        Money = Mathf.RoundToInt(a + (lv * b));
        return Money;
    }

    private void UpdateBaoShiLevelUI()
    {
        Debug.Log("current_levle_bag : " + current_level_bag);
        // Here the rate is shown with a percent sign appended to the configured value.
        if (current_level_bag > 1 && current_level_bag <= 5)
        {
            BaoShiHeChengData data = BaoShiHeChengConfigData.getSelf().dataDic[current_level_bag];
            UITools.SetUILabel(transform.FindChild("1/Label3"), data.gailv+"%");
        }
        else
        {
            string gailv = "0%";
            UITools.SetUILabel(transform.FindChild("1/Label3"), gailv);
        }
        // Fills the first current_level_bag of the five merge slots equipCao1 to equipCao5 with
        // the gem icon and disables the texture in the rest.
        for (int i = 1; i <= maxPage; i++)
        {
            if (i <= current_level_bag)
            {
                BaoShiData data = BaoShiConfigData.getSelf().dataDic[currentVO.baoshi_id];
                Transform tran = transform.FindChild("1/equipCao" + i);
                tran.FindChild("Texture").GetComponent<UITexture>().enabled = true;
                UITools.SetUITexture(tran.FindChild("Texture"), "Icons/icon/" + data.icon);
            }else
            {
                Transform tran = transform.FindChild("1/equipCao" + i);
                tran.FindChild("Texture").GetComponent<UITexture>().enabled = false;
            }
        }
        BaoShiData data1 = BaoShiConfigData.getSelf().dataDic[currentVO.baoshi_id];
        // Cost is 360 per ticked gem times the gem grade, so three grade 2 gems cost 2160.
        UITools.SetUILabel(transform.FindChild("1/Label4"), (current_level_bag * 360 * data1.grade).ToString());
    }
    private string ZhenValue(string key, ref string value)
    {
        // Ignores both arguments and returns a fixed label.
        return "NB的大宝石";
    }

    private void ClickBox(GameObject gameObj)
    {
        Debug.Log("baoshi_count_inlevelbag : " + current_level_bag);
        // The checkbox sits inside a card whose GUIItem holds the VO.
        baoshimapVO bvo = (baoshimapVO)gameObj.transform.parent.GetComponent<GUIItem>().GameProperty;
        bool check = gameObj.GetComponent<UICheckbox>().isChecked;
        // A sixth tick is undone at once and the count stays at maxPage.
        if (current_level_bag >= maxPage && check)  //最多5颗
        {
            gameObj.GetComponent<UICheckbox>().isChecked = false;
            return;
        }
        if (check)
        {
            check_remain_count = currentVO.baoshi_num - 1;
            current_level_bag += 1;
        }
        else
        {
            check_remain_count = current_level_bag + 1;
            current_level_bag -= 1;
        }
        UpdateBaoShiLevelUI();
    }

    private void Cancel()
    {
        // Unticks the checkbox of every card on every loaded page; each child of a page must have
        // a Checkbox child.
        for (int i = 0; i < levelUIGrid.childCount; i++)
        {
            Transform tran = levelUIGrid.GetChild(i);
            for (int j = 0; j < tran.childCount; j++)
            {
                tran.GetChild(j).FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = false;
            }
        }
        current_level_bag = 0;
        UpdateBaoShiLevelUI();
    }

    private void BaoShiHeChengButton()   //宝石合成确认按钮
    {
        ForgeControl.RQ = false;
        // At least two ticked gems and at least one owned copy are needed, which matches the rate
        // table range of 2 to 5.
        if (current_level_bag == 0 || currentVO.baoshi_num == 0 || current_level_bag ==1)
        {
            return;
        }
        Loading.Instance.isLoading(true);
        // The payload is the gem id followed by the number of gems to merge, in that order.
        List<object> Sendlist = new List<object>(); //宝石id, 再加上合成几颗宝石
        Sendlist.Add(currentVO.baoshi_id);//宝石id
        List<object> list1 = new List<object>(); //宝石id + 合成列表
        Sendlist.Add(current_level_bag); //合成个数
        Debug.Log("list1 : " + Sendlist + "进入宝石合成消息");
        NetFacade.GetInstance().SendNotification("BAOSHI_HECHENG", Sendlist); //发送宝石合成的消息
        Debug.Log("宝石响应方法出来了");
        // The screen is rebuilt on the next Update through Show, which also resets the tick count
        // to 0.
        re_show = true;
    }

    public void ZhenFaLevelCallBack(bool isSucceed)
    {
        transform.FindChild("1").gameObject.SetActive(false);
        transform.FindChild("2").gameObject.SetActive(true);
        SchoolInfoVO vo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        // Reloads the VO from player data so the card count matches the gems left after the merge.
        currentVO = vo.baoshimapinfoVOs[currentVO.baoshi_id];
        if (isSucceed)
        {
            // Success and failure pick different sprites for the result panel.
            transform.FindChild("2/Sprite").GetComponent<UISprite>().spriteName = "wuxue17";
        }
        else
        {
            transform.FindChild("2/Sprite").GetComponent<UISprite>().spriteName = "wuxue12";
        }
        // The coroutine destroys the cards before its first yield, so they are gone before
        // InitLevelUI rebuilds the list.
        StartCoroutine(delayDelete(0.05f));
        InitLevelUI(false);
    }

    private void JiXuButton()
    {
        // Switches back from the result panel to the selection panel without rebuilding the list.
        transform.FindChild("1").gameObject.SetActive(true);
        transform.FindChild("2").gameObject.SetActive(false);
    }

    private void Return(GameObject obj)
    {
        StartCoroutine(delayDelete(0.05f));
        gameObject.SetActive(false);
        transform.parent.Find("Tab").gameObject.SetActive(true);
        transform.parent.Find("ZhenFa").gameObject.SetActive(true);
        // SendMessage with DontRequireReceiver calls Show on the ZhenFa object and raises no error
        // if nothing there handles it.
        transform.parent.Find("ZhenFa").gameObject.SendMessage("Show", SendMessageOptions.DontRequireReceiver);
    }

    private IEnumerator delayDelete(float time)
    {
        int size = levelUIGrid.childCount;
        // Cards are destroyed from the last index down, so removing a child does not shift the
        // indices still to be visited.
        for (int i = size - 1; i >= 0; i--)
        {
            NGUITools.Destroy(levelUIGrid.GetChild(i).gameObject);
        }
        yield return new WaitForSeconds(time);
    }

    private int SortByName(Transform a, Transform b)
    {
        string name = a.name;
        string[] names = name.Split('_');
        int indexa = -1;
        if (names != null && names.Length > 1)
        {
            indexa = System.Convert.ToInt32(names[1]);
        }
        name = b.name;
        names = name.Split('_');
        int indexb = -1;
        if (names != null && names.Length > 1)
        {
            indexb = System.Convert.ToInt32(names[1]);
        }
        return indexa.CompareTo(indexb);
    }

    /// <summary>
    /// Passed to UIGrid.sortByCustom; sorts the list in place and returns the same list.
    /// </summary>
    private List<UnityEngine.Transform> sort(ref List<UnityEngine.Transform> tranforms)
    {
        tranforms.Sort(SortByName);
        return tranforms;
    }
    public void Clear()
    {
        // Only resets the tick count; the slot icons and labels are redrawn the next time
        // UpdateBaoShiLevelUI runs.
        current_level_bag = 0;
    }
    public void ChangeHeChengUI(baoshimapVO vo)
    {
        
        Debug.Log("宝石数量 ： " + vo.baoshi_num);

        currentVO = vo;
        // Rebuilding is left to the next Update, which calls Show.
        re_show = true;
    }
    public void SuoChangeHeChengUI(bool flag)
    {
        Debug.Log(" 合成成功 ： " + flag);
        // Whatever the result, the screen is rebuilt on the next Update.
        re_show = true;
    }
}
