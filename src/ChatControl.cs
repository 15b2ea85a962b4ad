/*
 * Shows a chat window backed by a static cache of at most 30 messages. Server handlers fill the
 * cache through ChatInit and chatFrush. The cache is mirrored into 30 pre-built rows named
 * ChatItem_0 to ChatItem_29, with the newest message in the last row. Adding a message shifts
 * every row up one slot and rewrites the last, so rows stay in arrival order. The static dataLock
 * flag is cleared by both handlers and set again by checkTheMount after trimming, and the window
 * only redraws while it is set. Sending masks sensitive words, checks length and emptiness, and
 * posts the text as a PureMVC notification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ChatControl : GUIControl  {
    

    /// <summary>
    /// 最大聊天数量
    /// </summary>
    private const int maxMount = 30;

    /// <summary>
    /// 道具 ID
    /// </summary>
    private const int daoJuID = 11000022;

    /// <summary>
    /// 输入字样
    /// </summary>
    public UILabel inputLabel;
    /// <summary>
    /// 输入框
    /// </summary>
    public UIInput input;

    /// <summary>
    /// 道具 数目
    /// </summary>
    public UILabel DaoJuMount;
    /// <summary>
    /// 滚动轴
    /// </summary>
    public UIScrollBar scrollbar;

    /// <summary>
    /// listview 列表
    /// </summary>
    List<GameObject> listView = new List<GameObject>();

    #region 脚本只实例化一次

    public static ChatControl instance = null; 
    /// <summary>
    /// Only the first instance claims the static slot here; InitData claims it again if the slot
    /// has been cleared.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// 初始话是否已经获取过数据？
    /// </summary>
    static bool HadInit = false;

    /// <summary>
    /// 是否已经注册
    /// </summary>
    static bool HadRegister = false;
    #endregion

    /// <summary>
    /// 缓存聊天数据
    /// </summary>
    static LinkedList<chater> chatList = new LinkedList<chater>();

    /// <summary>
    /// Holds unsent input across window openings. Close stores the typed input, FaYan stores the
    /// last sent text, and InitData writes it back from the second opening onward.
    /// </summary>
    static string TempText = string.Empty;

    /// <summary>
    /// Makes the very first opening skip restoring TempText, since nothing has been stored yet.
    /// </summary>
    static bool thisISFirstTime = true;

    protected override void InitData()
    {
        if (instance == null)
        {
            instance = this;
        }
        Transform uiGrid = transform.Find("DraggablePanel/UIGrid");


        // Rows are collected from the grid on every initialisation and start hidden. The shifts in
        // AddChater copy each row's active state from the row below, so slots that were never
        // filled stay hidden.
        listView.Clear();
        for (int i = 0; i < maxMount; i++)
        {
            listView.Add(uiGrid.Find("ChatItem_" + i).gameObject);
            listView[i].SetActive(false);
        }
        Debug_our.LogError("现在listview 的数量是" + listView.Count);
        input.selected = true;
        if (thisISFirstTime)
        {
            thisISFirstTime = false;
        }
        else
        {
            inputLabel.text = TempText;
        }
        // The first opening asks the network side for history, which arrives through ChatInit.
        // Later openings replay the static cache directly.
        if (!HadInit)
        { 
         
            Debug_our.LogError("开始初始化聊天窗口");
            PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("CHAT_INIT", null);
            HadInit = true;
        }
        else
        {
            show(true);
        }

    }
    /// <summary>
    /// Set while the cache is settled. ChatInit and chatFrush clear it, and checkTheMount sets it
    /// again after trimming. chatFrush leaves a message uncached when it finds the flag already
    /// clear.
    /// </summary>
    static bool dataLock = true;


    private void show(bool init = false,chater _chater = null)
    {
        // The window is refreshed only when an instance exists and its object is active. Otherwise
        // the cache is still kept and is replayed on the next opening.
        if (instance != null && instance.gameObject.activeSelf)
        { 
            //设置道具的数目
            game.model.vo.HeroPlayer.SchoolInfoVO schoolInfo = KindUtil.GetHeroInfo();

            int daojuMount = 0;
            if (schoolInfo.goodsList != null)
            {
                // Takes the num of a matching entry. With several matches the last one enumerated
                // wins; with none the label shows 0.
                foreach (KeyValuePair<int, game.model.vo.goods.GoodsVO> item in schoolInfo.goodsList)
                {
                    if (item.Value.id == daoJuID)
                    {
                        daojuMount = item.Value.num;
                    }
                }
            }
            if (DaoJuMount != null)
            {
                DaoJuMount.text = daojuMount.ToString();
            }
            Transform uiGrid = transform.Find("DraggablePanel/UIGrid");
            UIDraggablePanel _UIDraggablePanel = transform.Find("DraggablePanel").GetComponent<UIDraggablePanel>();
            List<chater> _chaterlist = chatList.ToList();
            int mount = _chaterlist.Count;
            // Replays the cache through the shifting add. With 12 cached messages, the last 12
            // rows end up holding them in order and the first 18 keep their hidden state.
            if (init)
            {
                Debug_our.LogError("开始初始化聊天窗口>>>" + _chaterlist.Count);
                for (int i = 0; i < mount; i++)
                {
                    AddChater(_chaterlist[i], true);
                }
                uiGrid.GetComponent<UIGrid>().Reposition();
                // Seven entries is the count beyond which the list needs scrolling; only then is
                // the view pinned to the bottom.
                if (_chaterlist.Count > 7)
                {
                    _UIDraggablePanel.verticalScrollBar.scrollValue = 1;
                }
                // The drag amount is set again 0.1 seconds later, after the grid has repositioned,
                // so the view stays at the bottom.
                DelayManager.instance.delayToFunction(0.1f, () =>
                {
                    if (_chaterlist.Count > 7)
                    {
                        _UIDraggablePanel.SetDragAmount(0, 1, false);
                    }
                });
            }
            else
            {
                /* 独立弄 一个出来 */
                if (_chater != null)
                {
                    Debug_our.LogError("单独增加一个玩家");
                    AddChater(_chater);
                }

            }
        }
    }


    /// <summary>
    /// Coroutine that waits waitTime seconds and then adds a single message through the non-replay
    /// path.
    /// </summary>
    private IEnumerator delayAddChater(float waitTime, chater chater)
    {
        yield return new WaitForSeconds(waitTime);
        AddChater(chater);
    }

    /// <summary>
    /// 增加一个chater 
    /// </summary>
    private void AddChater(chater _chater, bool init = false)
    {
        // In replay mode the scroll position is left alone, because show sets it once all rows are
        // written.
        if (init)
        {
            for (int i = 0; i < listView.Count - 1; i++)
            {
                Transform temp = listView[i].transform;
                Transform temp2 = listView[i + 1].transform;
                temp.Find("LabelName").GetComponent<UILabel>().text = temp2.Find("LabelName").GetComponent<UILabel>().text;
                temp.Find("LabelText").GetComponent<UILabel>().text = string.Empty;
                temp.Find("vipLv").GetComponent<UILabel>().text = temp2.Find("vipLv").GetComponent<UILabel>().text;
                temp.gameObject.SetActive(temp2.gameObject.activeSelf);
            }
            Transform lastTempTransform = listView[listView.Count - 1].transform;
            // The row shows the name followed by the message with NGUI symbols stripped. Messages
            // from the local player are wrapped in an NGUI colour tag.
            lastTempTransform.Find("LabelName").GetComponent<UILabel>().text = _chater.roleName + " : " + (_chater.roleId == KindUtil.GetHeroInfo().id ? "[02d705]" + NGUITools.StripSymbols(_chater.count) + "[-]" : NGUITools.StripSymbols(_chater.count));
            lastTempTransform.Find("LabelText").GetComponent<UILabel>().text = string.Empty;
            lastTempTransform.Find("vipLv").GetComponent<UILabel>().text = _chater.vipLevel.ToString();
            lastTempTransform.gameObject.SetActive(true);
        }
        else
        {
            // && binds tighter than ||, so this branch runs when the bar is within (0.99, 1] or
            // the cache holds seven or fewer messages. For example, 0.995 counts as the bottom,
            // but 0.5 with 20 messages does not.
            if (scrollbar.scrollValue > 0.99 && scrollbar.scrollValue <= 1f || chatList.Count <= 7)
            {
                Debug_our.LogError("我要增加chater我现在的位置是最下面");

                for (int i = 0; i < listView.Count - 1; i++)
                {
                    Transform temp = listView[i].transform;
                    Transform temp2 = listView[i + 1].transform;
                    temp.gameObject.SetActive(temp2.gameObject.activeSelf);
                    temp.Find("LabelName").GetComponent<UILabel>().text = temp2.Find("LabelName").GetComponent<UILabel>().text;
                    temp.Find("LabelText").GetComponent<UILabel>().text = string.Empty;
                    temp.Find("vipLv").GetComponent<UILabel>().text = temp2.Find("vipLv").GetComponent<UILabel>().text;

                }
                Transform lastTempTransform = listView[listView.Count - 1].transform;
                Debug_our.LogError("addchater3");
                lastTempTransform.Find("LabelName").GetComponent<UILabel>().text = _chater.roleName + " : " + (_chater.roleId == KindUtil.GetHeroInfo().id ? "[02d705]" + NGUITools.StripSymbols(_chater.count) + "[-]" : NGUITools.StripSymbols(_chater.count));
                lastTempTransform.Find("LabelText").GetComponent<UILabel>().text = string.Empty;
                lastTempTransform.Find("vipLv").GetComponent<UILabel>().text = _chater.vipLevel.ToString();
                lastTempTransform.gameObject.SetActive(true);

                Transform uiGrid = transform.Find("DraggablePanel/UIGrid");
                uiGrid.GetComponent<UIGrid>().Reposition();
                // Keeps the view following new messages once the list is long enough to scroll.
                if (chatList.Count > 7)
                {
                    scrollbar.scrollValue = 1;
                }
            }
            else if (scrollbar.scrollValue != 1)//当前没有滚动到最下面 
            {
                // When scrolled up, the rows shift up one slot, the last row is rewritten and the
                // scroll value is put back, so the reader's position does not jump.
                float cachedScrollValue = scrollbar.scrollValue;
                Debug_our.LogError("我要增加的chat不在最下面");

                #region 布局
                for (int i = 0; i < listView.Count - 1; i++)
                {
                    Transform temp = listView[i].transform;
                    Transform temp2 = listView[i + 1].transform;
                    temp.gameObject.SetActive(temp2.gameObject.activeSelf);
                    temp.Find("LabelName").GetComponent<UILabel>().text = temp2.Find("LabelName").GetComponent<UILabel>().text;
                    temp.Find("LabelText").GetComponent<UILabel>().text = string.Empty;
                    temp.Find("vipLv").GetComponent<UILabel>().text = temp2.Find("vipLv").GetComponent<UILabel>().text;
                }
                Transform lastTempTransform = listView[listView.Count - 1].transform;

                lastTempTransform.Find("LabelName").GetComponent<UILabel>().text = _chater.roleName + " : " + (_chater.roleId == KindUtil.GetHeroInfo().id ? "[02d705]" + NGUITools.StripSymbols(_chater.count) + "[-]" : NGUITools.StripSymbols(_chater.count));
                lastTempTransform.Find("LabelText").GetComponent<UILabel>().text = string.Empty;
                lastTempTransform.Find("vipLv").GetComponent<UILabel>().text = _chater.vipLevel.ToString();
                lastTempTransform.gameObject.SetActive(true);
                #endregion

                Transform uiGrid = transform.Find("DraggablePanel/UIGrid");
                uiGrid.GetComponent<UIGrid>().Reposition();
                UIDraggablePanel _UIDraggablePanel = transform.Find("DraggablePanel").GetComponent<UIDraggablePanel>();
                // The saved value goes back on the scroll bar now, and on the panel 0.1 seconds
                // later once the repositioned grid has settled.
                _UIDraggablePanel.verticalScrollBar.scrollValue = cachedScrollValue;
                DelayManager.instance.delayToFunction(0.1f, () =>
                {
                    _UIDraggablePanel.SetDragAmount(0, cachedScrollValue, false);
                });

            }
        }
    }


    public static void ChatInit(List<chater> list)
    {
        Debug_our.LogError("收到服务端初始化的数据" + list.Count);
        if (dataLock)
        {
            dataLock = false;
            // While dataLock is set, the received list replaces the whole cache. A null list
            // leaves the old cache in place.
            if (list != null)
            {
                chatList.Clear();
                for (int i = 0; i < list.Count;i++ )
                {
                    chatList.AddLast(list[i]);
                }
            }
        }
        // Trims the cache to 30 and sets dataLock again, so the check below sees it set and
        // redraws the window from the whole cache.
        checkTheMount();
        if (instance != null && instance.gameObject.activeSelf && dataLock)
        {
            instance.show(true);
        }
	}
    private static void debug()
    {
        List<chater> _chaterlist = chatList.ToList(); 
        Debug_our.LogError("总共有+" +_chaterlist.Count);
        for(int i = 0; i < _chaterlist.Count;i++){
            Debug_our.LogError("chater :index" + i+"count"+_chaterlist[i].count );
        }
    
    }
    public static void chatFrush(chater chat)
    {
        Debug_our.LogError("收到服务端广播过来的数据" + chat.count);
        if (dataLock)
        {
            dataLock = false;
            // Messages are appended at the tail, so the oldest sit at the head, where
            // checkTheMount removes them.
            chatList.AddLast(chat);
            Debug_our.LogError(chatList.Count);
            checkTheMount();
            if (instance != null && instance.gameObject.activeSelf && dataLock)
            {
                instance.show(false,chat);
            }
           
        }
    }

    private static void checkTheMount()
    {
        if (!dataLock)
        {
            lock (chatList)
            {
                // Removes from the head until 30 remain; for example, 33 cached messages lose the
                // 3 oldest.
                if (chatList.Count > maxMount)
                {
                    for (int i = 0, removeCount = chatList.Count - maxMount; i < removeCount; i++)
                    {
                        chatList.RemoveFirst();
                    }
                }
            }
            // The flag is set even when nothing was removed, which ends the window opened by
            // ChatInit or chatFrush.
            dataLock = true;
        }
    
    }




    #region 关掉和发言
    private void FaYan()
    {

        string childStr = string.Empty;
        if (inputLabel != null)
        {
            // The text comes from the input bound to SensitiveScreen, with sensitive words masked
            // by asterisks, rather than from inputLabel.
            childStr = SensitiveScreen.instance.replaceInputStr();

            childStr = NGUITools.StripSymbols(childStr);
            // The limit is checked after masking and symbol stripping; over-long text is rejected
            // with an info message rather than shortened.
            if (childStr.Length > 60)
            {
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.MaxShuLu60Char));//60个字？机翻china
                return;
            }
            else if (string.IsNullOrEmpty(childStr.Trim()))
            {
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.BuDongNiDeYiSi));
                return;
            }

        }
        if (!string.IsNullOrEmpty(childStr.Trim()))
        {
            // The text is remembered and the input cleared before the notification goes out.
            // Surrounding whitespace is removed, so "  hi  " is sent as "hi".
            TempText = childStr.Trim();
            input.text = string.Empty;
            PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("CHAT_SENDLIAOTIAN", childStr.Trim());
        }
    }
    #endregion
    private void Close()
    {
        // Stores whatever is still typed so the next InitData can restore it.
        TempText = input.text;
        base.Close();
    }
    public override void UpdateData(params object[] v)
    {

    }
}
