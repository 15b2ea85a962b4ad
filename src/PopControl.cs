/*
 * Acts as the central PureMVC mediator that turns game-wide notifications into UI panel changes,
 * loading and reconnection flags, and platform SDK role reports. Notification "0" runs init, which
 * registers each feature mediator on the multiton facade named by its key. Notification "1" tracks
 * login progress: it resends locally stored unverified orders on every step, and at step 2 it
 * opens the main UI and fires the static LoginServerCallback. Most other cases find a singleton
 * controller or a cloned panel under GUIManage and hand it the notification body, doing nothing
 * when that UI is absent. Guild replies share one notification whose dictionary "type" entry
 * selects the sub-action.
 */
using System;
using System.Collections.Generic;
using game.facade;
using game.facade.net;
using game.model;
using game.model.vo;
using game.model.vo.HeroPlayer;
using game.util;
using PureMVC.Patterns;
using UnityEngine;
using game.log;
using Random = System.Random;
using PureMVC.Interfaces;

public class PopControl : Mediator
{
    /// <summary>
    /// Static, so it is shared by every PopControl instance. It is invoked only from
    /// loginServerToMainUI once login reaches step 2, and when no handler is assigned it is
    /// skipped.
    /// </summary>
    public static Action LoginServerCallback;

    // Methods
    public PopControl()
    {
    }

    /// <summary>
    /// Runs when notification "0" arrives. It registers LoginAboutMediator on the FIRSTDISCIPLE
    /// facade, then one mediator per feature on the facade named by each key, so that notifications
    /// sent through that facade reach the matching mediator.
    /// </summary>
    protected void init()
    {
        IFacade facade = Facade.GetInstance(GameFacade.FIRSTDISCIPLE_FACADE);
        facade.RegisterMediator(new LoginAboutMediator());
        // Key "13" receives a BagMediator here and, further down, a XiuLianMeDiator named
        // "BAG_USE_GOODS", so both hang off the same facade.
        this.RegisterListener("13", new BagMediator("1"));
        this.RegisterListener("EQUIP_FACADE", new EquipMediator("OPEN_EQUIPPANEL"));
        this.RegisterListener("WUXUE_FACADE", new WuXueMediator("OPEN_WUXUEPANEL"));
        this.RegisterListener("STORE_FACADE", new StoreMediator("OPEN_STOREPANEL"));
        this.RegisterListener("VIP_FACADE", new VipMediator("OPEN_VIPPANEL"));
        this.RegisterListener("ZHENFA_FACADE", new ZhenFaMediator("OPEN_ZHENFAPANEL"));
        this.RegisterListener("LUNJIAN_FACADE", new LunJianMediator("OPEN_LUNJIANPANEL"));
        this.RegisterListener("DiZi_FACADE", new DiZiMediator("OPEN_DiZiPANEL"));
        this.RegisterListener("WuLinPu_FACADE", (new WuLinPuMeDiator("WuLinPuFacede")));
        this.RegisterListener("LveDuo_FACADE", (new LveDuoMediator("OPEN_LveDuoPANEL")));
        // ZhuShou_FACADE and XiuLian_Facade each get several instances of the same mediator class
        // that differ only in the constructor string. STORE_FACADE and DiZi_FACADE also get a
        // XiuLianMeDiator alongside their own mediator.
        this.RegisterListener("ZhuShou_FACADE", (new ZhuShouMeDiator("ZhuShouLingQu")));
        this.RegisterListener("ZhuShou_FACADE", (new ZhuShouMeDiator("ZhuShouGengXin")));
        this.RegisterListener("ZhuShou_FACADE", (new ZhuShouMeDiator("ZhuShouZengJia")));
        this.RegisterListener("ZhuShou_FACADE", (new ZhuShouMeDiator("ZhuShouYiChu")));
        this.RegisterListener("XiuLian_Facade", (new XiuLianMeDiator("XiuLianBiao")));
        this.RegisterListener("XiuLian_Facade", (new XiuLianMeDiator("XiuLianDaoJu")));
        this.RegisterListener("13", (new XiuLianMeDiator("BAG_USE_GOODS")));
        this.RegisterListener("XiuLian_Facade", (new XiuLianMeDiator("XiuLian")));
        this.RegisterListener("XiuLian_Facade", (new XiuLianMeDiator("XiuLianShuaXin")));
        this.RegisterListener("XiuLian_Facade", (new XiuLianMeDiator("XiuLianNetUp")));
        this.RegisterListener("STORE_FACADE", (new XiuLianMeDiator("STORE_UPDATA")));
        this.RegisterListener("DiZi_FACADE", (new XiuLianMeDiator("ShengWang_Update")));
        this.RegisterListener("MuBiao_Facade", (new MubiaoMediator("OPEN_MUBIAOPANEL")));
        this.RegisterListener("Kaifulibao_Facade", (new KaifulibaoMediator("OPEN_KAIFULIBAO")));
        this.RegisterListener("ZhaoXian_Facade", (new ZhaoXianMeDiator("ZhaoXianClent")));
        this.RegisterListener("ChongWu_Facade", (new ChongwuMediator("OPEN_CHONGWU")));
        this.RegisterListener("WeiShou_Facade", (new WeishouMediator("WEISHOU_UPDATE")));
        this.RegisterListener("QIYU_FACADE", (new QiYuMediator("OPEN_QIYUPANEL")));
    }

    /// <summary>
    /// Fetches the facade for key through Facade.GetInstance and registers the mediator on it.
    /// Mediators registered under a repeated key therefore share that facade.
    /// </summary>
    private void RegisterListener(string key, IMediator mediator)
    {
        IFacade facade = Facade.GetInstance(key);
        facade.RegisterMediator(mediator);
    }

    /// <summary>
    /// Performs the same keyed facade lookup as RegisterListener, but registers nothing.
    /// </summary>
    private IFacade GetInstance(string key)
    {
        return Facade.GetInstance(key);
    }

    // Properties
    public override List<string> ListNotificationInterests
    {
        // PureMVC delivers only the names in this list to HandleNotification, so any case added to
        // the switch needs its name here too, spelled identically. " SHOW_LOADING_CONNECT_AGAIN "
        // carries a leading and a trailing space in both places and must keep them to match.
        // "TEST_MSG" is listed, but its case does nothing.
        get
        {
            List<string> interests = new List<string>();
            interests.Add("0");
            interests.Add("1");
            interests.Add("2");
            interests.Add("SCHOOLINFO_FRUSH");
            interests.Add("EAT_NOODEL_BACK");
            interests.Add("YUANFENINFO_FRUSH");
            interests.Add("BUYATTR_FRUSH");
            interests.Add("RETURN_LOGIN");
            interests.Add("SHOW_SYSTEM_INFO");
            interests.Add("DIZI_JINGMAI_FRUSH");
            interests.Add("YONGCHUANG_PANEL");
            interests.Add("YONGCHUANG_PAIHANG_FRUSH");
            interests.Add("YONGCHUANG_PAIHANG_SHOWINFO");
            interests.Add("YONGCHUANG_SAODANG");
            interests.Add("SHOW_HIDE_LOADING");
            interests.Add("QIYU_OPEN");
            interests.Add("QIYU_FRUSH");
            interests.Add("CHAT_INIT");
            interests.Add("CHAT_FRUSH");
            interests.Add(" SHOW_LOADING_CONNECT_AGAIN ");
            interests.Add("HIDE_LOADING_CONNET_AGAIN");
            interests.Add("SERVER_TIREN");
            interests.Add("Update_DiZiLevel");
            interests.Add("TEST_MSG");
            interests.Add("FrushJiaoBiao");
            interests.Add("GET_BOSS");
            interests.Add("ENYUAN_FRUSH");
            interests.Add("PAIHANGBANG_FRUSH");
            interests.Add("JUNTUAN_FRUSH");
            interests.Add("CONFIRM_ORDER");
            interests.Add("CONNECTION_OUTERTIME");
            interests.Add("FIRST_TIME_CREATE");
            return interests;
        }
    }

    public override void HandleNotification(INotification notification)
    {
        {
            // Logs every delivered notification name before dispatch, including the frequent
            // refresh notifications.
            Debug.Log("HandleNotification->" + notification.Name);
            
            
            switch (notification.Name)
            {
                case "TEST_MSG":
                    break;
                case "0":
                    init();
                    break;
                case "1":
                    // The body must be a boxed int; any other type or null throws here, before any
                    // step runs.
                    int loginStep = (int) notification.Body;
                    // Runs for every login step. It hides the loading bar, re-enables reconnection
                    // tips, and closes a connection tip that is already on screen.
                    Loading.Instance.isLoading(false, 0f, "CreatPlayerUI");
                    ConnectionAgainLoadingFlag.CanIshowConectionTips = true;
                    if (MainUICtroler.instance.ConnectionTipsIsShowing)
                    {
                        MainUICtroler.instance.CloseConnectionItemTips();
                    }
                    // Platform role reporting happens only at step 2. The Vietnam check is a
                    // separate if, while NorvoVan and YXF form one if/else-if chain. The YXF
                    // SendRoleInfo code is 3 here, 4 on a camp-level change and 1 on first
                    // character creation.
                    if (loginStep == 2)
                    {
                        if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.ANDROID_VIETAM)
                        {
                            // Reaches the running Android activity through
                            // UnityPlayer.currentActivity and calls its Java method setUserConfig
                            // with the server ID and the hero id as a string.
                            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                            jo.Call("setUserConfig", DataManager.PlayerServerID, KindUtil.GetHeroInfo().id.ToString());
                        }

                        if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.Android_NorvoVan)
                        {
                            AndroidSDKNorvoVan.Instance.SubmitGameInfo(KindUtil.GetHeroInfo().id.ToString(), KindUtil.GetHeroInfo().campName, KindUtil.GetHeroInfo().campLv.ToString(), DataManager.PlayerServerID, DataManager.PlayerServerName);
                        }
                        else if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.NEW_A_YXF)
                        {
                            AndroidSDKYXF.Instance.SendRoleInfo(3);
                        }
                    }
                    Dictionary<string, YiJieSDKOffLineHelper.localOrder> with = YiJieSDKOffLineHelper.localOrder.GetTheOrder();//获取本地存储的订单
                    if (with != null && with.Count > 0)//若有未验证的订单
                    {
                        // Each stored order goes to the server for validation, carrying our order
                        // number and the third-party order string. This runs on every login step,
                        // not only step 2. Within this class an order leaves local storage only
                        // when a CONFIRM_ORDER notification names it, so an unconfirmed order is
                        // sent again on the next login notification.
                        foreach (YiJieSDKOffLineHelper.localOrder item in with.Values)
                        {
                            game.util.Dictionary sendValidatestring = new game.util.Dictionary
                            {
                                { "dingdanOrder", item.OurOrder },
                                { "validataString", item.ThreePartPlayOrder }
                            };
                            // NetFacade.GetInstance is cast to the concrete Facade so that
                            // SendNotification can carry the validate command with the dictionary
                            // as its body.
                            Facade facade = (Facade)NetFacade.GetInstance();
                            facade.SendNotification(NetFacadeCMD.SC_VALIDATEORDER, sendValidatestring);
                        }
                    }
                    // A second loginStep == 2 check, placed after the order recheck, so orders are resent
                    // before the main UI opens.
                    if (loginStep == 2)
                    {
                        // Opens the main UI. It ends loading, allows back messages, shows the
                        // background sprite and layer 2, and hides the loading controller.
                        // LoginServerCallback fires last, so its subscribers run after all of
                        // this.
                        Loading.Instance.isLoading(false);
                        MainUICtroler.CanReciveTheMessageOfBack = true;
                        PublicBGCtroler.instance.ShowSpriteBG();
                        GUIManage.Instance.ShowLayer(2);
                        LoadingControler.getSelf().showSelf(false);
                        loginServerToMainUI();
                    }
                    break;
                case "2":
                    if (GuanQiaManager.getSelf() != null)
                    {
                        // Passes the count of the hero's bigLvList; for example, a hero with 5
                        // entries there updates the map with 5. The call is skipped when no
                        // GuanQiaManager exists.
                        GuanQiaManager.getSelf().updateMap(KindUtil.GetHeroInfo().bigLvList.Count);
                    }
                    break;
                case "SCHOOLINFO_FRUSH":
                {
                    if (SchoolInfoControl.Instance != null)
                    {
                        // The body's string form selects which part of the school info panel to
                        // refresh. Any other string refreshes nothing, and the whole block is
                        // skipped when the controller is absent.
                        String key = notification.Body.ToString();
                        switch (key)
                        {
                            case "shijian":
                                SchoolInfoControl.Instance.SetTimeData();
                                break;
                            case "tili":
                                SchoolInfoControl.Instance.SetTiLi();
                                break;
                            case "yuanqi":
                                SchoolInfoControl.Instance.SetYuanQi();
                                break;
                            case "all":
                                SchoolInfoControl.Instance.SetAll();
                                break;
                            case "campLv":
                                SchoolInfoControl.Instance.SetCampLv();
                                break;
                        }
                    }

                    // This test sits outside the null check above, so a "campLv" body still
                    // reaches SDK reporting and guideDuiWu even when the school info panel is not
                    // open.
                    if (notification.Body.ToString() == "campLv")
                    {
                        // The listed iOS platforms take no SDK action here, but guideDuiWu below
                        // still runs for them and for every other platform.
                        if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.IOS_APPFAME
                        || PlatformSelector.Instance.type == PlatformSelector.platformTypes.IOS_APPFAME_YY
                        || PlatformSelector.Instance.type == PlatformSelector.platformTypes.iOS_YunDing_RenZheLianMeng
                            || PlatformSelector.Instance.type == PlatformSelector.platformTypes.IOS_APPFAME_COMPLEX_FONT2
                            || PlatformSelector.Instance.type == PlatformSelector.platformTypes.iOS_YunDing_Portuguese)
                        {
                        }
                        else if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.YIJIE)
                        {
                            YiJieSDK.Instance.SetData(1);//设置角色信息  目的是一接叫厂商
                        }
                        else if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.NEW_A_YXF)
                        {
                            AndroidSDKYXF.Instance.SendRoleInfo(4);
                        }

                        guideDuiWu();
                    }

                    break;
                }
                case "EAT_NOODEL_BACK":
                {
                    // The stage panel is found by its instantiated clone name under the GUIManage
                    // transform. When that panel is closed, the reply is dropped.
                    Transform guanQiaUI = GUIManage.Instance.transform.Find("xiaoguankaUI(Clone)");
                    if (guanQiaUI != null)
                    {
                        guanQiaUI.GetComponent<GuanQiaUIControl>().onEatNoodleBack();
                    }

                    break;
                }
                case "YUANFENINFO_FRUSH":
                {
                    if (DiZiAboutControl.Instance != null)
                    {
                        DiZiAboutControl.Instance.FrushYuanFen();
                    }

                    break;
                }
                case "BUYATTR_FRUSH":
                {
                    Transform guanQiaUI = GUIManage.Instance.transform.Find("xiaoguankaUI(Clone)");
                    if (guanQiaUI != null)
                    {
                        // The body must be a BuySmallAmountResData, which goes straight to the
                        // open stage panel.
                        guanQiaUI.GetComponent<GuanQiaUIControl>().getCountBack((BuySmallAmountResData)notification.Body);
                    }

                    break;
                }
                case "SHOW_SYSTEM_INFO":
                {
                    // While the lottery panel is active, system messages are discarded entirely
                    // and the loading state is left as it was.
                    if (ChoujiangPanel.Instance != null && ChoujiangPanel.Instance.gameObject.activeSelf)
                    {
                        return;
                    }
                    // In every other case a system message also ends any loading indicator before
                    // the text is shown.
                    Loading.Instance.isLoading(false);
                    LanguageData info = (LanguageData) notification.Body;
                    DebugForGame.Log("show system info:" + info.contLast + "    \n" + info.cont);
                    
                    if (SystemInfoControl.Instance == null)
                    {
                        Debug_our.LogError("SystemInfoControl.Instance = null ");
                    }
                    SystemInfoControl.Instance.ShowInfo(info);
                    break;
                }
                case "DIZI_JINGMAI_FRUSH":
                {
                    if (DiZiAboutControl.Instance != null)
                    {
                        DiZiAboutControl.Instance.FrushJingMai();
                    }

                    break;
                }
                case "YONGCHUANG_PANEL":
                {
                    Transform yongChuangUI = GUIManage.Instance.transform.Find("MojiaoUI2(Clone)");
                    if (yongChuangUI != null)
                    {
                        // The popup appears only when CheckToShowAttr returns false, but InitData
                        // runs on the panel either way.
                        if (!yongChuangUI.GetComponent<YongChuangUI>().CheckToShowAttr())
                            TanChuKuangControl.Instance.ShowPanel();
                        yongChuangUI.GetComponent<YongChuangUI>().InitData();
                    }
                    break;
                }
                case "YONGCHUANG_PAIHANG_FRUSH":
                {
                    Transform paiHangUI = GUIManage.Instance.transform.Find("MojiaopaihangUI(Clone)");
                    if (paiHangUI != null)
                    {
                        paiHangUI.GetComponent<YongChuangPaiHangUI>()
                            .ResponseFrush((game.util.Dictionary)notification.Body);
                    }

                    break;
                }
                case "YONGCHUANG_PAIHANG_SHOWINFO":
                {
                    Transform paiHangUI = GUIManage.Instance.transform.Find("MojiaopaihangUI(Clone)");
                    if (paiHangUI != null)
                    {
                        // When the ranking panel is open, the hero dictionary is shown inside it.
                        // Otherwise the same dictionary opens diziAboutUI under the key
                        // "otherList".
                        paiHangUI.GetComponent<YongChuangPaiHangUI>().ShowHeroInfo(
                            (Dictionary<int, HeroPlayerInfoVO>)notification.Body);
                    }
                    else
                    {
                        Dictionary uiData = new Dictionary();
                        uiData["otherList"] = (Dictionary<int, HeroPlayerInfoVO>)notification.Body;
                        GUIManage.Instance.RequestFirstUI2("diziAboutUI", uiData);
                    }

                    break;
                }
                case "YONGCHUANG_SAODANG":
                {
                    // The body is a bool. Tips appear only for true and only when the panel is
                    // open; false is ignored.
                    if ((bool) notification.Body)
                    {
                        Transform yongChuangUI = GUIManage.Instance.transform.Find("MojiaoUI2(Clone)");
                        if (yongChuangUI != null)
                        {
                            yongChuangUI.GetComponent<YongChuangUI>().ShowTips();
                        }
                    }

                    break;
                }
                case "SHOW_HIDE_LOADING":
                {
                    // The body is a bool: true shows the loading indicator and false hides it.
                    Loading.Instance.isLoading((bool) notification.Body);

                    break;
                }
                case "QIYU_OPEN":
                {
                    Dictionary qiYuData = (game.util.Dictionary)notification.Body;
                    // The open method depends on whether the main UI exists with a non-empty
                    // QiYuUIItemStr. If so, RequestFirstUI2 is used; otherwise RequestFirstUI.
                    // Both receive the same dictionary.
                    if ((MainUICtroler.instance != null) &&
                        !string.IsNullOrEmpty(MainUICtroler.instance.QiYuUIItemStr))
                    {
                        GUIManage.Instance.RequestFirstUI2("QiyuUI", qiYuData);
                    }
                    else
                    {
                        GUIManage.Instance.RequestFirstUI("QiyuUI", qiYuData);
                    }
                    break;
                }
                case "QIYU_FRUSH":
                {
                    Log.log("POPFacadeCMD.QIYU_FRUSH");
                    Dictionary qiYuData = (game.util.Dictionary)notification.Body;
                    if (QiYuControl.Instance != null)
                    {
                        QiYuControl.Instance.CallBack(qiYuData);
                    }

                    break;
                }
                case "CHAT_INIT":
                {
                    // A null list or chat entry is ignored instead of being passed to ChatControl.
                    var chaters = (List<chater>)notification.Body;

                    if (chaters != null)
                        ChatControl.ChatInit(chaters);
                    break;
                }
                case "CHAT_FRUSH":
                {
                    var chatData = (chater)notification.Body;
                    if (chatData != null)
                    {
                        ChatControl.chatFrush(chatData);
                    }

                    break;
                }
                case " SHOW_LOADING_CONNECT_AGAIN ":
                {
                    Debug_our.LogError("dll 要求 显示线重连 转圈");
                    // This case and the next only set a shared flag. The spinner itself depends on
                    // whatever reads ConnectionAgainLoadingFlag.shouldShowLoad.
                    ConnectionAgainLoadingFlag.shouldShowLoad = true;
                    break;
                }
                case "HIDE_LOADING_CONNET_AGAIN":
                {
                    Debug_our.LogError("dll 要求 隐藏断线重连 转圈");
                    ConnectionAgainLoadingFlag.shouldShowLoad = false;
                    break;
                }
                case "SERVER_TIREN":
                {
                    // Any value other than 0 or 1 is ignored. Both branches show their message
                    // first and call GUIManage.backToMe only after a 1.5 second delay.
                    var kickType = (int) notification.Body;
                    // 0顶号 1踢人
                    if (kickType == 0)//顶号
                    {
                        Debug_our.LogError("服务端顶号啦");
                        
                        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.qitazhanghaodenglu));
                        DelayManager.instance.delayToFunction(1.5f, ()=>
                        {
                            GUIManage.Instance.backToMe();
                        });
                    }
                    else if(kickType == 1)//踢人
                    {
                        Debug_our.LogError("服务端主动踢人啦");
                        
                        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.fuwuqitidiao));
                        DelayManager.instance.delayToFunction(1.5f, ()=>
                        {
                            GUIManage.Instance.backToMe();
                        });
                    }
                    break;
                }

                case "Update_DiZiLevel":
                {
                    // The type test means a body of any other type, or null, is ignored.
                    if (notification.Body is HeroPlayerInfoVO)
                    {
                        guideDiZi(notification.Body as HeroPlayerInfoVO);
                    }

                    break;
                }

                case "FrushJiaoBiao":
                {
                    // The as cast passes null to FrushJiaoBiao when the body is not a list of
                    // JiaobiaoFrushData.
                    MainUICtroler.instance.FrushJiaoBiao(notification.Body as List<JiaobiaoFrushData>);
                    break;
                }
                case "GET_BOSS":
                {
                    MainUICtroler.instance.ShowBubai((Dictionary)notification.Body);
                    break;
                }

                case "ENYUAN_FRUSH":
                {
                    Log.LogError("ENYUAN_FRUSH");
                    Dictionary enYuanData = (game.util.Dictionary)notification.Body;
                    if (enyuanUIcontrol.Instance != null)
                    {
                        enyuanUIcontrol.Instance.CallBack(enYuanData);
                    }

                    break;
                }
                case "PAIHANGBANG_FRUSH":
                {
                    PaiHangBangVO model = (PaiHangBangVO)notification.Body;
                    if (PaihangbangControl.Instance != null)
                    {
                        PaihangbangControl.Instance.UpdateData(model);
                    }

                    break;
                }
                case "JUNTUAN_FRUSH":
                    // The body is a dictionary. Its "type" entry is a boxed int converted to
                    // JunTuanType. Its "data" entry differs by type: a JunTuanInfoVo for open,
                    // create and upgrades; an int where 1 means success for join, cancel, quit,
                    // declaration and dismiss; a JunTuanFuBenVo for dungeon data; and a bool for
                    // dungeon reset. Types not listed do nothing.
                    Dictionary data = (Dictionary)notification.Body;
                    JunTuanType type = (JunTuanType)(int)data["type"];
                    
                    switch (type)
                    {
                        case JunTuanType.OpenJuntuan:
                            JunTuanInfoVo createjuntuanbacmodel = (JunTuanInfoVo)data["data"];
                            // RoleId -1 means the player has no guild, and the join-or-create tips are shown
                            // instead.
                            if (createjuntuanbacmodel.RoleId == -1)
                            {
                                TanChuKuangControl.Instance.Show(TanChuKuangType.JunTuanTips);
                            }
                            else
                            {
                                // Unity's SendMessage calls CloseRequestUI on GUIManage with the
                                // stage panel's object; DontRequireReceiver avoids an error when
                                // no such method exists. The whole dictionary then goes to
                                // MyJunTuanUI.
                                if (GuanQiaUIControl.instance)
                                {
                                    GUIManage.Instance.SendMessage("CloseRequestUI",GuanQiaUIControl.instance.gameObject,SendMessageOptions.DontRequireReceiver);
                                }
                                GUIManage.Instance.RequestFirstUI("MyJunTuanUI",data);
                            }
                            break;
                        case JunTuanType.CreateJuntuan:
                            JunTuanInfoVo openmyjuntuanmodel = (JunTuanInfoVo)data["data"];
                            // The same RoleId -1 test used by OpenJuntuan means creation failed
                            // here: the failure message shows and no UI opens.
                            if (openmyjuntuanmodel.RoleId == -1)
                            {
                               SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.createfail));
                            }
                            else
                            {
                                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.createsuccess));
                                GUIManage.Instance.RequestFirstUI("MyJunTuanUI", data);
                            }
                            break;
                        case JunTuanType.JuntuanList:
                            // Opens the list UI when it is absent, or refreshes the open one in
                            // place with the same dictionary. ChengYuanList follows the same
                            // pattern through RequestFirstUI2.
                            if (JunTuanListControl.Instance == null)
                            {
                                GUIManage.Instance.RequestFirstUI("JuntuanListUI",data);
                            }
                            else
                            {
                                JunTuanListControl.Instance.InitAndData(data);
                            }
                            break;
                        case JunTuanType.RequstJoin:
                            // For example, data 1 shows the submitted message and calls
                            // JoinCallback on the open list, while 0 or any other int shows only
                            // the failure message. Cancel, quit, declaration and dismiss follow
                            // the same 1-or-not rule.
                            if ((int)data["data"] == 1)
                            {
                                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.tijiaochenggong));
                                JunTuanListControl.Instance.JoinCallback();
                            }
                            else
                            {
                                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.tijiaoshibai));
                            }
                            break;
                        case JunTuanType.CancelRequst:
                            if ((int)data["data"] == 1)
                            {
                                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.quxiaoshenqingchenggong));
                                JunTuanListControl.Instance.CancelCallback();
                            }
                            else
                            {
                                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.quxiaoshenqingshibai));
                            }
                            break;
                        case JunTuanType.Quit:
                            if ((int)data["data"] == 1)
                            {
                                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.tuichujuntuanchenggong));
                                MyJunTuanControl.Instance.CloseUI();
                            }
                            else
                            {
                                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.tuichujuntuanshibai));
                            }
                            break;
                        case JunTuanType.MoBai:
                            if (MyJunTuanControl.Instance != null)
                            {
                                MyJunTuanControl.Instance.MoBaiCallBack(data);
                            }
                            break;
                        case JunTuanType.ChengYuanList:
                            if (ChengYuanListControl.Instance == null)
                            {
                                GUIManage.Instance.RequestFirstUI2("ChengYuanListUI", data);
                            }
                            else
                            {
                                ChengYuanListControl.Instance.InitAndData(data);
                            }
                            break;
                        case JunTuanType.ShowRequstList:
                            // This reply type, and the ones after it up to AppointLeader, only
                            // refresh the member list when it is already open; nothing here opens
                            // it.
                            if (ChengYuanListControl.Instance != null)
                            {
                                ChengYuanListControl.Instance.InitAndData(data);
                            }
                            break;
                        case JunTuanType.RejectApply:
                            if (ChengYuanListControl.Instance != null)
                            {
                                ChengYuanListControl.Instance.InitAndData(data);
                            }
                            break;
                        case JunTuanType.ResponseRequst:
                            if (ChengYuanListControl.Instance != null)
                            {
                                ChengYuanListControl.Instance.InitAndData(data);
                            }
                            break;
                        case JunTuanType.AppointPosition:
                        case JunTuanType.RemovePlayer:
                            if (ChengYuanListControl.Instance != null)
                            {
                                ChengYuanListControl.Instance.InitAndData(data);
                            }
                            break;
                        case JunTuanType.AppointLeader:
                            if (ChengYuanListControl.Instance != null)
                            {
                                // Both MyJunTuanControl and the member list are updated, but only
                                // when the member list is open, and in that order.
                                MyJunTuanControl.Instance.AppointLeaderCallBack();
                                ChengYuanListControl.Instance.InitAndData(data);
                            }
                            break;
                        case JunTuanType.ModifyDeclaration:
                            if ((int)data["data"] == 1)
                            {
                                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xiugaixuanyanchenggong));
                                JunTuanManageUIControl.Instance.ModifyDeclarationCallBack();
                            }
                            else
                            {
                                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xiugaixuanyanshibai));
                            }
                            break;
                        case JunTuanType.Upgrate:
                            if (MyJunTuanControl.Instance != null)
                            {
                                // Upgrades apply only when the guild panel is open: the new info
                                // updates that panel, then the manage panel's callback runs.
                                JunTuanInfoVo junTuanInfo = (JunTuanInfoVo)data["data"];
                                MyJunTuanControl.Instance.UpdateJunTuanInfo(junTuanInfo);
                                JunTuanManageUIControl.Instance.UpdateCallBack();
                            }
                            
                            break;
                        case JunTuanType.DismissJuTuan:
                            if ((int)data["data"] == 1)
                            {
                                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.jiesanjuntuanchenggong));
                                JunTuanManageUIControl.Instance.CloseAll();
                            }
                            else
                            {
                                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.jiesanjuntuanshibai));
                            }
                            break;
                        case JunTuanType.UpgrateUseYB:
                            if (MyJunTuanControl.Instance != null)
                            {
                                JunTuanInfoVo junTuanInfo = (JunTuanInfoVo)data["data"];
                                MyJunTuanControl.Instance.UpdateJunTuanInfoByYB(junTuanInfo);
                                JunTuanManageUIControl.Instance.UpdateUseYBCallBack();
                            }
                            break;
                        case JunTuanType.OpenJunTuanFuBen:
                        case JunTuanType.TuiSongJunTuanFuBenXinXi:
                            Debug.Log("收到数据++++打开军团副本++++++++");
                          // Both the open reply and a pushed dungeon update take this path. The
                          // dungeon fields are logged, the guild panel is asked to close, and then
                          // GuanQiaManager shows the dungeon stage.
                          JunTuanFuBenVo junTuanFubenInfo =  (JunTuanFuBenVo)data["data"];
                          Debug.Log("x.CurrentGuanKaIndex="+junTuanFubenInfo.CurrentGuanKaIndex);
                          Debug.Log("x.GuanKaPercentage="+junTuanFubenInfo.GuanKaPercentage);
                          Debug.Log("x.YiJingGongDaTimes="+junTuanFubenInfo.YiJingGongDaTimes);
                          Debug.Log(" x.MaxGongDaTimes="+junTuanFubenInfo.MaxGongDaTimes);
                          Debug.Log("x.RemainingChongZhiTimes="+junTuanFubenInfo.RemainingChongZhiTimes);
                          Debug.Log("收到数据++++完毕+++++++++");
                          if (MyJunTuanControl.Instance)
                          {
                              GUIManage.Instance.SendMessage("CloseRequestUI",MyJunTuanControl.Instance.gameObject,SendMessageOptions.DontRequireReceiver);
                          }
                            GuanQiaManager.getSelf().JunTuanFuBen_showGuaQiaUI((JunTuanFuBenVo)data["data"]);//打开军团副本
                            break;
                        case JunTuanType.RefreshNewJunTuanFuBen:
                            Debug.Log("收到数据="+ data["data"]);
                            // The "data" entry is a bool. Either way a message shows, and loading
                            // is hidden afterwards.
                            bool issurereminde = (bool)(data["data"]);
                            Debug.Log("收到数据--完毕-");
                            if (issurereminde)
                            {
                                  SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.JunTuanFuBenChongZhiChengGong));
                            }
                            else
                            {
                                  SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.JunTuanFuBenChongZhiShiBai));
                            }
                             Loading.Instance.isLoading(false);
                            break;
                        case JunTuanType.ShengJi:
                            break;
                    }

                    break;
                case "CONFIRM_ORDER":
                    // The body is the order key. Clearing it stops the resend that case "1"
                    // performs on each login notification.
                    YiJieSDKOffLineHelper.localOrder.clearTheOrder((string)notification.Body);
                    break;
                case "CONNECTION_OUTERTIME":
                    Debug.LogError("cichu alskd'a;sjd; a sjdf;aiosdhfpao");
                    // Only sets a shared flag; whatever reacts to the timeout reads
                    // ConnectionOuttime.
                    ConnectionAgainLoadingFlag.ConnectionOuttime = true;
                    break;
                case "FIRST_TIME_CREATE":
                    if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.NEW_A_YXF)
                    {
                        // Sends the YXF role report with code 1 when a character is first created.
                        AndroidSDKYXF.Instance.SendRoleInfo(1);
                    }
                    break;
            }
        }
    }

    public void guideDuiWu()
    {
    }
    public void guideDiZi(HeroPlayerInfoVO hero)
    {
    }




    /// <summary>
    /// The null check lets login finish normally when nothing has subscribed to
    /// LoginServerCallback.
    /// </summary>
    private void loginServerToMainUI()
    {
        if (LoginServerCallback != null)
        {
            LoginServerCallback();
        }
    }
}
