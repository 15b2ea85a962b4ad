using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.game.common.game.model.vo.system;
using game.model.vo;
using game.model.vo.goods;
using game.model.vo.HeroPlayer;
using com.game.common.config.configData;
using System.Xml.Serialization;
using game.util;
using game.facade;
using game.facade.data;
using game.facade.net;
public partial class MainUICtroler : MonoBehaviour {

	[HideInInspector]
	public List<JiaobiaoFrushData> JiaoBIaoData;	//角标刷新数据

	[HideInInspector]
	public List<GameObject> panels = new List<GameObject>();	//调换了位置则其他相关地方需一并修改,如果修改活动按钮相关请一并查看EventController中OnReciveRequestWelfareData方法

	[HideInInspector]
    public static MainUICtroler instance;

	//默认
	[HideInInspector]
	public bool shouldCallTheMapInit = true;
	
	//侧面的那些GO显示状态
    [HideInInspector] public bool isShowBubai = true;
    public bool isShowMuBiao = true;
    public bool isShowLiBao = true;

    public bool GetTuBiaoData = true;
	//打开奇遇界面时需要显示的子界面
	[HideInInspector] public string   QiYuUIItemStr = string.Empty;

    [HideInInspector] public static int BegainTime;
    [HideInInspector] public static bool isCheck;
    [HideInInspector] public UILabel VersionLabel;
    [HideInInspector] public UIInput InputChat;
    [HideInInspector] public static bool CanReciveTheMessageOfBack = false;
    internal     int   initGoodsVOId = -1;

    bool firstShow;
    
    void Awake()
    {
        instance = this;
    }

	//控制MainUIController的显示
    public void show(bool show) {
        
        if (!show) firstShow = false;
        foreach (GameObject panel in panels) {
            if (panel.activeSelf != show)
            {
                panel.SetActive(show);
            }
        }
        if (show) {
            Loading.Instance.isLoading(true);
            if (firstShow) {
                Loading.Instance.isLoading(false);
                return;
            }
            firstShow = true;
            if (shouldCallTheMapInit) {
                shouldCallTheMapInit = false;
                GuanQiaManager.getSelf().TheMapInit();
            }

            if(GuanQiaManager.getSelf() != null)
            {
                //检查炫耀星象 星象特效
                GuanQiaManager.getSelf().CheckAndShowTeXiao();
            }
            

            if (ResourceLoader.instance.ShutDownCharge && panels.Count>1)
            {
                panels[1].SetActive(false);
            }
            Loading.Instance.isLoading(false);

            StartCoroutine(delayCheckGuide(0.2f));
        }
    }

	//被调用显示后会延迟0.2秒检查移动的新手引导
    IEnumerator delayCheckGuide(float waitTime)
    {
		Loading.Instance.isLoading(true);
        yield return new WaitForSeconds(waitTime);

        Loading.Instance.isLoading(false);
        
        Debug_our.LogError("delayCheckGuide-->" + GuideManager.NowIndex);
        if (GuideManager.NowIndex == 1)
        {
            GuideManager.Instance.showGuide2(GuideManager.NowIndex, panels[9].transform.FindChild("Grid/Item/xiaoguankaUI_1").gameObject, new Vector2(236.0186f, 29.20236f), new Vector3(-Screen.width / 2 + 0.12f * Screen.width, Screen.height / 2 - 200, 0), true);
        }
        if (GuideManager.NowIndex == 23) {
            MenuComponent.getSelf().Open();

            yield return new WaitForSeconds(0.5f);
            GuideManager.Instance.showGuide2(23, panels[4].transform.FindChild("Panel/packageUI").gameObject, new Vector2(-111.4216f, 29.20236f), new Vector3(Screen.width / 2 - 0.055f * Screen.width, -Screen.height * 0.25f, 0), true);
        } else if (GuideManager.NowIndex == 27) {
            GuideManager.Instance.showGuide2(27, panels[9].transform.FindChild("Grid/Item/xiaoguankaUI_1").gameObject, new Vector2(265.9183f, 29.20236f), new Vector3(-Screen.width / 2 + 0.12f * Screen.width, Screen.height / 2 - 200, 0), true);
        } else if (GuideManager.NowIndex == 35) {
            Debug_our.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> 进行 到这儿啦");
            if (GuanQiaManager.getSelf().CurLevelGameObject != null)
            {
                GuideManager.Instance.showGuide(35,GuanQiaManager.getSelf().CurLevelGameObject, new Vector2(150f,0f),Vector3.zero, false);
            }
        } else if (GuideManager.NowIndex == 37) {
            GuanQiaManager.getSelf().MoveToLevel(3);
            GuideManager.Instance.showGuide2(37, panels[9].transform.FindChild("Grid/Item/xiaoguankaUI_3").gameObject, new Vector2(265.9183f, 29.20236f), new Vector3(-Screen.width / 2 + 0.12f * Screen.width, Screen.height / 2 - 200, 0), true);
        } else if (GuideManager.NowIndex == 5) {
            GuideManager.Instance.showGuide2(5, panels[3], new Vector2(85, 29.20236f), new Vector3(Screen.width / 2 - 60, Screen.height / 2 - 40, 0), true);
        } else if (GuideManager.NowIndex == 9) {
            GuideManager.Instance.showGuide2(9, panels[2].transform.Find("Manoeuver").gameObject, new Vector2(-247.6532f, 29.20236f), new Vector3(0.14f * Screen.width, Screen.height / 2 - 40, 0), true);
        }else if(GuideManager.NowIndex == 55 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.Second)
        {
            GuideManager.Instance.showGuide2(55, panels[2].transform.Find("Manoeuver").gameObject, new Vector2(-247.6532f, 29.20236f), new Vector3(0.14f * Screen.width, Screen.height / 2 - 40, 0), true);
        }
        else if(GuideManager.NowIndex == 59 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.Second)
        {
            if (GuanQiaManager.getSelf().CurLevelGameObject != null)
            {
                GuideManager.Instance.showGuide(59, GuanQiaManager.getSelf().CurLevelGameObject, new Vector2(150f, 0f), Vector3.zero, false);
            }
        }
        else if (GuideManager.NowIndex == 55 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.First)
        {
            if (GuanQiaManager.getSelf().CurLevelGameObject != null)
            {
                GuideManager.Instance.showGuide(55, GuanQiaManager.getSelf().CurLevelGameObject, new Vector2(150f, 0f), Vector3.zero, false);
            }
        }
        else if (GuideManager.NowIndex == 13) {
            GuideManager.Instance.showGuide2(13, panels[9].transform.FindChild("Grid/Item/xiaoguankaUI_1").gameObject, new Vector2(287.6637f, 29.20236f), new Vector3(-Screen.width / 2 + 0.12f * Screen.width, Screen.height / 2 - 200, 0), true);
        } else if (GuideManager.NowIndex == 18) {
            GuideManager.Instance.showGuide2(18, panels[2].transform.Find("diziListUI").gameObject, new Vector2(-242.2169f, 29.20236f), new Vector3(0.22f * Screen.width, Screen.height / 2 - 40, 0), true);
        } else if (GuideManager.NowIndex == 50) {
            GuideManager.Instance.showGuide2(50, panels[9].transform.FindChild("Grid/Item/xiaoguankaUI_5").gameObject, new Vector2(-188.1451f, -23.51815f), new Vector3(-Screen.width / 2 + 0.12f * Screen.width, Screen.height / 2 - 200, 0), true);
        } else if (GuideManager.NowIndex == 73) {
            GuideManager.Instance.showGuide2(73, panels[9].transform.FindChild("Grid/Item/xiaoguankaUI_3").gameObject, new Vector2(168.0646f, 29.20236f), new Vector3(-Screen.width / 2 + 0.12f * Screen.width, Screen.height / 2 - 200, 0), true);
        } else if (GuideManager.NowIndex == 101 && DataManager.GetGuild("101") == 0) {
            GuideManager.Instance.showGuide2(101, panels[9].transform.FindChild("Grid/Item/xiaoguankaUI_6").gameObject, new Vector2(168.0646f, 29.20236f), new Vector3(-Screen.width / 2 + 0.12f * Screen.width, Screen.height / 2 - 200, 0), true);
        } else if (GuideManager.NowIndex == 114 && DataManager.GetGuild("114") == 0) {
            GuideManager.Instance.showGuide2(114, panels[9].transform.FindChild("Grid/Item/xiaoguankaUI_7").gameObject, new Vector2(168.0646f, 29.20236f), new Vector3(-Screen.width / 2 + 0.12f * Screen.width, Screen.height / 2 - 200, 0), true);
        }
        
    }

    
	//数据请求
    public void InitData() {
        if (isShowBubai)
        {
            panels[11].SetActive(false);
            GetbubaiData();
        }
        if (isShowMuBiao)
        {
            panels[6].SetActive(false);
        }
        if (isShowLiBao)
        {
            panels[10].SetActive(false);
        }
        if (GetTuBiaoData)
        {
            GetTubiaoShow();
        }
        init();
        DelayManager.instance.delayToFunction(0.2f, () =>
        {
			//检查角标
			PackageJiaoBiao();
            
        });
    }
	
    bool register = false;

	//请求完数据后的初始化操作
    void init() {
        if (!register) {
            StoreMediator.OnYuanBaoFresh += FreshYuanBao;
            register = true;
        }
        SchoolInfoVO heroInfo = KindUtil.GetHeroInfo();
        if (heroInfo != null && panels.Count == 12)
        {
            Debug_our.Log("初始化角色信息");
            Transform top = panels[0].transform;

            if (top == null)
            {
                Debug_our.LogError("我操了 找不到头部 ");
            }

            top.Find("show").GetComponent<UITexture>().mainTexture = Resources.Load("role/" + heroInfo.headId + "/" + heroInfo.headId + "_touxiang") as Texture2D;
            top.Find("show").localScale = new Vector3(93f, 93f, 1f);
            top.Find("name1").GetComponent<UILabel>().text = heroInfo.campName;
            top.Find("Level").GetComponent<UILabel>().text = heroInfo.campLv.ToString();
            int needExp                                       = ZhangMenConfigData.getSelf().getZhangMenData(heroInfo.campLv).needExp;
            top.Find("Label1").GetComponent<UILabel>().text   = heroInfo.campWeiWang.ToString()+"/"+needExp;
            top.Find("Label2").GetComponent<UILabel>().text   = heroInfo.yuanQi + "/" + VipConfigData.getSelf().getVipData(heroInfo.vipLvl).yuanqi;
            top.Find("Label3").GetComponent<UILabel>().text   = heroInfo.tiLi + "/" + VipConfigData.getSelf().getVipData(heroInfo.vipLvl).tili;
            top.Find("exp").GetComponent<UISlider>().sliderValue = ((float)heroInfo.campWeiWang)/(float)needExp;
            top.Find("yuanqi").GetComponent<UISlider>().sliderValue = ((float)heroInfo.yuanQi / (float)VipConfigData.getSelf().getVipData(heroInfo.vipLvl).yuanqi) > 1 ? 1 : ((float)heroInfo.yuanQi / (float)VipConfigData.getSelf().getVipData(heroInfo.vipLvl).yuanqi);
            top.Find("tili").GetComponent<UISlider>().sliderValue = ((float)heroInfo.tiLi / (float)VipConfigData.getSelf().getVipData(heroInfo.vipLvl).tili) > 1 ? 1 : ((float)heroInfo.tiLi / (float)VipConfigData.getSelf().getVipData(heroInfo.vipLvl).tili);
            top.FindChild("ButtonVip/Label").GetComponent<UILabel>().text = "VIP"+heroInfo.vipLvl;
			//头像按钮绑定HeroInfomationComponet
			UIButtonMessage buttonmsg = top.Find("ButtonVip").GetComponent<UIButtonMessage>();
			buttonmsg.target = this.gameObject;
            Transform bottom = panels[8].transform;
            bottom.Find("money").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.yinbi) + "：" + heroInfo.money;
            bottom.Find("yuanbao").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.JinBi) + "：" + heroInfo.yuanBao;
            bottom.Find("dizi").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.duiyuan) + "：" + heroInfo.diZiList.Count;
            int num = 0;
            foreach (HeroPlayerInfoVO vo in heroInfo.diZiList.Values)
            {
                if (vo.loc > 0)
                {
                    num++;
                }
            }
            bottom.Find("chuzhan").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.chuzhan) + "：" + num + "/" + ZhangMenConfigData.getSelf().getZhangMenData(heroInfo.campLv).diziNum;
            if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.YiJieBaidu)
            {
                YiJieSDKHelper.Instance.YIJIESetRoleData();
            }
            else if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC)
            {
                YiJieSDKHelper_UC.Instance.YIJIESetRoleData();
            }
            else if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.YIJIE)
            {
                YiJieSDK.Instance.SetRoleData();
            }
        }
    }

    //刷新元宝数据请求后回调
	public void FreshYuanBao() {
		Transform bottom = panels [8].transform;
		if (bottom != null) {
			SchoolInfoVO heroInfo = KindUtil.GetHeroInfo ();
			bottom.Find ("yuanbao").GetComponent<UILabel> ().text = FountController.instance.getInfo(FountController.instance.JinBi) + "：" + heroInfo.yuanBao;
		}
	}

    void sendCommand(GameObject obj) {
		//获取当前文本
        string thisValue = InputChat.text;

        string[] array = thisValue.Split(' ');
        var single = from comman in array.Cast<string>()
                     where comman == "123123"
                     select comman;
        if (array.Length == 3)
        {
            Dictionary dc = new Dictionary();
            dc["type"] = array[1];
            dc["value"] = array[2];
            Debug_our.Log(array[0]+":"+dc["type"] + ":" + dc["value"]);
            if (array[0] == "/send")
            {

                DataFacade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.SEND_DEBUG_C, dc);
            }
            else if (array[0] == "/sendDC")
            {
                DataFacade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.SEND_DEBUG_DC_C, dc);
            }
        }
        
    }

	
    void chat() {
		//更改了聊天属性,显示一个输入框
        if (ResourceLoader.instance.openTheDubug&&ResourceLoader.instance.canSkipDaguanqia)
        {
            StartCoroutine(skipGuanKa());
        }
        else
        {
		    GUIManage.Instance.RequestFirstUI("ChatUI");
        }
    }

    IEnumerator skipGuanKa()
    {
        if (ResourceLoader.instance.openTheDubug && ResourceLoader.instance.canSkipDaguanqia)
        {
            for (int i=0; i<DaGuanQiaConfigData.getSelf().count;i++ )
            {
                if (i >= ResourceLoader.instance.CanSkipNumberDaguanKa)
                {
                    break;
                }
                else
                {
                    DaGuanQiaData daGuanQiaData = DaGuanQiaConfigData.getSelf().getDaGuanQiaData(i + 1);
                    for (int someSmallId = 0; someSmallId < daGuanQiaData.puTongLine.Length; someSmallId++)
                    {
                        Dictionary sData = new Dictionary();
                        sData["big"] = i + 1;
                        sData["small"] = daGuanQiaData.puTongLine[someSmallId];
                        sData["type"] = 1;
                        sData["starLv"] = 0;
                        DataFacade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.CARD_START_BATTLE, sData);
                        WaitForSeconds S = new WaitForSeconds(1f);
                        yield return S;
                    }
                }
            }
        }
    }

    

	
    public void showCZ() {

        if (ResourceLoader.instance.ShutDownCharge)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.chongzhiweikaifang));
            return;
        }

        if (ResourceLoader.instance.DirectToThreePartCharge)
        {
            VipMediator.showThreeChongPanel(null);
        }
        else
        {
            DataFacade.GetInstance("VIP_FACADE").SendNotification("OPEN_CHONGZHI");
        }
    }

    public void showVip() {
        DataFacade.GetInstance("VIP_FACADE").SendNotification("OPEN_VIP");
    }

    public void ShowQiYu()
    {	
        DataFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_OPEN");
    }

    public void ShowQiYu(string showItem)
    {
        QiYuUIItemStr = showItem;
        ShowQiYu();
    }

    public void ShowSetUpUI() {
        GUIManage.Instance.RequestFirstUI("SetUpUI");
    }

    public void ShowLveDuo() {
        if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.LveDuoLevelID))
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xiaoyu) + ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.LveDuoLevelID) + FountController.instance.getInfo(FountController.instance.bunengjinru));
            return;
        }
        DataFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_SUIPIAN");
        Loading.Instance.isLoading(true);
    }

    public void Showjingji() {
        SchoolInfoVO heroInfo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
        if (heroInfo.campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.JingjiLeveLID))
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.duiwudengjixu) + ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.JingjiLeveLID) + FountController.instance.getInfo(FountController.instance.jikaiqi));
            return;
        }
        Loading.Instance.isLoading(true);
        DataFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("GET_LUNJIAN_INFO_C");
    }

	//检查进入竞技场的等级条件
    public bool CanJingJi()
    {
        SchoolInfoVO heroInfo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
        if (heroInfo.campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.JingjiLeveLID))
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.duiwudengjixu) + ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.JingjiLeveLID) + FountController.instance.getInfo(FountController.instance.jikaiqi));
            return false;
        }
        return true;
    }

    public void ShowZhuShou() {
        if (ZhuShouController.instance == null)
        {
            GUIManage.Instance.RequestFirstUI3("ZhushouUI", null, Vector3.zero, null, true, false, false);
        }
        ZhuShouController.instance.ShowMeiRiRenWu();
    }

    public void ShowChongWu() {
        if (moduleLockConfig.GetSelf().getConfigFromID(1).isOpen)
        {
            DataFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("GET_CHONGWUDATA");
        }
        else {
            SystemInfoControl.Instance.ShowInfo(moduleLockConfig.GetSelf().getConfigFromID(1).CloseTips);
        }
    }

    public void ShowZhaoXian() {
        if (ZhaoXianControl.instance == null)
        {
            GUIManage.Instance.RequestFirstUI3("ZhaoXIanUI", null, Vector3.zero, null, true, false, false);
        }
        ZhaoXianControl.instance.StartZhaoXianBangDanUI();
    }

	//显示商城
    public void ShowStoreUI(string showItem ,bool hideMain,bool clearNowShowUI,bool hideNowShowUI)
    {	
        if (StoreControl.Instance == null)
        {
			//创建商城UI
            GUIManage.Instance.RequestFirstUI3("StoreUI" ,data:showItem ,hideMain:hideMain ,clearNowShowUI:clearNowShowUI,hideNowShowUI :hideNowShowUI);
        }
        else
        {
			//激活商城UI
            StoreControl.Instance.gameObject.SetActive(true);
			//如若传入需显示页面,调用'StoreControl'上脚本显示商城对应购买项
            if (!string.IsNullOrEmpty(showItem))
            {
                StoreControl.Instance.SendMessage("InitAndData", showItem,SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                StoreControl.Instance.SendMessage("InitData",SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public void ShowKaiFuLiBao() {
        
        SchoolInfoVO heroInfo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
        if (heroInfo.campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.KaiFuLibaoLevelID))
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.duiwudengjixu) + ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.KaiFuLibaoLevelID) + FountController.instance.getInfo(FountController.instance.jikaiqi));
            return;
        }
        Loading.Instance.isLoading(true);
        DataFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("GET_KAIFULIBAODATA");
    }

    public void ShowMuBiao() {
        
        DataFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("GET_MUBIAODATA");
        Loading.Instance.isLoading(true);
    }

    public void ShowPackage(int wupinId)
    {
        if (wupinId < 0)
        {
            GUIManage.Instance.RequestFirstUI3("packageUI", null ,Vector3.zero,null ,true,false,true);
        }
        else
        {
            GUIManage.Instance.RequestFirstUI3("packageUI", null, Vector3.zero, wupinId, true, false, true);
        }
    }

    public void ShowPaiHangBang() {
        if (moduleLockConfig.GetSelf().getConfigFromID(2).isOpen)
        {
            SchoolInfoVO heroInfo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
            if (heroInfo.campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.PaiHangBangID))
            {
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.duiwudengjixu) + ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.PaiHangBangID) + FountController.instance.getInfo(FountController.instance.jikaiqi));
                return;
            }


            GUIManage.Instance.RequestFirstUI("PaiHangBangUI");
        }
        else {
            SystemInfoControl.Instance.ShowInfo(moduleLockConfig.GetSelf().getConfigFromID(2).CloseTips);
        }
    }

    public void ShowJunTuanUI() {
        SchoolInfoVO heroInfo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
        if (heroInfo.campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.JunTuanID))
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.duiwudengjixu) + ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.JunTuanID) + FountController.instance.getInfo(FountController.instance.jikaiqi));
            return;
        }
        Dictionary sData = new Dictionary();
        sData["type"] = JunTuanType.OpenJuntuan;
        DataFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("JUNTUAN_MANAGE",sData);
    }

    public void ShowCG(ArryList<ServerList> al)
    {
        Loading.Instance.isLoading(false);
        ScreenlockControler.Instance.UnlockTheScreen();
        Debug_our.LogError("ShowCG 服务器列表,全屏解锁 <<<<<<<<<<<<<<<<");
		//如果开启了AppStoreCheck。这个时候就不需要播放动画(公司策划要求)
        if (ResourceLoader.instance.isAppStoreCheckModelOpen)
        {
            GameObject go = GameObject.Find("UI Root (2D)/Camera/Anchor/UI/dengluUI");
            go.GetComponent<LoginAboutControl>().ChangeToServerList(al);
        }
        else
        {
            if (string.IsNullOrEmpty(DataManager.CGPlayed))
            {
                DataManager.CGPlayed = "True";
                if (CGCtroler.instance == null)
                {
                    GameObject.Instantiate(Resources.Load("CGPrefab"));
                }
                CGCtroler.instance.onFinish = () =>
                {
                    MusicManger.getSelf().playMusic("scene/denglu", false);
                    Debug.LogError("Login" + NGUITools.GetHierarchy(GameObject.FindWithTag("Login")));
                    GameObject.FindWithTag("Login").GetComponent<LoginAboutControl>().ChangeToServerList(al);
                };
                CGCtroler.instance.PlayCG();
            }
            else
            {
                GameObject go = GameObject.Find("UI Root (2D)/Camera/Anchor/UI/dengluUI");
                go.GetComponent<LoginAboutControl>().ChangeToServerList(al);
            }
        }
    }

    #region 通知
    bool isInitializeConfig = false;

	//初始化本地推送
    public void NotificationInit()
    {
        RefreshNoti();
        isInitializeConfig = true;
    }
    void OnApplicationFocus()
    {
        if (isInitializeConfig)
        {
            RefreshNoti();
        }
    }
    private void RefreshNoti()
    {
        Dictionary<int, NotificationConfig> notificationDic = NotificationConfigData.getSelf().getNotificationConfigDic();
        if (notificationDic.Count > 0)
        {
            foreach (NotificationConfig config in notificationDic.Values)
            {
                if (config.cycle == 1)
                {
                    string[] times = config.time.Split(new char[] { ':'});
                    int hour = int.Parse(times[0]);
                    int minute = int.Parse(times[1]);
                    PushNoti(string.Empty, config.desc,config.id.ToString(), hour, minute);
                }
            }
        }
    }
    #endregion

    //刷新角标数据
    public void FrushJiaoBiao(List<JiaobiaoFrushData> frushDatas)
    {
        #region 变量初始化
        float allqiyuNumber = 0;    //奇遇大于0时显示于奇遇界面右侧
        float allPackageNumber = 0; //包裹数量大于0显示于玩法按钮上方。
        float allhpYiFuNumber = 0;  //玩法按钮上方
        bool isShowWanFa = false;    //玩法按钮是否显示过气泡
        #endregion
        #region 变量接收
        if (JiaoBIaoData == null)
        {
            JiaoBIaoData = frushDatas;
        }
        else
        {
            for (int i = 0; i < frushDatas.Count; i++)
            {
                for (int j = 0; j < JiaoBIaoData.Count; j++)
                {
                    if (frushDatas[i].id == JiaoBIaoData[j].id)
                    {
                        JiaoBIaoData[j] = frushDatas[i];
                        break;
                    }
                }
            }
        }
        #endregion
        #region 非活动更新

        for (int i = 0; i < JiaoBIaoData.Count; i++)
        { 
            switch (JiaoBIaoData[i].id)
            {
                case 1001://取经任务
                case 1002://除魔任务
                    if (JiaoBIaoData[i].Numbers > 0)
                    {
                        allPackageNumber += JiaoBIaoData[i].Numbers;
                        isShowWanFa = true;
                    }
					break;
				case 1003://恩缘数量
					if (JiaoBIaoData[i].Numbers>0)
                    {
                        panels[4].transform.Find("Panel/enyuanUI/tishi").gameObject.SetActive(true);
						panels[4].transform.Find("Panel/enyuanUI/tishiLabel").gameObject.SetActive(true);

						UITools.SetUILabel(panels[4].transform.Find("Panel/enyuanUI/tishiLabel"), JiaoBIaoData[i].Numbers.ToString());
                        isShowWanFa = true;
                    }
                    else
                    {
						panels[4].transform.Find("Panel/enyuanUI/tishi").gameObject.SetActive(false);
						panels[4].transform.Find("Panel/enyuanUI/tishiLabel").gameObject.SetActive(false);
					}
					break;
				case 1004://好友邮件
                    if (SystemPanel.Instance != null)
                    {
                        SystemPanel.Instance.transform.Find("Tab/FriendPanel/Jiaobiao").gameObject.SetActive(true);
                        SystemPanel.Instance.transform.Find("Tab/FriendPanel/Jiaobiao/Label_num").gameObject.GetComponent<UILabel>().text = "!";
                    }
                    Debug.Log("角标1004：———————————");
                    break;
                case 2001://云游
                case 2002://破梦幻
                case 2003://成魔
                case 2004://般若
                    allqiyuNumber += JiaoBIaoData[i].Numbers;
                    break;
                case 2005://轮回点
                    allqiyuNumber += JiaoBIaoData[i].Numbers;
                    break;
                case 3001://情报
                case 3002://寻宝
                    allhpYiFuNumber += JiaoBIaoData[i].Numbers;
                    break;
				case 5001://炼剑
					if (JiaoBIaoData[i].Numbers > 0)
					{
						isShowWanFa = true;
						panels[4].transform.Find ("Panel/lujianUI/Sprite").gameObject.SetActive (true);
					}
					else
					{
						panels[4].transform.Find("Panel/lujianUI/Sprite").gameObject.SetActive(false);
					}
					break;
				case 6000://礼包
                    if(JiaoBIaoData[i].Numbers > 0)
                    {
                        panels[10].transform.Find("Sprite").gameObject.SetActive(true);
                    }
                    else
                    {
                        panels[10].transform.Find("Sprite").gameObject.SetActive(false);
                    }
                    break;
                case 7000://目标
                    if (JiaoBIaoData[i].Numbers > 0)
                    {
                        panels[6].transform.Find("Sprite").gameObject.SetActive(true);
                    }
                    else
                    {
                        panels[6].transform.Find("Sprite").gameObject.SetActive(false);
                    }
                    break;
            }
        }

        // 更多的开启显示奇遇角标
        if (allqiyuNumber > 0)
        {          
            panels[2].transform.Find("QiyuUI/bg").gameObject.SetActive(true);
            panels[2].transform.Find("QiyuUI/Label").gameObject.SetActive(true);
            UITools.SetUILabel(panels[2].transform.Find("QiyuUI/Label"), allqiyuNumber.ToString());
        }
        else
        { 
            panels[2].transform.Find("QiyuUI/bg").gameObject.SetActive(false);
            panels[2].transform.Find("QiyuUI/Label").gameObject.SetActive(false);
        }

        if (allhpYiFuNumber > 0)
        {
            panels[3].transform.Find("Sprite").gameObject.SetActive(true);
        }
        else
        {
            panels[3].transform.Find("Sprite").gameObject.SetActive(false);
        }

        if (allPackageNumber > 0)
        {
            panels[4].transform.Find("Panel/ZhushouUI/tishi").gameObject.SetActive(true);
            panels[4].transform.Find("Panel/ZhushouUI/tishiLabel").gameObject.SetActive(true);
            UITools.SetUILabel(panels[4].transform.Find("Panel/ZhushouUI/tishiLabel"), allPackageNumber.ToString());
        }
        else
        {
            panels[4].transform.Find("Panel/ZhushouUI/tishi").gameObject.SetActive(false);
            panels[4].transform.Find("Panel/ZhushouUI/tishiLabel").gameObject.SetActive(false);
        }

        if ((isShowWanFa)&& !panels[4].transform.Find("Panel").gameObject.activeSelf)
        {
            panels[4].transform.Find("ButtonClose/Sprite").gameObject.SetActive(true);
        }
        else
        {
            panels[4].transform.Find("ButtonClose/Sprite").gameObject.SetActive(false);
        }
        #endregion

    }

    public bool PackageJiaoBiao()
    {
        int zhanhunTanZhu = KindUtil.GetBagGoodsNum(14200001); //斩魂
        int tianshendan = KindUtil.GetBagGoodsNum(14300002);//天神丹
        int suipian = KindUtil.GetBagGoodsNum(14400003);//碎片
        int jueXingshi = KindUtil.GetBagGoodsNum(24400001);//觉醒石
        int jueXingshiSuipian = KindUtil.GetBagGoodsNum(24400002);//觉醒石碎片
        int hongguoJiangli = KindUtil.GetBagGoodsNum(11000005);//+5红果小劫
        int hongguoJiangli2 = KindUtil.GetBagGoodsNum(11000006);//+5红果大劫
        int hongguoJiangli3 = KindUtil.GetBagGoodsNum(11000007);//+5红果绝劫
        int hongguojieshou = KindUtil.GetBagGoodsNum(11000008);// 结收十
        int hongguojieshou2 = KindUtil.GetBagGoodsNum(11000009);//	结首十二
        int hongguojieshou3 = KindUtil.GetBagGoodsNum(11000010);//结首十五

        bool flag = false;
        if (zhanhunTanZhu >= 5 || tianshendan >= 10 || suipian >= 15 || jueXingshi >= 15 || jueXingshiSuipian >= 30)
        {
            flag = true;
        }
        //+5红果小劫
        if (hongguoJiangli > 0&&hongguojieshou>0)
        {
            flag = true;
        }
        //+5红果大劫
        if (hongguoJiangli2 > 0 && hongguojieshou2 > 0)
        {
            flag = true;
        }
        //+5红果绝劫
        if (hongguoJiangli3 > 0 && hongguojieshou3 > 0)
        {
            flag = true;
        }
        if (KindUtil.GetHeroInfo() != null)
        {
            foreach (GoodsVO vo in KindUtil.GetHeroInfo().goodsList.Values)
            {
                GoodsData data = GoodsConfigData.getSelf().getGoodsData(vo.id);
#pragma warning disable CS0618 // 'GoodsData.classPath' is obsolete
                if (data.classPath == "item.GrowBag")
#pragma warning restore CS0618 // 'GoodsData.classPath' is obsolete
                {
                    flag = true;
                    break;
                }
            }
        }
        if (flag)
        {
            panels[4].transform.Find("Panel/packageUI/Sprite").gameObject.SetActive(true);
            if (!panels[4].transform.Find("Panel").gameObject.activeSelf)
            {
                panels[4].transform.Find("ButtonClose/Sprite").gameObject.SetActive(true);
            }
        }
        else
        {
            panels[4].transform.Find("Panel/packageUI/Sprite").gameObject.SetActive(false);
        }
        return flag;
    }

	/// <summary>
	/// 查询主角配置信息
	/// </summary>
	/// <returns>The di zi by head identifier.</returns>
    public HeroPlayerInfoVO getDiziByHeadId()
    {
        string headId = KindUtil.GetHeroInfo().headId;
        foreach (DiZiData data in DiZiCofigData.getSelf().dataDic.Values)
        {
            if (data.showId == headId)
            {
                if (KindUtil.GetHeroInfo().diZiList.ContainsKey(data.id))
                {
                    return KindUtil.GetHeroInfo().diZiList[data.id];
                }
                else
                {
                    return null;
                }
            }
        }
        return null;
    }


    #region 不败神话 

	//向后台Server请求限时不败活动数据
    private void GetbubaiData() {
        Dictionary data = new Dictionary();
        data["type"] = default(QyBuBaiType);
        DataFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI",data);
    }


	/// <summary>
	/// 向服务器请求完数据回来后显示限时不败
	/// </summary>
	/// <param name="data">Data.</param>
    public void ShowBubai(Dictionary data)
    {
        if (ResourceLoader.instance.isAppStoreCheckModelOpen)
        {
            panels[11].SetActive(false);
            return;
        }
        //一局游戏只显示一次
         if (isShowBubai) { 
            panels[11].SetActive(true);
            isShowBubai = false;
        }
        int id = (int)data["id"];
        bool isOpen = (bool)data["isOpen"];
        time = (int)data["time"];
        GuaiWuData gw = GuaiWuConfigData.getSelf().getGuaiWuData(id);
        UITools.SetUITexture(panels[11].transform.Find("show"), "role/" + gw.showId + "/" + gw.showId + "_touxiang");
        //判断是否有事件
        if (isOpen)
        {
            panels[11].transform.Find("tiao").GetComponent<UISprite>().spriteName = "bubai2";
        }
        else
        {
            panels[11].transform.Find("tiao").GetComponent<UISprite>().spriteName = "bubai1";
        }
        CancelInvoke("updateTime");
        if (time > 0)
        { InvokeRepeating("updateTime", 0, 1); }
    }
	/// <summary>
	/// 更新显示事件
	/// </summary>
    int time = 0;
    private void updateTime()
    {
        if (time >= 0)
        {
            UITools.SetUILabel(panels[11].transform.Find("time"), getTime(time));
            time--;
        }
        else
        {
            GetbubaiData();
            CancelInvoke("updateTime");
        }
    }

    private string getTime(long t)
    {
        long seconds = t % 60;
        long minutes = t / 60;
        long house = minutes / 60;
        minutes = minutes % 60;
        return (house < 10?"0"+house:""+house) + ":" + (minutes < 10 ? "0" + minutes : "" + minutes) + ":" + (seconds < 10 ? "0" + seconds : "" + seconds);
    }


	//向Facade投递查询神话数据请求
    private void ShowQyBuBai() {
        ShowQiYu("BuBaiShenHuaUI");
    }
    #endregion

    #region 限时礼包 和 累充嘉奖
    private void GetTubiaoShow()
    {
        DataFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("ISSHOWTUBIAO");
        Loading.Instance.isLoading(false);
    }
    /// <summary>
    /// 设置图表数据按钮
    /// key1：限时礼包 key2:限时目标
    /// </summary>
    /// <param name="dic"></param>
    public void HideTuBiao(Dictionary<int,bool> dic)
    {
        GetTuBiaoData = false;
        if (dic[1])
        {
            panels[10].SetActive(true);
            isShowLiBao = false;
        }

        if (dic[2])
        {
            panels[6].SetActive(true);
            isShowMuBiao = false;
        }
    }

    #endregion


    public void ShowMessage(string msg)
    {
        Debug_our.LogError("功能回调 ");
        SystemInfoControl.Instance.ShowInfo(msg);
    }

	//Android中安卓后退键
    long Cachedtime = 0;
    void Update()
    {
		//相应安卓返回键
		if(PlatformSelector.Instance.type == PlatformSelector.platformTypes.YIJIE && Input.GetKeyDown(KeyCode .Escape) && CanReciveTheMessageOfBack)
        {
            if ((YiJieSDKHelper.Instance != null && YiJieSDKHelper.Instance.CurrentPlatformSupportTheBackKey)|| ((PlatformSelector.Instance.type == PlatformSelector.platformTypes.YiJieBaidu && YiJieSDKHelper.Instance != null && YiJieSDKHelper.Instance.CurrentPlatformSupportTheBackKey) || (PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC&& YiJieSDKHelper_UC.Instance!= null &&YiJieSDKHelper_UC.Instance.CurrentPlatformSupportTheBackKey)))
            {
                using (AndroidJavaClass cls_unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject objActivity = cls_unity.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        objActivity.Call("onBackPressed");
                    }
                }
            }
            else {
                if ((long)Time.realtimeSinceStartup - Cachedtime > 1)
                {
                    if (ExitTipsIsShowing)
                    {
                        Close();
                    }
                    else
                    {
                        if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.Android_NorvoVan || PlatformSelector.Instance.type == PlatformSelector.platformTypes.YIJIE)
                        {

                        }
                        else
                        {
                            showExitTips();
                        }
                       
                    }
                    Cachedtime = (long)Time.realtimeSinceStartup;

                }
            }


        }

        if (ConnectionAgainLoadingFlag.ConnectionOuttime)
        {
            ConnectionAgainLoadingFlag.ConnectionOuttime = false;
            ConnectionAgainLoadingFlag.shouldShowLoad = false;
            if (ConnectionAgainLoadingFlag.CanIshowConectionTips)
            {
                showConnectionTips();

            }
        }
      
    }



    //退出相关
    bool ExitTipsIsShowing = false;
    Transform item;
    public void showExitTips()
    {
        if (!ExitTipsIsShowing)
        {
            if (UICamera.CurrentGuidGameObject != null)
            {
                cachedGuideGameObject = UICamera.CurrentGuidGameObject;
                UICamera.CurrentGuidGameObject = null;
            }
            item = ((GameObject)Instantiate(Resources.Load("UI/Tips/xiaoguankaTips"))).transform;
            item.GetComponent<BoxCollider>().enabled = true;
            item.parent = GUIManage.Instance.transform;        
            item.localPosition = new Vector3(0,0,-760);
            item.localRotation = Quaternion.identity;
            item.localScale = Vector3.one;
            item.GetComponent<BoxCollider>().enabled = true;
            item.Find("Sprite").gameObject.SetActive(true);
            item.Find("Sprite").GetComponent<UISprite>().alpha = 0.5f;
            string content = FountController.instance.getInfo(FountController.instance.quedingtuichuyouxima);
            item.Find("Label1").GetComponent<UILabel>().text = content ;
            item.Find("Label1").localScale = new Vector3(36 ,36,1);
            UIButtonMessage buttonClose = item.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
            buttonClose.target = this.gameObject ;
            buttonClose.functionName = "Close";
            UIButtonMessage cancelbutton = item.Find("ButtonCancel").gameObject.AddComponent<UIButtonMessage>();
            cancelbutton.target = this.gameObject ;
            cancelbutton.functionName = "Close";
            UIButtonMessage suerButton = item.Find("ButtonConfirm").gameObject.AddComponent<UIButtonMessage>();
            suerButton.gameObject.AddComponent<UIButtonLock>();
            suerButton.target = this.gameObject;
            suerButton.functionName = "exitGame";
            ExitTipsIsShowing = true;
        }
    }



    /// <summary>
    /// 隐藏退出提示界面
    /// </summary>

    void Close()
    {
        if (item.gameObject != null)
        {
            DestroyImmediate(item.gameObject);
            if (ExitTipsIsShowing)
            {
                ExitTipsIsShowing = false;
            }
        }
       
        if (cachedGuideGameObject != null)
        {
            UICamera.CurrentGuidGameObject = cachedGuideGameObject;
            cachedGuideGameObject = null;
        }
    }

    //点击确认可退出游戏
    void exitGame()
    {

        Close();
        if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.YIJIE)
        {
            Application.Quit();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            
            {
                using (AndroidJavaClass cls_unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject objActivity = cls_unity.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        objActivity.Call("backToTheBackGroud");
                    }
                }
            }
        }
        else {
            Application.Quit();
        }
     
       
    }
	/// <summary>
	/// 释放安卓中,防止中过程休眠的
	/// 此方法由场景初始化逻辑中调用
	/// </summary>
	public void ReleaseTheWakeLock ()
    {
        #if UNITY_ANDROID
        if(Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass cls_unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject objActivity = cls_unity.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    objActivity.Call("ReleaseTheAwakeLock");
                }
            }
        }
        #endif
    }
    
	/// <summary>
	/// 获取安卓活动时的常亮
	/// 此方法由场景初始化逻辑中调用
	/// </summary>
	public void AcquireTheWakeLock()
    {
        #if UNITY_ANDROID
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass cls_unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject objActivity = cls_unity.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    objActivity.Call("acquireTheAwakeLock");
                }
            }
        }
        #endif
    }

    //重新连接相关
    #region 

    //出现连接提示
	//在Update中连接超时时调用
    public  void showConnectionTips()
    {
        if (!ConnectionTipsIsShowing)
        {
            if (UICamera.CurrentGuidGameObject != null)
            {
                cachedGuideGameObject2 = UICamera.CurrentGuidGameObject;
                UICamera.CurrentGuidGameObject = null;
            }
            ConnectionItemTips = ((GameObject)Instantiate(Resources.Load("UI/Tips/xiaoguankaTips"))).transform;
            ConnectionItemTips.GetComponent<BoxCollider>().enabled = true;
            ConnectionItemTips.parent = GUIManage.Instance.transform;
            ConnectionItemTips.localPosition = new Vector3(0, 0, -760);
            ConnectionItemTips.localRotation = Quaternion.identity;
            ConnectionItemTips.localScale = Vector3.one;
            ConnectionItemTips.GetComponent<BoxCollider>().enabled = true;
            ConnectionItemTips.Find("Sprite").gameObject.SetActive(true);
            ConnectionItemTips.Find("Sprite").GetComponent<UISprite>().alpha = 0.5f;
            string content = FountController.instance.getInfo(FountController.instance.MainUIControler_chongxinlianjie) ;
            ConnectionItemTips.Find("Label1").GetComponent<UILabel>().text = content;
            ConnectionItemTips.Find("Label1").localScale = new Vector3(36, 36, 1);
            UIButtonMessage buttonClose = ConnectionItemTips.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
            buttonClose.target = this.gameObject;
            buttonClose.functionName = "Close";
            buttonClose.gameObject.SetActive(false)    ;
            UIButtonMessage cancelbutton = ConnectionItemTips.Find("ButtonCancel").gameObject.AddComponent<UIButtonMessage>();
            cancelbutton.target = this.gameObject;
            cancelbutton.functionName = "Close";
            cancelbutton.gameObject.SetActive(false);
            UIButtonMessage suerButton = ConnectionItemTips.Find("ButtonConfirm").gameObject.AddComponent<UIButtonMessage>();
            suerButton.gameObject.AddComponent<UIButtonLock>();
            suerButton.gameObject.transform.Find("Sprite (MPXX0004)").gameObject.SetActive(true)   ;
            suerButton.gameObject.transform.Find("Label").gameObject.SetActive(true);
            suerButton.gameObject.transform.Find("Label").GetComponent<UILabel>().text = FountController.instance.getInfo (FountController.GetSelf ().MainUIControler_fanhuidenglu );
            suerButton.gameObject.transform.localPosition = new Vector3((cancelbutton.gameObject.transform.localPosition.x + suerButton.gameObject.transform.localPosition.x) / 2.0f, suerButton.gameObject.transform.localPosition.y,suerButton.gameObject.transform.localPosition.z);

            suerButton.target = this.gameObject;
            suerButton.functionName = "backToLogin";
            ConnectionTipsIsShowing = true;
        }

    }

    /// <summary>
    /// 取消按钮
    /// 关闭连接提示界面
    /// </summary>
    public void CloseConnectionItemTips()
    {
        ConnectionAgainLoadingFlag.ConnectionOuttime = false;
        if (ConnectionItemTips != null&&ConnectionItemTips.gameObject != null)
        {
            DestroyImmediate(ConnectionItemTips.gameObject);
            if (ConnectionTipsIsShowing)
            {
                ConnectionTipsIsShowing = false;
            }
        }

        if (cachedGuideGameObject2 != null)
        {
            UICamera.CurrentGuidGameObject = cachedGuideGameObject2;
            cachedGuideGameObject2 = null;
        }
    }

    public void backToLogin()
    {

        CloseConnectionItemTips();
        GUIManage.Instance.backToLogin();
    }

   
    /// <summary>
    /// 当前界面是否已经显示了重新连接的提示
    /// </summary>
    public bool ConnectionTipsIsShowing = false;

    GameObject cachedGuideGameObject2;
    GameObject cachedGuideGameObject;

    Transform ConnectionItemTips;
    #endregion

}
