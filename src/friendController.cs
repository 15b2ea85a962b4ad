/*
 * Drives a friend screen made of a friend grid, an add-friend panel with search, a delete
 * confirmation and a per-friend message panel. Public methods take server data in a Dictionary,
 * build rows from Resources prefabs, and store each data item on the row's GUIItem.GameProperty.
 * Button handlers wired through UIButtonMessage read that item back from the pressed button's
 * parent, then send a "FRIEND_K" notification through the network facade with an EnYuanType under
 * "type". Shared state across calls is the current grid transforms, the data lists and frdItem,
 * the friend whose messages are open; LiuyanButton and RecvMsgFromFriend do nothing until
 * GetFriendMsgLst has set it. Rows carry an index suffix in their names, and clear-up finds them
 * by those names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.facade;

/// <summary>
/// Every panel is a child of this object found by path, and switching panels means activating one
/// while hiding Tab and FriendPanel.
/// </summary>
public class friendController : GUIControl {

    /// <summary>
    /// Grid holding the friend rows; looked up again on each InitData(Dictionary) call and emptied
    /// there before rebuilding.
    /// </summary>
    private Transform guidFriendlist;
    /// <summary>
    /// Assigned only inside InitData(Dictionary), so Instance returns null until that overload has
    /// run once.
    /// </summary>
    private static friendController inst;
    private int roleid;
    public static friendController Instance{
        get{
            return inst;
        }
    }

    /// <summary>
    /// Left empty; the friend list is built by the InitData overload that takes a Dictionary.
    /// </summary>
    protected override void InitData ()
    {
    }
    public override void UpdateData(params System.Object[] v)
    {

    }

    /// <summary>
    /// Friend data from the latest InitData call; each call replaces the list rather than merging
    /// into it.
    /// </summary>
    private List<FriendsInfoItem> frienditen = new List<FriendsInfoItem>();
    /// <summary>
    /// Expects d["data"] to be a List&lt;FriendsInfoItem&gt;, and any other type throws
    /// InvalidCastException at the cast. Each call rebuilds everything: old rows are removed, one
    /// row is made per item, then the grid gets its sort and the scroll panel is reset.
    /// </summary>
    public void InitData(Dictionary d){
        inst = this;
        frienditen = (List<FriendsInfoItem>)d["data"];
        guidFriendlist = transform.FindChild("FriendPanel/DraggablePanel/UIGrid").transform;//好友列表
        {//好友方位:
            // The direction sprite starts the add-friend flow by asking the server for the add
            // list through oppenfriend.
            UIButtonMessage ub1 = transform.Find("FriendPanel/Sprite (enyuanDriection)").GetComponent<UIButtonMessage>();
            ub1.target = gameObject;
            ub1.functionName = "oppenfriend";
        }//End好友方位
        Debug.LogError(guidFriendlist.childCount + "_________________");

        // Old rows are taken from the front, as destroyGameObject unparents each at once; their
        // names can have a gap where a friend was deleted.
        if(guidFriendlist.childCount > 0){
            
            int count = 0;
            count = guidFriendlist.childCount;
            // count is read once before the loop because every pass detaches a row; with
            // childCount in the condition, 4 rows would stop after i = 2 with only 3 removed.
            for (int i = 0; i < count; i++) {
              UITools.destroyGameObject( guidFriendlist.GetChild(0).gameObject);
              if(guidFriendlist.FindChild("FriendItem_"+i) != null){
                UnityEngine.Object.Destroy(guidFriendlist.FindChild("FriendItem_"+i).gameObject);
                }
            }
        }
        
        Debug.LogError(guidFriendlist.childCount + "_________________" + "frienditen.Count返回："+frienditen.Count + "    ");
        transform.FindChild("Tab/FriendPanel/Jiaobiao").gameObject.SetActive(false);
        for (int i = 0; i < frienditen.Count; i++) {
            Debug_our.LogError("是我，是我。我就是好友，嘻嘻·····" + frienditen[i].name);
            // Each friend gets a fresh instance of the row prefab.
            Transform Item = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Enyuan/FriendItem") as GameObject)).transform;
            Item.parent = guidFriendlist;
            Item.name = "FriendItem_" + i;
            // Every button handler and sortByCustom cast this back to FriendsInfoItem, so it must
            // stay that type.
            Item.GetComponent<GUIItem>().GameProperty = frienditen[i];
            // Setting Transform.parent keeps the world transform, so local position, rotation and
            // scale are reset afterwards to place the row in grid space.
            Item.localPosition = new Vector3(0, 0, -10);
            Item.localRotation = Quaternion.identity;
            Item.localScale = new Vector3(1, 1, 1);
            UITools.SetUILabel(Item.FindChild("info/LabelName"),frienditen[i].name);
            UITools.SetUILabel(Item.FindChild("info/Label2"),frienditen[i].level.ToString());

            // The VIP level is shown one sprite per digit: for 7 only Sprite (36) is set, and for
            // 12 Sprite (36) gets 1 and Sprite (32) gets 2. Only the first two characters are
            // read.
            char[] ch = frienditen[i].vip_level.ToString().ToCharArray();
            if(ch.Length == 1){

                Item.FindChild("Group2/Sprite (36)").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(Convert.ToInt32(ch[0].ToString()));
            }else{
                
                Item.FindChild("Group2/Sprite (36)").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(Convert.ToInt32(ch[0].ToString()));
                Item.FindChild("Group2/Sprite (32)").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(Convert.ToInt32(ch[1].ToString()));
            }
          
            // Unread messages show a count badge on the message button of this row.
            if(frienditen[i].msg_count > 0 ){
                Item.FindChild("ButtonLiuyan/Background_num").gameObject.SetActive(true);
                Transform jiaobiaoNum = Item.FindChild("ButtonLiuyan/Label_num").transform;
                jiaobiaoNum.gameObject.SetActive(true);
                jiaobiaoNum.GetComponent<UILabel>().text = frienditen[i].msg_count.ToString();
                // Any friend with unread messages turns on the tab badge, which is off before the
                // rows are built.
                transform.FindChild("Tab/FriendPanel/Jiaobiao").gameObject.SetActive(true);
                transform.FindChild("Tab/FriendPanel/Jiaobiao/Label_num").gameObject.GetComponent<UILabel>().text = "!";
            
              // Counts above 99 replace the number written just above, so 150 shows as "...".
              if(frienditen[i].msg_count > 99){
                   jiaobiaoNum.GetComponent<UILabel>().text = "...";
                    }
                
            }else{
                
                // Without unread messages both badge parts are hidden, since the prefab may have
                // them on.
                Item.FindChild("ButtonLiuyan/Label_num").gameObject.SetActive(false);
                Item.FindChild("ButtonLiuyan/Background_num").gameObject.SetActive(false);
            }

            // All four handlers find the row through obj.transform.parent, so these buttons must
            // be direct children of the row.
            UIButtonMessage Button1 = Item.FindChild("ButtonQiecuo").GetComponent<UIButtonMessage>();
            Button1.target = gameObject;
            Button1.functionName = "PostFightFriend";

            UIButtonMessage Button2 = Item.FindChild("ButtonLiuyan").GetComponent<UIButtonMessage>();
            Button2.target = gameObject;
            Button2.functionName = "GetFriendMsgLst";
            
            UIButtonMessage Button3 = Item.FindChild("ButtonFind").GetComponent<UIButtonMessage>();
            Button3.target = gameObject;
            Button3.functionName = "FindButton";
            
            UIButtonMessage Button4 = Item.FindChild("ButtonDelete").GetComponent<UIButtonMessage>();
            Button4.target = gameObject;
            Button4.functionName = "DeleteButton";

        }//End 好友显示
        // The custom sort is set before upUIGrid so the reposition there can order rows by it.
        UIGrid ui4 = guidFriendlist.GetComponent<UIGrid>();
        ui4.sortByCustom = new UIGrid.SortByCustom(sortByCustom);
        upUIGrid(transform.Find("FriendPanel/DraggablePanel"), transform.Find("FriendPanel/DraggablePanel/UIGrid"));
    
    }//

    /// <summary>
    /// Null-safe helper: resets the scroll panel, refreshes its scrollbars, then repositions the
    /// grid; it does nothing for a missing transform or component.
    /// </summary>
    void upUIGrid(Transform dragablePanel,Transform grid)
            {
                if(dragablePanel != null && dragablePanel.GetComponent<UIDraggablePanel>() != null)
                {
                    dragablePanel.GetComponent<UIDraggablePanel>().ResetPosition();
                    dragablePanel.GetComponent<UIDraggablePanel>().UpdateScrollbars(true);
                }
                if(grid != null && grid.GetComponent<UIGrid>() != null)
                {
                    grid.GetComponent<UIGrid>().Reposition();
                }
     }//自定义排序
     
    /// <summary>
    /// Returns a new list with rows that have unread messages first and the rest after, each group
    /// ascending by msg_count. Counts 3, 0, 1 give the rows for 1, 3, then 0. The ref list itself
    /// is not reordered.
    /// </summary>
    List<Transform> sortByCustom(ref List<Transform> tranforms)
      {
         List<Transform> one = new List<Transform>();
         List<Transform> two = new List<Transform>();
         List<Transform> three = new List<Transform>();

        for (int i = 0; i < tranforms.Count; i++)
           {
              // Rows with a count of zero or below go to the second group.
              if(((FriendsInfoItem)tranforms[i].GetComponent<GUIItem>().GameProperty).msg_count >0 ){
                 one.Add(tranforms[i]);
              }else{
                 two.Add(tranforms[i]);
              }
           }

        one.Sort(
            delegate (Transform trans1, Transform trans2)
            {
                int msg1 = ((FriendsInfoItem)trans1.GetComponent<GUIItem>().GameProperty).msg_count;
                int msg2 = ((FriendsInfoItem)trans2.GetComponent<GUIItem>().GameProperty).msg_count;
                return msg1.CompareTo(msg2);
            }
        );
        // Every row here has msg_count of zero or less, so this sort orders mostly equal keys, and
        // List.Sort keeps no fixed order for ties.
        two.Sort(
            delegate (Transform trans1, Transform trans2)
            {
                int msg1 = ((FriendsInfoItem)trans1.GetComponent<GUIItem>().GameProperty).msg_count;
                int msg2 = ((FriendsInfoItem)trans2.GetComponent<GUIItem>().GameProperty).msg_count;
                return msg1.CompareTo(msg2);
            }
        );

         // three is filled only from the two groups, so it holds every row once.
         three.AddRange(one);
         three.AddRange(two);
         return three;
       }//End自定义排序 

    /// <summary>
    /// Asks the server to look up the friend on the pressed row; the role id is sent under "fide".
    /// </summary>
    void FindButton(GameObject obj)
    {
        FriendsInfoItem item1 = (FriendsInfoItem)obj.transform.parent.GetComponent<GUIItem>().GameProperty;

        Dictionary data = new Dictionary();
        data["fide"] = item1.roleId;
        data["type"] = EnYuanType.PostScanFriend;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("FRIEND_K",data); 

    }

    /// <summary>
    /// Sends a fight request for the friend on the pressed row, with the role id under "fid".
    /// </summary>
    void PostFightFriend(GameObject obj){//发送切磋
        FriendsInfoItem item1 = (FriendsInfoItem)obj.transform.parent.GetComponent<GUIItem>().GameProperty;
        Dictionary data=new Dictionary();
        data["type"]=EnYuanType.PostFightFriend;
        data["fid"]=item1.roleId;
        Debug.Log("发送_______切磋 ：" + item1.name);
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("FRIEND_K",data);
    }

    /// <summary>
    /// Opens the delete confirmation and rewires its three buttons on every call, so confirm always
    /// refers to the latest pressed row.
    /// </summary>
    void DeleteButton(GameObject obj)//删除好友
    {
        transform.FindChild("DeleFriednTips").gameObject.SetActive(true);
        {//确认
            UIButtonMessage ub1 = transform.FindChild("DeleFriednTips/Buttondele").GetComponent<UIButtonMessage>();
            ub1.target = gameObject;
            ub1.functionName = "quren";
            Dictionary data = new Dictionary();
            // The pressed delete button is carried in the confirm button's data so that quren,
            // which takes a Dictionary, can find the row to remove.
            data["obj"] = obj;
            ub1.data = data;
        }//End确认

        {//取消
            // Cancel and close share the handler that simply hides the panel.
            UIButtonMessage ub1 = transform.FindChild("DeleFriednTips/ButtonSearch").GetComponent<UIButtonMessage>();
            ub1.target = gameObject;
            ub1.functionName = "shanchu";
        }//End取消

        {//关闭
            UIButtonMessage ub1 = transform.FindChild("DeleFriednTips/ButtonClose").GetComponent<UIButtonMessage>();
            ub1.target = gameObject;
            ub1.functionName = "shanchu";
        }//End关闭

    }//end DeleteButton

    /// <summary>
    /// Expects data["obj"] to be the delete button stored by DeleteButton. Sends the delete
    /// request, then removes the row at once without waiting for a server reply.
    /// </summary>
    void quren(Dictionary data){//确认删除好友
        GameObject obj=(GameObject)data["obj"];
        Debug.Log("           obj.name:  " + obj.name);
        FriendsInfoItem item1 = (FriendsInfoItem)obj.transform.parent.GetComponent<GUIItem>().GameProperty;
        Dictionary data1 = new Dictionary();
        data1["fid"] = item1.roleId;
        data1["type"] = EnYuanType.PostDeleteFriendMsg;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("FRIEND_K",data1); 
        // Object.Destroy takes effect at the end of the frame; the other rows keep their names, so
        // the FriendItem_ indices are no longer contiguous.
        UnityEngine.Object.Destroy(obj.transform.parent.gameObject);
        transform.FindChild("DeleFriednTips").gameObject.SetActive(false);
    }//end 确认删除

    /// <summary>
    /// Hides the button's parent, so cancel and close must sit directly under DeleFriednTips.
    /// </summary>
    void shanchu(GameObject obj)//删除提示面板
    {
        obj.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// The add button most recently pressed; kept after Addfriend returns.
    /// </summary>
    public GameObject jiejiaoObj;
    /// <summary>
    /// Sends an add request for the row holding the pressed button, with the role id under
    /// "roleid".
    /// </summary>
    void Addfriend(GameObject  obj){//添加基友     
        jiejiaoObj = obj;
        GUIItem item= obj.transform.parent.GetComponent<GUIItem>();
        FriendsInfoItem friendItem = (FriendsInfoItem)item.GameProperty; 
        Dictionary data = new Dictionary();
        data["roleid"] = friendItem.roleId;
        data["type"] = EnYuanType.PostAddFriendMsg;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("FRIEND_K",data); 
      }//end
    
    /// <summary>
    /// Sends a search for the text in the add panel's input label; the label's text is treated as
    /// the search name.
    /// </summary>
    void ChaXun() {//查询好友
        string InputName = null;
        UILabel uiLabel = transform.FindChild("AddFriednTips/Input/Label").GetComponent<UILabel>();
            // A null label is filled with the prompt text, which the check below then rejects, so
            // a null input shows the hint and sends nothing.
            if(uiLabel.text == null){
                   uiLabel.text = FountController.GetSelf().getInfo(FountController.GetSelf().dianjitianjiahaoyou);    
            }         
            InputName = uiLabel.text;
       
        Debug.Log("  ++++++           inputName:" + InputName );

        // Input still equal to the prompt text counts as empty and shows a hint instead of
        // searching.
        if (InputName == FountController.GetSelf().getInfo(FountController.GetSelf().dianjitianjiahaoyou)) {
        SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().qingshuruhaoyoumingchen));
        return;
        }
        
        Dictionary data = new Dictionary();
         if ( InputName  != null) {
            data["input"] = InputName ;
            data["type"] = EnYuanType.GetFriendSearchResult;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("FRIEND_K",data); 
        }
    }//单点回调·············ok

    /// <summary>
    /// Requests the list used to fill the add-friend panel.
    /// </summary>
    void oppenfriend(){//好友方位
        Dictionary data = new Dictionary();
        data["type"] = EnYuanType.GetFriendsAddLst;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("FRIEND_K",data); 
    }

     /// <summary>
     /// Expects "suc" as bool and, on success, "data" as a FriendsInfoItem and "flag" as int. Uses
     /// guidTips, which is set by Addfriendplan, so that must have run first.
     /// </summary>
     public void Chaxunfanhui(Dictionary data){
            bool suc= (bool)data["suc"];
           if (suc)
            {
               FriendsInfoItem info = (FriendsInfoItem)data["data"];
               Debug.Log("搜索返回info.name:" + info.name + info.level + "                              guid: " + guidTips.childCount);
           
               // Rows are removed by name from enyuanFayanTipsItem0 up to the count; this relies
               // on the names being contiguous from 0.
               if (guidTips.childCount >0){
                   int count = guidTips.childCount;
                    for (int i = 0; i < count; i++) {
                       Transform child = guidTips.transform.FindChild("enyuanFayanTipsItem"+i.ToString());
                       UITools.destroyGameObject(child.gameObject);

                    }
                }
             // Builds one row only when the grid is empty after clear-up; if any child remains,
             // the not-found message shown for a failed search appears instead.
             if (guidTips.childCount == 0){
                    Transform AddFriendItem = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Enyuan/enyuanJiejiaoItem") as GameObject)).transform; 
                    AddFriendItem.parent = guidTips;
                    AddFriendItem.name ="enyuanFayanTipsItem0";

                    AddFriendItem.localPosition = new Vector3(0,0,-10);
                    AddFriendItem.localRotation = Quaternion.identity;
                    AddFriendItem.localScale = new Vector3(1,1,1);
                    AddFriendItem.GetComponent<GUIItem>().GameProperty = info;
                    UITools.SetUILabel(AddFriendItem.FindChild("info/LabelName"),info.name);
                    UITools.SetUILabel(AddFriendItem.FindChild("info/Label2"),info.level.ToString());
                    // flag 1 shows the add button wired to Addfriend, flag 2 shows the label
                    // instead, and any other value hides both.
                    if((int)data["flag"] == 1){
                        AddFriendItem.FindChild("Label").gameObject.SetActive(false);
                        AddFriendItem.FindChild("ButtonJiejiao").gameObject.SetActive(true);
                
                    UIButtonMessage ubi= AddFriendItem.FindChild("ButtonJiejiao").GetComponent<UIButtonMessage>();
                    ubi.target = gameObject;
                    ubi.functionName = "Addfriend";
                    }
                    else if((int)data["flag"] == 2){//邀请过，身邀请过他
                        AddFriendItem.FindChild("Label").gameObject.SetActive(true);
                        AddFriendItem.FindChild("ButtonJiejiao").gameObject.SetActive(false);
                    }else{
                        AddFriendItem.FindChild("Label").gameObject.SetActive(false);
                        AddFriendItem.FindChild("ButtonJiejiao").gameObject.SetActive(false);
                    }
                    }
            else{
             Debug_our.LogError("提示：没有该玩家，请重新输入");
             SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().meiyougaiwanjia));
            }
             }
         else
         SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().meiyougaiwanjia));
    }//end单点回调

    /// <summary>
    /// Suggested players from the latest Addfriendplan call, used by UpdateItem.
    /// </summary>
    List<FriendsInfoItem> fidItem = new List<FriendsInfoItem>();
    /// <summary>
    /// Role id that UpdateItem compares with each suggestion to show the label instead of the add
    /// button.
    /// </summary>
    int yiyaoqing;
    /// <summary>
    /// Grid of the add-friend panel; set in Addfriendplan and shared with Chaxunfanhui and
    /// UpdateItem.
    /// </summary>
    private Transform guidTips;
    /// <summary>
    /// Expects data["data"] as a List&lt;FriendsInfoItem&gt;. Switches to the add panel, wires
    /// search and return, clears old rows by name, refills them through UpdateItem and resets the
    /// scroll panel.
    /// </summary>
    public void Addfriendplan(Dictionary data){//添加好友方案
           transform.Find("AddFriednTips").gameObject.SetActive(true);
           transform.Find("Tab").gameObject.SetActive(false);
           transform.Find("FriendPanel").gameObject.SetActive(false);
           fidItem=(List<FriendsInfoItem>)data["data"];
           guidTips= transform.FindChild("AddFriednTips/DraggablePanel/UIGrid").transform;

           UITools.SetUILabel(transform.Find("AddFriednTips/Label"), FountController.GetSelf().getInfo(FountController.GetSelf().tainjiahaoyou));
           
           {//自动搜索
               UIButtonMessage ub = transform.FindChild("AddFriednTips/ButtonSearch").GetComponent<UIButtonMessage>();
               ub.target = gameObject;
               ub.functionName = "ChaXun";
           }//End 自动搜索

           {//返回按钮
               UIButtonMessage ub = transform.FindChild("AddFriednTips/ButtonReturn").GetComponent<UIButtonMessage>();
               ub.target = gameObject;
               ub.functionName = "fanhuiButton";
           }//End 返回按钮



           // Clears by name from index 0; a missing name would give a null child and throw at
           // child.gameObject.
           if (guidTips.childCount >0)
            {
                int  count = guidTips.childCount;
               for (int i = 0; i < count; i++) {
                   Transform child = guidTips.FindChild("enyuanFayanTipsItem" + i.ToString());
                   UITools.destroyGameObject(child.gameObject);
                }
            }

            // UpdateItem runs only after a full clear, so rows are not doubled.
            if (guidTips.childCount == 0)
            {
                UpdateItem();
            }

           upUIGrid(transform.FindChild("AddFriednTips/DraggablePanel"), transform.FindChild("AddFriednTips/DraggablePanel/UIGrid"));

    }//end添加好友方案

    /// <summary>
    /// Appends one row per fidItem entry without clearing or repositioning; Addfriendplan does both
    /// around this call.
    /// </summary>
    public void UpdateItem(){
        
        for (int i = 0; i < fidItem.Count; i++) {
              Transform AddFriendItem = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Enyuan/enyuanJiejiaoItem") as GameObject)).transform;
              AddFriendItem.parent = guidTips;
              AddFriendItem.name = "enyuanFayanTipsItem"+i;
        
              AddFriendItem.localPosition = new Vector3(0,0,-10);
              AddFriendItem.localRotation = Quaternion.identity;
              AddFriendItem.localScale = new Vector3(1,1,1);
                    AddFriendItem.GetComponent<GUIItem>().GameProperty = fidItem[i];
                    UITools.SetUILabel(AddFriendItem.FindChild("info/LabelName"),fidItem[i].name);
                    UITools.SetUILabel(AddFriendItem.FindChild("info/Label2"),fidItem[i].level.ToString());
                    // A matching role id shows the label and leaves the add button hidden and
                    // unwired.
                    if (fidItem[i].roleId == yiyaoqing){

                        AddFriendItem.FindChild("Label").gameObject.SetActive(true);
                        AddFriendItem.FindChild("ButtonJiejiao").gameObject.SetActive(false);
                        }
                        else
                        {

                            AddFriendItem.FindChild("Label").gameObject.SetActive(false);
                            AddFriendItem.FindChild("ButtonJiejiao").gameObject.SetActive(true);

                    UIButtonMessage ubi= AddFriendItem.FindChild("ButtonJiejiao").GetComponent<UIButtonMessage>();
                    ubi.target = gameObject;
                    ubi.functionName = "Addfriend";

                        }

                }
            }


    /// <summary>
    /// Returns from the add panel by showing Tab and FriendPanel and hiding the button's parent, so
    /// the return button must be a direct child of that panel.
    /// </summary>
    void fanhuiButton(GameObject obj){//返回按钮
           transform.FindChild("Tab").gameObject.SetActive(true);
           transform.FindChild("FriendPanel").gameObject.SetActive(true);
           obj.transform.parent.gameObject.SetActive(false);
          
        }

     /// <summary>
     /// Friend whose messages are open; set by GetFriendMsgLst and read when messages are shown,
     /// sent or received.
     /// </summary>
     FriendsInfoItem frdItem;
    /// <summary>
    /// Grid of the message panel; set by LiuyanButton.
    /// </summary>
    Transform guid;
     /// <summary>
     /// Records the friend before the request, because the reply handled by LiuyanButton carries
     /// only messages and takes the name from frdItem.
     /// </summary>
     void GetFriendMsgLst(GameObject obj){//点击留言按钮
          FriendsInfoItem fd = (FriendsInfoItem)obj.transform.parent.GetComponent<GUIItem>().GameProperty;
          frdItem = fd;
          Dictionary data = new Dictionary();
          data["fid"] = fd.roleId;
          data["type"] = EnYuanType.GetFriendMsgLst;
          Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("FRIEND_K",data);

        }//End GetFriendMsgLst

        /// <summary>
        /// Leaves the message panel and removes its rows by name; names not found are skipped, so
        /// gaps do not throw. Uses guid, so LiuyanButton must have run.
        /// </summary>
        void destoryitem(GameObject obj){//留言返回 面板
            transform.FindChild("Tab").gameObject.SetActive(true);
            transform.FindChild("FriendPanel").gameObject.SetActive(true);
            obj.transform.parent.gameObject.SetActive(false);
            if (guid.childCount >0)
            {
                int count= guid.childCount;
              for (int i = 0; i < count; i++) {
                    if(guid.FindChild("enyuanFayanTipsItem" + i.ToString()) != null){
                  UITools.destroyGameObject(guid.FindChild("enyuanFayanTipsItem" + i.ToString()).gameObject);
                }
            }
            }

        }//End destoryitem

        /// <summary>
        /// Index of the last message row built by LiuyanButton.
        /// </summary>
        int num;
        /// <summary>
        /// Expects data["data"] as a List&lt;FriendsMsgInfo&gt;. Rows are only added here; removal
        /// happens in destoryitem when the panel is left by its return button.
        /// </summary>
        public void LiuyanButton(Dictionary data){//留言回调
             // guid is set even when frdItem is null, so later handlers can still reach the grid.
             guid= transform.Find("enyuanLiuyanTips/DraggablePanel/UIGrid").transform;
             if (frdItem != null)
             {
                transform.FindChild("enyuanLiuyanTips").gameObject.SetActive(true);
                transform.FindChild("Tab").gameObject.SetActive(false);
                transform.FindChild("FriendPanel").gameObject.SetActive(false);

                List<FriendsMsgInfo> msglist = (List<FriendsMsgInfo>)data["data"];
                Debug.Log("             Count:    " + msglist.Count);
                for (int i = 0; i < msglist.Count; i++) {

                    Transform liuYanFriendItem = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Enyuan/enyuanFayanTipsItem") as GameObject)).transform;
                    liuYanFriendItem.parent = guid;
                    liuYanFriendItem.name = "enyuanFayanTipsItem" + i.ToString();
                    liuYanFriendItem.GetComponent<GUIItem>().GameProperty = msglist[i];
                    liuYanFriendItem.localPosition = new Vector3(0,0,-10);
                    liuYanFriendItem.localRotation = Quaternion.identity;
                    liuYanFriendItem.localScale = new Vector3(1,1,1);
                     
                   
                    // Messages sent by the player use the self label text, the rest use the
                    // friend's name; times go through SystemPanel.GetTime.
                    if(msglist[i].bMeSend == true){
                        UITools.SetUILabel(liuYanFriendItem.FindChild("info/LabelName"),FountController.GetSelf().getInfo(FountController.GetSelf().wo));
                        UITools.SetUILabel(liuYanFriendItem.FindChild("info/Label1"),msglist[i].sContents);
                        UITools.SetUILabel(liuYanFriendItem.FindChild("info/Label2"),SystemPanel.Instance.GetTime(msglist[i].lTime));

                        }else{
                        UITools.SetUILabel(liuYanFriendItem.FindChild("info/LabelName"),frdItem.name);
                        UITools.SetUILabel(liuYanFriendItem.FindChild("info/Label1"),msglist[i].sContents);
                        UITools.SetUILabel(liuYanFriendItem.FindChild("info/Label2"),SystemPanel.Instance.GetTime(msglist[i].lTime));
                         }
                    num = i;
                    
                }

                UIGrid ui4 = guid.GetComponent<UIGrid>();
                // Rows are ordered newest first by sortByCustomLiuYan before the reposition.
                ui4.sortByCustom = new UIGrid.SortByCustom(sortByCustomLiuYan);
                upUIGrid(transform.FindChild("enyuanLiuyanTips/DraggablePanel"), transform.FindChild("enyuanLiuyanTips/DraggablePanel/UIGrid"));

                {//返回按娥。。。。

                    UIButtonMessage ub = transform.FindChild("enyuanLiuyanTips/ButtonReturn").GetComponent<UIButtonMessage>();
                    ub.target = gameObject;
                    ub.functionName = "destoryitem";

                }//End返回按钮

                {//发送按扭。。。。。

                    UIButtonMessage ub = transform.FindChild("enyuanLiuyanTips/ButtonFasong").GetComponent<UIButtonMessage>();
                    ub.target = gameObject;
                    ub.functionName = "PostMsgToFriend";

                }//End发送按钮
             }
        }//End 留言回调

        /// <summary>
        /// Returns a copy of the rows sorted by lTime, largest first; rows must hold a
        /// FriendsMsgInfo.
        /// </summary>
        List<Transform> sortByCustomLiuYan(ref List<Transform> tranforms){

            List<Transform> one = new List<Transform>();
            List<Transform> two = new List<Transform>();
            
            for (int i = 0; i < tranforms.Count; i++)
           {
                     one.Add(tranforms[i]);
           }

            one.Sort(
                 delegate (Transform trans1, Transform trans2)
            {
                long msg1 = ((FriendsMsgInfo)trans1.GetComponent<GUIItem>().GameProperty).lTime;
                 long msg2 = ((FriendsMsgInfo)trans2.GetComponent<GUIItem>().GameProperty).lTime;
                // Reversed compare gives descending order: times 100, 300, 0 come out as 300, 100,
                // 0.
                return msg2.CompareTo(msg1);
            }
            );

            two.AddRange(one);
            return two;

        }

        /// <summary>
        /// Reads the message input, rejects the prompt text, adds the player's row locally, then
        /// sends the message.
        /// </summary>
        void PostMsgToFriend(){

            UILabel uiLabel = transform.FindChild("enyuanLiuyanTips/Input/Label").GetComponent<UILabel>();

            string nr = uiLabel.text;

            // The input label's default text counts as empty and shows a hint instead of sending.
            if(nr == "You can type here"){
                SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().shuruxiaoxineirong));
                return;
            }
            Dictionary data = new Dictionary();
            if (nr!=null) {      
                  // Without an open friend the message is still sent, just without "fid".
                  if ( frdItem != null) {
                         data["fid"] = frdItem.roleId;
                     }
                     data["context"] = nr;
                     data["type"] = EnYuanType.PostMsgToFriend;
                    // The local row is added before the send, and MeLiaotian reads only "context"
                    // from the shared Dictionary.
                    MeLiaotian(data);
                      Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("FRIEND_K",data);
             
                }
        }//End 发留言回调

        /// <summary>
        /// Adds a row for a message the player just sent, labelled with the self text and a
        /// zero-minute time.
        /// </summary>
        public void MeLiaotian(Dictionary data){//111me 留言
 
            FriendsMsgInfo friend1 = new FriendsMsgInfo();
            Transform jieJiaoItem = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Enyuan/enyuanFayanTipsItem") as GameObject)).transform;
            jieJiaoItem.parent = guid;
            Debug.Log("     +++++++++++++" + guid.childCount);
            // Named from the count after parenting: with 5 rows the new one is
            // enyuanFayanTipsItem5, keeping names contiguous for destoryitem.
            jieJiaoItem.name = "enyuanFayanTipsItem"+(guid.childCount - 1).ToString();
            jieJiaoItem.localPosition = new Vector3(0,0,-10);
            jieJiaoItem.localRotation = Quaternion.identity;
            jieJiaoItem.localScale = new Vector3(1,1,1);
            UITools.SetUILabel(jieJiaoItem.FindChild("info/LabelName"),FountController.GetSelf().getInfo(FountController.GetSelf().wo));
            UITools.SetUILabel(jieJiaoItem.FindChild("info/Label1"),(string)data["context"]);
            UITools.SetUILabel(jieJiaoItem.FindChild("info/Label2"),0 + FountController.GetSelf().getInfo(FountController.GetSelf().fenzhongqian));
            // lTime 0 places this row after any message with a positive time in
            // sortByCustomLiuYan.
            friend1.lTime = 0;
            jieJiaoItem.GetComponent<GUIItem>().GameProperty = friend1;

                UIGrid ui44 = guid.GetComponent<UIGrid>();
                ui44.sortByCustom = new UIGrid.SortByCustom(sortByCustomLiuYan);
                upUIGrid(transform.FindChild("enyuanLiuyanTips/DraggablePanel"), transform.FindChild("enyuanLiuyanTips/DraggablePanel/UIGrid"));
  

        }//End me 留言回调·············ok

         
        /// <summary>
        /// Adds a row for a pushed message only while a friend's message panel has been opened;
        /// expects "id" int, "is_me" bool, "contents" string and "time" long.
        /// </summary>
        public void RecvMsgFromFriend(Dictionary dic){//收到留言呀~~~
              if(frdItem != null){
                    int id = (int)dic["id"];
                    bool ismsg=(bool)dic["is_me"];
                    string smag=(string)dic["contents"];
                    long time = (long)dic["time"];

                    FriendsMsgInfo friend = new FriendsMsgInfo();
                    Transform liuyan = ((GameObject)GameObject.Instantiate(Resources.Load("UI/Enyuan/enyuanFayanTipsItem") as GameObject)).transform;
                    liuyan.parent = guid;
                    // Named from the child count after parenting, as MeLiaotian does, so the
                    // index-based clear-up in destoryitem finds it.
                    liuyan.name = "enyuanFayanTipsItem"+(guid.childCount - 1).ToString();
                    friend.lTime = time;
                    liuyan.GetComponent<GUIItem>().GameProperty = friend;
                    liuyan.localPosition = new Vector3(0,0,-10);
                    liuyan.localRotation = Quaternion.identity;
                    liuyan.localScale = new Vector3(1,1,1);
                // When "is_me" is true the row gets the friend's name, otherwise the self label
                // text.
                if (ismsg ==true)
                    {
                    UITools.SetUILabel(liuyan.FindChild("info/LabelName"),frdItem.name);
                    UITools.SetUILabel(liuyan.FindChild("info/Label1"),smag);
                    // The time label uses integer division by 60: time 150 shows 2 followed by the
                    // minutes-ago text, while lTime keeps the raw value for sorting.
                    UITools.SetUILabel(liuyan.FindChild("info/Label2"),(time/60) + FountController.GetSelf().getInfo(FountController.GetSelf().fenzhongqian));
                    }else{
                    UITools.SetUILabel(liuyan.FindChild("info/LabelName"),FountController.GetSelf().getInfo(FountController.GetSelf().wo));
                    UITools.SetUILabel(liuyan.FindChild("info/Label1"),smag);
                    UITools.SetUILabel(liuyan.FindChild("info/Label2"),(time/60) + FountController.GetSelf().getInfo(FountController.GetSelf().fenzhongqian));
              
                }

                UIGrid ui4 = guid.GetComponent<UIGrid>();
                ui4.sortByCustom = new UIGrid.SortByCustom(sortByCustomLiuYan);
                upUIGrid(transform.FindChild("enyuanLiuyanTips/DraggablePanel"), transform.FindChild("enyuanLiuyanTips/DraggablePanel/UIGrid"));
                    
            }//收到留言内容间距
        } ////End 留言回调

}//end  friendController
