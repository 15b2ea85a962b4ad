/*
 * Drives the settings window and the sub-panels it switches between: main settings with sound and
 * music toggles, announcements, help, community posts, bug report, character reset and gift code
 * redemption. Awake caches the child panels in transforms, and each Show method turns on only the
 * panels it needs by comparing GameObject names. List panels are rebuilt from config data each
 * time they open: old grid children are destroyed, and slot prefabs are instantiated whose
 * UIButtonMessage sends an index back to a click handler. Server requests go out as PureMVC
 * notifications on the network facade, carrying a Dictionary with callback delegates that later
 * update this UI. When isGongGao or isHelper is set, returning to the main screen runs the
 * matching close action and destroys the window instead.
 */
using UnityEngine;
using game.util;
using System.Collections.Generic;
using PureMVC.Patterns;
using System;

public class SetUpUIControler : GUIControl
{
    /// <summary>
    /// Panel roots found under this transform in Awake; each one is also put in transforms so the
    /// Show methods can switch them together.
    /// </summary>
    private Transform publicBG, setUpMain, activity, helper, communication, bugCallBack,
        resetAccountWarming,
        CDkey;

    public bool isGongGao;                          // 是否是公告
    public bool isHelper;                           // 是否是重玩新手帮助（根据ID）
    public Action GuanBiGongGaoAction;           // 公告的时候，点击关闭执行的方法
    public Action HelperGuanbiAction;            // 帮助的时候，点击关闭执行的方法

    /// <summary>
    /// Holds the panels in a fixed order; the Show methods walk it and switch each panel by its
    /// GameObject name, so the child names must match the strings compared there.
    /// </summary>
    private List<Transform> transforms = new List<Transform>();
    /// <summary>
    /// Set in Awake to the most recently created window; the static showHelper and getSelf read it.
    /// </summary>
    private static SetUpUIControler instance = null;
    /// <summary>
    /// Time in whole seconds of the last bug-report attempt, shared through the static field; it is
    /// updated on every attempt, whether sent or refused.
    /// </summary>
    static long preTime = 0;

    /// <summary>
    /// Written by ShowResetAccountWarming and compared by ResetAccount, so the code on screen is
    /// the only one that passes.
    /// </summary>
    private string YanBelvilixMa = string.Empty;                  // 重置角色的验证码

    void Awake()
    {
        // Each Awake overwrites the static instance, so with two windows alive the static helpers
        // address the newer one.
        instance = this;

        source = (new string[]{
            "0","1","2","3","4","5","6","7","8","9","0","a","b","c","d","e","f","g","h","i","j","k","l","m","n","o","p","q","r","s","t"
            ,"u","v","w","x","y","z",});

        transforms.Clear();
        // Find returns null for a missing child, and later loops dereference every entry, so all
        // eight children must exist in the prefab.
        publicBG = transform.Find("Back");
        transforms.Add(publicBG);
        setUpMain = transform.Find("SetUpMain");
        transforms.Add(setUpMain);
        activity = transform.Find("Activity");
        transforms.Add(activity);
        helper = transform.Find("Helper");
        transforms.Add(helper);
        communication = transform.Find("Communication");
        transforms.Add(communication);
        bugCallBack = transform.Find("BugCallBack");
        transforms.Add(bugCallBack);
        resetAccountWarming = transform.Find("resetAccountWarming");
        transforms.Add(resetAccountWarming);
        CDkey = transform.Find("CDKey");
        transforms.Add(CDkey);

        // Both mode flags start false; callers such as showHelper set them after creation, which
        // turns the next return to main into a close-and-destroy.
        isGongGao = false;
        isHelper = false;
    }

    protected override void InitData()
    {
        // Opening the window lands on the main settings panel.
        showSetUpMain();
    }

    /// <summary>
    /// 设置界面主界面
    /// </summary>
    private void showSetUpMain()
    {
        // In announcement mode there is no main screen to return to: the close action runs first,
        // then the whole window is destroyed immediately, so nothing after this may use the
        // component.
        if (isGongGao == true)        // 如果是公告的时候，
        {
            
            if (GuanBiGongGaoAction != null)
            {
                GuanBiGongGaoAction();             // 执行关闭公告之后的方法
            }
            DestroyImmediate(this.gameObject);      // 自我销毁
            return;
        }

        if (isHelper == true)       // 如果是帮助，关闭后的回调方法
        {
            if (HelperGuanbiAction != null)
            {
                HelperGuanbiAction();
            }
            DestroyImmediate(this.gameObject);      // 自我销毁
            return;
        }

        // Back/Panel is re-enabled here because ShowCommuniction turns it off.
        publicBG.Find("Panel").gameObject.SetActive(true);
        foreach (Transform t in transforms)
        {
            if (t.gameObject.name == "SetUpMain" || t.gameObject.name == "Back")
            {
                t.gameObject.SetActive(true);
            }
            else
            {
                t.gameObject.SetActive(false);
            }
        }

        // The checkboxes show the enabled state, the inverse of the stored shut-down flags; e.g.
        // isYinXiaoShutdown true leaves button1 unchecked, and checking it stores
        // MarkYinXiaoShutDown(false).
        bool yinxiaoShutdown = DataManager.isYinXiaoShutdown();
        bool yinyueShutdown = DataManager.isYinYueShutdown();

        setUpMain.Find("button1/checkBox").GetComponent<UICheckbox>().isChecked = !yinxiaoShutdown;
        // The handler is assigned with =, so each return to the main screen replaces the previous
        // handler instead of adding another.
        setUpMain.Find("button1/checkBox").GetComponent<UICheckbox>().onStateChange = delegate(bool State)
            {
                DataManager.MarkYinXiaoShutDown(!State);
            };

        // button0 follows the same inverse rule and also stops or restarts music through
        // MusicManger at once, so the change is heard immediately.
        setUpMain.Find("button0/checkBox").GetComponent<UICheckbox>().isChecked = !yinyueShutdown;
        setUpMain.Find("button0/checkBox").GetComponent<UICheckbox>().onStateChange = delegate(bool State)
            {
                DataManager.MarkYinYueShutDown(!State);

                if (State == false)
                {
                    MusicManger.getSelf().StopMusic();
                }
                else
                {
                    MusicManger.getSelf().PlayMusic();
                }
            };

        // userCenter appears only where the platform reports a player center; its button leads to
        // ShowPlayerCenter.
        if (PlatformSelector.HasPlayerCenter())
        {
            setUpMain.transform.Find("userCenter").gameObject.SetActive(true);
        }
        else
        {
            setUpMain.transform.Find("userCenter").gameObject.SetActive(false);
        }

        // When ShutDownCDK is false, button5 is hidden and button7 is moved to button5's local
        // position, so the layout keeps no gap.
        if (ResourceLoader.instance.ShutDownCDK == false)
        {
            setUpMain.transform.Find("button5").gameObject.SetActive(false);
            setUpMain.transform.Find("button7").localPosition = setUpMain.transform.Find("button5").localPosition;
        }
    }

    /// <summary>
    /// Hands off to the platform SDK; this window stays open.
    /// </summary>
    private void ShowPlayerCenter()
    {
        PlatformSelector.PlayerCenterSDK();
    }

    /// <summary>
    /// 展示重置角色
    /// </summary>
    private void ShowResetAccountWarming()
    {
        Debug_our.LogError("进来啦 重置账号");
 
        // Only the warning panel and Back stay visible.
        foreach (Transform t in transforms)
        {
            if (t.gameObject.name == "resetAccountWarming" || t.gameObject.name == "Back")
            {
                t.gameObject.SetActive(true);
            }
            else
            {
                t.gameObject.SetActive(false);
            }
        }

        publicBG.Find("Panel").gameObject.SetActive(true);

        // A fresh code is generated every time the warning opens, so a code shown earlier stops
        // matching.
        YanBelvilixMa = getRandomYanBelvilixMa();

        // The code is wrapped in NGUI color markup [006de4]...[-] so it stands out between the two
        // localized texts; only the plain code is stored for comparison.
        resetAccountWarming.Find("LabelUP").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.shanchujuese) + "[006de4]" + YanBelvilixMa + "[-]" + FountController.instance.getInfo(FountController.instance.querencicaozuo);
        resetAccountWarming.Find("LabelDOWN").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.yuanbaoqingling);
    }


    /// <summary>
    /// 重置角色
    /// </summary>
    private void ResetAccount()
    {
        string input = resetAccountWarming.Find("input").GetComponent<UIInput>().text;
        // The comparison is exact after trimming the input, so case matters: generated codes hold
        // only lowercase letters and digits, and typing "A" for "a" fails.
        if (YanBelvilixMa != input.Trim())
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.yanzhengmacuowu));
            return;
        }

        // Characters with campLv above 7 are refused on the client before any request is sent; a
        // campLv of exactly 7 passes.
        if (KindUtil.GetHeroInfo().campLv > 7)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.dengjixiaoyuba));
            return;
        }

        // The network side receives both callbacks in the Dictionary; only the success path leaves
        // this window, through ShowReturnLogin.
        Dictionary data = new Dictionary();
        data["callbackSuccess"] = new Action(ResetAccountCallbackSuccess);
        data["callbackFailure"] = new Action(ResetAccountCallbackFailure);
        Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("RESET_ACCOUNT", data);
    }

    private void ResetAccountCallbackSuccess()
    {
        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.chongzhichenggongfanhui));
        // After a successful reset the window closes and the platform logout steps run.
        ShowReturnLogin();
    }

    private void ResetAccountCallbackFailure()
    {
        // Failure only shows a message; the warning panel and the current code stay, so the player
        // can type again.
        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.chongzhishibai));
    }

    /// <summary>
    /// 获取随机的六个验证码
    /// </summary>
    private string getRandomYanBelvilixMa()
    {
        // Builds a six-character code from a local copy of the symbol list, so the shared array is
        // never modified.
        string code = string.Empty;

        string[] strs = (new string[]{
            "0","1","2","3","4","5","6","7","8","9","0","a","b","c","d","e","f","g","h","i","j","k","l","m","n","o","p","q","r","s","t"
            ,"u","v","w","x","y","z",});                 // 每次随机的验证码的备选

        System.Random ran = new System.Random();
        int RandKey;
        int len = strs.Length;

        // Each pass picks an index over the whole array, appends that symbol, swaps it into slot
        // len - 1 and decrements len. Example: the array holds 37 entries; with len 37, picking
        // index 5 appends "5", moves the entry at 36 into slot 5 and "5" into slot 36, leaving len
        // at 36.
        for (int i = 0; i < 6; i++)
        {
            RandKey = ran.Next(0, strs.Length);
            string strkey = strs[RandKey];
            code = code + strkey;
            strs[RandKey] = strs[len - 1];
            strs[len - 1] = strkey;
            len--;
        }

        Debug_our.LogError("生成的验证码》》"+code);

        return code;
    }

    /// <summary>
    /// 展示活动公告
    /// </summary>
    public void ShowActivity()
    {
        // Only Activity stays active; Back is hidden too.
        foreach (Transform t in transforms)
        {
            t.gameObject.SetActive(t.gameObject.name == "Activity");
        }

        Transform btn = activity.Find("Back/DragPanel/Grid");
        // Slots are removed with DestroyImmediate, so childCount drops inside the loop; Unity's
        // deferred Destroy would leave the count unchanged and the loop would never end.
        while (btn.childCount > 0)
        {
            DestroyImmediate(btn.GetChild(0).gameObject);
        }

        // Kept in activitys so the click handler can look entries up by index later.
        activitys = ActivityConfigData.getSelf().getThedatas();

        if (activitys != null && activitys.Count != 0)
        {
            for (int i = 0, max = activitys.Count; i < max; i++)
            {
                // Each slot carries its list index in a Dictionary, and UIButtonMessage calls
                // OnActivityButtonClick on this GameObject with it.
                GameObject obj = (GameObject)Instantiate(Resources.Load("UI/setUpUI/ActivitySlot"));
                Transform slot = obj.transform;
                slot.parent = btn;
                slot.localPosition = new Vector3(0, 0, -10);
                slot.localRotation = Quaternion.identity;
                slot.localScale = new Vector3(1f, 1f, 1f);
                slot.Find("Label").GetComponent<UILabel>().text = activitys[i].title;
                slot.Find("new").gameObject.SetActive(activitys[i].isNew);
                slot.GetComponent<UIButtonMessage>().target = base.gameObject;
                slot.GetComponent<UIButtonMessage>().functionName = "OnActivityButtonClick";
                Dictionary dic = new Dictionary();
                dic["index"] = i;
                slot.GetComponent<UIButtonMessage>().data = dic;
            }

            // The first entry is shown by default, and Reposition lays the new slots out in the
            // grid.
            _showActivity(0);
            btn.GetComponent<UIGrid>().Reposition();
        }

        // The login button is offered only in announcement mode.
        activity.Find("ButtonLogin").gameObject.SetActive(isGongGao);
    }

    private void OnActivityButtonClick(Dictionary data)
    {
        // The index was stored as a boxed int, so it is unboxed with an (int) cast.
        int index = (int)data["index"];
        _showActivity(index);
    }

    private void _showActivity(int index)
    {
        // A missing list or an out-of-range index is ignored, leaving the previous text; "##" in
        // config content becomes a line break.
        if (activitys != null && activitys.Count > index)
        {
            activity.Find("Title").GetComponent<UILabel>().text = activitys[index].title;
            activity.Find("TextList").GetComponent<UITextList>().Clear();
            activity.Find("TextList").GetComponent<UITextList>().Add(activitys[index].content.Replace("##", "\n"));
        }
    }

    /// <summary>
    /// 返回主页面
    /// </summary>
    private void GoBackToMain()
    {
        // In announcement or help mode this closes and destroys the window instead of showing the
        // main screen.
        showSetUpMain();
    }

    /// <summary>
    /// 展示御用帮助，默认第一条
    /// </summary>
    private void ShowHelper()
    {
        // Same rebuild pattern as ShowActivity but fed by help config; "new" badges are always
        // hidden, and with no config the grid stays empty and the text unchanged.
        foreach (Transform t in transforms)
        {
            t.gameObject.SetActive(t.gameObject.name == "Helper");
        }

        Transform btn = helper.Find("Back/DragPanel/Grid");
        while (btn.childCount > 0)
        {
            DestroyImmediate(btn.GetChild(0).gameObject);
        }

        xinshouBangZhuConfigs = xinShouBangZhuConfigData.getSelf().getTheDatas();

        if (xinshouBangZhuConfigs == null || xinshouBangZhuConfigs.Count == 0)
        {
            return;
        }

        for (int i = 0, max = xinshouBangZhuConfigs.Count; i < max; i++)
        {
            GameObject obj = (GameObject)Instantiate(Resources.Load("UI/setUpUI/ActivitySlot"));
            Transform slot = obj.transform;
            slot.parent = btn;
            slot.localPosition = new Vector3(0, 0, -10);
            slot.localRotation = Quaternion.identity;
            slot.localScale = new Vector3(1f, 1f, 1f);
            slot.Find("new").gameObject.SetActive(false);
            slot.Find("Label").GetComponent<UILabel>().text = xinshouBangZhuConfigs[i].title;
            slot.GetComponent<UIButtonMessage>().target = base.gameObject;
            slot.GetComponent<UIButtonMessage>().functionName = "OnHelperButtonClick";
            Dictionary dic = new Dictionary();
            dic["index"] = i;
            slot.GetComponent<UIButtonMessage>().data = dic;
        }

        _showHelper(0);
        btn.GetComponent<UIGrid>().Reposition();
    }


    /// <summary>
    /// The id is matched against each entry's index field, not its list position; the matching
    /// entry is listed first and displayed, and the rest follow in config order.
    /// </summary>
    private void ShowHelper(int id)
    {
        foreach (Transform t in transforms)
        {
            t.gameObject.SetActive(t.gameObject.name == "Helper");
        }

        Transform btn = helper.Find("Back/DragPanel/Grid");
        while (btn.childCount > 0)
        {
            DestroyImmediate(btn.GetChild(0).gameObject);
        }

        instance.xinshouBangZhuConfigs = xinShouBangZhuConfigData.getSelf().getTheDatas();

        if (xinshouBangZhuConfigs == null || xinshouBangZhuConfigs.Count == 0)
        {
            return;
        }

        int temp = -1;
        for (int i = 0, max = instance.xinshouBangZhuConfigs.Count; i < max; i++)
        {
            if (id == instance.xinshouBangZhuConfigs[i].index)
            {
                temp = i;
                break;
            }
        }

        // If no entry matches, the grid stays empty and no help text is shown.
        if (temp != -1)
        {
            bool isFirst = false;
            // The loop runs Count + 1 times: pass 0 builds the selected slot, and pass i builds
            // entry i - 1 unless it is the selected one. Example: three entries with the match at
            // position 1 give slots 1, 0, 2, each carrying its original position so a click shows
            // the right content.
            for (int i = 0, max = xinshouBangZhuConfigs.Count + 1; i < max; i++)
            {
                if (!isFirst)
                {
                    GameObject obj = (GameObject)Instantiate(Resources.Load("UI/setUpUI/ActivitySlot"));
                    Transform slot = obj.transform;
                    slot.parent = btn;
                    slot.localPosition = new Vector3(0, 0, -10);
                    slot.localRotation = Quaternion.identity;
                    slot.localScale = new Vector3(1f, 1f, 1f);
                    slot.Find("new").gameObject.SetActive(false);
                    slot.Find("Label").GetComponent<UILabel>().text = xinshouBangZhuConfigs[temp].title;
                    slot.GetComponent<UIButtonMessage>().target = base.gameObject;
                    slot.GetComponent<UIButtonMessage>().functionName = "OnHelperButtonClick";
                    Dictionary dic = new Dictionary();
                    dic["index"] = temp;
                    slot.GetComponent<UIButtonMessage>().data = dic;
                    isFirst = true;
                }
                else
                {
                    if (i - 1 == temp)
                    {
                        continue;
                    }

                    GameObject obj = (GameObject)Instantiate(Resources.Load("UI/setUpUI/ActivitySlot"));
                    Transform slot = obj.transform;
                    slot.parent = btn;
                    slot.localPosition = new Vector3(0, 0, -10);
                    slot.localRotation = Quaternion.identity;
                    slot.localScale = new Vector3(1f, 1f, 1f);
                    slot.Find("new").gameObject.SetActive(false);
                    slot.Find("Label").GetComponent<UILabel>().text = xinshouBangZhuConfigs[i - 1].title;
                    slot.GetComponent<UIButtonMessage>().target = base.gameObject;
                    slot.GetComponent<UIButtonMessage>().functionName = "OnHelperButtonClick";
                    Dictionary dic = new Dictionary();
                    dic["index"] = i - 1;
                    slot.GetComponent<UIButtonMessage>().data = dic;
                }
            }

            _showHelper(temp);
            btn.GetComponent<UIGrid>().Reposition();
        }
    }


    /// <summary>
    /// 其他地方获取调用新手帮助
    /// </summary>
    public static void showHelper(int id , Action callBack,Action GuanBiAction)
    {
        // When no window exists, one is instantiated under GUIManage's root, and the code below
        // expects its Awake to have set instance.
        if (instance == null)
        {
            GameObject original = Instantiate(Resources.Load("UI/SetUpUI")) as GameObject;
            Transform tran = original.transform;
            tran.parent = GUIManage.Instance.transform;
            tran.localPosition = Vector3.zero;
            tran.localRotation = Quaternion.identity;
            tran.localScale = Vector3.one;
        }

        // callBack runs before the panel is filled, letting the caller tidy its own UI first.
        if (callBack != null)
        {
            callBack();        // 先跳转回主界面，关闭当前功能的某些显示
        }

        // Help mode makes the next return to main run GuanBiAction and destroy the window.
        instance.isHelper = true;
        instance.HelperGuanbiAction = GuanBiAction;
        instance.ShowHelper(id);
    }

    private void OnHelperButtonClick(Dictionary data)
    {
        // Same boxed-index unboxing as the activity click handler.
        int index = (int)data["index"];
        _showHelper(index);
    }

    private void _showHelper(int index)
    {
        // The same bounds rule as _showActivity: a bad index leaves the previous help text in
        // place.
        if (xinshouBangZhuConfigs != null && xinshouBangZhuConfigs.Count > index)
        {
            helper.Find("Title").GetComponent<UILabel>().text = xinshouBangZhuConfigs[index].title;
            helper.Find("TextList").GetComponent<UITextList>().Clear();
            helper.Find("TextList").GetComponent<UITextList>().Add(xinshouBangZhuConfigs[index].content.Replace("##", "\n"));
        }
    }

    /// <summary>
    /// 展示BUG上报界面
    /// </summary>
    private void ShowBugCallback()
    {
        // Shows only Back and the report form; the input keeps whatever text it held before.
        foreach (Transform t in transforms)
        {
            if (t.gameObject.name == "Back" || t.gameObject.name == "BugCallBack")
            {
                t.gameObject.SetActive(true);
            }
            else
            {
                t.gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// 发送BUG 信息
    /// </summary>
    private void sendTheBugMessage()
    {
        // Time is truncated to whole seconds, and a report goes out only if more than 3 passed
        // since the previous attempt. Example: attempts at 10.9 s and 14.2 s give 10 and 14, a gap
        // of 4, so it is sent; at 10.9 s and 13.5 s the gap is 3 and it is refused.
        long now = (long)Time.realtimeSinceStartup;
        if (now - preTime > 3)
        {
            string mes = transform.Find("BugCallBack/input").GetComponent<UIInput>().text;

            // The operating system and memory size are prepended to the player's text before
            // sending.
            mes = "   User_Device_Info: "+SystemInfo.operatingSystem+"    User_Memory:  "+SystemInfo.systemMemorySize+"MB   Message:  "+mes;

            Debug.Log(mes);

            Dictionary dic = new Dictionary();
            dic["data"] = mes;
            dic["callBack"] = new Action(this.sendMessageCallback);
            // The loading indicator stays on until sendMessageCallback turns it off.
            Loading.Instance.isLoading(true);
            Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("BUG_MESSAGE", dic);
        }
        else
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.tijiaotaikuai));
        }

        // preTime moves on refused attempts too, so repeated tapping keeps pushing the next
        // allowed time back; because it starts at 0, the first report also needs at least 4
        // seconds since startup.
        preTime = now;
    }


    private void sendMessageCallback()
    {
        Loading.Instance.isLoading(false);
        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.ganxieningdeyijian));
    }

    /// <summary>
    /// 展示礼包初始化
    /// </summary>
    private void ShowGift()
    {
        foreach (Transform t in transforms)
        {
            if (t.gameObject.name == "Back" || t.gameObject.name == "CDKey")
            {
                t.gameObject.SetActive(true);
            }
            else
            {
                t.gameObject.SetActive(false);
            }
        }
        // The gift code input is cleared each time the panel opens.
        CDkey.Find("input").GetComponent<UIInput>().text = string.Empty;
        CDkey.Find("input").GetComponent<UIInput>().defaultText = "：";
    }


    /// <summary>
    /// Read once during the class's static initialisation, so FountController.instance must exist
    /// before this class's statics are first used.
    /// </summary>
    public static string JinBi = FountController.instance.getInfo(FountController.instance.JinBi);
    public static string shouchong = FountController.instance.getInfo(FountController.instance.shouchong);

    private string[] source;

    /// <summary>
    /// 兑换CDkey
    /// </summary>
    private void GoCDKey()
    {
        // Codes are uppercased and trimmed before sending; an empty result sends nothing and shows
        // no message.
        string input = CDkey.Find("input").GetComponent<UIInput>().text.ToUpper().Trim();
        if (string.IsNullOrEmpty(input))
            return;

        int pingtaiid = PlatformSelector.Instance.PlatformID;        // 网游这边的PlatformID进行运营后台的判定
        Dictionary data = new Dictionary();
        data["cdkey"] = input;
        data["pingtaiid"] = pingtaiid;
        Debug_our.LogError("我的平台号》》》"+pingtaiid);
        // The server's reply string reaches cdkeyCallBack, which also hides the loading indicator
        // started here.
        data["callback"] = new Action<string>(cdkeyCallBack);
        Loading.Instance.isLoading(true);
        Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("CDKEY", data);
    }

    private void cdkeyCallBack(string flag)
    {
        Debug_our.LogError("收到服务端的恢复《《《");
        Loading.Instance.isLoading(false);
        // Replies "0" to "4" are status codes with fixed messages; any other string is passed as
        // the second argument to GiftBagControl.AddInfoData, and the gift bag is then shown.
        if (flag == "0")
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.jianchacdkey));
        }
        else if (flag == "1")
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.duihuanchenggong));
        }
        else if (flag == "2")
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.cdkeyshiyongguo));
        }
        else if (flag == "3")
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.duihuanchaoshi));
        }
        else if (flag == "4")
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.chongfuduihuan));
        }
        else
        {
            GiftBagControl.Instance.AddInfoData(FountController.instance.getInfo(FountController.instance.GuanBin), flag, null, null);
            GiftBagControl.Instance.show();
        }
    }

    /// <summary>
    /// 获取到AssetBundle之后，可以加载里面的东西，并实例化对象
    /// </summary>
    /// <param name="abp"></param>
    private void callback(AssetBundleManager.AssetBundlePackage abp)
    {
        Debug_our.LogError("callback assetBundle");
        GameObject obj = Instantiate(abp.ab.mainAsset) as GameObject;
        // The new object has no parent here, so its local position is its world position.
        obj.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// 展示交流分享（独特）
    /// </summary>
    private void  ShowCommuniction()
    {
        foreach (Transform t in transforms)
        {
            if (t.gameObject.name == "Back" || t.gameObject.name == "Communication")
            {
                t.gameObject.SetActive(true);
            }
            else
            {
                t.gameObject.SetActive(false);
            }
        }

        // Unlike the other panels, this one turns off Back/Panel; showSetUpMain and
        // ShowResetAccountWarming turn it back on.
        transform.Find("Back/Panel").gameObject.SetActive(false);

        Transform btn = transform.Find("Communication/Panel/Grid");
        while (btn.childCount > 0)
        {
            DestroyImmediate(btn.GetChild(0).gameObject);
        }

        JiaoLiuFenXiangs = JiaoliuFenXiangConfigData.getSelf().getThedatas();

        // These slots get no click handler; they only display title and content, and sit at z 0
        // rather than the -10 used by list slots.
        for (int i = 0, max = JiaoLiuFenXiangs.Count; i < max; i++)
        {
            GameObject obj = (GameObject)Instantiate(Resources.Load("UI/setUpUI/CommunicationSlot"));
            Transform slot = obj.transform;
            slot.parent = btn;
            slot.localPosition = new Vector3(0, 0, 0);
            slot.localRotation = Quaternion.identity;
            slot.localScale = new Vector3(1f, 1f, 1f);
            slot.Find("content").GetComponent<UILabel>().text = JiaoLiuFenXiangs[i].content;
            slot.Find("title/Label").GetComponent<UILabel>().text = JiaoLiuFenXiangs[i].title;
        }

        btn.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// 返回到登陆界面
    /// </summary>
    private void ShowReturnLogin()
    {
        // Close runs first, then the platform-specific logout steps, and GUIManage.backToMe runs
        // last.
        Close();

        if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.YIJIE ||
            PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC || PlatformSelector.Instance.type == PlatformSelector.platformTypes.YiJieBaidu)    //当前平台是易接
        {
            // For YIJIE, UC and YiJieBaidu this static flag is cleared before leaving.
            LoginAboutControl.JustShowTheLoginUIForYijie = false;
        }

        if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.ANDROID_VIETAM)
        {
            // On ANDROID_VIETAM, LoginOut is called on the current Unity Android activity through
            // AndroidJavaObject.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("LoginOut", new object[] { });	
        }
		else if(PlatformSelector.Instance.type == PlatformSelector.platformTypes.NEW_A_YXF)
		{
			AndroidSDKYXF.Instance.SendRoleInfo(5);
			AndroidSDKYXF.Instance.Logout();
		}

        GUIManage.Instance.backToMe();
    }

    protected override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Nothing is applied here; data pushed to this window is ignored.
    /// </summary>
    public override void UpdateData(params object[] v)
    {

    }

    /// <summary>
    /// 单例，返回给活动公告调用
    /// </summary>
    public SetUpUIControler getSelf()
    {
        // Returns the static instance, which is null when no window has run Awake.
        if (instance != null)
        {
            return instance;
        }
        return null;
    }

    /// <summary>
    /// Filled by the Show methods and read by the click handlers by index; each keeps the last
    /// loaded list until the next rebuild.
    /// </summary>
    private List<ActivityConfig> activitys;
    private List<xinshouBangZhuConfig> xinshouBangZhuConfigs;
    private List<JiaoliuFenXiangConfig> JiaoLiuFenXiangs;

    private static UICheckbox.OnStateChange sl;
    private static UICheckbox.OnStateChange sm;
}
