/*
 * Builds and drives a tabbed panel. Each entry in the supplied data whose key appears in a fixed
 * key-to-panel-name table becomes a clickable slot in a grid, and each slot has a child panel of
 * the same name under this object. InitAndData stores the data, then builds the slots, sorts them
 * by descending weight, picks a slot to open first and scrolls the grid to it. Clicking a slot
 * runs ChangeUI, which applies the level gates, swaps the visible panel and calls updatePane. For
 * most panels updatePane sends a network notification, and the reply comes back through CallBack,
 * which routes it to the matching panel by the runtime type of its "type" value.
 */
using System;
using HeroPlayer = game.model.vo.HeroPlayer;
using UnityEngine;
using game.log;
using game.model.vo;
using game.facade;
using game.util;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Linq;
using game.model;
using System.Collections.Generic;

public class QiYuControl : GUIControl
{
    /// <summary>
    /// Static handle to the most recently initialised instance. It is set in InitData and
    /// InitAndData, and nothing shown clears it.
    /// </summary>
    private static QiYuControl qiYu;
    /// <summary>
    /// Key of the slot last accepted by ChangeUI. It starts empty, and CallBack looks it up in dic.
    /// </summary>
    private string selectKey = string.Empty;
    private string firstTabName = string.Empty;
    /// <summary>
    /// Maps each data key to the name given to its slot, which is also the name of the child panel
    /// that the slot shows. Keys missing from this table get no slot.
    /// </summary>
    private Dictionary<string, string> dic;
    /// <summary>
    /// Slot data keyed by the same keys as dic, passed in through InitAndData. Each QiYuItem's
    /// weight drives both the grid order and the choice of default slot.
    /// </summary>
    private Dictionary<string, QiYuItem> data;

    public QiYuControl()
    {
    }



    /// <summary>
    /// Returns whatever instance last ran InitData or InitAndData. It stays null until one of them
    /// has run.
    /// </summary>
    public static QiYuControl Instance
    {
        get
        {
            return qiYu;
        }
    }

    /// <summary>
    /// Fills dic only once. Dictionary.Add throws on a duplicate key, so the null guard is what
    /// lets InitAndData call this before Unity does without a second call failing.
    /// </summary>
    void Start()
    {
        if (dic == null)
        {
            dic = new Dictionary<string, string>();

            // Each value here must exactly match both a child panel under this transform and a
            // case in updatePane, because ChangeUI finds the panel by the slot name.
            dic.Add("qy_upLevel", "UpgradeAwardUI");
            dic.Add("qy_food", "MeishiUI");
            dic.Add("qy_protect", "BaohuUI");
            dic.Add("qy_signUp", "QiandaoUI");
            dic.Add("qy_bloodWar", "MojiaoUI");
            dic.Add("qy_teacher", "DirectionUI");
            dic.Add("qy_zhaoxian", "ZhaoXianUI");
            dic.Add("qy_chongzhi", "ChongZhiGiftUI");
            dic.Add("qy_dashe", "DasheUI");
            dic.Add("qy_bubai", "BuBaiShenHuaUI");
            dic.Add("qy_choujiang", "ChoujiangUI");
            dic.Add("qy_xiaofei2", "XiaoFeiGiftUI");
        }
    }
    /// <summary>
    /// Expects data to be already set, because upDateList walks data.Keys.
    /// </summary>
    protected override void InitData()
    {
        qiYu = this;

        uPDateTheMoney();

        upDateList();
    }

    /// <summary>
    /// Entry point for opening the panel with data. Start is called by hand when dic is still
    /// empty, since this can run before Unity's own Start, and upDateList needs dic to filter keys.
    /// </summary>
    public void InitAndData(game.util.Dictionary d)
    {
        if (dic == null)
        {
            Start();
        }
        // The "data" entry must be a Dictionary<string, QiYuItem>. Any other type makes this cast
        // throw before the slots are built.
        data = (Dictionary<string, QiYuItem>)d["data"];
        Log.log("data:" + data.Count);
        qiYu = this;
        uPDateTheMoney();
        upDateList();
    }
    public override void UpdateData(params object[] v)
    {
        if (v[0] is string)
        {
        }
    }
    /// <summary>
    /// Copies the hero's money and yuanBao into the two labels. It runs again on every ChangeUI and
    /// CallBack, so the labels follow changes the server reports.
    /// </summary>
    public void uPDateTheMoney()
    {
        HeroPlayer.SchoolInfoVO vo = KindUtil.GetHeroInfo();
        transform.Find("LabelNum1").GetComponent<UILabel>().text = vo.money.ToString();
        transform.Find("LabelNum2").GetComponent<UILabel>().text = vo.yuanBao.ToString();


    }
    /// <summary>
    /// Builds one slot per usable key, sorts them, opens a slot and scrolls to it. It adds children
    /// without removing existing ones, so each call grows the grid.
    /// </summary>
    void upDateList()
    {
        GameObject prefabItem = (GameObject)UnityEngine.Resources.Load("UI/element/QiYuSlot");
        Transform grid = transform.FindChild("DraggablePanel/UIGrid");

        foreach (string key in data.Keys)
        {
            Debug_our.LogError(">>>>>>>>>key" + key);
            // A key without a dic entry is skipped silently, so it gets no slot, no badge and no
            // panel.
            if (dic.ContainsKey(key) == false)
            {

            }
            else
            {
                Transform go = ((GameObject)GameObject.Instantiate(prefabItem)).transform;
                go.parent = grid;
                go.localPosition = Vector3.zero;
                go.localScale = Vector3.one;
                // The slot name is the panel name. ChangeUI uses it to find and toggle the
                // matching child panel, and SetdefaultGameObj and the auto-open checks compare
                // against it.
                go.name = dic[key];
                // GameProperty carries the key and its QiYuItem. ChangeUI, SortByWeight,
                // SetdefaultGameObj and SetClip all read these two entries back.
                Dictionary d = new Dictionary();
                d["key"] = key;
                d["data"] = data[key];
                go.GetComponent<GUIItem>().GameProperty = d;
                UITools.SetUITexture(go.FindChild("Texture"), "Icons/icon/" + key);

                go.FindChild("Texture").localScale = new Vector3(88f, 88, 0f);

                // The label is set only when the ordering config has an entry for this key.
                // Otherwise the prefab's text stays.
                if (QiYuPaiXuConfigData.getSelf().data != null && QiYuPaiXuConfigData.getSelf().data.ContainsKey(key))
                {
                    UITools.SetUILabel(go.FindChild("Label"), QiYuPaiXuConfigData.getSelf().data[key].name);
                }

                // A click sends ChangeUI to this object, passing the clicked slot.
                go.GetComponent<UIButtonMessage>().target = this.gameObject;
                go.GetComponent<UIButtonMessage>().functionName = "ChangeUI";
                go.FindChild("Sprite (QYselect)").gameObject.SetActive(false);

                // Sets the tick sprite from the badge data for the keys that CheckJiaoBiao covers.
                CheckJiaoBiao(key, go);

                // Auto-open rules. When the VIP award flag is set, only the UpgradeAwardUI slot
                // opens, and its callback runs once before being nulled. Otherwise a slot whose
                // name equals MainUICtroler's QiYuUIItemStr opens, and that string is cleared so
                // the request applies once.
                if (TipsGuideControl.SpecialFlagForVIPAward)
                {
                    if (go.name == "UpgradeAwardUI")
                    {

                        if (TipsGuideControl.SpecialCallBackForVIPAward != null)
                        {
                            TipsGuideControl.SpecialCallBackForVIPAward();
                            TipsGuideControl.SpecialCallBackForVIPAward = null;
                        }
                        ChangeUI(go.gameObject);
                    }
                }
                else

                    if (!string.IsNullOrEmpty(MainUICtroler.instance.QiYuUIItemStr) && go.name == MainUICtroler.instance.QiYuUIItemStr)
                    {
                        MainUICtroler.instance.QiYuUIItemStr = "";
                        ChangeUI(go.gameObject);

                    }
            }
        }
        // Hands the grid the weight sort, so repositioning puts the heaviest slots first.
        grid.GetComponent<UIGrid>().sortByCustom = sort;
        grid.GetComponent<UIGrid>().repositionNow = true;

        // A default is chosen only if no auto-open rule already set defaultGameObj through
        // ChangeUI.
        if (defaultGameObj == null)
        {
            SetdefaultGameObj();

            ChangeUI(defaultGameObj);

        }
        // SetClip reads defaultGameObj's GameProperty, so it relies on a slot having been selected
        // by this point.
        SetClip();
        // This callback is invoked but not cleared here, so it runs on every list build while it
        // stays set.
        if (ZhuShouController.meiriRenWuQianWangHideCallBack != null)
        {
            ZhuShouController.meiriRenWuQianWangHideCallBack();   
        }

    }

    /// <summary>
    /// Shows or hides the tick sprite on a slot from the badge entry with the id fixed for its key.
    /// Only five keys are handled, and other keys leave the prefab's sprite state alone. For each
    /// key, the first entry with the matching id decides the result: Numbers above zero shows the
    /// tick, and zero or less hides it.
    /// </summary>
    public void CheckJiaoBiao(string key, Transform trans)
    {
        if (MainUICtroler.instance.JiaoBIaoData != null)
        {
            switch (key)
            {
                case ("qy_food"):
                    for (int j = 0; j < MainUICtroler.instance.JiaoBIaoData.Count; j++)
                    {

                        if (MainUICtroler.instance.JiaoBIaoData[j].id == 2001)
                        {
                            if (MainUICtroler.instance.JiaoBIaoData[j].Numbers > 0)
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(true);
                            }
                            else
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(false);
                            }
                            // Stops at the first matching id, so any later entries with the same
                            // id are ignored.
                            break;
                        }

                    }
                    break;
                case ("qy_signUp"):
                    for (int j = 0; j < MainUICtroler.instance.JiaoBIaoData.Count; j++)
                    {

                        if (MainUICtroler.instance.JiaoBIaoData[j].id == 2002)
                        {
                            if (MainUICtroler.instance.JiaoBIaoData[j].Numbers > 0)
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(true);
                            }
                            else
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(false);
                            }
                            break;
                        }

                    }
                    break;
                case ("qy_protect"):
                    for (int j = 0; j < MainUICtroler.instance.JiaoBIaoData.Count; j++)
                    {

                        if (MainUICtroler.instance.JiaoBIaoData[j].id == 2003)
                        {
                            if (MainUICtroler.instance.JiaoBIaoData[j].Numbers > 0)
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(true);
                            }
                            else
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(false);
                            }
                            break;
                        }

                    }
                    break;
                case ("qy_upLevel"):
                    for (int j = 0; j < MainUICtroler.instance.JiaoBIaoData.Count; j++)
                    {

                        if (MainUICtroler.instance.JiaoBIaoData[j].id == 2004)
                        {
                            if (MainUICtroler.instance.JiaoBIaoData[j].Numbers > 0)
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(true);
                            }
                            else
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(false);
                            }
                            break;
                        }

                    }
                    break;
                case ("qy_zhaoxian"):
                    for (int j = 0; j < MainUICtroler.instance.JiaoBIaoData.Count; j++)
                    {

                        if (MainUICtroler.instance.JiaoBIaoData[j].id == 2005)
                        {
                            if (MainUICtroler.instance.JiaoBIaoData[j].Numbers > 0)
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(true);
                            }
                            else
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(false);
                            }
                            break;
                        }
                    }
                    break;

            }
        }
    }

    /// <summary>
    /// Selects a slot and shows its panel. It returns early when the slot lacks a GUIItem or
    /// GameProperty, when the comparison with selectKey fails, or when the hero's campLv is below
    /// the limit for one of four gated keys. It then hides the previous slot's highlight and panel,
    /// highlights the new slot and shows its panel and the money widgets, and calls updatePane with
    /// the slot name.
    /// </summary>
    protected override void ChangeUI(GameObject gameObj)
    {
        uPDateTheMoney();
        GUIItem gui = gameObj.GetComponent<GUIItem>();
        if (gui != null && gui.GameProperty != null && selectKey != gui.GameProperty.ToString())
        {
            Dictionary data = (Dictionary)gui.GameProperty;

            // selectKey is assigned before the level gates run, so it holds the clicked key even
            // when a gate refuses the panel and returns.
            selectKey = data["key"].ToString();

            Debug_our.LogError(selectKey + "<<<<<<<<<<<<<<");

            // The refusal message is built from two text pieces with the numeric level limit
            // between them. For example, with a limit of 30 the text reads: the first piece, then
            // 30, then the second piece.
            if (selectKey == "qy_dashe" && KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.DasheLevelID))
            {
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xiaoyu) + ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.DasheLevelID) + FountController.instance.getInfo(FountController.instance.bunengjinru));
                return;
            }
            if (selectKey == "qy_signUp" && KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.QianDaoLevelID))
            {
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xiaoyu) + ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.QianDaoLevelID) + FountController.instance.getInfo(FountController.instance.bunengqiandao));
                return;
            }
            if (selectKey == "qy_protect" && KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.BaohuGangShouLevelID))
            {
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xiaoyu) + ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.BaohuGangShouLevelID) + FountController.instance.getInfo(FountController.instance.bunengjinru));
                return;
            }
            if (selectKey == "qy_bubai" && KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.BuBaiLevelID))
            {
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xiaoyu) + ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.BuBaiLevelID) + FountController.instance.getInfo(FountController.instance.bunengjinru));
                return;
            }



            // Only the previously selected slot and its panel are hidden. Other panels keep
            // whatever active state they had.
            if (defaultGameObj != null)
            {
                defaultGameObj.transform.FindChild("Sprite (QYselect)").gameObject.SetActive(false);
                transform.FindChild(defaultGameObj.name).gameObject.SetActive(false);
            }
            // defaultGameObj now tracks the current selection, and the next ChangeUI hides it.
            defaultGameObj = gameObj;
            defaultGameObj.transform.FindChild("Sprite (QYselect)").gameObject.SetActive(true);
            transform.FindChild(defaultGameObj.name).gameObject.SetActive(true);
            transform.Find("LabelNum1").gameObject.SetActive(true);
            transform.Find("LabelNum2").gameObject.SetActive(true);
            transform.Find("Sprite (24)").gameObject.SetActive(true);
            transform.Find("Sprite (25)").gameObject.SetActive(true);
            Log.log(defaultGameObj.name + "  is show");

            // For most panels this sends a request, and the panel is filled when the reply arrives
            // at CallBack.
            updatePane(defaultGameObj.name, gui.GameProperty);
        }
    }
    /// <summary>
    /// Refreshes MojiaoUI's content only while that panel is active. Other panels are left alone.
    /// </summary>
    public void UpdateNowPaneInfo()
    {
        if (transform.FindChild("MojiaoUI") != null && transform.FindChild("MojiaoUI").gameObject.activeSelf)
            transform.FindChild("MojiaoUI").GetComponent<YongChuangPanel>().InitData();
            
    }
    /// <summary>
    /// Most panels ask the server with an Open type and are filled later in CallBack.
    /// MojiaoUI and ZhaoXianUI are filled locally at once.
    /// </summary>
    public void updatePane(string key, object obj)
    {
        switch (key)
        {
            case "UpgradeAwardUI":
                {

                    Dictionary d = new Dictionary();
                    d["type"] = QyLevelUpType.Open;
                    Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_LEVELUP", d);
                }
                break;
            case "MeishiUI":
                {
                    Dictionary d = new Dictionary();
                    d["type"] = QyEatNoodleType.Open;
                    Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_EATNOODLE", d);
                }
                break;
            case "BaohuUI":
                {
                    Dictionary d = new Dictionary();
                    d["type"] = QyProtectType.Open;
                    Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_PROTECT", d);
                }
                break;
            case "QiandaoUI":
                {
                    Dictionary d = new Dictionary();
                    d["type"] = QySignInType.Open;
                    Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_SIGNIN", d);
                }
                break;
            case "MojiaoUI":
                {
                    // Filled locally with no request, so no CallBack follows for this panel.
                    transform.FindChild("MojiaoUI").gameObject.GetComponent<YongChuangPanel>().InitData();
                }
                break;
            case "ZhaoXianUI":
                {
                    // DontRequireReceiver keeps SendMessage from reporting an error when no
                    // component on ZhaoXianUI has InitData.
                    transform.FindChild("ZhaoXianUI").gameObject.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);
                }
                break;

            case "ChongZhiGiftUI":
                {
                    // Both gift panels send the same notification name, and the "id" entry and the
                    // Open or OpenXiaoFei type tell them apart.
                    Dictionary d = new Dictionary();
                    d["type"] = QyGiftType.Open;
                    d["id"] = "qy_chongzhi";
                    Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_GIFT", d);
                }
                break;
            case "DasheUI":
                {
                    Dictionary d = new Dictionary();
                    d["type"] = QyDasheType.Open;
                    Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIU_DASHE", d);
                }
                break;
            case "BuBaiShenHuaUI":
                {
                    Dictionary d = new Dictionary();
                    d["type"] = QyBuBaiType.Open;
                    Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", d);
                }
                break;
            case "ChoujiangUI":
                {
                    Dictionary d = new Dictionary();
                    d["type"] = QyChouJiangType.Open;
                    Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_CHOUJIANG", d);
                }
                break;
            case "XiaoFeiGiftUI":
                {
                    Dictionary d = new Dictionary();
                    d["type"] = QyGiftType.OpenXiaoFei;
                    d["id"] = "qy_xiaofei2";
                    Debug_our.LogError("QyGiftType.OpenXiaoFei");
                    Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_GIFT", d);
                }
                break;
        }
    }
    /// <summary>
    /// 起奇遇面板回调    用于限时免费食物返回等接口使用
    /// </summary>
    public void CallBack(Dictionary d)
    {
        // Routes a reply to its panel. The enum type of d["type"] selects the feature, and its
        // value selects the action. Open actions activate the panel and fill it, other actions
        // update a panel assumed open, and broadcast actions update live views.
        uPDateTheMoney();
        // This lookup requires selectKey to be a key in dic, which holds once ChangeUI has
        // accepted a slot. With the initial empty selectKey, the lookup throws.
        Log.log(selectKey + "    dic[selectKey]:" + dic[selectKey]);
        #region 限免食物
        // Each branch tests the boxed value's runtime type, so a reply whose type is none of these
        // enums is ignored.
        if (d["type"] is QyEatNoodleType)
        {
            QyEatNoodleType type = (QyEatNoodleType)(int)d["type"];
            switch (type)
            {
                // Open replies activate the panel before filling it. Other replies assume
                // it is already active.
                case QyEatNoodleType.Open:
                    {
                        transform.FindChild("MeishiUI").gameObject.SetActive(true);
                        transform.FindChild("MeishiUI").gameObject.GetComponent<JustInTimeEatNoodle>().InitData(d);
                    }
                    break;          //初始协议
                case QyEatNoodleType.Eat:
                    {
                        transform.FindChild("MeishiUI").gameObject.GetComponent<JustInTimeEatNoodle>().InitData(d);
                    }
                    break;
                case QyEatNoodleType.Brocast:
                    {
                        // A broadcast carries an EatNodleData in "data" and refreshes the panel
                        // through Frush instead of a full InitData.
                        transform.FindChild("MeishiUI").gameObject.GetComponent<JustInTimeEatNoodle>().Frush((EatNodleData)d["data"]);
                    }
                    break ;//广播
            }
        }
        #endregion
        #region 升级礼包
        else if (d["type"] is QyLevelUpType)
        {
            QyLevelUpType type = (QyLevelUpType)(int)d["type"];
            switch (type)
            {
                case QyLevelUpType.Open:
                    {
                        transform.FindChild("UpgradeAwardUI").gameObject.SetActive(true);
                        transform.FindChild("UpgradeAwardUI").gameObject.GetComponent<UpLvlAward>().InitData(d);
                    }
                    break;          //初始协议
                case QyLevelUpType.Get:
                    {
                        transform.FindChild("UpgradeAwardUI").gameObject.GetComponent<UpLvlAward>().GetAwardCallBack(d);
                    }
                    break;
                case QyLevelUpType.Brocast:
                    {
                        // The broadcast reaches the award panel only through its static instance,
                        // and it is dropped when that instance is null.
                        if (UpLvlAward.instace != null)
                            UpLvlAward.instace.LVUPBroacast(d);
                    }
                    break;//广播
            }
        }
        #endregion
        #region 签到
        else if (d["type"] is QySignInType)
        {
            QySignInType type = (QySignInType)(int)d["type"];
            switch (type)
            {
                case QySignInType.Open:
                    {

                        transform.FindChild("QiandaoUI").gameObject.SetActive(true);
                        transform.FindChild("QiandaoUI").gameObject.GetComponent<QianDaoPanel>().InitData(d);
                    }
                    break;          //初始协议
                case QySignInType.Sign:
                    {
                        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.LingQuChengGong));
                        transform.FindChild("QiandaoUI").gameObject.GetComponent<QianDaoPanel>().InitData(d);
                    }
                    break;
                case QySignInType.SignInfoBrocast:
                    {
                        // Sign-in broadcasts are applied only while QiandaoUI is active.
                        if (transform.FindChild("QiandaoUI").gameObject.activeSelf)
                        {
                            transform.FindChild("QiandaoUI").gameObject.GetComponent<QianDaoPanel>().SignInfoBrocast(d);
                        }
                    }
                    break;
            }
        }
        #endregion
        #region 保护奶奶
        else if(d["type"] is QyProtectType)
        {
            QyProtectType type = (QyProtectType)(int)d["type"];
            switch (type)
            {
                case QyProtectType.Open:
                    {
                        transform.FindChild("BaohuUI").gameObject.SetActive(true);
                        transform.FindChild("BaohuUI").gameObject.GetComponent<ProtectGrandmaPanel>().InitData(d);
                    }
                    break;          //初始协议
                case QyProtectType.Refresh:
                    {
                        transform.FindChild("BaohuUI").gameObject.GetComponent<ProtectGrandmaPanel>().InitData(d);
                    }
                    break;
            }
        }
        #endregion
        #region 充值礼包 
        else if (d["type"] is QyGiftType)
        {
            QyGiftType type = (QyGiftType)(int)d["type"];
            switch (type)
            {
                case QyGiftType.Open:
                    {
                        transform.FindChild("ChongZhiGiftUI").gameObject.SetActive(true);
                        transform.FindChild("ChongZhiGiftUI").gameObject.GetComponent<ChongZhiGiftPanel>().InitData(d);
                    }
                    break;    
                case QyGiftType.Refresh:
                    {
                        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.LingQuChengGong));
                        transform.FindChild("ChongZhiGiftUI").gameObject.GetComponent<ChongZhiGiftPanel>().SetBtn(d);
                    }
                    break;
                // Ranking replies from both gift kinds open the same popup type with the reply
                // dictionary.
                case QyGiftType.GetPaiHangBang:
                    {
                        TanChuKuangControl.Instance.Show(TanChuKuangType.PaiHangBang,d);
                    }
                    break;
                //打开消费礼包
                case QyGiftType.OpenXiaoFei:
                    {

                        transform.FindChild("XiaoFeiGiftUI").gameObject.SetActive(true);
                        transform.FindChild("XiaoFeiGiftUI").gameObject.GetComponent<XiaoFeiGiftPanel>().InitData(d);
                    }
                    break;
                //领取成功
                case QyGiftType.RefreshXiaoFei:
                    {
                        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.LingQuChengGong));
                        transform.FindChild("XiaoFeiGiftUI").gameObject.GetComponent<XiaoFeiGiftPanel>().SetBtn(d);
                    }
                    break;
                case QyGiftType.GetPaiHangBangXiaoFei:
                    {
                        TanChuKuangControl.Instance.Show(TanChuKuangType.PaiHangBang, d);
                    }
                    break;
            }
        }
        #endregion
        #region 打赏
        else if (d["type"] is QyDasheType)
        {
            QyDasheType type = (QyDasheType)(int)d["type"];
            switch (type)
            {
                case QyDasheType.Open:
                    {
                        transform.FindChild("DasheUI").gameObject.SetActive(true);
                        transform.FindChild("DasheUI").gameObject.GetComponent<DashePanel>().Init(d);
                    }
                    break;          //初始协议
                case QyDasheType.Refresh:
                    {
                        transform.FindChild("DasheUI").gameObject.GetComponent<DashePanel>().Init(d);
                    }
                    break;
            }
        }
        #endregion
        #region 限时抽奖
        else if (d["type"] is QyChouJiangType)
        {
            QyChouJiangType type = (QyChouJiangType)(int)d["type"];
            switch (type)
            {
                case QyChouJiangType.Open:
                    {
                        transform.FindChild("ChoujiangUI").gameObject.SetActive(true);
                        transform.FindChild("ChoujiangUI").gameObject.GetComponent<ChoujiangPanel>().OpenThePanel((ChouJiangOpenResponseInfo)d["data"]);
                    }
                    break;
                case QyChouJiangType.FreeChouJiang:
                    {
                        transform.FindChild("ChoujiangUI").gameObject.GetComponent<ChoujiangPanel>().FreeCallback((FreeChoujiangResponseInfo)d["data"]);
                    }
                    break;
                case QyChouJiangType.OneTimeChouJiang:
                    {
                        transform.FindChild("ChoujiangUI").gameObject.GetComponent<ChoujiangPanel>().OneTimeCallback((OneChoujiangResponseInfo)d["data"]);
                    }
                    break;
                case QyChouJiangType.TenTimeChouJiang:
                    {
                        transform.FindChild("ChoujiangUI").gameObject.GetComponent<ChoujiangPanel>().TenTimeCallback((TenChoujiangResponseInfo)d["data"]);
                    }
                    break;
                case QyChouJiangType.Brocast:
                    {
                        transform.FindChild("ChoujiangUI").gameObject.GetComponent<ChoujiangPanel>().BrocastCallback((ChouJiangBrocast)d["data"]);
                    }
                    break;
            }
        }
        #endregion
        #region 不摆神话
        else if (d["type"] is QyBuBaiType)
        {
            QyBuBaiType type = (QyBuBaiType)(int)d["type"];
            switch (type)
            {
                //打开不摆界面
                case QyBuBaiType.Open:
                    {
                        transform.FindChild("BuBaiShenHuaUI").gameObject.SetActive(true);
                        transform.FindChild("BuBaiShenHuaUI").gameObject.GetComponent<BubaiShenhuaPanel>().InitData(d);
                        break;
                    }
                //查看排行榜
                case QyBuBaiType.PaiHangBang:
                    {
                        TanChuKuangControl.Instance.Show(TanChuKuangType.BubaiPaihang, d);
                        break;
                    }
                case QyBuBaiType.BossScene:
                    {
                        GUIManage.Instance.RequestFirstUI2("BubaiBattleUI", d);
                        break;
                    }
                //主界面更新信息
                case QyBuBaiType.BtnStateChanged:
                    {
                        // The first update after the battle UI sets its delay flag is deferred by
                        // 1.0 second, and the flag is cleared so later updates apply at once.
                        // Updates are dropped when the battle UI instance is null.
                        if (BubaiShenhuaUI.Instance != null)
                        {
                            if (BubaiShenhuaUI.Instance.delay == true)
                            {
                                BubaiShenhuaUI.Instance.delay = false;
                                DelayManager.instance.delayToFunction1(1.0f, BubaiShenhuaUI.Instance.UpdateData, d);
                            }
                            else
                                BubaiShenhuaUI.Instance.UpdateData(d);
                        }

                        break;
                    }
                case QyBuBaiType.GuWu:
                    {
                        // Only type 1 and type 2 show a message. Any other type shows nothing.
                        if (BubaiShenhuaUI.Instance.type == 1)
                            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.guwuyici));
                        else if (BubaiShenhuaUI.Instance.type == 2)
                            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.guwushici));
                    
                        break;
                    }
                case QyBuBaiType.Chongsheng:
                    {
                        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.fuhuo));
      
                        break;
                    }

                case QyBuBaiType.FrushPaiHang:
                    {
                        if (BubaiShenhuaUI.Instance != null)
                        {
                            BubaiShenhuaUI.Instance.UpdatePaiming(d);
                        }
                        break;
                    }
                case QyBuBaiType.GetPaihang:
                    {
                        if (BubaiShenhuaUI.Instance != null)
                        {
                            BubaiShenhuaUI.Instance.UpdatePaiming(d);
                        }
                        break;
                    }
                case QyBuBaiType.Othersfight:
                    {
                        Debug_our.LogError("g___othersfight");
                        if (BubaiShenhuaUI.Instance != null)
                        {
                            BubaiShenhuaUI.Instance.othersfight(d);
                        }
                        break;
                    }
                case QyBuBaiType.End:
                    {
                        if (BubaiShenhuaUI.Instance != null)
                        {

                            // If the battle UI exists, it remembers whether that UI was active,
                            // opens the result UI, closes the battle UI, and hides the result UI
                            // again when the battle UI had been hidden. Without a battle UI, the
                            // result UI opens only when BubaiShenhuaPanel is active.
                            bool showOrHide = true;
                            if (!BubaiShenhuaUI.Instance.gameObject.activeSelf)
                            {
                                showOrHide = false;
                            }
                            GameObject gg = GUIManage.Instance.RequestFirstUI2("BubaiResultUI", d);
                            GUIManage.Instance.CloseRequestUI(BubaiShenhuaUI.Instance.gameObject);
                            if (!showOrHide)
                            {
                                gg.SetActive(false);

                            }
                        }
                        else if (BubaiShenhuaPanel.Instance.gameObject.activeSelf)
                        {
                            GUIManage.Instance.RequestFirstUI2("BubaiResultUI", d);

                        }
                        break;
                    }

            }
        }
        #endregion
    }

    /// <summary>
    /// Closing clears the current UI and returns to the main UI.
    /// </summary>
    protected override void Close()
    {
        GUIManage.Instance.ClearNowShowUI();
        GUIManage.Instance.showMainUI();
    }
    /// <summary>
    /// Comparison that orders by descending weight. For example, a at weight 3 and b at weight 5
    /// gives 5.CompareTo(3) = 1, which puts b first.
    /// </summary>
    int SortByWeight(Transform a, Transform b)
    {
        Dictionary data1 = (Dictionary)a.GetComponent<GUIItem>().GameProperty;
        int wt1 = ((QiYuItem)data1["data"]).weight;

        Dictionary data2 = (Dictionary)b.GetComponent<GUIItem>().GameProperty;
        int wt2 = ((QiYuItem)data2["data"]).weight;
        return wt2.CompareTo(wt1);
    }

    /// <summary>
    /// Sorts the grid's list in place and returns the same list.
    /// </summary>
    private List<Transform> sort(ref List<Transform> tranforms)
    {
        tranforms.Sort(SortByWeight);
        return tranforms;
    }

    /// <summary>
    /// 设置默认要开启的面板
    /// </summary>
    void SetdefaultGameObj()
    {
        //找出权重最大的
        int weight = 0;
        // The running maximum starts at 0, so only a slot with a weight above zero can become the
        // default. If every weight is zero or less, defaultGameObj is left unchanged.
        Transform grid = transform.FindChild("DraggablePanel/UIGrid");
        for (int i = 0; i < grid.childCount; i++)
        {
            Transform go = grid.GetChild(i);
            Dictionary data1 = (Dictionary)go.GetComponent<GUIItem>().GameProperty;
            int wt1 = ((QiYuItem)data1["data"]).weight;
            // The comparison is strict, so among slots with equal top weight the first in child
            // order wins.
            if (wt1 > weight)
            {
                weight = wt1;
                defaultGameObj = go.gameObject;
            }
        }
    }

    /// <summary>
    /// Scrolls the grid so the selected slot is visible. It finds the slot's position in weight
    /// order and, past position 5, shifts the panel left and the clip range right by that many cell
    /// widths.
    /// </summary>
    void SetClip()
    {
        List<Transform> trans = new List<Transform>();
        int index = 0;
        Transform grid = transform.FindChild("DraggablePanel/UIGrid");
        // This local dic hides the field of the same name and holds the selected slot's
        // GameProperty.
        Dictionary dic = (Dictionary)defaultGameObj.transform.GetComponent<GUIItem>().GameProperty;
        string key = (string)dic["key"];

        for (int i = 0; i < grid.childCount; i++)
        {
            Transform go = grid.GetChild(i);

            trans.Add(go);
        }
        // Sorts with the same descending-weight rule as SortByWeight, so the positions here match
        // the grid's sorted order.
        trans.Sort(
            (Transform a, Transform b) =>
            {
                Dictionary data1 = (Dictionary)a.GetComponent<GUIItem>().GameProperty;
                int wt1 = ((QiYuItem)data1["data"]).weight;

                Dictionary data2 = (Dictionary)b.GetComponent<GUIItem>().GameProperty;
                int wt2 = ((QiYuItem)data2["data"]).weight;
                return wt2.CompareTo(wt1);
            }
        );

        // index is the selected slot's position, and it stays 0 if the key is not found.
        for (int i = 0; i < trans.Count; i++)
        {
            Dictionary dic1 = (Dictionary)trans[i].GetComponent<GUIItem>().GameProperty;
            if (key == (string)dic1["key"])
            {
                index = i;
                break;
            }
        }

        // Positions 0 to 5 cause no scroll. For example, with index 7 and cellWidth 100, the panel
        // moves 700 to the left and the clip x grows by 700, which keeps the clip window over the
        // same content area while bringing the seventh-from-top slot into view.
        if (index > 5)
        {
            UIGrid uigrid = grid.GetComponent<UIGrid>();
            UIPanel uiPanel = grid.parent.GetComponent<UIPanel>();
            Vector3 pos = grid.parent.localPosition;
            Vector4 clip = uiPanel.clipRange;

            grid.parent.localPosition = new Vector3(pos.x - index * uigrid.cellWidth, pos.y, pos.z);
            uiPanel.clipRange = new Vector4(clip.x + index * uigrid.cellWidth, clip.y, clip.z, clip.w);
        }


    }

}
