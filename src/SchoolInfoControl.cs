/*
 * Controls the school info panel. On InitData it sends an open-panel request to the network
 * facade, registers itself as the static Instance, and fills ID, VIP, name, prestige, caps, money,
 * yuanBao and the stamina and yuanqi bars from the hero's SchoolInfoVO. Four countdowns in seconds
 * are copied into fields and ticked once per second by StartTime through InvokeRepeating until all
 * reach zero. Seven disciple slots are filled from the disciples with a positive loc, and the
 * remaining slots are shown as open or locked according to the level config. Set methods let other
 * code refresh parts of the panel later, and the plus buttons open popups whose confirm calls back
 * into AddTiLi or AddYuanQi.
 */
using System.Collections.Generic;
using game.model.vo.HeroPlayer;
using game.model.vo.goods;
using UnityEngine;
using PureMVC.Patterns;
using System;
using game.util;
using com.game.common.game.model.vo.equip;

public class SchoolInfoControl : GUIControl {

    private static SchoolInfoControl dzc;
    public SchoolInfoControl() {
    }
    //用于显示下次体力恢复和下次元气恢复的剩余时间
    private int nextTl;
    private int allTl;
    private int nextYq;
    private int allYq;
    /// <summary>
    /// Cached by InitData so that StartTime can write to them each second without searching the
    /// hierarchy.
    /// </summary>
    private UILabel nextTlLabel;
    private UILabel allTlLabel;
    private UILabel nextYqLabel;
    private UILabel allYqLabel;

    private void Start() {
    }

    private void Update() {
    }

    /**
     * 静态实例构造单例模式
     * */
    public static SchoolInfoControl Instance {
		// Returns the last instance whose InitData ran; it is null before that.
		get{ return dzc; }
	}

    /*
     * 数据初始化
     **/
    protected override void InitData() {
        // Sends the open-panel request, then sets the static instance and lets any InitUI receiver
        // on this object run before the labels are filled.
        Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("OPENSCHOOLINFOPANEL");//打开私有团信息界面时发起请求
        dzc = this;
        this.SendMessage("InitUI", SendMessageOptions.DontRequireReceiver);
        SchoolInfoVO vo = (SchoolInfoVO)((Facade)game.facade.data.DataFacade.GetInstance()).RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
        //ID
        Transform IDLabel = this.transform.Find("LabelID");
        IDLabel.GetComponent<UILabel>().text = vo.id + "";
        //VIP等级
        Transform VIPLabel = this.transform.Find("Label1");
        VIPLabel.GetComponent<UILabel>().text = "VIP" + vo.vipLvl;
        //左桃花图区
        Transform Info = this.transform.Find("Info");
        //私有团名称
        Transform LabelName = Info.Find("LabelName");
        LabelName.GetComponent<UILabel>().text = vo.campName;
        //当前的威望
        Transform LabelAmount = Info.Find("LabelAmount1");
        // Prestige is shown as current/needed, with needExp taken from the config row for the
        // current camp level.
        LabelAmount.GetComponent<UILabel>().text = vo.campWeiWang + "/" + ZhangMenConfigData.getSelf().getZhangMenData(vo.campLv).needExp;
        //徒弟数量上限
       
		Transform LabelLevel1 = Info.Find("LabelLevel1");
		LabelLevel1.GetComponent<UILabel>().text = ZhangMenConfigData.getSelf().getZhangMenData(vo.campLv).maxLv + FountController.instance.getInfo(FountController.instance.Ji);
        //金钱数量
        Transform LabelNumber = Info.Find("LabelNumber1");
        LabelNumber.GetComponent<UILabel>().text = vo.money + "";

        //右桃花图区
        //体力恢复时间
        SetTiLi();
       
        Transform LabelNB1 = Info.Find("LabelNB1");
        LabelNB1.GetComponent<UILabel>().text = GetTime(vo.nextTiLi);

        Transform LabelNB2 = Info.Find("LabelNB2");
        LabelNB2.GetComponent<UILabel>().text = GetTime(vo.allTiLi);
        //本帮本派等级上限
        Transform LabelLevel2 = Info.Find("LabelLevel2");
        LabelLevel2.GetComponent<UILabel>().text = vo.campLv + "";

        Transform LabelLevel3 = Info.Find("LabelLevel3");
		LabelLevel3.GetComponent<UILabel>().text = ZhangMenConfigData.getSelf().getZhangMenData(vo.campLv).maxStrLv + FountController.instance.getInfo(FountController.instance.Ji);
        //本帮本派元宝上限
        Transform LabelNumber2 = Info.Find("LabelNumber2");
        LabelNumber2.GetComponent<UILabel>().text = vo.yuanBao + "";
        //元气恢复时间

        SetYuanQi();
        Transform LabelNB3 = Info.Find("LabelNB3");
        LabelNB3.GetComponent<UILabel>().text = GetTime(vo.nextYuanQi);

        Transform LabelNB4 = Info.Find("LabelNB4");
        LabelNB4.GetComponent<UILabel>().text = GetTime(vo.allYuanQi);
		Debug_our.Log ("set over");


        //徒弟形象区
        Transform DiZiList = this.transform.Find("DiZiList");
        // These overwrite the values that SetTiLi and SetYuanQi just set, this time from the proxy
        // data. The labels cached next are the ones StartTime updates.
        nextTl = vo.nextTiLi;
        allTl = vo.allTiLi;
        nextYq = vo.nextYuanQi;
        allYq = vo.allYuanQi;
        nextTlLabel = Info.Find("LabelNB1").GetComponent<UILabel>();
        allTlLabel= Info.Find("LabelNB2").GetComponent<UILabel>();
        nextYqLabel = Info.Find("LabelNB3").GetComponent<UILabel>();
        allYqLabel = Info.Find("LabelNB4").GetComponent<UILabel>();
        // IsInvoking() with no name checks for any pending invoke on this component, so the ticker
        // is started only once even though several methods try to start it. The first tick runs
        // immediately.
        if (!IsInvoking()) InvokeRepeating("StartTime", 0, 1);
        //筛选得到徒弟
        List<HeroPlayerInfoVO> dizi = new List<HeroPlayerInfoVO>();
        // Only entries with loc above zero count as disciples to show.
        foreach (KeyValuePair<int, HeroPlayerInfoVO> hp in vo.diZiList) {
            if (hp.Value.loc > 0) {
                dizi.Add(hp.Value);
            }
        }
        //修改名称按钮点击事件
        UIButtonMessage ChangeName = Info.Find("ButtonRename").GetComponent<UIButtonMessage>();
        // Each button gets a UIButtonMessage added if it has none, then is pointed at this object
        // with the handler name to call.
        if (ChangeName == null) {
            ChangeName = Info.Find("ButtonRename").gameObject.AddComponent<UIButtonMessage>();
        }
        ChangeName.target = this.gameObject;
        ChangeName.functionName = "ChangeName";
        //加体力按钮点击事件
        UIButtonMessage AddTi = Info.Find("Button2+").GetComponent<UIButtonMessage>();
        if (AddTi == null) {
            AddTi = Info.Find("Button2+").gameObject.AddComponent<UIButtonMessage>();
        }
        AddTi.target = this.gameObject;
        AddTi.functionName = "AddTiLiClick";
        //加元气按钮点击事件
        AddTi = Info.Find("Button1+").GetComponent<UIButtonMessage>();
        if (AddTi == null) {
            AddTi = Info.Find("Button1+").gameObject.AddComponent<UIButtonMessage>();
        }
        AddTi.target = this.gameObject;
        AddTi.functionName = "AddYuanQiClick";

        int IsRealDiZi = 0; //统计真实徒弟数量
        // In slots 0 to 6, the first ones take real disciples in list order, slots below the camp
        // level's diziNum stay open, and the rest are locked. Example with 2 disciples and diziNum
        // 4: slots 0-1 are filled, 2-3 are open, 4-6 are locked.
        for (int i = 0; i < 7; i++) {
            Transform trans = DiZiList.Find("item" + i);
            Dictionary data = new Dictionary();
            if (i < dizi.Count) {
                data.Add("pName", "Manoeuver");
                string ss = DiZiCofigData.getSelf().dataDic[dizi[i].showId].showId;
                Transform Head = trans.Find("Head");
                // The head texture loads from role/<showId>/<showId>_touxiang, using the showId
                // from the disciple config.
                Head.GetComponent<UITexture>().mainTexture = Resources.Load("role/" + ss+"/"+ss + "_touxiang") as Texture2D;

                SetUISprite(trans.Find("PinZhi"), DiZiCofigData.getSelf().dataDic[dizi[i].showId].quality);
                #region
                // Quality above 4 shows the badge, and qualities 5 and 6 each pick their own
                // sprite. Any higher value keeps whatever sprite the badge already had.
                if (DiZiCofigData.getSelf().dataDic[dizi[i].showId].quality > 4)
                {
                    trans.Find("biaozhi").gameObject.SetActive(true);
                    if (DiZiCofigData.getSelf().dataDic[dizi[i].showId].quality == 5)
                    {
                        trans.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                    }
                    else if (DiZiCofigData.getSelf().dataDic[dizi[i].showId].quality == 6)
                    {
                        trans.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                    }
                }
                else
                {
                    trans.Find("biaozhi").gameObject.SetActive(false);
                }
                #endregion
                IsRealDiZi++;
            } else {
                // An open slot sends the same Manoeuver page name as a filled slot when clicked.
                if (i < ZhangMenConfigData.getSelf().getZhangMenData(vo.campLv).diziNum) {
                    data.Add("pName", "Manoeuver");
                } else {
                       trans.Find("lock").gameObject.SetActive(true);
                       // A locked slot's label shows the level from diziShangZheLevel for i+1
                       // disciples, and its click data holds GetSchoolLv for the same count.
                       UITools.SetUILabel(trans.FindChild("lock/Label"), "LV:" + diziShangZheLevel(i + 1));
                       data.Add("pName", GetSchoolLv(i + 1));

                }
                //不显示品质
                trans.Find("PinZhi").GetComponent<UISprite>().enabled = false;

            }
            //点击徒弟
            UIButtonMessage message = trans.gameObject.GetComponent<UIButtonMessage>();
            // Each slot's click data is replaced every time InitData runs; the slot must already
            // carry a UIButtonMessage.
            message.data = data;
        }

    }
    //获取需要的徒弟数量获得徒弟    升像等级限制
    private int diziShangZheLevel(int dizinum){
        // Returns the lv of the first config row met whose diziNum equals the requested count, or
        // 60 when no row matches exactly.
        foreach (ZhangMenData item in ZhangMenConfigData.getSelf().dataDic.Values){
            if(item.diziNum == dizinum){
                return item.lv;
            }
        }
        return 60;
    }
    //获取私有团等级
    private string GetSchoolLv(int index) {
        int lv = 0;
        // Returns, as text, the first key met in the config dictionary whose diziNum is at least
        // index, or "0" if none qualifies. Unlike diziShangZheLevel, it uses the key and a
        // greater-or-equal test.
        Dictionary<int, ZhangMenData> dataDic = ZhangMenConfigData.getSelf().dataDic;
        foreach (int main in dataDic.Keys) {
            if (dataDic[main].diziNum >= index) {
                lv = main;
                break;
            }
        }
        return lv + "";
    }
    //改名按钮点击事件
    private void ChangeName(GameObject obj) {
        Dictionary data = new Dictionary();
        // Requires a rename item in the bag with a non-zero count; its id and bag slot are passed
        // to the rename popup.
        GoodsVO goods = KindUtil.GetBagGoods(11000021);
        if (goods == null || goods.num == 0) {//无改名卡直接提示
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.meiyougengmingling));
            return;
        }
        data["id"] = goods.id;
        data["loc"] = goods.loc;
        TanChuKuangControl.Instance.Show(TanChuKuangType.ChangeName, data);
    }
    //刷新私有团名称
    public void RefreshName() {
        // Reads only the name again from the proxy, so it can be called after a rename without
        // redrawing the rest of the panel.
        SchoolInfoVO vo = (SchoolInfoVO)((Facade)game.facade.data.DataFacade.GetInstance()).RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
        //左桃花图区
        Transform Info = this.transform.Find("Info");
        //私有团名称
        Transform LabelName = Info.Find("LabelName");
        LabelName.GetComponent<UILabel>().text = vo.campName;
    }



    //元气补足按钮点击
    private void AddYuanQiClick() {
        Dictionary data = new Dictionary();
        // The popup receives this object and the method name, so confirming calls AddYuanQi back
        // here.
        data["target"] = this.gameObject;
        data["functionName"] = "AddYuanQi";
        TanChuKuangControl.Instance.Show(TanChuKuangType.YuanQiBuZu, data);
    }
    private void AddYuanQi() {
        // Closes the popup first, then sends one of two network requests.
        TanChuKuangControl.Instance.Close();
        DebugForGame.Log("eat yuan qi dan~!!!!!!!!!!!!!!!!");
        Dictionary data = new Dictionary();
        // If the item is in the bag, it is used by id and slot; otherwise a buy-and-use request is
        // sent with only the item id.
        GoodsVO goods = KindUtil.GetBagGoods(13000006);
        if (goods != null) {
            GoodsVO g = goods;
            data["id"] = g.id;
            data["loc"] = g.loc;
            Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("USE_GOODS_C", data);
        } else {
            data["id"] = 13000006;
            Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("BUY_GOODS_AND_USE_C", data);
        }
       
    }

    //体力补足按钮点击
    private void AddTiLiClick() {
        Dictionary data = new Dictionary();
        data["target"] = this.gameObject;
        data["functionName"] = "AddTiLi";
        TanChuKuangControl.Instance.Show(TanChuKuangType.TiLiBuZu, data);
    }
    private void AddTiLi() {
        TanChuKuangControl.Instance.Close();
        DebugForGame.Log("eat noodle~!!!!!!!!!!!!!!!!");
        Dictionary data = new Dictionary();
        // Same flow as AddYuanQi, with the stamina item instead.
        GoodsVO goods = KindUtil.GetBagGoods(13000005);
        if (goods != null) {
            GoodsVO g = goods;
            data["id"] = g.id;
            data["loc"] = g.loc;
            Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("USE_GOODS_C", data);
        } else {
            data["id"] = 13000005;
            Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("BUY_GOODS_AND_USE_C", data);
        }
    }

    //计时效果，每秒调用一次，倒计时递减
    private void StartTime() {
        // Each countdown stops at zero instead of going negative, and its label is rewritten every
        // tick.
        if (nextTl <= 0) {
            nextTl = 0;
        } else {
            nextTl--;
        }
        nextTlLabel.text = GetTime(nextTl);

        if (allTl <= 0) {
            allTl = 0;
        } else {
            allTl--;
        }
        allTlLabel.text = GetTime(allTl);

        if (nextYq <= 0) {
            nextYq = 0;
        } else {
            nextYq--;
        }
        nextYqLabel.text = GetTime(nextYq);

        if (allYq <= 0) {
            allYq = 0;
        } else {
            allYq--;
        }
        allYqLabel.text = GetTime(allYq);
        //计时结束则取消调用
        if (nextTl == 0 && allTl == 0 && nextYq == 0 && allYq == 0) {
            CancelInvoke("StartTime");
        }
    }

    private string GetTime(int data) {
        // Splits seconds into hours, minutes and seconds with integer division. Example: 3725
        // gives hour 1, m (3725-3600)/60 = 2, s 5, so the result is 01:02:05. Hours above 99 print
        // with more digits.
        int hour = data / 3600;
        int m = (data - hour * 3600) / 60;
        int s = data - hour * 3600 - m * 60;
        return GetType(hour) + ":" + GetType(m) + ":" + GetType(s);
    }

    private string GetType(int data) {
        // Prefixes a 0 for values below 10, so 7 becomes 07.
        return (data >= 10 ? "" : "0") + data;
    }

    /**
     * 数据更新
     * */
    public override void UpdateData(params object[] v) {
        
    }

    /**
     * 从竹林界面调入获取信息时全部刷一遍
     * */
    public void SetAll() {
        // Reloads all countdowns first, then both bars and the camp level; each step may start the
        // ticker.
        SetTimeData();
        SetTiLi();
        SetYuanQi();
        SetCampLv();
    }
    /**
     * 设置体力信息
     * */
    public void SetTiLi() {
        Transform Info = this.transform.Find("Info");
        SchoolInfoVO vo = KindUtil.GetHeroInfo();
        // The bar fill is current stamina over the VIP level's tili cap, so 60 of 120 gives 0.5.
        // The label shows the same pair as text.
        Info.Find("Progress BarYellow").GetComponent<UISlider>().sliderValue = (float)vo.tiLi / (float)com.game.common.config.configData.VipConfigData.getSelf().getVipData(vo.vipLvl).tili;
        Info.Find("tili").GetComponent<UILabel>().text = vo.tiLi + "/" + com.game.common.config.configData.VipConfigData.getSelf().getVipData(vo.vipLvl).tili + "";
        //时间信息
        nextTl = vo.nextTiLi;
        allTl = vo.allTiLi;
        if (!IsInvoking()) InvokeRepeating("StartTime", 0, 1);
    }
    /*
     * 设置元气信息
     * */
    public void SetYuanQi() {
        Transform Info = this.transform.Find("Info");
        SchoolInfoVO vo = KindUtil.GetHeroInfo();
        // The yuanqi bar is computed the same way, against the VIP level's yuanqi cap.
        Info.Find("Progress BarBlue").GetComponent<UISlider>().sliderValue = (float)vo.yuanQi / (float)com.game.common.config.configData.VipConfigData.getSelf().getVipData(vo.vipLvl).yuanqi;
        Info.Find("yuanqi").GetComponent<UILabel>().text = vo.yuanQi + "/" + com.game.common.config.configData.VipConfigData.getSelf().getVipData(vo.vipLvl).yuanqi + "";
        //时间信息
        nextYq = vo.nextYuanQi;
        allYq = vo.allYuanQi;
        if (!IsInvoking()) InvokeRepeating("StartTime", 0, 1);
    }

    /**
     * 设置时间信息
     * */
    public void SetTimeData() {
        // Reads from the data proxy, the same source InitData uses, rather than from
        // KindUtil.GetHeroInfo.
        SchoolInfoVO vo = (SchoolInfoVO)((Facade)game.facade.data.DataFacade.GetInstance()).RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
        nextTl = vo.nextTiLi;
        allTl = vo.allTiLi;
        nextYq = vo.nextYuanQi;
        allYq = vo.allYuanQi;
        if (!IsInvoking()) InvokeRepeating("StartTime", 0, 1);
    }

    /*
     * 设置最大等级信息
     * */
    public void SetCampLv() {
        SchoolInfoVO vo = KindUtil.GetHeroInfo();
        UITools.SetUILabel(transform.Find("Info/LabelLevel2"), vo.campLv.ToString());
        // Only the level label changes here; the timer call restarts the countdown if it had been
        // cancelled.
        if (!IsInvoking()) InvokeRepeating("StartTime", 0, 1);
    }

    /*
     * 点击徒弟按钮事件
     * data["pName"] == "Manoeuver"为空，跳转伏魔界面
     * data["pName"] == 2级私有团显示为等级
     * */
    public void ClickDiZi(Dictionary data) {
        // Manoeuver opens the UI of that name and destroys this panel. Any other value is a level
        // string, shown with a localized suffix.
        if (data["pName"] == "Manoeuver") {
                GUIManage.Instance.RequestFirstUI(data["pName"].ToString());  
                Destroy(this.gameObject);
        } else {
            SystemInfoControl.Instance.ShowInfo(data["pName"] + FountController.instance.getInfo(FountController.instance.JiKaiQi));
        }
    }
    //打开VIP界面
    private void showVip() {
        // Sends OPEN_VIP on the VIP facade and destroys this panel.
        Facade.GetInstance("VIP_FACADE").SendNotification("OPEN_VIP");
        Destroy(this.gameObject);
    }   

    private void SetUISprite(Transform trans, int quality) {
        string name = string.Empty;
        // Qualities 0 to 4 map to sprite names, with 0 and 1 sharing one. Any other value leaves
        // the name empty.
        switch (quality) {
            case 0: name = "17"; break;
            case 1: name = "17"; break;
            case 2: name = "19"; break;
            case 3: name = "18"; break;
            case 4: name = "16"; break;
        }
        trans.GetComponent<UISprite>().spriteName = name;
    }
}
