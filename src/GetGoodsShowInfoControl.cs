/*
 * Queues reward entries and shows them one at a time as tip cards. Each card is built from a
 * prefab under Resources "UI/Tips" and filled from config data picked by the entry's type. Callers
 * add entries with AddInfoData and then call ShowInfo, which starts the chain only when no card is
 * open. Each card's buttons send messages back to this component, and CloseItem waits briefly,
 * destroys the card and calls ShowNext for the following entry. The item field holds the open card
 * and list holds the pending entries in arrival order. When the queue runs dry, the stored
 * callback goes to DuiWuShengJi if isShow is set, and is then dropped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using game.util;
using System;
using PureMVC.Core;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.facade;
using game.log;
using game.model.vo.guanQia;
using game.model.vo;
using com.game.common.game.model.vo.equip;


/// <summary>
/// Cards are parented under this object's transform. The object is activated while a card is open
/// and deactivated between cards, so it must stay in the scene for the whole run.
/// </summary>
public class GetGoodsShowInfoControl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened instance wins and Instance returns null before
    /// any Awake has run.
    /// </summary>
    private static GetGoodsShowInfoControl gsc;
    /// <summary>
    /// When true, cards hide the "Sprite (xiaoguan37)" decoration, and disciple and fragment cards
    /// swap their action buttons for plain close buttons. CloseItem resets it to false and clears
    /// the queue, so it lasts only until the card being shown is closed.
    /// </summary>
    public bool IsTipsModel { set; get; }

    /// <summary>
    /// Pending entries in arrival order; ShowNext always takes index 0. The queue is emptied by
    /// GoEquip, GoWuXue, GoLveduo and GoDiZi, and by closing a card in tips mode.
    /// </summary>
    List<AwardItem> list = new List<AwardItem>();
    /// <summary>
    /// The card now on screen, or null when none is. ShowInfo starts the chain only when this is
    /// null, so it must be destroyed and cleared before ShowNext runs again.
    /// </summary>
    GameObject item;

    public static GetGoodsShowInfoControl Instance
    {
        get
        {
            return gsc;
        }
    }
    void Awake()
    {
        gsc = this;
    }


    /// <summary>
    /// Stage data read only by ShowCanPian for tutorial step 44. When it is null that check is
    /// skipped. When it is set, it must hold int values under "big", "small" and "type", because
    /// they are cast directly.
    /// </summary>
    public Dictionary GuanKaData;
    /// <summary>
    /// Passed to DuiWuShengJi when the queue empties with isShow set. GoEquip and GoWuXue invoke it
    /// directly instead. Both paths clear it afterwards.
    /// </summary>
    public Action callback;
    /// <summary>
    /// Read only when the queue runs out, and reset to false once the callback has been handed on.
    /// </summary>
    public bool isShow = false;

    /// <summary>
    /// Loading is switched on and off in the same call, so it covers only the synchronous card
    /// build. ShowDiZi and ShowZhuangBei turn it on again and switch it off after their own
    /// 0.2-second delay. Calling this while a card is open does nothing, because closing that card
    /// advances the queue anyway.
    /// </summary>
    public void ShowInfo()
    {
        Loading.Instance.isLoading(true);
        if (item == null) {
            ShowNext();

        }
        Loading.Instance.isLoading(false);
    }

    /// <summary>
    /// Only queues the entry; nothing appears until ShowInfo is called.
    /// </summary>
    public void AddInfoData(AwardItem ai)
    {
        list.Add(ai);
    }


    /// <summary>
    /// Dequeues the first entry and dispatches on its type. Type 3 goes to ShowBaoShi, 4 to
    /// ShowZhenFa, 5 to ShowDiZi, 6 to ShowJiNeng, 7 to ShowZhuangBei, 8 to ShowDaoJu, 9 to
    /// ShowCanPian, and both 51 and 52 go to ShowHunPo with the entry's num.
    /// </summary>
    void ShowNext()
    {
        if (list.Count > 0)
        {
            AwardItem ai = list[0];
            list.RemoveAt(0);
            switch (ai.type)
            {
                case 3:
                    ShowBaoShi(ai.id);
                    break;
                case 4:
                    ShowZhenFa(ai.id);
                    break;
                case 5:
                    ShowDiZi(ai.id);
                    break;
                case 6:
                    ShowJiNeng(ai.id);
                    break;
                case 7:
                    ShowZhuangBei(ai);
                    break;
                case 8:
                    ShowDaoJu(ai.id);
                    break;
                case 9:
                    ShowCanPian(ai.id);
                    break;            
                case 51:
                case 52:
                    ShowHunPo(ai.id, ai.num);
                    break;                            
            }
            // Overrides each Show method's placement, so every card ends at local z -5 under this
            // transform. This is also what parents the ShowZhenFa card, since that method never
            // sets a parent. If the type matched no case, item stays null, nothing is shown and
            // the remaining entries wait for the next ShowInfo call.
            if (item != null) {
                item.transform.parent = transform;
                item.transform.localPosition = new Vector3(0, 0, -5);
                item.transform.localScale = Vector3.one;
                gameObject.SetActive(true);
                Debug_our.Log("显示 tips ======>>>" + gameObject.name);
            }
        }
        else
        {
            // The callback reaches DuiWuShengJi only when isShow is true. In either case it is
            // cleared, so a later run starts without it.
            if (isShow)
            {
                DuiWuShengJi.Instance.ShowInfo(callback);
                isShow = false;
            }
            callback = null;
        }
    }

    public int CanpianId = 0;//到了是碎片，此属性就是数据；没有到是碎片，此属性为0；

    /// <summary>
    /// Bound by name to close buttons through NGUI's UIButtonMessage, which passes the clicked
    /// object; the argument is not used here. Clearing the queue in tips mode means the delayed
    /// ShowNext finds nothing and ends the run.
    /// </summary>
    private void CloseItem(GameObject target)
    {
        CanpianId = 0;
        if (IsTipsModel)
        {
            IsTipsModel = false;
            if (list != null) {
                list.Clear();//关掉整个显示
            }
        }
        StartCoroutine(delayChangePanel(0.2f));
    }
    /// <summary>
    /// The order matters. The card is detached, destroyed and item set to null before ShowNext,
    /// because ShowNext overwrites item and ShowInfo's null check depends on it. At tutorial step
    /// 17 the guide targets the stage panel's close button by full scene path, so that path must
    /// match the hierarchy.
    /// </summary>
    IEnumerator delayChangePanel(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        if (GuideManager.NowIndex == 17) 
        {
            GuideManager.Instance.showGuide(17, GameObject.Find("UI Root (2D)/Camera/Anchor/UI/xiaoguankaUI(Clone)/ButtonClose").gameObject, new Vector2(168.0646f, 29.20236f), new Vector3(-63f, -4f, 0f));
        }
        gameObject.SetActive(false);
        item.transform.parent = null;
        Destroy(item);
        item = null;
        ShowNext();
    }

    /// <summary>
    /// Opens "diziAboutUI", drops every pending entry and destroys the card at once without the
    /// 0.2-second delay. The callback is invoked directly instead of being passed to DuiWuShengJi.
    /// Reached by name from the equipment card's ButtonGo.
    /// </summary>
    void GoEquip()
    {
        GUIManage.Instance.RequestFirstUI("diziAboutUI");
        list.Clear();
        gameObject.SetActive(false);
        item.transform.parent = null;
        Destroy(item);
        item = null;
        isShow = false;
        if (callback != null)
        {
            callback();
            callback = null;
        }
    }
    /// <summary>
    /// Same steps as GoEquip, reached by name from the skill card's ButtonGo.
    /// </summary>
    void GoWuXue()
    {
        GUIManage.Instance.RequestFirstUI("diziAboutUI");
        list.Clear();
        gameObject.SetActive(false);
        item.transform.parent = null;
        Destroy(item);
        item = null;
        isShow = false;
        if (callback != null)
        {
            callback();
            callback = null;
        }
    }


    /// <summary>
    /// Sends "LVEDUO_GET_SUIPIAN" through the network facade and turns loading on without turning
    /// it off here. The queue and card are dropped, but callback is neither invoked nor cleared.
    /// </summary>
    void GoLveduo()
    {
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_SUIPIAN");
        Loading.Instance.isLoading(true);
        list.Clear();
        gameObject.SetActive(false);
        item.transform.parent = null;
        Destroy(item);
        item = null;
        isShow = false;
    }

    /// <summary>
    /// Clears the queue before CloseItem, so the delayed ShowNext ends the run. CloseItem also
    /// resets CanpianId and tips mode.
    /// </summary>
    void GoDiZi()
    {
        GUIManage.Instance.RequestFirstUI("diziListUI");
        list.Clear();
        CloseItem(null);
    }

    /// <summary>
    /// Label1 shows the count from KindUtil.GetBaoShiNum for this id. Both quality sprites come
    /// from baoShiData.grade rather than a pinZhi value. ButtonClose and ButtonTurnoff both close
    /// the card.
    /// </summary>
    void ShowBaoShi(int id)
    {
        item = Instantiate(Resources.Load("UI/Tips/TipsDaoju")) as GameObject;

        BaoShiData baoShiData = BaoShiConfigData.getSelf().getBaoShiData(id);
        item.transform.Find("LabelName").GetComponent<UILabel>().text = baoShiData.classPath;
        item.transform.Find("Label1").GetComponent<UILabel>().text = "" + KindUtil.GetBaoShiNum(id);
        item.transform.Find("Label2").GetComponent<UILabel>().text = "" + baoShiData.shuXing;
        item.transform.Find("Label3").GetComponent<UILabel>().text = "" + baoShiData.desc;
        item.transform.Find("slot/Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Icons/icon/" + baoShiData.icon) as Texture2D;
        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getBaoShiQualitySpriteName(baoShiData.grade);
        item.transform.Find("slot/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getGradeColor(baoShiData.grade);



        UIButtonMessage a;
        a = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        a.target = gameObject;
        a.functionName = "CloseItem";
        a = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        a.target = gameObject;
        a.functionName = "CloseItem";

        item.transform.parent = transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Fills three bonus rows from zhenShouPlus, zhenZhongPlus and zhenWeiPlus, each in
    /// "key:value;..." form. The key looks up a ShuXingJianSuoData entry, and only the value before
    /// the first ';' is shown. With isPer true, "k:0.25;..." shows "+25%"; otherwise the raw text
    /// is shown, so "k:120;..." shows "+120".
    /// </summary>
    void ShowZhenFa(int id)
    {
        Debug_our.Log("显示获得阵法:" + id);

        item = Instantiate(Resources.Load("UI/Tips/TipsZhenfa")) as GameObject;
        ZhenFaData zhenFa = ZhenFaConfigData.getSelf().dataDic[id];
        item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(zhenFa.pinZhi) + zhenFa.name + "[-]";
        // Quality above 1 gets a white outline and 1 or below a black one. The same rule is used
        // on every named card.
        if (zhenFa.pinZhi > 1)
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }
        item.transform.Find("Label2").GetComponent<UILabel>().text = "1";
        // zs[0] is the attribute key for the lookup; zs[1] holds the ';'-separated values.
        string[] zs = zhenFa.zhenShouPlus.Split(':');
        ShuXingJianSuoData sd = ShuXingJianSuoConfigData.getSelf().data[zs[0]];
        item.transform.Find("Label3").GetComponent<UILabel>().text = "" + sd.show;
        DebugForGame.Log(zs[1]);
        item.transform.Find("Label4").GetComponent<UILabel>().text = "+" + (sd.isPer ? Convert.ToSingle(zs[1].Split(';')[0]) * 100 + "%" : zs[1].Split(';')[0]);

        zs = zhenFa.zhenZhongPlus.Split(':');
        sd = ShuXingJianSuoConfigData.getSelf().data[zs[0]];
        item.transform.Find("Label5").GetComponent<UILabel>().text = sd.show;
        item.transform.Find("Label6").GetComponent<UILabel>().text = "+" + (sd.isPer ? Convert.ToSingle(zs[1].Split(';')[0]) * 100 + "%" : zs[1].Split(';')[0]);

        zs = zhenFa.zhenWeiPlus.Split(':');
        sd = ShuXingJianSuoConfigData.getSelf().data[zs[0]];
        item.transform.Find("Label7").GetComponent<UILabel>().text = sd.show;
        item.transform.Find("Label8").GetComponent<UILabel>().text = "+" + (sd.isPer ? Convert.ToSingle(zs[1].Split(';')[0]) * 100 + "%" : zs[1].Split(';')[0]);

        item.transform.Find("Label9").GetComponent<UILabel>().text = "" + zhenFa.desc;

        // shenJia holds ';'-separated values and only the first is shown; ShowJiNeng and
        // ShowZhuangBei do the same.
        item.transform.Find("Label11").GetComponent<UILabel>().text = "" + zhenFa.shenJia.Split(';')[0];
        DebugForGame.Log("zhenFa.icon:" + zhenFa.icon);
        item.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Icons/icon/" + zhenFa.icon) as Texture2D;
        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName(zhenFa.pinZhi);
        item.transform.Find("slot1/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(zhenFa.pinZhi);

        UIButtonMessage a;
        a = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        a.target = gameObject;
        a.functionName = "CloseItem";
        a = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        a.target = gameObject;
        a.functionName = "CloseItem";
        if (IsTipsModel)
        {
            item.transform.Find("Sprite (xiaoguan37)").gameObject.SetActive(false);
        }
        else
        {
            item.transform.Find("Sprite (xiaoguan37)").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Label1 is fixed at "1(+0)" and every rate field at "(0%)", so only the base stats from
    /// DiZiData vary between cards.
    /// </summary>
    void ShowDiZi(int id)
    {
        item = Instantiate(Resources.Load("UI/Tips/TipsRecruitApprentice")) as GameObject;

        DiZiData d = DiZiCofigData.getSelf().dataDic[id];
        item.transform.Find("info/Label1").GetComponent<UILabel>().text = "1" + "(+0)";
        item.transform.Find("info/Label2").GetComponent<UILabel>().text = d.des;
        item.transform.Find("info/LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(d.quality) + d.name + "[-]";
        if (d.quality > 1)
        {
            item.transform.Find("info/LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("info/LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }

        item.transform.Find("Sprite (20)").GetComponent<UISprite>().spriteName = string.Concat(KindUtil.getQualitySpriteName(d.quality));
        // Full-body art is loaded from role/<showId>/<showId>_shenti. ShowHunPo uses the _touxiang
        // image from the same folder.
        item.transform.Find("TextureCharacter").GetComponent<UITexture>().mainTexture = Resources.Load("role/" + d.showId + "/" + d.showId + "_shenti") as Texture2D;
        item.transform.Find("info/Label3").GetComponent<UILabel>().text = "" + d.attrStr;
        item.transform.Find("info/Label4").GetComponent<UILabel>().text = "" + d.qiXueDef;
        item.transform.Find("info/Label6").GetComponent<UILabel>().text = "" + d.wuGongDef;
        item.transform.Find("info/Label8").GetComponent<UILabel>().text = "" + d.neiLiDef;
        item.transform.Find("info/Label10").GetComponent<UILabel>().text = "" + d.shenFaDef;
        item.transform.Find("info/Label12").GetComponent<UILabel>().text = "" + d.fangYuDef;
        item.transform.Find("info/Label5").GetComponent<UILabel>().text = "" + d.mingZhongDef + "(0%)";
        item.transform.Find("info/Label7").GetComponent<UILabel>().text = "" + d.shanBiDef + "(0%)";
        item.transform.Find("info/Label9").GetComponent<UILabel>().text = "" + d.baoJiDef + "(0%)";
        item.transform.Find("info/Label11").GetComponent<UILabel>().text = "" + d.kangBaoDef + "(0%)";
        item.transform.Find("info/Label13").GetComponent<UILabel>().text = "" + d.huiXinDef + "(0%)";

        UIButtonMessage a;
        a = item.transform.Find("ButtonAccept").gameObject.AddComponent<UIButtonMessage>();
        a.target = gameObject;
        a.functionName = "CloseItem";
        UIButtonMessage find = item.transform.Find("ButtonFind").gameObject.AddComponent<UIButtonMessage>();
        find.target = gameObject;
        find.functionName = "GoDiZi";
        item.transform.parent = transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;
        // In tips mode, ButtonAccept and ButtonFind are hidden and ButtonClose and ButtonTurnoff
        // get close handlers. Otherwise the reverse holds, and ButtonFind opens the disciple list
        // through GoDiZi.
        if (IsTipsModel)
        {
            item.transform.Find("Sprite (xiaoguan37)").gameObject.SetActive(false);
            a.gameObject.SetActive(false);
            find.gameObject.SetActive(false);
            a = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
            a.target = gameObject;
            a.functionName = "CloseItem";
            a.gameObject.SetActive(true);
            a = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
            a.target = gameObject;
            a.functionName = "CloseItem";
            a.gameObject.SetActive(true);
        }
        else
        {
            a.gameObject.SetActive(true);
            find.gameObject.SetActive(true);
            item.transform.Find("ButtonClose").gameObject.SetActive(false);
            item.transform.Find("ButtonTurnoff").gameObject.SetActive(false);
            
        }
        // delayCheckGuid switches loading off after 0.2 seconds and then checks for tutorial
        // steps.
        Loading.Instance.isLoading(true);

        DelayManager.instance.delayToFunction(0.2f,delayCheckGuid);       
        
    }

    /// <summary>
    /// Reads item, so it expects the disciple card to still be open. At step 7, or at step 53
    /// during its second stage, it shows the guide on ButtonAccept. It also adds GuildClick to that
    /// button's click handlers, alongside the CloseItem message.
    /// </summary>
    void delayCheckGuid()
    {
        Loading.Instance.isLoading(false);
        if (GuideManager.NowIndex == 7)
            {
                GuideManager.Instance.showGuide(7,
                    item.transform.Find("ButtonAccept").gameObject, new Vector2(-289f, -109f), new Vector3(-11f, 29f, 0f));
                UIEventListener.Get(item.transform.Find("ButtonAccept").gameObject).onClick += GuildClick;
            }
            if (GuideManager.NowIndex == 53 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.Second)
            {
                GuideManager.Instance.showGuide(53,
                    item.transform.Find("ButtonAccept").gameObject, new Vector2(-289f, -109f), new Vector3(-11f, 29f, 0f));
                UIEventListener.Get(item.transform.Find("ButtonAccept").gameObject).onClick += GuildClick;
            }
    }



    /// <summary>
    /// Runs on clicks of the guided ButtonAccept. StoreControl.CheckGuide is called only if a
    /// StoreControl instance exists.
    /// </summary>
    void GuildClick(GameObject t)
    {
        Log.log(new object[] { "GuildClick   " + t.name });
        if (StoreControl.Instance != null)
        {
            StoreControl.Instance.CheckGuide();
        }
    }

    /// <summary>
    /// Layout depends on leiXing1. Type 4 hides the ratio widgets and shows one bonus from
    /// shuXingJiaCheng. Otherwise, if shenFa, waiGong or neiGong equals 10, the bar is full for the
    /// single attribute of leiXing1. Failing both, two attributes are picked and the bar shows the
    /// second one's share.
    /// </summary>
    void ShowJiNeng(int id)
    {
        item = Instantiate(Resources.Load("UI/Tips/TipsWuxue")) as GameObject;
        JiNengData wxd = JiNengConfigData.getSelf().dataDic[id];
        item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(wxd.pingZhi) + wxd.name + "[-]";
        if (wxd.pingZhi > 1)
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }
        item.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Icons/icon/" + wxd.tuBiao) as Texture2D;
        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(wxd.pingZhi);
        item.transform.Find("Sprite (68)").GetComponent<UISprite>().spriteName = KindUtil.GetJiNengType(wxd.leiXing1);
        item.transform.Find("slot1/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(wxd.pingZhi);
        // Label2 is the fixed level "1" followed by the Ji text, as on the equipment card.
        item.transform.Find("Label2").GetComponent<UILabel>().text = "1" + FountController.instance.getInfo(FountController.instance.Ji);
        item.transform.Find("Label3").GetComponent<UILabel>().text = wxd.shenJia.Split(';')[0];
        item.transform.Find("Label4").GetComponent<UILabel>().text = "" + wxd.zhenQiZhanYong + "";
        item.transform.Find("Label6").GetComponent<UILabel>().text = wxd.miaoShu;
        if (wxd.leiXing1 == 4)
        {
            item.transform.Find("Label5").gameObject.SetActive(false);
            item.transform.Find("att1").gameObject.SetActive(false);
            item.transform.Find("att2").gameObject.SetActive(false);
            item.transform.Find("Progress Bar").gameObject.SetActive(false);
            // Same "key:value;..." format as the formation bonuses, so a percentage value of 0.25
            // shows as "+25%".
            string[] datas = wxd.shuXingJiaCheng.Split(':');
            ShuXingJianSuoData sd = ShuXingJianSuoConfigData.getSelf().data[datas[0].ToString()];
            item.transform.Find("Label1").GetComponent<UILabel>().text = sd.show + "+" + (sd.isPer ? Convert.ToSingle(datas[1].Split(';')[0]) * 100 + "%" : datas[1].Split(';')[0]);
        }
        else
        {
            // The text here comes from leiXing1 through GetSkillType(int), att2 is left empty and
            // the bar is filled to 1. Which of the three stats equals 10 does not change what is
            // shown.
            if (wxd.shenFa == 10 || wxd.waiGong == 10 || wxd.neiGong == 10)
            {
                item.transform.Find("Label5").gameObject.SetActive(true);
                item.transform.Find("att1").gameObject.SetActive(true);
                item.transform.Find("att2").gameObject.SetActive(true);
                item.transform.Find("Progress Bar").gameObject.SetActive(true);
                item.transform.Find("att1").GetComponent<UILabel>().text = GetSkillType(wxd.leiXing1);
                item.transform.Find("att2").GetComponent<UILabel>().text = "";
                item.transform.Find("Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_" + wxd.leiXing1;
                item.transform.Find("Progress Bar").GetComponent<UISlider>().sliderValue = 1;
                string tempStr = FountController.instance.getInfo(FountController.instance.shizhanyunyongshicheng) + GetSkillType(wxd.leiXing1);
                UITools.SetUILabel(item.transform.Find("Label5"), tempStr);
                item.transform.Find("Label1").GetComponent<UILabel>().text = "" + KindUtil.GetJiNengAttrType(wxd.leiXing2) + wxd.shangHaiXiShu[0];
            }
            else
            {
                item.transform.Find("Label5").gameObject.SetActive(true);
                item.transform.Find("att1").gameObject.SetActive(true);
                item.transform.Find("att2").gameObject.SetActive(true);
                item.transform.Find("Progress Bar").gameObject.SetActive(true);

                // Picks the two attribute texts. With leiXing1 2 and shenFa 0, first is the jingqi
                // text, and since first equals jingqi, second is liliang. With shenFa 3, first is
                // sudu and second is jingqi. leiXing1 3 always starts with sudu. Values outside 1
                // to 3 leave both texts empty.
                string firstAttr = "", secondAttr = "";
                switch (wxd.leiXing1)
                {
                    case 1:
                        firstAttr = wxd.shenFa > 0 ? "" + FountController.instance.getInfo(FountController.instance.sudu) : FountController.instance.getInfo(FountController.instance.jingqi);
                        secondAttr = "" + FountController.instance.getInfo(FountController.instance.liliang);
                        break;
                    case 2:
                        firstAttr = wxd.shenFa > 0 ? "" + FountController.instance.getInfo(FountController.instance.sudu) : FountController.instance.getInfo(FountController.instance.jingqi);
                        if (firstAttr.Equals(FountController.instance.getInfo(FountController.instance.jingqi)))
                        {
                            secondAttr = "" + FountController.instance.getInfo(FountController.instance.liliang);
                        }
                        else
                        {
                            secondAttr = "" + FountController.instance.getInfo(FountController.instance.jingqi);
                        }
                        break;
                    case 3:
                        firstAttr = "" + FountController.instance.getInfo(FountController.instance.sudu);
                        secondAttr = wxd.neiGong > 0 ? "" + FountController.instance.getInfo(FountController.instance.jingqi) : FountController.instance.getInfo(FountController.instance.liliang);
                        break;
                }
                item.transform.Find("att1").GetComponent<UILabel>().text = firstAttr;
                item.transform.Find("att2").GetComponent<UILabel>().text = secondAttr;
                // Sprite names come from mapping the texts back to 1 to 3 with
                // GetSkillType(string). For example, a second attribute whose text matches the
                // DiZiInfoPanel_liliang text gives "skill_1".
                item.transform.Find("Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(secondAttr);
                item.transform.Find("Progress Bar/Background").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(firstAttr);
                // The bar shows the second attribute's share: its stat divided by 10. For example,
                // waiGong 6 with secondAttr as strength gives 0.6.
                item.transform.Find("Progress Bar").GetComponent<UISlider>().sliderValue = GetSkillReleaseItem(secondAttr, wxd);
                // Label5 reads: prefix, scale of the first attribute, cheng text, first attribute,
                // then the same three parts for the second. GetSkillReleaseScale supplies each
                // scale from waiGong, neiGong or shenFa.
                string tempStr = FountController.instance.getInfo(FountController.instance.shizhanyunyong) + GetSkillReleaseScale(firstAttr, wxd) + FountController.instance.getInfo(FountController.instance.cheng) + firstAttr
                    + GetSkillReleaseScale(secondAttr, wxd) + FountController.instance.getInfo(FountController.instance.cheng) + secondAttr;
                UITools.SetUILabel(item.transform.Find("Label5"), tempStr);
                item.transform.Find("Label1").GetComponent<UILabel>().text = "" + KindUtil.GetJiNengAttrType(wxd.leiXing2) + wxd.shangHaiXiShu[0];
            }
        }

        item.transform.parent = transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;

        UIButtonMessage a;
        a = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        a.target = gameObject;
        a.functionName = "CloseItem";
        a = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        a.target = gameObject;
        a.functionName = "CloseItem";
        a = item.transform.Find("ButtonGo").gameObject.AddComponent<UIButtonMessage>();
        a.target = gameObject;
        a.functionName = "GoWuXue";
    }

    /// <summary>
    /// Chushi, chengzhang and smaQuality come from the entry's equip value, and everything else
    /// from the EquipData config row for its equipId. ButtonGo leads to GoEquip.
    /// </summary>
    void ShowZhuangBei(AwardItem ai)
    {
        item = Instantiate(Resources.Load("UI/Tips/TipEquip")) as GameObject;
        EquipVO2 ev = ai.equip;
        EquipData d = EquipConfigData.getSelf().getEquipData(ev.equipId);
        item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(d.pinZhi) + d.name + "[-]";
        if (d.pinZhi > 1)
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }
        item.transform.Find("Label1").GetComponent<UILabel>().text = "+" + ev.chushi;
        item.transform.Find("Label2").GetComponent<UILabel>().text = "1" + FountController.instance.getInfo(FountController.instance.Ji);
        UITools.SetUILabel(item.transform.FindChild("FenLei/Label"), EquipControl.GetEquipType(d.ztype));
        // "-1" marks no extra attributes, so both rows show the Wu text. Otherwise shuXingFuJia is
        // "key:value" pairs split by ';'. The first pair fills Label3 and the second, if present,
        // fills Label4. For example, "k1:0.25;k2:30" with k1 a percentage gives "+25%" and "+30"
        // after each display name. Pairs beyond the second are not shown.
        if (d.shuXingFuJia != "-1")
        {
            string[] az = d.shuXingFuJia.Split(';');

            ShuXingJianSuoData sd = ShuXingJianSuoConfigData.getSelf().data[az[0].Split(':')[0]];
            DebugForGame.Log("值1:" + az[0].Split(':')[1]);
            item.transform.Find("Label3").GetComponent<UILabel>().text = "" + sd.show + "+" + (sd.isPer ? Convert.ToSingle(az[0].Split(':')[1]) * 100 + "%" : az[0].Split(':')[1]);
            if (az.Length == 1)
            {
                item.transform.Find("Label4").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.Wu);
            }
            else
            {
                sd = ShuXingJianSuoConfigData.getSelf().data[az[1].Split(':')[0]];
                DebugForGame.Log("值2:" + az[1].Split(':')[1]);
                item.transform.Find("Label4").GetComponent<UILabel>().text = "" + sd.show + "+" + (sd.isPer ? Convert.ToSingle(az[1].Split(':')[1]) * 100 + "%" : az[1].Split(':')[1]);
            }
        }
        else
        {
            item.transform.Find("Label3").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.Wu);
            item.transform.Find("Label4").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.Wu);
        }
        item.transform.Find("Label5").GetComponent<UILabel>().text = "" + d.desc;
        UITools.SetUISprite3(item.transform.Find("Sprite (zhuangbei015)"), ev.smaQuality);
        item.transform.Find("Label6").GetComponent<UILabel>().text = "" + FountController.instance.getInfo(FountController.instance.chushi) + ev.chushi + " " + FountController.instance.getInfo(FountController.instance.chengzhang) + ev.chengzhang;
        item.transform.Find("Label7").GetComponent<UILabel>().text = "" + d.shenJia.Split(';')[0];
        // Shows only the display name of shuXingDef's key, followed by a colon.
        item.transform.Find("Label8").GetComponent<UILabel>().text = "" + ShuXingJianSuoConfigData.getSelf().data[d.shuXingDef.Split(':')[0]].show + ":";
        DebugForGame.Log("eData.icon:" + d.icon);
        item.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Icons/icon/" + d.icon) as Texture2D;
        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName(d.pinZhi);
        // A suitID other than -1 swaps the quality frame for the taozhuang frame coloured by
        // pinZhi.
        if (d.suitID != -1)
        {
            UITools.SetUISprite6(item.transform.Find("slot1/taozhuang/kuang"), d.pinZhi);
            item.transform.Find("slot1/taozhuang").gameObject.SetActive(true);
            item.transform.Find("slot1/Sprite (MPXX0039)").gameObject.SetActive(false);
        }
        else
        {
            item.transform.Find("slot1/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(d.pinZhi);
            item.transform.Find("slot1/taozhuang").gameObject.SetActive(false);
            item.transform.Find("slot1/Sprite (MPXX0039)").gameObject.SetActive(true);
        }


        UIButtonMessage a;
        a = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        a.target = gameObject;
        a.functionName = "CloseItem";
        UIButtonMessage turnoffBtn = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        turnoffBtn.target = gameObject;
        turnoffBtn.functionName = "CloseItem";
        a = item.transform.Find("ButtonGo").gameObject.AddComponent<UIButtonMessage>();
        a.target = gameObject;
        a.functionName = "GoEquip";

        item.transform.parent = transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;
        // Loading stays on until the delayed step switches it off after 0.2 seconds; at tutorial
        // step 16 that step also points the guide at ButtonTurnoff.
        Loading.Instance.isLoading(true);
        // The delegate captures turnoffBtn, so the tutorial points at this card's ButtonTurnoff even
        // if the card closes first.
        DelayManager.instance.delayToFunction(0.2f,()=>{
            Loading.Instance.isLoading(false);
            if (GuideManager.NowIndex == 16)
            {
                GuideManager.Instance.showGuide(16, turnoffBtn.gameObject, new Vector2(-271.3627f, 98.40044f),
                    new Vector3(0f, 0f, 0f));
            }
            return;
        });
    }

    /// <summary>
    /// Label1 shows the owned count from KindUtil.GetBagGoodsNum, and the icon uses icon2 rather
    /// than icon.
    /// </summary>
    void ShowDaoJu(int id)
    {
        item = Instantiate(Resources.Load("UI/Tips/TipsDaoju")) as GameObject;
        GoodsData goods = GoodsConfigData.getSelf().getGoodsData(id);
        item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(goods.quality) + goods.name + "[-]";
        if (goods.quality > 1)
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }
        item.transform.Find("Label1").GetComponent<UILabel>().text = "" + KindUtil.GetBagGoodsNum(id);
        item.transform.Find("Label2").GetComponent<UILabel>().text = "" + goods.gaiShu;
        item.transform.Find("Label3").GetComponent<UILabel>().text = "" + goods.description;
        DebugForGame.Log("goods.icon2:" + goods.icon2);
        item.transform.Find("slot/Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Icons/icon/" + goods.icon2) as Texture2D;
        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName(goods.quality);
        item.transform.Find("slot/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(goods.quality);

        UIButtonMessage a;
        a = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        a.target = gameObject;
        a.functionName = "CloseItem";
        a = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        a.target = gameObject;
        a.functionName = "CloseItem";

        item.transform.parent = transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Uses the disciple's DiZiData and head portrait, and draws num with digit sprites instead of
    /// a label.
    /// </summary>
    void ShowHunPo(int id, int num)
    {
        Log.log(new object[] { "show Hunpo:" + id });
        item = Instantiate(Resources.Load("UI/Tips/TipsRecruitSoul")) as GameObject;
        DiZiData diZiData = DiZiCofigData.getSelf().dataDic[id];
        item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(diZiData.quality) + diZiData.name + "[-]";
        if (diZiData.quality > 1)
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }
        item.transform.Find("Label1").GetComponent<UILabel>().text = "" + diZiData.des;
        item.transform.Find("slot/Texture").GetComponent<UITexture>().mainTexture = Resources.Load("role/" + diZiData.showId + "/" + diZiData.showId + "_touxiang") as Texture2D;
        item.transform.Find("slot/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(diZiData.quality);
        // Quality 5 and 6 set the badge text sprite. Any higher quality shows the badge with
        // whatever sprite the prefab already holds.
        if (diZiData.quality > 4)
        {
            item.transform.FindChild("slot/biaozhi").gameObject.SetActive(true);
            if (diZiData.quality == 5)
            {
                item.transform.FindChild("slot/biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
            }
            else if (diZiData.quality == 6)
            {
                item.transform.FindChild("slot/biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
            }
        }
        else
        {
            item.transform.FindChild("slot/biaozhi").gameObject.SetActive(false); 
        }
        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName(diZiData.quality);
        Transform oneDigit = item.transform.Find("one");
        Transform twoDigits = item.transform.Find("two");
        // num 23 gives num1 from 2 and num2 from 3, while 7 uses only the "one" group's num1.
        if (num >= 10)
        {
            oneDigit.gameObject.SetActive(false);
            twoDigits.gameObject.SetActive(true);
            twoDigits.Find("num1").GetComponent<UISprite>().spriteName = KindUtil.GetNum(num / 10);
            twoDigits.Find("num2").GetComponent<UISprite>().spriteName = KindUtil.GetNum(num % 10);
        }
        else
        {
            oneDigit.gameObject.SetActive(true);
            twoDigits.gameObject.SetActive(false);
            oneDigit.Find("num1").GetComponent<UISprite>().spriteName = KindUtil.GetNum(num);
        }
        UIButtonMessage a;
        a = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        a.target = gameObject;
        a.functionName = "CloseItem";
        a = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        a.target = gameObject;
        a.functionName = "CloseItem";


        item.transform.parent = transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;
        if (IsTipsModel)
        {
            item.transform.Find("Sprite (xiaoguan37)").gameObject.SetActive(false);
        }
        else
        {
            item.transform.Find("Sprite (xiaoguan37)").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Stores id in CanpianId until CloseItem resets it. The number of decimal digits in id selects
    /// the source: 4 reads ZhenFaConfigData, 6 reads JiNengConfigData and 7 reads EquipConfigData.
    /// For example, 4100003 has 7 digits, so it reads EquipData. The count sprite is always 1.
    /// </summary>
    void ShowCanPian(int id)
	{
		CanpianId = id;
		item = Instantiate(Resources.Load("UI/Tips/TipsChanpian")) as GameObject;
		item.transform.parent = transform;
		item.transform.localPosition = Vector3.zero;
		item.transform.localRotation = Quaternion.identity;
		item.transform.localScale = Vector3.one;
		// Keyed by "name", "pinZhi", "des" and "tips"; filled in the switch and read after it.
		Dictionary data = new Dictionary ();
		string url = string.Empty;
		// Other lengths fill no entries and leave url empty.
		switch (id.ToString().Length) {
		case 4:
			ZhenFaData zhenFaData = ZhenFaConfigData.getSelf ().dataDic [id];
			data ["name"] = zhenFaData.name;
			data ["pinZhi"] = zhenFaData.pinZhi;
			data ["des"] = zhenFaData.desc;
			data ["tips"] = FountController.instance.getInfo(FountController.instance.huodezhenfacanpian) + ":";
			url = "zhenfacanpian1";
			break;
		case 6:
			JiNengData jiNengData = JiNengConfigData.getSelf ().getWuXueData (id);
			data ["name"] = jiNengData.name;
			data ["pinZhi"] = jiNengData.pingZhi;
			data ["des"] = jiNengData.miaoShu;
			data ["tips"] = FountController.instance.getInfo(FountController.instance.huoderenshucanpian) + ":";
			url = "jinengcanpian1";
			break;
		case 7:
			EquipData equipData = EquipConfigData.getSelf ().getEquipData (id);
			data ["name"] = equipData.name;
			data ["pinZhi"] = equipData.pinZhi;
			data ["des"] = equipData.desc;
			data ["tips"] = FountController.instance.getInfo(FountController.instance.huodezhuangbeicanpian) + ":";
			url = "zhuangbeicanpian1";
			break;
		}
        UITools.SetUILabel3(item.transform.Find("LabelName"), data["name"] + FountController.instance.getInfo(FountController.instance.canpian), (int)data["pinZhi"]);
		item.transform.Find ("Label1").GetComponent<UILabel> ().text = data ["des"].ToString();
		item.transform.Find ("Label2").GetComponent<UILabel> ().text = data ["tips"].ToString();
		// The icon is the shared art for the fragment kind chosen above, not the item's own icon.
		UITools.SetUITexture (item.transform.Find ("slot/Texture"), "Icons/icon/" + url);
		UITools.SetUISprite (item.transform.Find ("slot/Sprite (MPXX0039)"), (int)data["pinZhi"]);
		item.transform.Find ("Sprite (18)").GetComponent<UISprite> ().spriteName = "" + KindUtil.getQualitySpriteName ((int)data["pinZhi"]);
		item.transform.Find ("Sprite (32)").GetComponent<UISprite> ().spriteName = "" + KindUtil.GetNum(1);
        UIButtonMessage a;
        a = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        a.target = gameObject;
        a.functionName = "CloseItem";
        UIButtonMessage acceptBtn;
        acceptBtn = item.transform.Find("ButtonAccept").gameObject.AddComponent<UIButtonMessage>();
        acceptBtn.target = gameObject;
        acceptBtn.functionName = "CloseItem";
        a = item.transform.Find("ButtonGo").gameObject.AddComponent<UIButtonMessage>();
        a.target = gameObject;
        a.functionName = "GoLveduo";
        // In tips mode, ButtonAccept and ButtonGo are hidden and ButtonGuanbi becomes the close
        // button. Otherwise ButtonGuanbi is hidden and ButtonGo leads to GoLveduo.
        if (IsTipsModel)
        {
            item.transform.Find("Sprite (xiaoguan37)").gameObject.SetActive(false);
            acceptBtn.gameObject.SetActive(false);
            a.gameObject.SetActive(false);
            UIButtonMessage guanbiBtn = item.transform.Find("ButtonGuanbi").gameObject.AddComponent<UIButtonMessage>();
            guanbiBtn.target = gameObject;
            guanbiBtn.functionName = "CloseItem";
            guanbiBtn.gameObject.SetActive(true);
        }
        else
        {
            acceptBtn.gameObject.SetActive(true);
            a.gameObject.SetActive(true);
            item.transform.Find("ButtonGuanbi").gameObject.SetActive(false);
        }
        // Tutorial step 44 fires only for the listed big, small, type and id values, and only when
        // no guide is showing and DataManager reports "44" as 0. It points at ButtonGo and sends
        // "GUIDE_SET" with index 44 through the network facade.
        if (GuanKaData != null)
        {
            if ((int)GuanKaData["big"] == 5 && (int)GuanKaData["small"] == 10035 && (int)GuanKaData["type"] == 1 && id == 4100003)
            {
                if (!GuideManager.isShow && DataManager.GetGuild("44") == 0 )
                {
                    GameObject go = item.transform.Find("ButtonGo").gameObject;
                    GuideManager.Instance.showGuide(44, go, new Vector2(250.56f, 29.20236f), Vector3.zero);
                    Dictionary guideData = new Dictionary();
                    guideData["index"] = 44;
                    Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("GUIDE_SET", guideData);

                }
            }
        }
	}



    /// <summary>
    /// Maps 1, 2 and 3 to the liliang, jingqi and sudu texts; any other value gives an empty
    /// string. It reads the FountController keys, not the DiZiInfoPanel_ ones used by the string
    /// overload.
    /// </summary>
    private static string GetSkillType(int type)
    {
        string s = string.Empty;
        switch (type)
        {
            case 1:
                s = FountController.instance.getInfo(FountController.instance.liliang);
                break;
            case 2:
                s = FountController.instance.getInfo(FountController.instance.jingqi);
                break;
            case 3:
                s = FountController.instance.getInfo(FountController.instance.sudu);
                break;
        }
        return s;
    }

    /// <summary>
    /// Compares against the DiZiInfoPanel_ texts, not the keys used to build firstAttr and secondAttr. A match
    /// therefore depends on both texts being equal. No match returns 1.
    /// </summary>
    private static int GetSkillType(string typeStr)
    {
        int type = 1;
        if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_liliang))
        {
            type = 1;
        }
        else if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi))
        {
            type = 2;
        }
        else if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu))
        {
            type = 3;
        }

        return type;
    }

    /// <summary>
    /// Returns the matching stat divided by 10: waiGong for liliang, neiGong for jingqi, shenFa for
    /// sudu. For example, neiGong 4 gives 0.4. Unmatched text returns 1, a full bar.
    /// </summary>
    private static float GetSkillReleaseItem(string typeStr, JiNengData jnd)
    {
        float result = 1;
        if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_liliang))
        {
            result = (jnd.waiGong / 10f);
        }
        else if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi))
        {
            result = (jnd.neiGong / 10f);
        }
        else if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu))
        {
            result = (jnd.shenFa / 10f);
        }
        return result;
    }

    /// <summary>
    /// Matches the same way as GetSkillReleaseItem but returns UITools.GetBigInt of the stat.
    /// Unmatched text returns an empty string, so Label5 shows only the cheng text before that
    /// attribute name.
    /// </summary>
    private static string GetSkillReleaseScale(string typeStr, JiNengData jnd)
    {
        string result = string.Empty;
        if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_liliang))
        {
            result = UITools.GetBigInt(jnd.waiGong);
        }
        else if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi))
        {
            result = UITools.GetBigInt(jnd.neiGong);
        }
        else if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu))
        {
            result = UITools.GetBigInt(jnd.shenFa);
        }
        return result;
    }
}
