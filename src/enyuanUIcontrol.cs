/*
 * Switches between the system-message and friend tabs of a panel and routes reply dictionaries to
 * the matching view. Tab marks the chosen tab, hides the previous tab's panel and sends a request
 * for the new tab's data. CallBack takes a reply dictionary, switches on its "type" entry, shows
 * the right panel and hands the dictionary to SystemPanel or friendController. defaultGameObj
 * holds the selected tab, first set in Awake to the SystemPanel tab.
 */
using System.Collections.Generic;
using UnityEngine;
using game.util;
using game.facade;
public class enyuanUIcontrol : GUIControl
{
    private static enyuanUIcontrol instance;
    public static enyuanUIcontrol Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Sets the instance and the starting tab so InitData has a tab to select.
    /// </summary>
    void Awake()
    {
        instance = this;
        defaultGameObj = transform.Find("Tab/SystemPanel").gameObject;
    }

    protected override void InitData()
    {
        Tab(defaultGameObj);
    }

    /// <summary>
    /// d["data"] must name a child of Tab, such as FriendPanel, or the Find returns null and
    /// reading gameObject throws.
    /// </summary>
    protected void InitAndData(game.util.Dictionary d)
    {
        string str = d["data"].ToString();
        defaultGameObj = transform.Find("Tab/" + str).gameObject;
        Tab(defaultGameObj);
    }

    public override void UpdateData(params object[] v)
    {
      
    }


    /// <summary>
    /// 切换Tab
    /// </summary>
    /// <param name="obj"></param>
    private void Tab(GameObject obj)
    {

        // The selected tab is recognised by its "Sprite (3)" child being active, so choosing the
        // tab that is already marked sends no new request.
        if (!obj.transform.Find("Sprite (3)").gameObject.activeSelf)
        {
            if (defaultGameObj != null)
            {
                defaultGameObj.transform.FindChild("Sprite (3)").gameObject.SetActive(false);//隐藏标签
                // The panel is found under this object by the tab's own name, so each tab and its
                // panel must share a name.
                transform.FindChild(defaultGameObj.name).gameObject.SetActive(false);//隐藏面板
            }
            this.defaultGameObj = obj;
            defaultGameObj.transform.FindChild("Sprite (3)").gameObject.SetActive(true);//显示标签
            // SystemPanel asks for GetSystemInfo on the ENYUAN channel and FriendPanel for
            // GetFriendsLst on FRIEND_K; any other tab name shows a message but stays marked as
            // selected.
            switch (obj.name)
            {
                case "SystemPanel":
                    game.util.Dictionary d = new game.util.Dictionary();
                    d["type"] = EnYuanType.GetSystemInfo;
                    PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(FacadeMessage.ENYUAN, d);
                    break;
                case "FriendPanel":
                    game.util.Dictionary d2 = new game.util.Dictionary();
                    d2["type"] = EnYuanType.GetFriendsLst;
                    PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(FacadeMessage.FRIEND_K, d2);
                    break;
                default:
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.GongNengWeiKaiFang));
                    break;
            }
        }
    }

    public void CallBack(game.util.Dictionary d)
    {
        // The "type" entry must hold an EnYuanType value or this cast throws.
        EnYuanType type = (EnYuanType)d["type"];
        // Read from this same object and used by several cases below; those cases throw if the
        // component is absent.
        friendController friendscontroller = transform.GetComponent<friendController>();
        switch (type)
        {
            case EnYuanType.GetSystemInfo:// 领取系统邮件
                // This case hides FriendPanel itself, while GetFriendsLst leaves SystemPanel as
                // Tab left it.
                transform.FindChild("SystemPanel").gameObject.SetActive(true);
                transform.FindChild("FriendPanel").gameObject.SetActive(false);
                transform.FindChild("SystemPanel").gameObject.GetComponent<SystemPanel>().InitData(d);
                break;
            case EnYuanType.GetAward:// 领取奖励
                bool bl = (bool)d["data"];
                // SystemPanel.Instance exists only after a GetSystemInfo reply has been handled, so
                // a gift reply arriving first throws.
                if (bl) SystemPanel.Instance.UpdataData();
                break;
            case EnYuanType.GetFriendsLst:// 领取好友列表
                transform.FindChild("FriendPanel").gameObject.SetActive(true);
                friendscontroller.InitData(d);
                break;
            case EnYuanType.GetFriendsAddLst:// 好友申请邀请
                friendController.Instance.Addfriendplan(d);
                break;
            case EnYuanType.GetFriendSearchResult:// 好友申请的反馈
                friendController.Instance.Chaxunfanhui(d);
                break;
            case EnYuanType.PostAddFriendMsg:// 发送留言
                // Result 1 means the message was sent: the jiejiaoObj button is hidden, its
                // sibling Label shown and a confirmation displayed.
                int jgg = (int)d["result"];
                if (jgg == 1)
                {
                    friendscontroller.jiejiaoObj.gameObject.SetActive(false);
                    friendscontroller.jiejiaoObj.transform.parent.Find("Label").gameObject.SetActive(true);
                    SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().yixianghaoyoufasongxinxi));
                }
                else
                {
                    SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().xiaoxifasongshibai));
                }
                
                break;
            case EnYuanType.AddFriendReturnMsg:// 添加或删除好友
                 jgg = (int)d["result"];
                // The stored button's parent is the row's GroupF; its buttons are hidden and
                // Label4 coloured green for an agree or red for a reject. This needs
                // SystemPanel.Instance set, and nothing changes when no button was pressed.
                if (SystemPanel.Instance.buttonObj != null)
                {
                    Transform GroupF = SystemPanel.Instance.buttonObj.transform.parent.transform;
                    GroupF.FindChild("Label4").gameObject.SetActive(true);
                    GroupF.FindChild("ButtonAgree").gameObject.SetActive(false);
                    GroupF.FindChild("ButtonRepulse").gameObject.SetActive(false);
                    if (SystemPanel.Instance.buttonObj.name == "ButtonAgree")
                    {

                        UITools.SetUILabel4(GroupF.FindChild("Label4"), FountController.GetSelf().getInfo(FountController.GetSelf().yijingtongyi), Color.green);
                    }
                    else if (SystemPanel.Instance.buttonObj.name == "ButtonRepulse")
                    {
                        UITools.SetUILabel4(GroupF.FindChild("Label4"), FountController.GetSelf().getInfo(FountController.GetSelf().yijingjujue), Color.red);
                    }
                }
                break;
            case EnYuanType.PostDeleteFriendMsg:
                jgg = (int)d["result"];
                Debug.Log("___________________删除好友返回：" + jgg);
                // The same deleted-friend text is shown whatever the result value.
                SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().yishanchuhaoyou));
              
                break;
            
            case EnYuanType.EN_YUAN_MSG_GET://获得玩家留言前先发送
               
                break;

            case EnYuanType.EN_YUAN_MSG_SET://往玩家数据库存入一条留言
                  
                break;
            // 添加留言的回应
            case EnYuanType.GetFriendMsgLst:// 添加留言
                 
                friendscontroller.LiuyanButton(d);
                break;
            // 点击发送消息的回复
            case EnYuanType.PostMsgToFriend: // 从数据库拿取留言
                 jgg = (int)d["result"];
                // The message input label is cleared whatever the result value.
                UILabel mainlabel = transform.FindChild("enyuanLiuyanTips/Input/Label").GetComponent<UILabel>();
                mainlabel.text = string.Empty;
                break;
            case EnYuanType.RecvMsgFromFriend:
               
                
               
                // Only this case checks friendController.Instance for null before use.
                if (friendController.Instance != null)
                {
                   

                    friendController.Instance.RecvMsgFromFriend(d);
                }
                break;
            default:
                break;
        }
    }
}
