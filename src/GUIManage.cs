/*
 * Builds and runs the scene's layered UI. InitPanel creates the hidden overlays under this object
 * and the corner button panels under sibling anchor nodes, wires their button targets, and then
 * records the active state of every transform under the UIRoot. The RequestFirstUI family loads
 * "UI/<name>" from Resources, parents it here, sends it InitData or InitAndData, and appends it to
 * nowShowUI. The Close, Hide, Remove and Show methods treat that list as a stack whose last live
 * entry is the current panel. backToMe closes the server proxy, resets shared flags, restores the
 * recorded active states, destroys anything created after the recording, and returns to layer 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUIManage : MonoBehaviour
{
    /// <summary>
    /// UIRoot transform found by remindMe at the end of InitPanel; it stays null until then, and
    /// backToMe skips the restore walk while it is null.
    /// </summary>
    private Transform rootTransform;
    /// <summary>
    /// Snapshot from every transform under the UIRoot to its activeSelf value at the end of
    /// InitPanel. hanle keeps and restores only transforms found here and destroys all others.
    /// Dictionary.Add throws on a duplicate key, so InitPanel can record one tree only once per
    /// instance.
    /// </summary>
    private Dictionary<Transform, bool> dc = new Dictionary<Transform, bool>();

    /// <summary>
    /// Every RequestFirstUI and RequestFirstUI2 overload calls Main.show(false), and showMainUI and
    /// ClearAllLayer call it too, so all of them throw NullReferenceException while Main is
    /// unassigned.
    /// </summary>
    public MainUICtroler Main;
    
    /// <summary>
    /// Backing field for Instance, assigned in Awake; if several instances wake up, the last one to
    /// run Awake is the one returned.
    /// </summary>
    private static GUIManage guiManage;
    /// <summary>
    /// Panel stack: the last element is the current panel. Entries can be destroyed elsewhere and
    /// then compare equal to null under Unity's operator, so most methods below prune or skip them
    /// before use.
    /// </summary>
    List<GameObject> nowShowUI = new List<GameObject>();
    
    /// <summary>
    /// Holds the panel that ShowLayer opened for index 1 or 0; ClearAllLayer destroys it
    /// immediately.
    /// </summary>
    GameObject currentGameobjectForDenglu;

    GameObject connectionAgainLoading;

    //-------------------
    #region interface
    public static GUIManage Instance
    {
        get
        {
            return guiManage;
        }
    }

    /// <summary>
    /// Awake runs before any Start in the scene, so other scripts can read Instance from their
    /// Start. A read from another Awake depends on execution order and may still see null.
    /// </summary>
    void Awake()
    {
        guiManage = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Preconditions: MainUICtroler.instance exists, this.transform.parent has a child named Map,
    /// and this.transform.parent.parent has children named TopLeft, TopRight, BottomRight,
    /// BottomLeft and Bottom. Transform.Find returns null for a missing name, and the next member
    /// access then throws. remindMe runs last so that the snapshot includes every object created
    /// here.
    /// </summary>
    public void InitPanel()
    {
        #region GetRestInfoViewControl
        // Each overlay is placed at its own local z under this object: -250, -250, -50, -50 and
        // -70 here, then -300 for Loading, -250 for Tips, -275 for systeminfo and -400 for the
        // guide.
        GameObject getRestyViewControl = CreateGameObject("getGoodsShow", -250);
        getRestyViewControl.layer = 8;
        getRestyViewControl.AddComponent<GetGoodsShowInfoControl>();
        //======================
        BoxCollider boxcollider = getRestyViewControl.AddComponent<BoxCollider>();
        // The collider is 960 by 640 with zero depth and is centred at z -5 relative to its
        // overlay, so it covers the overlay's whole area.
        boxcollider.center = new Vector3(0, 0, -5);
        boxcollider.size = new Vector3(960, 640, 0);
        //=====================
        GameObject loadingBack = (GameObject)GameObject.Instantiate(Resources.Load("UI/element/LockBack"));
        loadingBack.transform.parent = getRestyViewControl.transform;
        // The LockBack child sits at local z 25, which is 30 units along z from the collider
        // centre at -5.
        loadingBack.transform.localPosition = new Vector3(0, 0, 25);
        loadingBack.transform.localScale = Vector3.one;
        // The overlay is created inactive, so the snapshot records it as inactive and backToMe
        // deactivates it again.
        getRestyViewControl.SetActive(false);
        #endregion

        #region GetGoodstipsControl
        GameObject getRestyTips = CreateGameObject("GoodsTips", -250);
        getRestyTips.layer = 8;
        getRestyTips.AddComponent<GetGoodsTips>();
        //======================
        BoxCollider tipsCollider =  getRestyTips.AddComponent<BoxCollider>();
        tipsCollider.center = new Vector3(0, 0, -5);
        tipsCollider.size = new Vector3(960, 640, 0);
        //=====================
        GameObject tipsLoadingBack = (GameObject)GameObject.Instantiate(Resources.Load("UI/element/LockBack"));
        tipsLoadingBack.transform.parent = getRestyTips.transform;
        tipsLoadingBack.transform.localPosition = new Vector3(0, 0, 25);
        tipsLoadingBack.transform.localScale = Vector3.one;
        getRestyTips.SetActive(false);
        #endregion

        #region LevelUpShow
        // Same build as the two overlays above (layer, full-area collider, LockBack child,
        // inactive) but at z -50.
        GameObject levelUpShow = CreateGameObject("LevelUpShow", -50);
        levelUpShow.layer = 8;
        levelUpShow.AddComponent<DuiWuShengJi>();
        //======================
        BoxCollider levelUpCollider =  levelUpShow.AddComponent<BoxCollider>();
        levelUpCollider.center = new Vector3(0, 0, -5);
        levelUpCollider.size = new Vector3(960, 640, 0);
        //=====================
        GameObject levelUpLoadingBack =  (GameObject)GameObject.Instantiate(Resources.Load("UI/element/LockBack"));
        levelUpLoadingBack.transform.parent = levelUpShow.transform;
        levelUpLoadingBack.transform.localPosition = new Vector3(0, 0, 25);
        levelUpLoadingBack.transform.localScale = Vector3.one;
        levelUpShow.SetActive(false);
        #endregion
        //tanchukuang
        GameObject tanchukuang = CreateGameObject("TanChuKuang", -50);
        tanchukuang.AddComponent<TanChuKuangControl>();
        //======================
        BoxCollider tanchukuangCollider = tanchukuang.AddComponent<BoxCollider>();
        tanchukuangCollider.center = new Vector3(0, 0, -5);
        tanchukuangCollider.size = new Vector3(960, 640, 0);
        tanchukuang.SetActive(false);
        //======================
        GameObject giftBag = CreateGameObject("GiftBag", -70);
        giftBag.AddComponent<GiftBagControl>();
        giftBag.SetActive(false);
        //======================
        GameObject loading = (GameObject)GameObject.Instantiate(Resources.Load("UI/Loading"));
        loading.transform.parent = this.transform;
        loading.transform.localPosition = new Vector3(0, 0, -300);
        loading.transform.localScale = Vector3.one;
        loading.SetActive(false);

        //======================
        GameObject tips = (GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/Tips"));
        Transform tipsTf = tips.transform;
        tipsTf.parent = this.transform;
        tipsTf.localScale = Vector3.one;
        tipsTf.localPosition = new Vector3(0, 0, -250);
        tipsTf.localRotation = Quaternion.identity;
        tips.SetActive(false);

        // The instance is never reparented, so it stays at the scene root, outside the UIRoot, and
        // neither the snapshot nor hanle ever visits it.
        GameObject connectionAgainLoading = (GameObject)GameObject.Instantiate(Resources.Load("UI/Common/Loading"));
        connectionAgainLoading.SetActive(false);

        // Unlike the other prefabs above, systeminfo is left active.
        loading = (GameObject)GameObject.Instantiate(Resources.Load("UI/systeminfo"));
        loading.transform.parent = this.transform;
        loading.transform.localPosition = new Vector3(0, 0, -275);
        loading.transform.localScale = Vector3.one;

        #region 操作提示界面
        // guidQiu and Hint(hand) are looked up before reparenting and handed to the GuideManager
        // below. The hand object is parented to this object's parent rather than to this object.
        GameObject obj_guide_hand = GameObject.Instantiate(Resources.Load("UI/Guide/GuidHand")) as GameObject;
        Transform guide_hand_ts = obj_guide_hand.transform;
        GameObject g_guidQiu = guide_hand_ts.Find("guidQiu").gameObject;
        GameObject g_guidHint = guide_hand_ts.Find("Hint(hand)").gameObject;
        guide_hand_ts.parent = this.transform.parent;
        guide_hand_ts.localPosition = new Vector3(0f, 0f, 0f);
        guide_hand_ts.localScale = Vector3.one;
        guide_hand_ts.localRotation = Quaternion.identity;
        #endregion

        #region new guide
        GameObject obj_guide = GameObject.Instantiate(Resources.Load("UI/Guide/Guide")) as GameObject;
        Transform guide_ts = obj_guide.transform;
        guide_ts.parent = this.transform;
        guide_ts.localPosition = new Vector3(0f, 0f, -400f);
        guide_ts.localScale = Vector3.one;
        guide_ts.localRotation = Quaternion.identity;

        // GetComponent returns null when the Guide prefab lacks a GuideManager, and the
        // assignments below would then throw.
        GuideManager guide_guidemanager = obj_guide.GetComponent<GuideManager>();
        guide_guidemanager.GuidQiu = g_guidQiu;
        guide_guidemanager.GuidHand = g_guidHint;
        // init is called only after GuidQiu and GuidHand are assigned, so it can already use both
        // references.
        guide_guidemanager.init();
        #endregion

        #region 小菊花缓冲界面
        // Parented beside this object, at the origin, and only then initialised through its
        // ConnectAgainTexiaoControler.
        GameObject obj_connectionagain = GameObject.Instantiate(Resources.Load("UI/ConnectionAgainParent/ConnectionAgainParent")) as GameObject;
        Transform obj_tf = obj_connectionagain.transform;
        obj_tf.parent = this.transform.parent;
        obj_tf.localPosition = new Vector3(0f, 0f, 0f);
        obj_tf.localScale = Vector3.one;
        obj_tf.localRotation = Quaternion.identity;

        ConnectAgainTexiaoControler connectionagain_script = obj_tf.GetComponent<ConnectAgainTexiaoControler>();
        connectionagain_script.Init();
        #endregion

        #region 按钮控制层(左上角)
        GameObject topLeftObj = GameObject.Instantiate(Resources.Load("UI/MainUICtroler/TopLeft/Panel")) as GameObject;
        Transform topLeftTf = topLeftObj.transform;

        // Each corner panel is attached to the matching anchor found by name under
        // this.transform.parent.parent, then reset to the local origin, unit scale and identity
        // rotation.
        topLeftTf.parent = this.transform.parent.parent.Find("TopLeft");
        topLeftTf.localPosition = new Vector3(0f, 0f, 0f);
        topLeftTf.localScale = Vector3.one;
        topLeftTf.localRotation = Quaternion.identity;

        // Because the list is cleared first, it holds only what this call adds below, in order:
        // the corner buttons, Mount, the Map node, Kaifulibao and bubaishenhua.
        MainUICtroler.instance.panels.Clear();//将左上角的按钮放入panels队列
        MainUICtroler.instance.panels.Add(topLeftTf.Find("mengpaixinxiUI").gameObject);
        // Buttons routed to RequestFirstUI(GameObject) open the prefab named after the GameObject
        // passed in. If that object is the button, the button's name (here mengpaixinxiUI) must
        // match a prefab under Resources/UI.
        setButtonMessage(topLeftTf.Find("mengpaixinxiUI"), Instance.gameObject, "RequestFirstUI");
        #endregion

        #region 按钮控制(右上角)
        GameObject topRightObj = GameObject.Instantiate(Resources.Load("UI/MainUICtroler/TopRight/Panel")) as GameObject;
        Transform topRightTf = topRightObj.transform;

        topRightTf.parent = this.transform.parent.parent.Find("TopRight");
        topRightTf.localPosition = new Vector3(0f, 0f, 0f);
        topRightTf.localScale = Vector3.one;
        topRightTf.localRotation = Quaternion.identity;
        MainUICtroler.instance.panels.Add(topRightTf.Find("ButtonChongzhi").gameObject);
        setButtonMessage(topRightTf.Find("ButtonChongzhi"), MainUICtroler.instance.gameObject, "showCZ");
        // Only the Shiji container joins panels. Its children are wired one by one: QiyuUI goes to
        // MainUICtroler.ShowQiYu, and the others go to RequestFirstUI.
        MainUICtroler.instance.panels.Add(topRightTf.Find("Shiji").gameObject);
        setButtonMessage(topRightTf.Find("Shiji/diziListUI"), Instance.gameObject, "RequestFirstUI");
        setButtonMessage(topRightTf.Find("Shiji/equipUI"), Instance.gameObject, "RequestFirstUI");
        setButtonMessage(topRightTf.Find("Shiji/Manoeuver"), Instance.gameObject, "RequestFirstUI");
        setButtonMessage(topRightTf.Find("Shiji/QiyuUI"), MainUICtroler.instance.gameObject, "ShowQiYu");
        setButtonMessage(topRightTf.Find("Shiji/wuxueUI"), Instance.gameObject, "RequestFirstUI");
        MainUICtroler.instance.panels.Add(topRightTf.Find("StoreUI").gameObject);
        setButtonMessage(topRightTf.Find("StoreUI"), Instance.gameObject, "RequestFirstUI");
        #endregion

        #region 按钮控制层(右下角)
        GameObject bottomRightObj = GameObject.Instantiate(Resources.Load("UI/MainUICtroler/BottomRight/Panel")) as GameObject;
        Transform bottomRightTf = bottomRightObj.transform;

        bottomRightTf.parent = this.transform.parent.parent.Find("BottomRight");
        bottomRightTf.localPosition = new Vector3(0f, 0f, 0f);
        bottomRightTf.localScale = Vector3.one;
        bottomRightTf.localRotation = Quaternion.identity;
        // Only Button_X joins panels. The buttons nested under Button_X/Panel are wired
        // individually, some to MainUICtroler methods and some to RequestFirstUI.
        MainUICtroler.instance.panels.Add(bottomRightTf.Find("Button_X").gameObject);
        //==
        setButtonMessage(bottomRightTf.Find("Button_X/Panel/Buttonset"), MainUICtroler.instance.gameObject, "ShowSetUpUI");
        setButtonMessage(bottomRightTf.Find("Button_X/Panel/lujianUI"), MainUICtroler.instance.gameObject, "Showjingji");
        setButtonMessage(bottomRightTf.Find("Button_X/Panel/lveduoUI"), MainUICtroler.instance.gameObject, "ShowLveDuo");
        setButtonMessage(bottomRightTf.Find("Button_X/Panel/packageUI"), Instance.gameObject, "RequestFirstUI");
        setButtonMessage(bottomRightTf.Find("Button_X/Panel/ZhushouUI"), MainUICtroler.instance.gameObject, "ShowZhuShou");
        setButtonMessage(bottomRightTf.Find("Button_X/Panel/enyuanUI"), Instance.gameObject, "RequestFirstUI");
        setButtonMessage(bottomRightTf.Find("Button_X/Panel/chongwuUI"), MainUICtroler.instance.gameObject, "ShowChongWu");
        setButtonMessage(bottomRightTf.Find("Button_X/Panel/paihangbangUI"), MainUICtroler.instance.gameObject, "ShowPaiHangBang");
        setButtonMessage(bottomRightTf.Find("Button_X/Panel/juntuanUI"), MainUICtroler.instance.gameObject, "ShowJunTuanUI");
        //=============
        #endregion

        #region 按钮控制层(左下角)
        GameObject bottomLeftObj = GameObject.Instantiate(Resources.Load("UI/MainUICtroler/BottomLeft/Panel")) as GameObject;
        Transform bottomLeftTf = bottomLeftObj.transform;

        bottomLeftTf.parent = this.transform.parent.parent.Find("BottomLeft");
        bottomLeftTf.localPosition = new Vector3(0f, 0f, 0f);
        bottomLeftTf.localScale = Vector3.one;
        bottomLeftTf.localRotation = Quaternion.identity;
        MainUICtroler.instance.panels.Add(bottomLeftTf.Find("Buttonchat").gameObject);
        setButtonMessage(bottomLeftTf.Find("Buttonchat"), MainUICtroler.instance.gameObject, "chat");

        MainUICtroler.instance.panels.Add(bottomLeftTf.Find("Buttonluntan").gameObject);
        setButtonMessage(bottomLeftTf.Find("Buttonluntan"), MainUICtroler.instance.gameObject, "ShowMuBiao");

        MainUICtroler.instance.panels.Add(bottomLeftTf.Find("Input").gameObject);
        // The chat input joins panels and is also handed to MainUICtroler as InputChat, and its
        // send button calls sendCommand.
        MainUICtroler.instance.InputChat = bottomLeftTf.Find("Input").GetComponent<UIInput>();
        setButtonMessage(bottomLeftTf.Find("Input/ButtonSend"), MainUICtroler.instance.gameObject, "sendCommand");

        List<JiaoliuFenXiangConfig> chatTipsList = JiaoliuFenXiangConfigData.getSelf().getThedatas();
        // Only the first configuration entry is used. When the list is null or empty, the label
        // keeps its prefab text.
        if (chatTipsList != null && chatTipsList.Count > 0)
        {
            // In NGUI markup, [ff0000] switches the colour to red and [-] restores the previous
            // colour, so the title is shown in the normal colour and the content in red.
            bottomLeftTf.Find("Input/Label").GetComponent<UILabel>().text = chatTipsList[0].title + "[ff0000]" + chatTipsList[0].content + "[-]";
        }
        //开服礼包
        setButtonMessage(bottomLeftTf.Find("Kaifulibao"), MainUICtroler.instance.gameObject, "ShowKaiFuLiBao");
        MainUICtroler.instance.VersionLabel = bottomLeftObj.transform.Find("versionLabel").GetComponent<UILabel>();
        // The label is built as "v." + VersionString + "." + currentLevel; for example,
        // VersionString "1.2" and currentLevel 5 give "v.1.2.5".
        MainUICtroler.instance.VersionLabel.text = "v." + VersionControler.Instance.VersionString+"."+VersionControler.Instance.currentLevel;
        MainUICtroler.instance.VersionLabel.gameObject.SetActive(true);
        #endregion

        #region 按钮控制层(下部)
        GameObject bottomObj = GameObject.Instantiate(Resources.Load("UI/MainUICtroler/Bottom/Panel")) as GameObject;
        Transform bottomTf = bottomObj.transform;

        bottomTf.parent = this.transform.parent.parent.Find("Bottom");
        bottomTf.localPosition = new Vector3(0f, 0f, 0f);
        bottomTf.localScale = Vector3.one;
        bottomTf.localRotation = Quaternion.identity;
        MainUICtroler.instance.panels.Add(bottomTf.Find("Mount").gameObject);
        // The Map node is found under this object's parent, not under an anchor.
        MainUICtroler.instance.panels.Add(this.transform.parent.Find("Map").gameObject);
        // Kaifulibao was wired in the bottom-left block above, and it joins panels only here.
        MainUICtroler.instance.panels.Add(bottomLeftTf.Find("Kaifulibao").gameObject); //开服大礼包

        MainUICtroler.instance.panels.Add(topLeftTf.Find("bubaishenhua").gameObject);
        setButtonMessage(topLeftTf.Find("bubaishenhua"), MainUICtroler.instance.gameObject, "ShowQyBuBai");

        #endregion

        #region 增加回到登录界面提示
        // This must stay the last step, because the snapshot taken here decides what backToMe
        // keeps and what it destroys.
        remindMe();
        #endregion
    }


    /// <summary>
    /// Silently does nothing when the transform has no UIButtonMessage. A null transform, from a
    /// failed Find, throws instead.
    /// </summary>
    private void setButtonMessage(Transform tf, GameObject target, string FunctionName)
    {
        UIButtonMessage obj = tf.GetComponent<UIButtonMessage>();
        if (obj != null)
        {
            obj.target = target;
            obj.functionName = FunctionName;
        }
    }

    void remindMe()
    {
        // FindInParents checks this object and its ancestors. If no UIRoot is found, root is null
        // and the next line throws.
        UIRoot root = NGUITools.FindInParents<UIRoot>(this.gameObject);
        rootTransform = root.transform;
        FindtheTransforms(rootTransform);
    }

    public void backToLogin()
    {
        // Delays the return by half a second through a coroutine. Unity stops that coroutine if
        // this object is deactivated or destroyed before it fires.
        StartCoroutine(delayToBack(0.5f));
    }
    //延迟到返回
    IEnumerator delayToBack(float second)
    {
        // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the return never happens.
        yield return new WaitForSeconds(second);
        backToMe();
    }

    public void backToMe()
    {
        // The game-server proxy is looked up through the PureMVC facade and closed only if it is
        // registered.
        PureMVC.Patterns.Facade facade = (PureMVC.Patterns.Facade)game.facade.net.NetFacade.GetInstance();
        game.model.proxy.app.GameConnectServer gameServerProxy = (game.model.proxy.app.GameConnectServer)facade.RetrieveProxy(game.model.proxy.ProxyName.GAMESERVER_PROXY);
        if (gameServerProxy != null)
        {
            gameServerProxy.close(2);
        }

        // These flags are reset before the teardown and before backLogin, so code that reads them
        // on the next entry into the game sees these values.
        ConnectionAgainLoadingFlag.CanIshowConectionTips = false;
        MainUICtroler.instance.shouldCallTheMapInit = true;
        MainUICtroler.instance.isShowBubai = true;
        MainUICtroler.instance.isShowMuBiao = true;
        MainUICtroler.instance.isShowLiBao = true; //开服礼包
        MainUICtroler.instance.GetTuBiaoData = true;

        LoginAboutControl.ServerListAndGongGaoHadShow = false;

        if (MenuComponent.getSelf() != null)
        {
            MenuComponent.getSelf().checkTheBug();
        }

        //-------------连接失败，关闭操作提示界面
        if (GuideManager.Instance != null)
        {
            GuideManager.Instance.closeGuide();
        }
        //-------------destroy all ui
        if (CGCtroler.instance != null)
        {
            if (!CGCtroler.instance.isFinished)
            {
                CGCtroler.instance.Stop();
            }
            // DestroyImmediate removes the object at once, so it is already gone when hanle walks
            // the tree below.
            GameObject.DestroyImmediate(CGCtroler.instance.gameObject);
        }
        // When InitPanel never ran there is no snapshot, and only the flag resets and backLogin
        // take effect.
        if (rootTransform != null)
        {
            hanle(rootTransform);
        }
        //--------------
        backLogin();
    }

    /// <summary>
    /// Recursive restore. A transform found in dc gets its recorded activeSelf back, and its
    /// children are visited. Any other transform is destroyed together with its whole subtree, even
    /// recorded descendants. Example: root with A recorded inactive and B created later gives A
    /// deactivated and B destroyed.
    /// </summary>
    private void hanle(Transform tf)
    {
        if (dc.ContainsKey(tf))
        {
            tf.gameObject.SetActive(dc[tf]);
            if (tf.childCount > 0)
            {
                // imax is read once. Destroy is deferred to the end of the frame, so a child
                // marked for destruction still counts in childCount and the indexes stay valid
                // during the loop.
                for (int i = 0, imax = tf.childCount; i < imax; i++)
                {
                    Transform child = tf.GetChild(i);
                    hanle(child);
                }
            }
        }
        else
        {
            GameObject.Destroy(tf.gameObject);
        }
    }

    private void FindtheTransforms(Transform tf)
    {
        // Pre-order walk that adds each transform before its children. Calling it twice on the
        // same tree throws at the first duplicate key.
        dc.Add(tf, tf.gameObject.activeSelf);
        if (tf.childCount > 0)
        {
            for (int i = 0, imax = tf.childCount; i < imax; i++)
            {
                Transform child = tf.GetChild(i);
                FindtheTransforms(child);
            }
        }
    }

    GameObject CreateGameObject(string goName, float ceng)
    {
        // The object initializer sets the name, then parent, scale and local position, so the
        // position is applied after parenting and is relative to this object. "" + goName turns a
        // null name into an empty one.
        return new GameObject()
        {
            name = "" + goName,
            transform =
            {
                parent = this.transform,
                localScale = Vector3.one,
                localPosition = new Vector3(0, 0, ceng)
            }
        };
    }
    //增加一层UI，隐藏主UI panel
    public void RequestFirstUI(GameObject gameObj)
    {
        // Unlike RequestFirstUI2, which only hides the tracked panels, this destroys all of them
        // before opening the new one.
        ClearNowShowUI();
        string objName = gameObj.name;
        // The prefab path is "UI/" plus the GameObject's name. When nothing loads, Instantiate
        // receives null and throws.
        Transform ts = (GameObject.Instantiate(Resources.Load("UI/" + objName)) as GameObject).transform;
        ts.parent = this.transform;
        ts.localPosition = new Vector3(0, 0, 0);
        ts.localScale = Vector3.one;
        // InitData is sent after positioning, so the receiver sees the final transform.
        // DontRequireReceiver lets prefabs without an InitData method open silently.
        ts.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);
        Main.show(false);
        // Added last, so the new panel becomes the top of the stack that the Close and Hide
        // methods read.
        nowShowUI.Add(ts.gameObject);
    }

    /// <summary>
    /// Same as the overload above but takes the prefab name directly, activates the instance
    /// explicitly, and returns it.
    /// </summary>
    public GameObject RequestFirstUI(string uiName)
    {
        ClearNowShowUI();
        Transform ts = (GameObject.Instantiate(Resources.Load("UI/" + uiName)) as GameObject).transform;
        ts.parent = this.transform;
        ts.gameObject.SetActive(true);
        ts.localPosition = new Vector3(0, 0, 0);
        ts.localScale = Vector3.one;
        ts.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);
        Main.show(false);
        nowShowUI.Add(ts.gameObject);
        return ts.gameObject;
    }

    public GameObject RequestFirstUI2(string uiName, game.util.Dictionary data)
    {
        // Hides the earlier panels instead of destroying them, so closing this one can bring them
        // back. i-- after RemoveAt keeps the next entry from being skipped: [A, null, B] removes
        // the null at index 1 and then checks B at index 1.
        for (int i = 0; i < nowShowUI.Count; i++)
        {
            GameObject go = nowShowUI[i];
            if (go == null)
            {
                nowShowUI.RemoveAt(i--);
            }
            else
            {
                if (go.activeSelf)
                {
                    go.SetActive(false);
                }
            }
        }

        Transform ts = (GameObject.Instantiate(Resources.Load("UI/" + uiName)) as GameObject).transform;
        ts.parent = this.transform;
        ts.gameObject.SetActive(true);
        ts.localPosition = new Vector3(0, 0, 0);
        ts.localScale = Vector3.one;
        // InitAndData receives the data dictionary, so the prefab's handler takes the data as its
        // argument.
        ts.SendMessage("InitAndData", data, SendMessageOptions.DontRequireReceiver);
        Main.show(false);
        nowShowUI.Add(ts.gameObject);
        return ts.gameObject;
    }

    public GameObject RequestFirstUI2(string uiName)
    {
        // Same hiding pass as the overload above, followed by a plain InitData.
        for (int i = 0; i < nowShowUI.Count; i++)
        {
            Debug.Log(i);
            GameObject go = nowShowUI[i];
            if (go == null)
            {
                nowShowUI.RemoveAt(i--);
            }
            else
            {
                if (go.activeSelf)
                {
                    go.SetActive(false);
                }
            }
        }

        Transform ts = (GameObject.Instantiate(Resources.Load("UI/" + uiName)) as GameObject).transform;
        ts.parent = this.transform;
        ts.gameObject.SetActive(true);
        ts.localPosition = new Vector3(0, 0, 0);
        ts.localScale = Vector3.one;
        ts.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);
        Main.show(false);
        nowShowUI.Add(ts.gameObject);
        return ts.gameObject;
    }

    public GameObject RequestFirstUI(string uiName, game.util.Dictionary data)
    {
        // Destroys the tracked panels like RequestFirstUI(string) but passes data through
        // InitAndData.
        ClearNowShowUI();
        Transform ts = (GameObject.Instantiate(Resources.Load("UI/" + uiName)) as GameObject).transform;
        ts.parent = this.transform;
        ts.gameObject.SetActive(true);
        ts.localPosition = new Vector3(0, 0, 0);
        ts.localScale = Vector3.one;
        ts.SendMessage("InitAndData", data, SendMessageOptions.DontRequireReceiver);
        Main.show(false);
        nowShowUI.Add(ts.gameObject);
        return ts.gameObject;
    }

    public List<GameObject> GetTheNowShowUI()
    {
        // Returns a new list without destroyed entries, so a caller changing the result does not
        // change nowShowUI.
        List<GameObject> ga = new List<GameObject>();
        for (int i = 0; i < nowShowUI.Count; i++)
        {
            if (nowShowUI[i] != null)
            {
                ga.Add(nowShowUI[i]);
            }
        }
        return ga;
    }

    //清除当前显示
    public void ClearNowShowUI()
    {
        for (int i = 0; i < nowShowUI.Count; i++)
        {
            if (nowShowUI[i] != null)
            {
                Debug_our.LogError("我要销毁的 ui的name》》》》》" + nowShowUI[i].name);
            }
            // Destroy is deferred, so the panels still exist until the end of the frame, while the
            // list is emptied at once below.
            Destroy(nowShowUI[i]);
        }

        nowShowUI.Clear();
    }

    public void removeUIFromList(GameObject gameObj)
    {
        // Only stops tracking the object and does not destroy it. List.Remove drops just the first
        // occurrence.
        if (nowShowUI.Contains(gameObj))
        {
            nowShowUI.Remove(gameObj);
        }
    }

    //关闭请求界面
    public void CloseRequestUI(GameObject gameObj)
    {
        //step 1 参数为空，返回父界面
        if (gameObj == null)
        {
            // A null argument reactivates the top panel without removing anything from the stack.
            if (nowShowUI.Count > 0)
            {
                var r = nowShowUI[nowShowUI.Count - 1];
                r.SetActive(true);
            }
            return;
        }
        //step 2 清理前一个打开的界面
        if (nowShowUI.Contains(gameObj))
        {
            nowShowUI.Remove(gameObj);
        }
        // Prunes destroyed entries so that the emptiness check and the top lookup below see only
        // live panels.
        for (int i = 0; i < nowShowUI.Count; i++)
        {
            if (nowShowUI[i] == null)
            {
                nowShowUI.RemoveAt(i--);
            }
        }
        NGUITools.Destroy(gameObj);
        //step 3  返回主UI或者倒数第二个UI
        if (nowShowUI.Count == 0)
        {
            // With no panel left, the main UI is shown and re-initialised through showMainUI.
            showMainUI();
        }
        else if (nowShowUI.Count > 0 && !BuySuccessTips.fuckme)
        {
            // Normal case: the new top panel, hidden by RequestFirstUI2 or HideRequestUI, is
            // reactivated.
            var r = nowShowUI[nowShowUI.Count - 1];
            if (!r.activeSelf)
            {
                r.SetActive(true);
            }
        }
        else if (nowShowUI.Count > 0 && BuySuccessTips.fuckme)
        {
            // When the static BuySuccessTips flag is set, the main UI is shown even though panels
            // remain tracked, and the flag is reset so this applies to one close only.
            showMainUI();
            BuySuccessTips.fuckme = false;
        }
    }

    //关闭请求界面不打开父界面
    public void CloseRequestUI2(GameObject gameObj)
    {
        //step 1 参数为空，返回父界面
        if (gameObj == null)
        {
            // Unlike CloseRequestUI, a null argument closes the top panel instead of reactivating
            // it. Afterwards the new top is activated without checking activeSelf.
            if (nowShowUI.Count > 0)
            {
                gameObj = nowShowUI[nowShowUI.Count - 1];
            }
            else
            {
                return;
            }
        }
        //step 2 清理前一个打开的界面
        if (nowShowUI.Contains(gameObj))
        {
            nowShowUI.Remove(gameObj);
        }
        for (int i = 0; i < nowShowUI.Count; i++)
        {
            if (nowShowUI[i] == null)
            {
                nowShowUI.RemoveAt(i--);
            }
        }
        NGUITools.Destroy(gameObj);
        //step 3  返回主UI或者倒数第二个UI
        if (nowShowUI.Count == 0)
        {
            showMainUI();
        }
        else if (nowShowUI.Count > 0)
        {
            var r = nowShowUI[nowShowUI.Count - 1];
            r.SetActive(true);
        }
    }

    //隐藏请求界面
    public void HideRequestUI(GameObject gameObj)
    {
        //step 1 参数为空，返回父界面
        if (gameObj == null)
        {
            if (nowShowUI.Count > 0)
            {
                // Hiding keeps the panel in nowShowUI, so ShowRequestUI or a later close can
                // reactivate it.
                gameObj = nowShowUI[nowShowUI.Count - 1];
            }
            else
            {
                return;
            }
        }
        gameObj.SetActive(false);
    }

    /// <summary>
    /// Hides the request UIS.
    /// 根据Name隐藏节点，Name为空时隐藏最后打开的界面
    /// </summary>
    /// <param name="goName">Game object name.</param>
    public void HideRequestUIStr(string goName)
    {
        GameObject gameObj = null;


        // A null or empty name targets the top entry. Otherwise the first live panel with exactly
        // that name is used, and no match does nothing.
        if (goName == null || goName == string.Empty)
        {
            if (nowShowUI.Count > 0)
            {
                gameObj = nowShowUI[nowShowUI.Count - 1];
            }
            else
            {
                return;
            }
        }
        else
        {
            foreach (GameObject go in nowShowUI)
            {
                if (go != null && go.name == goName)
                {
                    gameObj = go;
                    break;
                }
            }
        }

        // A destroyed top entry compares equal to null here, so nothing is hidden in that case.
        if (gameObj != null)
        {
            gameObj.SetActive(false);
        }
    }

    //移除请求界面
    public void RemoveRequestUI(GameObject gameObj)
    {
        //step 1 参数为空，返回父界面
        if (gameObj == null)
        {
            if (nowShowUI.Count > 0)
            {
                // With no argument the top panel is removed, and an empty stack is a no-op.
                gameObj = nowShowUI[nowShowUI.Count - 1];
            }
            else
            {
                return;
            }
        }
        //step 1.1 清理list
        if (nowShowUI.Contains(gameObj))
        {
            nowShowUI.Remove(gameObj);
        }

        // The panel leaves the stack before destruction, but unlike CloseRequestUI no other panel
        // or the main UI is shown afterwards.
        UITools.destroyGameObject(gameObj);
    }

    //显示请求页面
    public void ShowRequestUI(GameObject gameObj)
    {
        if (gameObj == null)
        {
            // With no argument the top panel is shown. With an empty stack the main UI is restored
            // instead.
            if (nowShowUI.Count > 0)
            {
                gameObj = nowShowUI[nowShowUI.Count - 1];
            }
            else
            {
                showMainUI();
                return;
            }
        }
        gameObj.SetActive(true);
    }

    //移除请求界面
    public void RemoveRequestUIStr(string goName)
    {
        GameObject gameObj = null;

        // The empty-string test comes first, so a null name falls through to the same top-entry
        // path as in HideRequestUIStr.
        if (goName == string.Empty || goName == null)
        {
            if (nowShowUI.Count > 0)
            {
                gameObj = nowShowUI[nowShowUI.Count - 1];
            }
            else
            {
                return;
            }
        }
        else
        {
            foreach (GameObject go in nowShowUI)
            {
                if (go != null && go.name == goName)
                {
                    gameObj = go;
                    break;
                }
            }
        }

        if (gameObj != null)
        {
            //step 1.1 清理list
            if (nowShowUI.Contains(gameObj))
            {
                nowShowUI.Remove(gameObj);
            }

            UITools.destroyGameObject(gameObj);
        }
        else
        {
            // A name with no live match does not fail: it removes the top panel instead.
            RemoveRequestUI(null);
        }
    }

    //显示请求页面
    public void ShowRequestUIStr(string goName)
    {
        GameObject gameObj = null;

        if (goName == null || goName == string.Empty)
        {
            if (nowShowUI.Count > 0)
            {
                gameObj = nowShowUI[nowShowUI.Count - 1];
            }
            else
            {
                showMainUI();
                return;
            }
        }
        else
        {
            foreach (GameObject go in nowShowUI)
            {
                if (go != null && go.name == goName)
                {
                    gameObj = go;
                    break;
                }
            }
        }

        if (gameObj != null)
        {
            gameObj.SetActive(true);
        }
        else
        {
            // A name with no live match falls back to ShowRequestUI(null), which shows the top
            // panel or, with an empty stack, the main UI.
            ShowRequestUI(null);
        }
    }

    //当前显示父节点添加子节点
    public Transform NowUIAddChildStr(string path, Vector3 position, string name)
    {
        // Adds a child under this object without tracking it in nowShowUI or hiding Main. An empty
        // name keeps Unity's default "(Clone)" name. A path that does not load returns null.
        if (Resources.Load(path) != null)
        {
            Transform ts = (GameObject.Instantiate(Resources.Load(path)) as GameObject).transform;
            ts.parent = this.transform;
            if (name != string.Empty)
            {
                ts.name = name;
            }
            ts.localPosition = position;
            ts.localScale = Vector3.one;
            ts.gameObject.SetActive(true);
            ts.gameObject.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);

            return ts;
        }
        return null;
    }

    /// <summary>
    ///  打开first class ui
    /// </summary>
    /// <param name="uiName">User interface name. 预设的名字 如：welcome</param>
    /// <param name="parent">Parent. 父节点 传null 即 挂在当前节点下</param>
    /// <param name="position">Position. 在父节点下的坐标</param>
    /// <param name="data">Data. 传给当前页面作为构建页面的数据</param>
    /// <param name="hideMain">If set to <c>true</c> hide main. 是否隐藏主界面</param>
    /// <param name="clearNowShowUI">If set to <c>true</c> clear now show U.清除当前打开的界面集合</param>
    /// <param name="hideNowShowUI">If set to <c>true</c> hide now show U.隐藏当前打开的界面集合</param>
    public Transform RequestFirstUI3(string uiName, Transform parent = null, Vector3 position = default(Vector3), object data = null, bool hideMain = false, bool clearNowShowUI = false, bool hideNowShowUI = false)
    {
        // Checks the prefab before touching any state, so a missing prefab leaves the current
        // panels as they were.
        if (Resources.Load("UI/" + uiName) == null)
        {
            Debug_our.LogError("UI/" + uiName + "  prefab null null");
            return null;
        }

        // The hide pass runs before the clear, so when both flags are set the panels are hidden
        // and then destroyed.
        if (hideNowShowUI)
        {
            foreach (var ts in nowShowUI)
            {
                if (ts != null)
                {
                    ts.SetActive(false);
                }
            }
        }

        if (clearNowShowUI)
        {
            ClearNowShowUI();
        }

        Transform uiTs = (GameObject.Instantiate(Resources.Load("UI/" + uiName)) as GameObject).transform;

        // The new UI is parented here when parent is null; otherwise it goes under the given
        // parent but is still pushed onto nowShowUI.
        if (parent == null)
        {
            uiTs.parent = this.transform;
        }
        else
        {
            uiTs.parent = parent;
        }

        uiTs.gameObject.SetActive(true);
        uiTs.localPosition = position;
        uiTs.localScale = Vector3.one;
        // With data null, InitData is sent; otherwise InitAndData carries the data.
        if (data == null)
        {
            uiTs.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            uiTs.SendMessage("InitAndData", data, SendMessageOptions.DontRequireReceiver);
        }

        // Main stays visible by default, unlike the RequestFirstUI and RequestFirstUI2 overloads,
        // which always hide it.
        if (hideMain)
            Main.show(false);

        nowShowUI.Add(uiTs.gameObject);
        return uiTs;
    }

    //当前显示父节点添加子节点
    public Transform NowUIAddChildStr(string path, Vector3 position, string name, object data)
    {
        // Same as the overload above but sends InitAndData with data, and logs an error when the
        // path does not load.
        if (Resources.Load(path) != null)
        {
            Transform ts = (GameObject.Instantiate(Resources.Load(path)) as GameObject).transform;
            ts.parent = this.transform;
            if (name != string.Empty)
            {
                ts.name = name;
            }
            ts.localPosition = position;
            ts.localScale = Vector3.one;
            ts.gameObject.SetActive(true);
            ts.gameObject.SendMessage("InitAndData", data, SendMessageOptions.DontRequireReceiver);

            return ts;
        }
        else
        {
            Debug_our.LogError("  GameObject Null Null");
        }
        return null;
    }

    public Transform NowUIPanelStr(string path, Vector3 position, string name, Transform parent)
    {
        if (Resources.Load(path) != null)
        {
            Transform ts = (GameObject.Instantiate(Resources.Load(path)) as GameObject).transform;
            // The name is assigned without an empty check, and a null parent leaves the instance
            // at the scene root. The instance is not tracked.
            ts.parent = parent;
            ts.name = name;
            ts.localPosition = position;
            ts.localScale = Vector3.one;
            ts.gameObject.SetActive(true);
            ts.gameObject.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);

            return ts;
        }
        return null;
    }

    public Transform NowUIPanelInsta(GameObject go, Vector3 position, string name, Transform parent)
    {
        // Both the source object and the parent must be non-null; otherwise nothing is created and
        // null is returned.
        if (go != null && parent != null)
        {
            Transform ts = (GameObject.Instantiate(go) as GameObject).transform;
            ts.parent = parent;
            ts.name = name;
            ts.localPosition = position;
            ts.localScale = Vector3.one;
            ts.gameObject.SetActive(true);
            ts.gameObject.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);

            return ts;
        }
        return null;
    }

    public void NowUIPanel(Transform go, Vector3 postion, string name, Transform parent)
    {
        if (go != null)
        {
            // Reparents and renames an existing transform instead of instantiating one, then
            // reactivates it and sends InitData.
            go.parent = parent;
            go.localPosition = postion;
            go.localScale = Vector3.one;
            go.name = name;
            go.gameObject.SetActive(true);
            go.gameObject.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// 回到主UI界面
    /// </summary>
    public void showMainUI()
    {
        // show(true) comes before InitData, so the main UI is visible when it refreshes.
        Main.show(true);
        Main.InitData();
    }

    public void ClearAllLayer()
    {
        // Destroys only the ShowLayer panel and hides Main and the texture background. Entries in
        // nowShowUI are left untouched.
        if (currentGameobjectForDenglu != null)
        {
            GameObject.DestroyImmediate(currentGameobjectForDenglu);
        }
        Main.show(false);
        PublicBGCtroler.instance.HideTheTextureBG();
    }

    ///***
    //销毁回调
    //***/
    private void destroyTheGongGao(game.util.Dictionary data)
    {
        // The dictionary must map "Action" to a System.Action; the as-cast yields null for
        // anything else, and Invoke then throws.
        if (data != null)
        {
            var s = data["Action"] as System.Action;
            s.Invoke();
        }
    }

    public void ShowLayer(int index)
    {
        ///***
        //clear all layer except bg layer
        ///***
        ClearAllLayer();

        ///***
        //must show Game UI
        ///***
        if (index == 2)
        {
            showMainUI();
            return;
        }
        ///***
        //show dengluUI panel
        ///***
        if (index == 1)
        {
            // For index 1 the background depends on the platform type, and one type further
            // chooses between two backgrounds using DataManager.isTheAppStoreHadPass().
            if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.IOS_TALLAREX_COMPLEX_FONT2)
            {
                PublicBGCtroler.instance.ShowTextureBG("UI/PublicBG/CreateGround1");
            }
            else if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.iOS_DallaDex_RenZheLianMeng)
            {
                if (DataManager.isTheAppStoreHadPass())
                {
                    PublicBGCtroler.instance.ShowTextureBG("UI/Logo/loadingBG");
                }
                else
                {
                    PublicBGCtroler.instance.ShowTextureBG("UI/Logo/CreateDi");
                }
            }
            else if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.IOS_TALLAREX_YY)
            {
                PublicBGCtroler.instance.ShowTextureBG("UI/PublicBG/CreateGroundNoLogo");
            }
            else if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.iOS_DallaDex_Portuguese)
            {
                PublicBGCtroler.instance.ShowTextureBG("UI/PublicBG/CreateGroundPortuguese");
            }
            else if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.YIJIE || PlatformSelector.Instance.type == PlatformSelector.platformTypes.Android_NorvoVan)
            {
                PublicBGCtroler.instance.ShowTextureBG("UI/PublicBG/CreateGroundYIJIE");
            }
            else
            {
                PublicBGCtroler.instance.ShowTextureBG("UI/PublicBG/CreateGround");
            }
            // RequestFirstUI(string) also destroys every tracked panel and hides Main. Renaming
            // removes the "(Clone)" suffix so the panel can be found by its plain name.
            currentGameobjectForDenglu = RequestFirstUI("dengluUI");
            currentGameobjectForDenglu.name = "dengluUI";

            return;
        }
        ///***
        //show createUI panel
        ///***
        if (index == 0)
        {
            PublicBGCtroler.instance.ShowTextureBG("UI/PublicBG/CreateDi");
            // createUI opens only while CreatPlayerUI.Instance is null; otherwise only the
            // background changes.
            if (CreatPlayerUI.Instance == null)
            {
                currentGameobjectForDenglu = RequestFirstUI("createUI");
                currentGameobjectForDenglu.name = "createUI";
            }
            return;
        }
    }

    public void backLogin()
    {
        // Order: SDK logout, then clearing, then layer 1. ShowLayer calls ClearAllLayer once more.
        PlatformSelector.LogOutSDK();
        ClearAllLayer();
        ShowLayer(1);
    }

    //显示操作未开放提示（新手引导后开放）
    public void ShowNoFunction(Transform target, string info)
    {
        // Reuses the target's UIButtonMessage or adds one, then replaces its target, function and
        // data, so any earlier click action on that button is dropped.
        UIButtonMessage buttonMessage = target.GetComponent<UIButtonMessage>();
        if (buttonMessage == null)
        {
            buttonMessage = target.gameObject.AddComponent<UIButtonMessage>();
        }
        game.util.Dictionary data = new game.util.Dictionary();
        data["info"] = info;
        buttonMessage.data = data;
        buttonMessage.target = base.gameObject;
        buttonMessage.functionName = "ShowInfo";
    }

    void ShowInfo(game.util.Dictionary d)
    {
        // d["info"] is cast to string, so the message must carry the dictionary that
        // ShowNoFunction built.
        SystemInfoControl.Instance.ShowInfo((string)d["info"]);
    }

    #endregion
}
