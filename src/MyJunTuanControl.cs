/*
 * Runs the panel for the player's current group and routes its menu actions. Awake records the
 * draggable panel's start position and clip. InitAndData sets Instance, stores the JunTuanInfoVo,
 * fills the labels and wires the menu buttons to private handlers by method name. It picks which
 * buttons show by Grade and resets the scroll offset. Most handlers send "JUNTUAN_MANAGE" with a
 * JunTuanType. Public callbacks then copy returned values into JunTuanInfo and refresh the
 * matching labels.
 */
using UnityEngine;
using game.facade.net;
using game.util;
using game.model.vo.HeroPlayer;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using game.facade;

public class MyJunTuanControl : GUIControl
{

    /// <summary>
    /// Shared state that every handler and callback reads, so each depends on InitAndData having
    /// set it.
    /// </summary>
    public JunTuanInfoVo JunTuanInfo;

    /// <summary>
    /// Recorded once in Awake, before InitAndData moves the panel, so every later reset starts from
    /// the panel's original placement.
    /// </summary>
    private Vector3 pos;
    private Vector4 clip;

    /// <summary>
    /// Assigned in InitAndData rather than Awake, so Instance stays null until the panel has
    /// received data.
    /// </summary>
    private static MyJunTuanControl instance;

    public static MyJunTuanControl Instance
    {
        get
        {
            return instance;
        }
    }

    protected override void InitData()
    {

    }

    void Awake()
    {
        UIPanel dragPanel = transform.Find("DraggablePanel").GetComponent<UIPanel>();

        pos = dragPanel.transform.localPosition;
        clip = dragPanel.clipRange;
    }

    public override void UpdateData(params object[] v)
    {
    }

    public void InitAndData(Dictionary dic)
    {
        instance = this;
        JunTuanInfo = (JunTuanInfoVo)dic["data"];
        // A level of 5 shows as "Lv5".
        UITools.SetUILabel(transform.Find("LabelNum1"), "Lv" + JunTuanInfo.JunTuanLevel.ToString());
        UITools.SetUILabel(transform.Find("LabelNum2"), JunTuanInfo.JianSheDu.ToString());

        UITools.SetUILabel(transform.Find("xuanyan"), JunTuanInfo.Declaration);

        // A MobaiNum of 2 shows as "(2/3)"; MoBaiCallBack rewrites the same label.
        UITools.SetUILabel(transform.Find("DraggablePanel/UIGrid/select2/num"), "(" + JunTuanInfo.MobaiNum.ToString() + "/3)");

        // The grid entries reuse an existing UIButtonMessage and only add one when none is there,
        // so calling this again only retargets them.
        UIButtonMessage btnStore = GetOrAddButtonMessage("DraggablePanel/UIGrid/select1");
        btnStore.target = gameObject;
        btnStore.functionName = "ShowJunTuanStore";

        UIButtonMessage btnMoBai = GetOrAddButtonMessage("DraggablePanel/UIGrid/select2");
        btnMoBai.target = gameObject;
        btnMoBai.functionName = "ShowMoBaiTips";

        UIButtonMessage btnManage = GetOrAddButtonMessage("DraggablePanel/UIGrid/select3");
        btnManage.target = gameObject;
        btnManage.functionName = "ShowJunTuanManage";

        UIButtonMessage btnMemList = GetOrAddButtonMessage("DraggablePanel/UIGrid/select4");
        btnMemList.target = gameObject;
        btnMemList.functionName = "ShowMemberList";

        UIButtonMessage btnFuBen = GetOrAddButtonMessage("DraggablePanel/UIGrid/select5");
        btnFuBen.target = gameObject;
        btnFuBen.functionName = "EnterJunTuanFuBen";

        // ButtonQuit and ButtonGoTo must already carry a UIButtonMessage; unlike the grid entries,
        // none is added here.
        UIButtonMessage btnQuit = transform.Find("ButtonQuit").GetComponent<UIButtonMessage>();
        btnQuit.target = gameObject;
        btnQuit.functionName = "ShowQuitTips";

        UIButtonMessage btnGoTo = transform.Find("ButtonGoTo").GetComponent<UIButtonMessage>();
        btnGoTo.target = gameObject;
        btnGoTo.functionName = "ShowMemberList";

        // Grade 1 shows select3 and ButtonGoTo and hides ButtonQuit; every other grade does the
        // reverse. ButtonGoTo and select4 both call ShowMemberList.
        if (JunTuanInfo.Grade == 1)
        {
            transform.Find("DraggablePanel/UIGrid/select3").gameObject.SetActive(true);
            transform.Find("ButtonQuit").gameObject.SetActive(false);
            transform.Find("ButtonGoTo").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("DraggablePanel/UIGrid/select3").gameObject.SetActive(false);
            transform.Find("ButtonQuit").gameObject.SetActive(true);
            transform.Find("ButtonGoTo").gameObject.SetActive(false);
        }

        UIPanel dragPanel = transform.Find("DraggablePanel").GetComponent<UIPanel>();
        
        // Only the x offsets are zeroed; y, z and the clip size keep the values recorded in Awake.
        dragPanel.transform.localPosition = new Vector3(0.0f, pos.y, pos.z);
        dragPanel.clipRange = new Vector4(0.0f, clip.y, clip.z, clip.w);
        
        // Asks the grid to lay out again, since select3 may have just been shown or hidden.
        transform.Find("DraggablePanel/UIGrid").GetComponent<UIGrid>().repositionNow = true;
    }

    private UIButtonMessage GetOrAddButtonMessage(string path)
    {
        GameObject go = transform.Find(path).gameObject;
        UIButtonMessage btn = go.GetComponent<UIButtonMessage>();
        return btn != null ? btn : go.AddComponent<UIButtonMessage>();
    }

    /// <summary>
    /// The popup's buttons are rewired on every open, so they point at this control even if it was
    /// reopened.
    /// </summary>
    private void ShowQuitTips()
    {
        transform.Find("QuitTips").gameObject.SetActive(true);
        UIButtonMessage btnConfirm = transform.Find("QuitTips/ButtonConfirm").GetComponent<UIButtonMessage>();
        btnConfirm.target = gameObject;
        btnConfirm.functionName = "Quit";

        UIButtonMessage btnClose = transform.Find("QuitTips/ButtonClose").GetComponent<UIButtonMessage>();
        btnClose.target = gameObject;
        btnClose.functionName = "CloseQuitTips";
    }

    private void Quit()
    {
        Dictionary vs = new Dictionary();
        vs["type"] = JunTuanType.Quit;
        NetFacade.GetInstance().SendNotification("JUNTUAN_MANAGE", vs);
        // The popup closes as soon as the request is sent, without waiting for the server's reply.
        CloseQuitTips();
    }

    private void CloseQuitTips()
    {
        transform.Find("QuitTips").gameObject.SetActive(false);
    }

    private void ShowMoBaiTips()
    {
        transform.Find("MoBaiTips").gameObject.SetActive(true);
        UIButtonMessage btnMoBai = transform.Find("MoBaiTips/ButtonMoBai").GetComponent<UIButtonMessage>();
        btnMoBai.target = gameObject;
        btnMoBai.functionName = "MoBai";

        UIButtonMessage btnClose = transform.Find("MoBaiTips/ButtonClose").GetComponent<UIButtonMessage>();
        btnClose.target = gameObject;
        btnClose.functionName = "CloseMoBaiTips";
    }

    private void MoBai()
    {
        SchoolInfoVO heroInfo = KindUtil.GetHeroInfo();
        // The yuanBao check runs first, so a player with 150 yuanBao and 3 uses gets the first
        // message.
        if (heroInfo.yuanBao < 200)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.ChoujiangPanel_jinbibuzu));
            return;
        }
        // The 3 here matches the "/3" shown on the select2 label.
        if (JunTuanInfo.MobaiNum == 3)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.meitianmobai)+ 3 + FountController.instance.getInfo(FountController.instance.ci));
            return;
        }
        Dictionary vs = new Dictionary();
        vs["type"] = JunTuanType.MoBai;
        NetFacade.GetInstance().SendNotification("JUNTUAN_MANAGE", vs);
        CloseMoBaiTips();
    }
    private void CloseMoBaiTips()
    {
        transform.Find("MoBaiTips").gameObject.SetActive(false);
    }

    public void MoBaiCallBack(Dictionary dic)
    {
        // The gain is the new gongxun minus the stored value, so it must be computed before
        // GongXun is overwritten: stored 100 and returned 130 shows 30.
        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.mobaichenggonghuode) + ((long)dic["gongxun"] - JunTuanInfo.GongXun) + FountController.instance.getInfo(FountController.instance.gongxun));
        // The values must be boxed exactly as int and long; unboxing any other numeric type throws
        // InvalidCastException.
        JunTuanInfo.MobaiNum = (int)dic["times"];
        JunTuanInfo.JianSheDu = (long)dic["value"];
        JunTuanInfo.GongXun = (long)dic["gongxun"];

        UITools.SetUILabel(transform.Find("DraggablePanel/UIGrid/select2/num"), "(" + JunTuanInfo.MobaiNum.ToString() + "/3)");
        UITools.SetUILabel(transform.Find("LabelNum2"), JunTuanInfo.JianSheDu.ToString());
    }

    public void UpdateJunTuanInfo(JunTuanInfoVo vo)
    {
        // Copies only level, MaxNum and JianSheDu; GongXun and MobaiNum stay as they were.
        JunTuanInfo.JunTuanLevel = vo.JunTuanLevel;
        JunTuanInfo.MaxNum = vo.MaxNum;
        JunTuanInfo.JianSheDu = vo.JianSheDu;
        UITools.SetUILabel(transform.Find("LabelNum1"), "Lv" + JunTuanInfo.JunTuanLevel.ToString());
        UITools.SetUILabel(transform.Find("LabelNum2"), JunTuanInfo.JianSheDu.ToString());
    }

    public void UpdateJunTuanInfoByYB(JunTuanInfoVo vo)
    {
        JunTuanInfo.JunTuanLevel = vo.JunTuanLevel;
        JunTuanInfo.MaxNum = vo.MaxNum;
        JunTuanInfo.JianSheDu = vo.JianSheDu;
        // Keeps the old value so the message can show the difference: 100 before and 160 after
        // reports 60.
        long gongxun = JunTuanInfo.GongXun;
        JunTuanInfo.GongXun = vo.GongXun;
        UITools.SetUILabel(transform.Find("LabelNum1"), "Lv" + JunTuanInfo.JunTuanLevel.ToString());
        UITools.SetUILabel(transform.Find("LabelNum2"), JunTuanInfo.JianSheDu.ToString());
        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.juntuanshengzhi)+Instance.JunTuanInfo.JunTuanLevel + FountController.instance.getInfo(FountController.instance.Ji)+","+FountController.instance.getInfo(FountController.instance.ChoujiangPanel_huode) + (JunTuanInfo.GongXun-gongxun)+FountController.instance.getInfo(FountController.instance.gongxun));
    }

    public void UpdateDeclaration(string dec)
    {
        // Stored on JunTuanInfo, so a later InitAndData with the same object shows the new text.
        JunTuanInfo.Declaration = dec;
        UITools.SetUILabel(transform.Find("xuanyan"), JunTuanInfo.Declaration);
    }

    public void CloseUI()
    {
        Close();
    }

    private void ShowMemberList()
    {
        Dictionary vs = new Dictionary();
        vs["type"] = JunTuanType.ChengYuanList;
        vs["data"] = 1;
        NetFacade.GetInstance().SendNotification("JUNTUAN_MANAGE", vs);
    }

    private void EnterJunTuanFuBen()
    {
        Dictionary vs = new Dictionary();
        vs["type"] = JunTuanType.OpenJunTuanFuBen;
        NetFacade.GetInstance().SendNotification("JUNTUAN_MANAGE", vs);
    }

    private void ShowJunTuanManage()
    {
        GUIManage.Instance.RequestFirstUI2("JunTuanManageUI");
    }

    private void ShowJunTuanStore()
    {
        NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_GOODS, 7);
        Loading.Instance.isLoading(true);
        
    }

    /// <summary>
    /// Sets Grade to 3 and reruns InitAndData. The menu then switches to the non-1 layout, with
    /// select3 and ButtonGoTo hidden and ButtonQuit shown. The grid buttons are retargeted rather
    /// than duplicated, and the scroll offset is reset.
    /// </summary>
    public void AppointLeaderCallBack()
    {
        JunTuanInfo.Grade = 3;
        Dictionary dic = new Dictionary();
        dic["data"] = JunTuanInfo;
        InitAndData(dic);
    }
}
