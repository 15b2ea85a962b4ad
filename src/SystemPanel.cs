/*
 * Builds the scrollable list of system messages and friend requests from a reply dictionary, and
 * sends the player's claim, accept and reject clicks on to the network facade. InitData sets the
 * static instance and calls ShowStystemItem. That method clears old rows, takes the "data" and
 * "data_friend" lists through StrytemPaixu and installs sortByCustom on the grid. It then
 * instantiates one prefab row per entry and resets the scroll view. Each row keeps its info object
 * in GUIItem.GameProperty, which sortByCustom, GetAward and IsFriend read back. The system and
 * friend counters and the buttonObj and clickButton fields carry state between a click, the
 * handling of its reply and the next rebuild.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using game.facade;
public class SystemPanel : MonoBehaviour
{
    /// <summary>
    /// Claim button last pressed in GetAward; UpdataData hides it, so UpdataData needs a GetAward
    /// call before it.
    /// </summary>
    private GameObject clickButton;

    private List<EnYuanSystemInfo> list = new List<EnYuanSystemInfo>();
    private List<FriendsInfo> listFriend = new List<FriendsInfo>();

    public Transform uiGrid;

    /// <summary>
    /// Assigned only in InitData, so Instance is null until the first InitData call.
    /// </summary>
    private static SystemPanel instance;

    public static SystemPanel Instance
    {
        get
        {
            return instance;
        }
    }
    /// <summary>
    /// Running totals of system and friend rows ever built; they are only incremented, never reset,
    /// and decide which row names are cleared and which groups sortByCustom returns.
    /// </summary>
    private int system;
    private int friend;

    public void InitData(game.util.Dictionary d)
    {
        instance = this;
        ShowStystemItem(d);
    }

    /// <summary>
    /// Agree or reject button last pressed in IsFriend; the AddFriendReturnMsg handler uses its
    /// parent to relabel that row.
    /// </summary>
    public GameObject buttonObj;

    /// <summary>
    ///  显示邮件面板
    /// </summary>
    private void ShowStystemItem(game.util.Dictionary d)
    {
        int childCount = 0;
        // Clearing looks up the names item0 to itemN-1 and Frienditem0 to FrienditemN-1, with N
        // the child count taken before any destruction, so rows are found by their zero-based
        // build index.
        if (uiGrid.childCount > 0)
        {
            childCount = uiGrid.childCount;
            // "item" entries are cleared when system entries were ever built, and "Frienditem"
            // entries when friend entries were ever built.
            if (system != 0)
            {
                for (int i = 0; i < childCount; i++)
                {
                    if (uiGrid.FindChild("item" + i) != null)
                    {
                        UITools.destroyGameObject(uiGrid.FindChild("item" + i).gameObject);
                    }
                }
            }
            if (friend != 0)
            {
                for (int q = 0; q < childCount; q++)
                {
                    if (uiGrid.FindChild("Frienditem" + q) != null)
                    {
                        UITools.destroyGameObject(uiGrid.FindChild("Frienditem" + q).gameObject);
                    }
                }
            }
        }
        Debug.Log("list.count++" + this.list.Count + "       listFriend.Count:" + listFriend.Count);
        // StrytemPaixu replaces list and listFriend here, so the log line above prints the counts
        // from the previous call.
        StrytemPaixu(d);
        // Assigns sortByCustom to the UIGrid under DraggablePanel/UIGrid; nothing is laid out by
        // this call.
        upUIGrid(transform.Find("DraggablePanel/UIGrid"), sortByCustom);
        // Rows are built only when the grid has no children at this point; otherwise no rows are
        // built from the new lists.
        if (uiGrid.childCount == 0)
        {

            for (int i = 0; i < list.Count; i++)
            {
                // System and friend rows share one prefab; a system row hides GroupF and fills
                // GroupS.
                Transform item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/element/enyuanSystemItem"))).transform;
                item.parent = uiGrid;
                item.localPosition = Vector3.zero;
                item.localScale = Vector3.one;
                item.name = "item" + i;
                item.GetComponent<GUIItem>().GameProperty = list[i];
                item.Find("GroupF").gameObject.SetActive(false);
                Transform GroupS = item.Find("GroupS");
                UITools.SetUILabel(GroupS.Find("info/des"), list[i].Context);
                UITools.SetUILabel(GroupS.Find("info/time"), GetTime(list[i].time));
                // The claim button shows only when the entry has a reward (isHas) that is not yet
                // claimed (isGet); UIButtonMessage then calls GetAward on this object with the
                // button as argument.
                if (list[i].isHas && !list[i].isGet)
                {
                    GroupS.Find("ButtonGet").gameObject.SetActive(true);
                    var buttonMsgManager = GroupS.Find("ButtonGet").GetComponent<UIButtonMessage>();
                    buttonMsgManager.functionName = "GetAward";
                    buttonMsgManager.target = this.gameObject;
                }
                else
                {
                    GroupS.Find("ButtonGet").gameObject.SetActive(false);
                }
                system++;
            }
            // Friend rows are named Frienditem plus their index and show GroupF with the request
            // text and its age.
            for (int i = 0; i < listFriend.Count; i++)
            {
                Transform item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/element/enyuanSystemItem"))).transform;
                item.parent = uiGrid;
                item.localPosition = Vector3.zero;
                item.localScale = Vector3.one;
                item.name = "Frienditem" + i;
                Debug_our.LogError("listFriend[f].status:" + listFriend[i].status +"  f:"+i);
                item.GetComponent<GUIItem>().GameProperty = listFriend[i];
                Transform GroupS = item.Find("GroupS");
                GroupS.gameObject.SetActive(false);
                Transform GroupF = item.Find("GroupF");
                // Label4 starts hidden and is shown only for statuses 2 and 3; any other status
                // leaves the agree and reject buttons as the prefab has them.
                GroupF.Find("Label4").gameObject.SetActive(false);
                GroupF.gameObject.SetActive(true);
                UITools.SetUILabel(GroupF.Find("info/Label1"), listFriend[i].Context);
                UITools.SetUILabel(GroupF.Find("info/Label2"), GetTime(listFriend[i].time));
                // Status 1 shows both buttons; both call IsFriend, which tells them apart by the
                // button's name.
                if (listFriend[i].status==1)
                {
                    GroupF.Find("ButtonAgree").gameObject.SetActive(true);
                    GroupF.Find("ButtonRepulse").gameObject.SetActive(true);
                    
                    var buttonMsgManager = GroupF.Find("ButtonAgree").GetComponent<UIButtonMessage>();
                    buttonMsgManager.functionName = "IsFriend";
                    buttonMsgManager.target = this.gameObject;


                    var buttonMsgManager2 = GroupF.Find("ButtonRepulse").GetComponent<UIButtonMessage>();
                    buttonMsgManager2.functionName = "IsFriend";
                    buttonMsgManager2.target = this.gameObject;
                }
                else if (listFriend[i].status ==2)
                {
                    GroupF.Find("ButtonAgree").gameObject.SetActive(false);
                    GroupF.Find("ButtonRepulse").gameObject.SetActive(false);
                    Transform bj = GroupF.Find("Label4");
                    bj.gameObject.SetActive(true);
                    UITools.SetUILabel4(bj, FountController.GetSelf().getInfo(FountController.GetSelf().yijingjujue), Color.red);
                    Debug_our.LogError("2已经拒绝____________________");
                }
                else if (listFriend[i].status == 3)
                {
                    GroupF.Find("ButtonAgree").gameObject.SetActive(false);
                    GroupF.Find("ButtonRepulse").gameObject.SetActive(false);
                    Transform bj = GroupF.Find("Label4");
                    bj.gameObject.SetActive(true);
                    UITools.SetUILabel4(bj, FountController.GetSelf().getInfo(FountController.GetSelf().yijingtongyi),Color.green);
                    Debug_our.LogError("3已经同意____________________");
                }
                friend++;
            }

            // After building, repositions the grid and resets the draggable panel and its
            // scrollbars so the list starts at the top.
            upUIGrid(transform.Find("DraggablePanel"), transform.Find("DraggablePanel/UIGrid"));
        }
    }

    /// <summary>
    /// Stores the very list objects found under "data" and "data_friend" in list and listFriend,
    /// keeping entry order as received. Both keys must hold lists of those types; otherwise the
    /// as-cast yields null and reading Count throws.
    /// </summary>
    public void StrytemPaixu(game.util.Dictionary da)
    {
        List<FriendsInfo> listf = da["data_friend"] as List<FriendsInfo>;
        List<EnYuanSystemInfo> lists = da["data"] as List<EnYuanSystemInfo>;

        List<long> Listtimes = new List<long>();
        List<long> ListFtimes = new List<long>();
        for (int i = 0; i < lists.Count; i++)
        {
            Listtimes.Add(lists[i].time);
        }
        for (int i = 0; i < listf.Count; i++)
        {
            ListFtimes.Add(listf[i].time);
        }
        ListFtimes.Sort(delegate(long time1, long time2)
        {
            return time2.CompareTo(time1);
        });
        Listtimes.Sort(delegate(long time1, long time2)
        {
            return time2.CompareTo(time1);
        });
        listFriend = listf;
        list = lists;
        listf = null;
        lists = null;
    }

    /// <summary>
    /// Lays out the grid now, then resets the panel's scroll position and refreshes its scrollbars;
    /// either argument may be null or lack the component, and that step is skipped.
    /// </summary>
    private void upUIGrid(Transform dragablePanel, Transform grid)
    {
        if (grid != null && grid.GetComponent<UIGrid>() != null) grid.GetComponent<UIGrid>().Reposition();
        if (dragablePanel != null && dragablePanel.GetComponent<UIDraggablePanel>() != null)
        {

            dragablePanel.GetComponent<UIDraggablePanel>().ResetPosition();
          
            dragablePanel.GetComponent<UIDraggablePanel>().UpdateScrollbars(true);
        }
    }

    /// <summary>
    /// Only installs the custom sort delegate on the grid; it does not reposition.
    /// </summary>
    private void upUIGrid(Transform grid, UIGrid.SortByCustom sortByCustom)
    {
        if (grid != null && grid.GetComponent<UIGrid>() != null) grid.GetComponent<UIGrid>().sortByCustom = sortByCustom;
    }


    /// <summary>
    /// 自定义Grid自动排序
    /// </summary>
    /// <param name="tranforms">有序数组</param>
    /// <returns></returns>
    private List<Transform> sortByCustom(ref List<Transform> tranforms)
    {
        // Buckets rows by which group is active: system rows with a visible claim button, other
        // system rows, and friend rows. The result is friend rows, then claimable system rows,
        // then the rest, each ascending by time. Example: system times 30 (claimable) and 10
        // (claimed) with friend time 20 give friend 20, system 30, system 10. Rows with neither
        // group active are left out, and the ref list is not changed.
        List<Transform> List_getS = new List<Transform>();
        List<Transform> List_startS = new List<Transform>();
        List<Transform> List_getF = new List<Transform>();
        List<Transform> List_startF = new List<Transform>();
        List<Transform> List_full = new List<Transform>();
        List_full.Clear();
        for (int i = 0; i < tranforms.Count; i++)
        {

            if (tranforms[i].Find("GroupS").gameObject.activeSelf)
            {
                if (tranforms[i].Find("GroupS/ButtonGet").gameObject.activeSelf)
                {
                    List_getS.Add(tranforms[i]);
                }
                else
                {
                    List_startS.Add(tranforms[i]);
                }

            }

            else if (tranforms[i].Find("GroupF").gameObject.activeSelf)
            {
                List_startF.Add(tranforms[i]);
                
            }
        }
        // A group is added only when its counter is nonzero; since the counters are never reset,
        // this holds once any row of that kind has been built.
        if (friend != 0)
        {
            List_startF.Sort(delegate(Transform trans5, Transform trans6)
            {
                long times5 = ((FriendsInfo)trans5.GetComponent<GUIItem>().GameProperty).time;
                long times6 = ((FriendsInfo)trans6.GetComponent<GUIItem>().GameProperty).time;
                return times5.CompareTo(times6);
            });
            List_full.AddRange(List_startF);
        }

        if (system != 0)
        {
            List_getS.Sort(delegate(Transform trans1, Transform trans2)
            {
                long times1 = ((EnYuanSystemInfo)trans1.GetComponent<GUIItem>().GameProperty).time;
                long times2 = ((EnYuanSystemInfo)trans2.GetComponent<GUIItem>().GameProperty).time;
                return times1.CompareTo(times2);
            });
            List_startS.Sort(delegate(Transform trans1, Transform trans2)
            {

                long times1 = ((EnYuanSystemInfo)trans1.GetComponent<GUIItem>().GameProperty).time;
                long times2 = ((EnYuanSystemInfo)trans2.GetComponent<GUIItem>().GameProperty).time;
                return times1.CompareTo(times2);
            });
            List_full.AddRange(List_getS);
            List_full.AddRange(List_startS);
        }
       
        Debug_our.LogError(" ==============================================full.Count:" + List_full.Count);
        return List_full;
    }

    /// <summary>
    /// The button sits in GroupF under the row, so parent.parent reaches the row's GUIItem holding
    /// the FriendsInfo. bl is true for ButtonAgree and false for ButtonRepulse, and the request
    /// goes out as AddFriendReturnMsg with the message id.
    /// </summary>
    private void IsFriend(GameObject obj)
    {
        // Stored before sending so the reply handler can find the row that was clicked.
        this.buttonObj = obj;
        FriendsInfo pro = (FriendsInfo)obj.transform.parent.parent.GetComponent<GUIItem>().GameProperty;
        game.util.Dictionary d = new game.util.Dictionary();
        d["mid"] = pro.messageId;
        if (obj.name == "ButtonAgree")
        {
            d["bl"] = true;
        }
        else if (obj.name == "ButtonRepulse")
        {
            d["bl"] = false;
        }
        d["type"] = EnYuanType.AddFriendReturnMsg;
        Debug.Log("        是否同意好友请求     "+d["bl"].ToString()+"            "+(int)d["mid"]);
        PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(FacadeMessage.FRIEND_K,d);
    }


    /// <summary>
    /// The claim button lies in GroupS under the row, so parent.parent gives the row holding the
    /// EnYuanSystemInfo; only its messageId is sent as the GetAward request data.
    /// </summary>
    private void GetAward(GameObject obj)
    {
        clickButton = obj;
        int messageId = ((EnYuanSystemInfo)obj.transform.parent.parent.GetComponent<GUIItem>().GameProperty).messageId;
        game.util.Dictionary nd = new game.util.Dictionary();
        nd["type"] = EnYuanType.GetAward;
        nd["data"] = messageId;
        PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(FacadeMessage.ENYUAN, nd);
    }

    /// <summary>
    /// Run after a successful claim reply: shows the success text, hides the button stored by
    /// GetAward and flags the grid to lay out again. clickButton is null before any GetAward call,
    /// and then this throws.
    /// </summary>
    public void UpdataData()
    {
        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.LingQuChengGong));
        clickButton.SetActive(false);
        uiGrid.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Picks the largest whole unit that fits. Examples: 45 gives 45 plus the seconds text, 150
    /// gives 2 minutes, 7200 gives 2 hours and 90000 gives 1 day (90000 / 86400 = 1), each followed
    /// by the zhiqian text.
    /// </summary>
    public string GetTime(long time)
    {
        if (time / 60 == 0 && time > 0)
        {
            return time + FountController.instance.getInfo(FountController.instance.ChongZhiGiftPanel_miao) + FountController.instance.getInfo(FountController.instance.zhiqian);
        }
        else if (time / 60 > 0 && time / 3600 == 0)
        {
            return time / 60 + FountController.instance.getInfo(FountController.instance.minute) + FountController.instance.getInfo(FountController.instance.zhiqian);
        }
        else if (time / 3600 > 0 && time / (24 * 3600) == 0)
        {
            return time / 3600 + FountController.instance.getInfo(FountController.instance.ChongZhiGiftPanel_xiaoshi) + FountController.instance.getInfo(FountController.instance.zhiqian);
        }
        else if (time / (24 * 3600) > 0)
        {
            return time / (24 * 3600) + FountController.instance.getInfo(FountController.instance.tian) + FountController.instance.getInfo(FountController.instance.zhiqian);
        }
        // Reached for zero or negative times, which fit no branch above.
        return FountController.instance.getInfo(FountController.instance.ganggang);
       
    }
}
