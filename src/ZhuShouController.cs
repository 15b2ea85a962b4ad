using System;
using System.Collections.Generic;
using UnityEngine;
using com.game.common.game.ZhuShou;
using game.facade.net;
using game.model.vo.HeroPlayer;
using game.util;

/// <summary>
/// The helper screen (UI/ZhushouUI): the achievements and the daily tasks of the player record,
/// each with its progress. A finished one is claimed here; an unfinished daily task has a button
/// that goes to the screen where it is done (its track type names the main screen's method that
/// opens it), and that screen closes the helper through meiriRenWuQianWangHideCallBack.
/// </summary>
public class ZhuShouController : UIControl
{
    public static ZhuShouController instance = null;

    /// <summary>
    /// Set by a "go" button; the screen it opens calls it to take the helper away.
    /// </summary>
    public static Action meiriRenWuQianWangHideCallBack = null;

    /// <summary>
    /// State of an entry: 1 may be claimed, 2 is still to be done, 3 has been claimed.
    /// </summary>
    private const int LingQu = 1;
    private const int QianWang = 2;

    private const string ChengJiuTab = "ChengJiu";
    private const string MeiRiRenWuTab = "MeiRiRenWu";

    private string currentTab = ChengJiuTab;

    private SchoolInfoVO schoolInfoVO;

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    protected override void InitData()
    {
        instance = this;
        schoolInfoVO = KindUtil.GetHeroInfo();
        UIEventListener.Get(transform.Find("Tab/" + ChengJiuTab).gameObject).onClick = OnClickTab;
        UIEventListener.Get(transform.Find("Tab/" + MeiRiRenWuTab).gameObject).onClick = OnClickTab;
        UIEventListener.Get(transform.Find("ButtonClose").gameObject).onClick = delegate(GameObject go) { Close(); };
        InitUI();
    }

    protected override void InitAndData(object data)
    {
        InitData();
    }

    public override void UpdateData()
    {
        UpdateUI();
    }

    /// <summary>
    /// Daily-task updates from the server (claims, progress, new and removed tasks).
    /// </summary>
    public override void UpdateAndData(params object[] data)
    {
        foreach (object item in data)
        {
            ShowClaimResult(item as ZhuShouInfoVO);
        }
        UpdateUI();
    }

    /// <summary>
    /// Achievement updates from the server.
    /// </summary>
    public void ZhuShouUpData(ZhuShouInfoVO infoVo)
    {
        ShowClaimResult(infoVo);
        UpdateUI();
    }

    public void ShowMeiRiRenWu()
    {
        currentTab = MeiRiRenWuTab;
        InitUI();
    }

    /// <summary>
    /// Opens the plunder screen over the helper, which comes back when it closes.
    /// </summary>
    public void toLveDuo(Dictionary aa)
    {
        GUIManage.Instance.RequestFirstUI2("lveduoUI", aa);
    }

    protected override void InitUI()
    {
        transform.Find("Tab/" + ChengJiuTab + "/Select").gameObject.SetActive(currentTab == ChengJiuTab);
        transform.Find("Tab/" + MeiRiRenWuTab + "/Select").gameObject.SetActive(currentTab == MeiRiRenWuTab);
        UpdateUI();
    }

    protected override void InitAndDataUI(params object[] data)
    {
        InitUI();
    }

    /// <summary>
    /// Rebuilds the list of the chosen tab from the player record.
    /// </summary>
    public override void UpdateUI()
    {
        Transform grid = transform.Find("DragPanel/UIGrid");
        for (int i = grid.childCount - 1; i >= 0; i--)
        {
            GameObject.Destroy(grid.GetChild(i).gameObject);
        }
        if (currentTab == ChengJiuTab)
        {
            foreach (ChengJiuInfoVO vo in schoolInfoVO.chengJiuInfos.Values)
            {
                ChengJiuData data = ChengJiuConfigData.getSelf().getDataDic(vo.id);
                if (data != null)
                {
                    AddItem(grid, vo.id, data.name, data.desc, vo.rate + "/" + data.param, vo.zhuangTai);
                }
            }
        }
        else
        {
            foreach (MeiRiRenWuInfoVO vo in schoolInfoVO.meiRiRenWuInfoVOs.Values)
            {
                RenWuConfig data = RenWuConfigData.getSelf().getRenWunConfigDic(vo.id);
                if (data != null && schoolInfoVO.campLv >= data.unlockLevel)
                {
                    AddItem(grid, vo.id, data.name, data.desc, vo.rate + "/" + data.times, vo.zhuangTai);
                }
            }
        }
        grid.GetComponent<UIGrid>().repositionNow = true;
    }

    public override void UpdateAndDataUI(params object[] data)
    {
        UpdateUI();
    }

    public override void SystemShowInfo(string data)
    {
        if (isEnable)
        {
            SystemInfoControl.Instance.ShowInfo(data);
        }
    }

    public override void Close()
    {
        GUIManage.Instance.CloseRequestUI(gameObject);
    }

    public override void Return()
    {
        Close();
    }

    private void AddItem(Transform grid, int id, string name, string desc, string rate, int zhuangTai)
    {
        Transform item = (GameObject.Instantiate(Resources.Load("UI/ZhuShou/ZhuShouItem")) as GameObject).transform;
        item.name = "item_" + id;
        item.parent = grid;
        item.localPosition = Vector3.zero;
        item.localScale = Vector3.one;
        UITools.SetUILabel(item.Find("LabelName"), name);
        UITools.SetUILabel(item.Find("LabelDesc"), desc);
        UITools.SetUILabel(item.Find("LabelRate"), rate);
        Transform button = item.Find("Button");
        button.gameObject.SetActive(zhuangTai == LingQu || zhuangTai == QianWang);
        if (zhuangTai == LingQu)
        {
            UITools.SetUILabel(button.Find("Label"), FountController.instance.getInfo(FountController.instance.LingQu));
            UIEventListener.Get(button.gameObject).onClick = OnClickLingQu;
        }
        else if (zhuangTai == QianWang)
        {
            UIEventListener.Get(button.gameObject).onClick = OnClickQianWang;
        }
        else
        {
            UITools.SetUILabel(item.Find("LabelRate"), FountController.instance.getInfo(FountController.instance.yilingquguo));
        }
    }

    private void OnClickTab(GameObject go)
    {
        currentTab = go.name;
        InitUI();
    }

    /// <summary>
    /// Claims the reward of a finished entry.
    /// </summary>
    private void OnClickLingQu(GameObject go)
    {
        int id = ItemId(go);
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("CHAT_ZHUSHOU", id);
    }

    /// <summary>
    /// Goes to the screen where the entry is done.
    /// </summary>
    private void OnClickQianWang(GameObject go)
    {
        int id = ItemId(go);
        string trackType = currentTab == ChengJiuTab
            ? ChengJiuConfigData.getSelf().getDataDic(id).trackType
            : RenWuConfigData.getSelf().getRenWunConfigDic(id).trackType;
        GameObject helper = gameObject;
        meiriRenWuQianWangHideCallBack = delegate()
        {
            meiriRenWuQianWangHideCallBack = null;
            GUIManage.Instance.RemoveRequestUI(helper);
        };
        MainUICtroler.instance.SendMessage(trackType.Trim(), SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// The id of the entry whose button was clicked (items are named "item_" and the id).
    /// </summary>
    private int ItemId(GameObject button)
    {
        return Convert.ToInt32(button.transform.parent.name.Substring("item_".Length));
    }

    private void ShowClaimResult(ZhuShouInfoVO vo)
    {
        Loading.Instance.isLoading(false);
        if (vo == null || vo.zhushouMody != ZhuShouCMD.ZhuShouLingQu)
        {
            return;
        }
        SystemShowInfo(FountController.instance.getInfo(vo.lingQuChengGong
            ? FountController.instance.lingquchenggongzaijiezaili
            : FountController.instance.lingqushibaizaishiyici));
    }
}
