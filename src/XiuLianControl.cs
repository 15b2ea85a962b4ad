using System;
using System.Collections.Generic;
using UnityEngine;
using game.facade.net;
using game.model.vo.HeroPlayer;
using com.game.common.config.configData;

/// <summary>
/// Cultivation tab of the disciple screen: the technique list from the server, the disciple's mood,
/// success rate and cultivated attributes, and the requests to cultivate, refresh the list and use
/// mood or success-rate items. Replies come back through XiuLianMeDiator.
/// </summary>
public class XiuLianControl : MonoBehaviour
{
    private static XiuLianControl instance;

    private HeroPlayerInfoVO currentHero;

    /// <summary>
    /// Technique id to learnable flag, as the last XiuLianBiao reply or push gave it.
    /// </summary>
    private Dictionary<int, XiuLianBiaoClient> biao;

    /// <summary>
    /// The chosen technique; 0 while none is chosen.
    /// </summary>
    private int selectId;

    public static XiuLianControl Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
        UIEventListener.Get(transform.Find("ButtonXiuLian").gameObject).onClick = XiuLian;
        UIEventListener.Get(transform.Find("ButtonShuaXin").gameObject).onClick = ShuaXin;
        UIEventListener.Get(transform.Find("ButtonXinQing").gameObject).onClick = ShowDaoJu;
        UIEventListener.Get(transform.Find("ButtonChengGongLv").gameObject).onClick = ShowDaoJu;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// The tab strip (TabComponent) sends Show when it opens this tab.
    /// </summary>
    public void Show()
    {
        DiZiAboutControl.Instance.Tab(gameObject);
    }

    public void ChangeRole(HeroPlayerInfoVO hero)
    {
        instance = this;
        currentHero = hero;
        UpdateHero();
        // The technique list is the player's, not the disciple's, so it is asked for once.
        if (biao == null)
        {
            Loading.Instance.isLoading(true);
            NetFacade.GetInstance().SendNotification("XiuLian_Biao");
        }
        else
        {
            ShowBiao();
        }
    }

    /// <summary>
    /// Redraws the disciple's mood, success rate, cultivated attributes and the player's reputation
    /// from the player data, which the replies and pushes have already updated.
    /// </summary>
    public void UpdateHero()
    {
        if (currentHero == null)
        {
            return;
        }
        SchoolInfoVO school = KindUtil.GetHeroInfo();
        // The stored copy is replaced by the pushes, so the disciple is read again by its key.
        if (school.diZiList.ContainsKey(currentHero.showId))
        {
            currentHero = school.diZiList[currentHero.showId];
        }
        DiZiXiuLian xiulian = currentHero.diziXiuLian;
        UITools.SetUILabel(transform.Find("LabelXinQing"), FountController.instance.getInfo(FountController.instance.dangqianxinqing) + xiulian.xinQing);
        UITools.SetUILabel(transform.Find("LabelChengGongLv"), FountController.instance.getInfo(FountController.instance.dangqianchenggonglv) + xiulian.chengGongLv + "%");
        UITools.SetUILabel(transform.Find("LabelShengWang"), FountController.instance.getInfo(FountController.instance.ShengWang) + school.ShengWang);
        XiuLianXinQingData xinQing = GetXinQingData(xiulian.xinQing);
        UITools.SetUILabel(transform.Find("LabelTitle"), xinQing == null ? string.Empty : xinQing.title);
        UITools.SetUILabel(transform.Find("LabelDesc"), xinQing == null ? string.Empty : xinQing.desc);
        string shuXing = string.Empty;
        foreach (KeyValuePair<int, string> item in xiulian.shuXingDic)
        {
            ShuXingJianSuoData data = ShuXingJianSuoConfigData.getSelf().getShuXingIdData(item.Key);
            shuXing += (data == null ? item.Key.ToString() : data.show) + "+" + item.Value + "\n";
        }
        UITools.SetUILabel(transform.Find("LabelShuXing"), shuXing);
    }

    /// <summary>
    /// The mood row whose range start is the highest one not above the mood, or null below the
    /// first range.
    /// </summary>
    private XiuLianXinQingData GetXinQingData(int xinQing)
    {
        XiuLianXinQingData found = null;
        foreach (XiuLianXinQingData data in XiuLianXinQingConfigData.getSelf().getXiuLianXinQingData().Values)
        {
            if (data.aValue <= xinQing && (found == null || data.aValue > found.aValue))
            {
                found = data;
            }
        }
        return found;
    }

    /// <summary>
    /// Takes the technique list of a reply or push; null means the player has none.
    /// </summary>
    public void UpdateBiao(Dictionary<int, XiuLianBiaoClient> list)
    {
        biao = list == null ? new Dictionary<int, XiuLianBiaoClient>() : list;
        if (!biao.ContainsKey(selectId))
        {
            selectId = 0;
        }
        ShowBiao();
    }

    private void ShowBiao()
    {
        Transform grid = transform.Find("DraggablePanel/UIGrid");
        for (int i = grid.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(grid.GetChild(i).gameObject);
        }
        foreach (XiuLianBiaoClient item in biao.Values)
        {
            XiuLianData data = XiuLianConfigData.getSelf().getXiiuLianDataDic(item.ID);
            // Ids the table does not know cannot be shown or priced, so they are left out.
            if (data == null)
            {
                continue;
            }
            Transform row = ((GameObject)Instantiate(Resources.Load("UI/element/XiuLianItem"))).transform;
            row.parent = grid;
            row.name = "XiuLianItem_" + item.ID;
            row.localPosition = Vector3.zero;
            row.localScale = Vector3.one;
            UITools.SetUILabel3(row.Find("LabelName"), data.name, data.pinzhi);
            UITools.SetUILabel(row.Find("LabelDesc"), data.zengjiamiaoshu);
            UITools.SetUILabel(row.Find("LabelShengWang"), FountController.instance.getInfo(FountController.instance.xushengwang) + data.xiaohaoshengwang);
            UITools.SetUILabel(row.Find("LabelXinQing"), data.xiaohaoxinqing.ToString());
            row.Find("Select").gameObject.SetActive(item.ID == selectId);
            row.gameObject.AddComponent<GUIItem>().GameProperty = item;
            UIEventListener.Get(row.gameObject).onClick = Select;
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    private void Select(GameObject row)
    {
        selectId = ((XiuLianBiaoClient)row.GetComponent<GUIItem>().GameProperty).ID;
        Transform grid = row.transform.parent;
        for (int i = 0; i < grid.childCount; i++)
        {
            grid.GetChild(i).Find("Select").gameObject.SetActive(grid.GetChild(i) == row.transform);
        }
    }

    /// <summary>
    /// Cultivates the chosen technique. Reputation and mood are checked here against the table's
    /// costs; the server decides the outcome.
    /// </summary>
    private void XiuLian(GameObject go)
    {
        if (selectId == 0 || !biao.ContainsKey(selectId))
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xiulianxuanxiang));
            return;
        }
        XiuLianData data = XiuLianConfigData.getSelf().getXiiuLianDataDic(selectId);
        if (KindUtil.GetHeroInfo().ShengWang < data.xiaohaoshengwang)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.shengwangbuzu));
            return;
        }
        if (currentHero.diziXiuLian.xinQing < data.xiaohaoxinqing)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.huifuxinqing));
            return;
        }
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("DiZi_XiuLian", new XiuLianNetWork(currentHero.showId, currentHero.id, selectId));
    }

    public void XiuLianCallBack(XiuLianClient client)
    {
        if (client.Result)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xiulianchenggong));
        }
        else
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xiulianshibai));
        }
        UpdateHero();
    }

    private void ShuaXin(GameObject go)
    {
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("XiuLian_ShuaXin");
    }

    /// <summary>
    /// The new list itself arrives as a XiuLianBiao push.
    /// </summary>
    public void ShuaXinCallBack(bool succeed)
    {
        if (succeed)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.shuaxinxiulian));
        }
    }

    /// <summary>
    /// Lists the items of one kind: the mood button lists the goods whose function is mood
    /// (GoodsData.xiulianXinQing), the other those of success rate (GoodsData.xiulianChengGongLv).
    /// </summary>
    private void ShowDaoJu(GameObject go)
    {
        string skillType = go.name == "ButtonXinQing" ? GoodsData.xiulianXinQing : GoodsData.xiulianChengGongLv;
        Dictionary<int, GoodsData> goodsData = new Dictionary<int, GoodsData>();
        foreach (GoodsData data in GoodsConfigData.getSelf().getGoodsData().Values)
        {
            if (data.skillType == skillType)
            {
                goodsData.Add(data.id, data);
            }
        }
        string title = skillType == GoodsData.xiulianXinQing ? FountController.instance.getInfo(FountController.instance.zengjiaxinqingzhi) : FountController.instance.getInfo(FountController.instance.zengjiachenggonglv);
        Transform tips = GUIManage.Instance.RequestFirstUI3("Tips/TipsDaoJuYong", null, new Vector3(0, 0, -50), null, false, false, false);
        tips.GetComponent<DaoJuYongControl>().InitAndData(title, string.Empty, goodsData, gameObject, "BuyDaoJu", "UseDaoJu");
    }

    private void UseDaoJu(GameObject go)
    {
        GoodsData data = (GoodsData)go.GetComponent<GUIItem>().GameProperty;
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("XiuLian_DaoJu", new XiuLianDaoJuNetWork(currentHero.showId, currentHero.id, data.id));
    }

    /// <summary>
    /// Buys one of an item the player lacks, through the item's shop entry.
    /// </summary>
    private void BuyDaoJu(GameObject go)
    {
        GoodsData data = (GoodsData)go.GetComponent<GUIItem>().GameProperty;
        game.util.Dictionary dic = new game.util.Dictionary();
        dic["SP_Id"] = ShopConfigData.getSelf().dicForGoodsId[data.id].id;
        dic["num"] = 1;
        dic["type"] = 1;
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_BUY_GOODS, dic);
    }

    public void DaoJuCallBack(bool succeed)
    {
        if (succeed)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.shiyongchenggong));
        }
        else
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.shiyongbuchenggong));
        }
        UpdateHero();
    }
}
