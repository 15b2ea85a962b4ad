/*
 * Runs the legion management window. A tab strip swaps which child panel is active. Each action
 * sends a JUNTUAN_MANAGE notification through NetFacade, with a dictionary whose "type" key picks
 * the operation: changing the declaration, upgrading, upgrading with paid currency, dismissing,
 * resetting the instance or listing members. Legion state is read from
 * MyJunTuanControl.Instance.JunTuanInfo and per-level requirements from JunTuanConfigData. Reply
 * handlers redraw the upgrade panel through CurrentPanel and compare against maxlv, so InitData
 * must have run before any of them.
 */
using System;
using System.Collections.Generic;
using game.model.vo;
using Object = UnityEngine.Object;
using game.facade.net;
using PureMVC.Patterns;
using UnityEngine;
using game.util;
using com.game.common.config.configData;
using game.model.vo.goods;


/// <summary>
/// 军团管理界面
/// </summary>
public class JunTuanManageUIControl : GUIControl
{
    /// <summary>
    /// Assigned in InitData, so Instance stays null until this window has initialised.
    /// </summary>
    private static JunTuanManageUIControl instance;
    public static JunTuanManageUIControl Instance
    {
        get { return JunTuanManageUIControl.instance; }
    }

    /// <summary>
    /// Tracks the panel on screen; every tab switch deactivates it before assigning and activating
    /// the replacement.
    /// </summary>
    private GameObject CurrentPanel;
    /// <summary>
    /// Opens on the declaration tab: marks its checkbox, fills the input label with the stored
    /// declaration, then scans the config keys for the highest legion level.
    /// </summary>
    protected override void InitData()
    {
        instance = this;
        CurrentPanel = transform.Find("xiugaixuanyanPanel").gameObject;
        transform.Find("Tab/UIGrid/xiugaixuanyan").GetComponent<UICheckbox>().StartsChechedUI(true);
        CurrentPanel.SetActive(true);

        UITools.SetUILabel(CurrentPanel.transform.Find("Input/Label"), MyJunTuanControl.Instance.JunTuanInfo.Declaration);
        // maxlv starts at int.MinValue, so the first key always replaces it; keys 1 to 10 give 10.
        // With no keys it stays at int.MinValue, no real level equals it, and the upgrade controls
        // are always shown.
        foreach (int key in JunTuanConfigData.getSelf().dataDic.Keys)
        {
            if (key > maxlv)
                maxlv = key;
        }
    }

    public override void UpdateData(params object[] v)
    {
        
    }

    /// <summary>
    /// Tab handler, switched on the clicked object's name. The first three cases do nothing when
    /// their panel is already current, so clicking an open tab again does not rebuild it.
    /// </summary>
    void ChangeUI(GameObject gameObj)
    {
        switch (gameObj.name)
        {
            case "xiugaixuanyan":
                if (CurrentPanel != transform.Find("xiugaixuanyanPanel").gameObject)
                {
                    CurrentPanel.SetActive(false);
                    CurrentPanel = transform.Find("xiugaixuanyanPanel").gameObject;
                    CurrentPanel.SetActive(true);
                }
                break;
            case "shengjijuntuan":
                if (CurrentPanel != transform.Find("shengjijuntuanPanel").gameObject)
                {
                    CurrentPanel.SetActive(false);
                    CurrentPanel = transform.Find("shengjijuntuanPanel").gameObject;
                    CurrentPanel.SetActive(true);
                    //军团升级到最后一级时显示为已是最高级
                    if (MyJunTuanControl.Instance.JunTuanInfo.JunTuanLevel != maxlv)
                    {
                        // Below max level, the confirm button and cost labels are shown and num
                        // gets the jianshedu that config lists for the current level, the same
                        // threshold UpgrateJunTuan checks. At max level only Label1 remains.
                        CurrentPanel.transform.Find("ButtonConfirm").gameObject.SetActive(true);
                        CurrentPanel.transform.Find("Label2").gameObject.SetActive(true);
                        CurrentPanel.transform.Find("num").gameObject.SetActive(true);
                        CurrentPanel.transform.Find("Label3").gameObject.SetActive(true);
                        CurrentPanel.transform.Find("Label1").gameObject.SetActive(false);
                        long num = JunTuanConfigData.getSelf().GetJunTuanData(MyJunTuanControl.Instance.JunTuanInfo.JunTuanLevel).jianshedu;
                        UITools.SetUILabel(CurrentPanel.transform.Find("num"), num.ToString());
                    }
                    else
                    {
                        CurrentPanel.transform.Find("ButtonConfirm").gameObject.SetActive(false);
                        CurrentPanel.transform.Find("Label2").gameObject.SetActive(false);
                        CurrentPanel.transform.Find("num").gameObject.SetActive(false);
                        CurrentPanel.transform.Find("Label3").gameObject.SetActive(false);
                        CurrentPanel.transform.Find("Label1").gameObject.SetActive(true);
                    }
                }
                break;
            case "jiesanjuntuan":
                if (CurrentPanel != transform.Find("jiesanjuntuanPanel").gameObject)
                {
                    CurrentPanel.SetActive(false);
                    CurrentPanel = transform.Find("jiesanjuntuanPanel").gameObject;
                    CurrentPanel.SetActive(true);
                }
                break;
            case "chengyuancheck":
                // The member list is not a panel of this window; the case only sends a request and
                // leaves CurrentPanel unchanged.
                GoToChengYuanList();
                break;
            // Unlike the other tabs, this case always toggles and rewires the panel, even when it
            // is already shown.
            case "fubenchongzhi":
                CurrentPanel.SetActive(false);
                CurrentPanel = transform.Find("fubenchongzhiPanel").gameObject;
                CurrentPanel.SetActive(true);
                GameObject btnFuBenChongZhi = CurrentPanel.transform.Find("ButtonConfirm").gameObject;
                UIButtonMessage btnFuBenChongZhiMessage = btnFuBenChongZhi.transform.GetComponent<UIButtonMessage>();
                // UIButtonMessage calls the method by name on the target, which is how the panel's
                // confirm button reaches the private RefreshNewJunTuanFuBen.
                btnFuBenChongZhiMessage.target = gameObject;
                btnFuBenChongZhiMessage.functionName = "RefreshNewJunTuanFuBen";
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// 刷新军团副本 
    /// </summary>
    private void RefreshNewJunTuanFuBen()
    {
        Dictionary dic = new game.util.Dictionary();
        dic["type"] = JunTuanType.RefreshNewJunTuanFuBen;
        NetFacade.GetInstance().SendNotification("JUNTUAN_MANAGE", dic);
    }

    void ModifyDeclaration(GameObject obj)
    {
        // Text comes from SensitiveScreen and is trimmed. An empty result shows the
        // cannot-be-empty message, and a result where words were replaced shows a warning, so only
        // non-empty, unreplaced text is sent under "data".
        string str = SensitiveScreen.instance.replaceInputStr().Trim();
        if (string.IsNullOrEmpty(str))
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.shurubunengweikong));
        }
        else if (SensitiveScreen.instance.getIsReplace())
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.shuruhanyouminganzi), new Vector3(0, 0, -200));
        }
        else
        {
            Dictionary dic = new game.util.Dictionary();
            dic["type"] = JunTuanType.ModifyDeclaration;
            dic["data"] = str;
            NetFacade.GetInstance().SendNotification("JUNTUAN_MANAGE", dic);
        }
    }

    /// <summary>
    /// Runs after the server accepts the change. It rereads the Input component's text at that
    /// moment and passes it to MyJunTuanControl.
    /// </summary>
    public void ModifyDeclarationCallBack()
    {
        string str = transform.Find("xiugaixuanyanPanel/Input").GetComponent<UIInput>().text;
        MyJunTuanControl.Instance. UpdateDeclaration(str);
    }

    void UpgrateJunTuan(GameObject obj)
    {
        // Upgrades directly only when the legion's JianSheDu reaches the current level's
        // jianshedu. Otherwise it opens the tips box offering to pay the shortfall.
        if (MyJunTuanControl.Instance.JunTuanInfo.JianSheDu < JunTuanConfigData.getSelf().GetJunTuanData(MyJunTuanControl.Instance.JunTuanInfo.JunTuanLevel).jianshedu)
        {

            ShowTips();
            return;
        }
        Dictionary dic = new game.util.Dictionary();
        dic["type"] = JunTuanType.Upgrate;
        NetFacade.GetInstance().SendNotification("JUNTUAN_MANAGE", dic);
    }

    private void ShowTips()
    {
        Transform trans = transform.Find("Tips");
        trans.gameObject.SetActive(true);
        // The price is twice the shortfall: a requirement of 1000 with 400 held gives (1000 - 400)
        // * 2 = 1200.
        long num = (JunTuanConfigData.getSelf().GetJunTuanData(MyJunTuanControl.Instance.JunTuanInfo.JunTuanLevel).jianshedu
            - MyJunTuanControl.Instance.JunTuanInfo.JianSheDu) * 2;
        UITools.SetUILabel(trans.Find("money"), num.ToString());

    }

    private void CloseTips()
    {
        transform.Find("Tips").gameObject.SetActive(false);
    }

    private void UPdateUseYB()
    {
        // Recomputes the same price as ShowTips instead of reading the label, sends it as an int
        // under "data", then hides the tips box.
        long num = (JunTuanConfigData.getSelf().GetJunTuanData(MyJunTuanControl.Instance.JunTuanInfo.JunTuanLevel).jianshedu - MyJunTuanControl.Instance.JunTuanInfo.JianSheDu) * 2;
        Dictionary dic = new game.util.Dictionary();
        dic["type"] = JunTuanType.UpgrateUseYB;
        dic["data"] = Convert.ToInt32(num); 
        NetFacade.GetInstance().SendNotification("JUNTUAN_MANAGE", dic);
        CloseTips();
    }
    void DismissJuTuan(GameObject obj)
    {
        // The dismiss request goes out immediately; this method has no confirmation step.
        Dictionary dic = new game.util.Dictionary();
        dic["type"] = JunTuanType.DismissJuTuan;
        NetFacade.GetInstance().SendNotification("JUNTUAN_MANAGE", dic);
         
    }

    public void CloseAll()
    {
        // Closes this window and the parent legion window together.
        Close();
        MyJunTuanControl.Instance.CloseUI();
    }
    public void GoToChengYuanList()
    {
        // Requests the member list, sending 1 under "data".
        Dictionary dic = new game.util.Dictionary();
        dic["type"] = JunTuanType.ChengYuanList;
        dic["data"] = 1;
        NetFacade.GetInstance().SendNotification("JUNTUAN_MANAGE", dic);
    }


    public void UpdateCallBack()
    {
        // Reply to a normal upgrade: shows a message built from a prefix, the new level and a
        // suffix, then redraws the upgrade controls. It looks up children of CurrentPanel, so the
        // upgrade panel must still be current when the reply arrives.
        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo( FountController.instance.juntuanshengzhi) +
            MyJunTuanControl.Instance.JunTuanInfo.JunTuanLevel + FountController.instance.getInfo( FountController.instance.Ji));
        if (MyJunTuanControl.Instance.JunTuanInfo.JunTuanLevel != maxlv)
        {
            CurrentPanel.transform.Find("ButtonConfirm").gameObject.SetActive(true);
            CurrentPanel.transform.Find("Label2").gameObject.SetActive(true);
            CurrentPanel.transform.Find("num").gameObject.SetActive(true);
            CurrentPanel.transform.Find("Label3").gameObject.SetActive(true);
            CurrentPanel.transform.Find("Label1").gameObject.SetActive(false);
            long num = JunTuanConfigData.getSelf().GetJunTuanData(MyJunTuanControl.Instance.JunTuanInfo.JunTuanLevel).jianshedu;
            UITools.SetUILabel(CurrentPanel.transform.Find("num"), num.ToString());
        }
        else
        {
            CurrentPanel.transform.Find("ButtonConfirm").gameObject.SetActive(false);
            CurrentPanel.transform.Find("Label2").gameObject.SetActive(false);
            CurrentPanel.transform.Find("num").gameObject.SetActive(false);
            CurrentPanel.transform.Find("Label3").gameObject.SetActive(false);
            CurrentPanel.transform.Find("Label1").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 用元宝直接建设了一处内容   刷新面板
    /// </summary>
    public void UpdateUseYBCallBack()
    {
        // Same redraw as UpdateCallBack but without the message. Comparing the new level with
        // maxlv hides the confirm button once the top level is reached.
        if (MyJunTuanControl.Instance.JunTuanInfo.JunTuanLevel != maxlv)
        {
            CurrentPanel.transform.Find("ButtonConfirm").gameObject.SetActive(true);
            CurrentPanel.transform.Find("Label2").gameObject.SetActive(true);
            CurrentPanel.transform.Find("num").gameObject.SetActive(true);
            CurrentPanel.transform.Find("Label3").gameObject.SetActive(true);
            CurrentPanel.transform.Find("Label1").gameObject.SetActive(false);
            long num = JunTuanConfigData.getSelf().GetJunTuanData(MyJunTuanControl.Instance.JunTuanInfo.JunTuanLevel).jianshedu;
            UITools.SetUILabel(CurrentPanel.transform.Find("num"), num.ToString());
        }
        else
        {
            CurrentPanel.transform.Find("ButtonConfirm").gameObject.SetActive(false);
            CurrentPanel.transform.Find("Label2").gameObject.SetActive(false);
            CurrentPanel.transform.Find("num").gameObject.SetActive(false);
            CurrentPanel.transform.Find("Label3").gameObject.SetActive(false);
            CurrentPanel.transform.Find("Label1").gameObject.SetActive(true);
        }
    }
    private static Dictionary<string, int> px;
    /// <summary>
    /// Highest key in JunTuanConfigData, filled by InitData and compared with the legion level by
    /// ChangeUI and both callbacks.
    /// </summary>
    private int maxlv = int.MinValue;
}
