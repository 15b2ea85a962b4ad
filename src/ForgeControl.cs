using System;
using System.Collections.Generic;
using UnityEngine;
using game.facade.net;
using game.model.vo.HeroPlayer;
using com.game.common.game.model.vo.equip;

/// <summary>
/// Forge panel of the equipment screen ("forgePanel"), for one piece of equipment: strengthen
/// ("QiangHua"), raise its stars with copies of it ("ShengXing"), recast ("recast1Panel") and its
/// gem holes ("BaoShi"), with the gem list ("DraggablePanel") to inlay from or to pick the gem that
/// the combine screen ("BaoShiHeCheng", beside this panel) works on. The replies come back through
/// EquipMediator.
/// </summary>
public class ForgeControl : MonoBehaviour
{
    private static string[] panels = { "QiangHua", "ShengXing", "recast1Panel", "BaoShi" };

    private static ForgeControl forge;

    /// <summary>
    /// True while the gem list is open to inlay a gem, false while it serves the combine screen.
    /// </summary>
    public static bool RQ = false;

    /// <summary>
    /// Set when a hole has been drilled; the next frame draws the holes again.
    /// </summary>
    public static bool Refresh_DK = false;

    /// <summary>
    /// The gem the combine screen works on.
    /// </summary>
    public static baoshimapVO current_baoshiVO;

    /// <summary>
    /// Gem counts pushed since login, by gem id; they overlay the counts of the player record.
    /// </summary>
    public static Dictionary<int, baoshimapVO> current_baoshimapinfoVOs = new Dictionary<int, baoshimapVO>();

    /// <summary>
    /// Set when the gem list is opened from a purchase, so the equipment list behind stops paging.
    /// </summary>
    public static bool no_equip_update = false;

    /// <summary>
    /// Result of the last inlay; a success closes the gem list.
    /// </summary>
    public static bool ranqian_flag = false;

    /// <summary>
    /// Hole maps pushed since login, by equipment only id; they overlay those of the player record.
    /// </summary>
    public static Dictionary<long, zhuangbeikongmapVO> zhuangbeikongmapinfoVOs = new Dictionary<long, zhuangbeikongmapVO>();

    /// <summary>
    /// Only ids of the copies picked (on equipSelectControl) to be used up by the star-up.
    /// </summary>
    public List<long> equipList = new List<long>();

    private EquipVO2 currentEquip;

    /// <summary>
    /// How many picked copies the star-up panel shows, so a change made on the pick screen is
    /// drawn.
    /// </summary>
    private int shownEquipCount = -1;

    public static ForgeControl Instance
    {
        get
        {
            return forge;
        }
    }

    /// <summary>
    /// Called by the equipment and disciple screens before UpdateData; binds the panel's buttons.
    /// </summary>
    public void Init()
    {
        forge = this;
        no_equip_update = false;
        for (int i = 0; i < panels.Length; i++)
        {
            UIEventListener.Get(transform.Find("Tab/" + panels[i]).gameObject).onClick = Tab;
        }
        UIEventListener.Get(transform.Find("QiangHua/ButtonQiangHua").gameObject).onClick = QiangHua;
        UIEventListener.Get(transform.Find("QiangHua/ButtonYiJian").gameObject).onClick = YiJianQiangHua;
        UIEventListener.Get(transform.Find("ShengXing/ButtonSelect").gameObject).onClick = SelectEquip;
        UIEventListener.Get(transform.Find("ShengXing/ButtonShengXing").gameObject).onClick = ShengXing;
        UIEventListener.Get(transform.Find("recast1Panel/ButtonChongZhu").gameObject).onClick = ChongZhu;
        UIEventListener.Get(transform.Find("BaoShi/ButtonDaKong").gameObject).onClick = ShowDaKongTips;
        UIEventListener.Get(transform.Find("BaoShi/ButtonRangQian").gameObject).onClick = ShowBaoShiList;
        UIEventListener.Get(transform.Find("BaoShi/ButtonHeCheng").gameObject).onClick = ShowHeChengList;
        UIEventListener.Get(transform.Find("DaKongTips/ButtonConfirm").gameObject).onClick = DaKong;
        UIEventListener.Get(transform.Find("DaKongTips/ButtonClose").gameObject).onClick = CloseDaKongTips;
        UIEventListener.Get(transform.Find("ButtonClose").gameObject).onClick = CloseBaoShiList;
    }

    void OnDestroy()
    {
        if (forge == this)
        {
            forge = null;
        }
    }

    void Update()
    {
        if (Refresh_DK)
        {
            Refresh_DK = false;
            ShowBaoShi();
        }
        if (currentEquip != null && transform.Find("ShengXing").gameObject.activeSelf && shownEquipCount != equipList.Count)
        {
            ShowShengXing();
        }
    }

    /// <summary>
    /// v[0] is the equipment itself, or (from the equipment screen) v[1] is the info node of the
    /// list slot whose GUIItem holds it. The panel opens on strengthen.
    /// </summary>
    public void UpdateData(params object[] v)
    {
        if (v[0] is EquipVO2)
        {
            currentEquip = (EquipVO2)v[0];
        }
        else
        {
            // The panel's return to the list (forgePanel/equipPanel) comes here too, from no slot.
            GUIItem slot = ((GameObject)v[1]).transform.parent.GetComponent<GUIItem>();
            if (slot == null || slot.GameProperty == null)
            {
                return;
            }
            currentEquip = (EquipVO2)slot.GameProperty;
        }
        equipList.Clear();
        ShowPanel("QiangHua");
    }

    private void Tab(GameObject tab)
    {
        ShowPanel(tab.name);
    }

    private void ShowPanel(string name)
    {
        for (int i = 0; i < panels.Length; i++)
        {
            transform.Find(panels[i]).gameObject.SetActive(panels[i] == name);
        }
        transform.Find("DraggablePanel").gameObject.SetActive(false);
        transform.Find("DaKongTips").gameObject.SetActive(false);
        switch (name)
        {
            case "QiangHua":
                ShowQiangHua();
                break;
            case "ShengXing":
                ShowShengXing();
                break;
            case "recast1Panel":
                ShowChongZhu();
                break;
            case "BaoShi":
                ShowBaoShi();
                break;
        }
    }

    /// <summary>
    /// Name, level and main attribute of the equipment on one panel.
    /// </summary>
    private void ShowEquip(Transform panel)
    {
        EquipData data = EquipConfigData.getSelf().getEquipData(currentEquip.equipId);
        UITools.SetUILabel3(panel.Find("LabelName"), data.name, data.pinZhi);
        UITools.SetUILabel(panel.Find("LabelLevel"), currentEquip.lv + FountController.instance.getInfo(FountController.instance.Ji));
        UITools.SetUILabel6(panel.Find("StarLv"), currentEquip.starLv);
        UITools.SetUITexture(panel.Find("equipCao/Texture"), "Icons/icon/" + data.icon);
        if (currentEquip.listBasic.Count > 0)
        {
            UITools.SetUILabel(panel.Find("LabelType"), UITools.GetEquipAttributeInfo(currentEquip.listBasic[0].typeAttr).show);
            UITools.SetUILabel(panel.Find("LabelNumber1"), currentEquip.listBasic[0].valueAttr);
        }
    }

    #region 强化
    private void ShowQiangHua()
    {
        Transform panel = transform.Find("QiangHua");
        ShowEquip(panel);
        UITools.SetUILabel(panel.Find("LabelNext"), currentEquip.nextLv + FountController.instance.getInfo(FountController.instance.Ji));
        UITools.SetUILabel(panel.Find("LabelMoney"), currentEquip.money.ToString());
        UITools.SetUILabel(panel.Find("LabelNumber2"), currentEquip.listNextQiangHua.Count > 0 ? currentEquip.listNextQiangHua[0].valueAttr : string.Empty);
    }

    /// <summary>
    /// The record says how far the next level is and what it costs; at the top the next level is
    /// no higher than the current one.
    /// </summary>
    private bool CanQiangHua()
    {
        if (currentEquip.nextLv <= currentEquip.lv)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.yidashangxian));
            return false;
        }
        if (KindUtil.GetHeroInfo().money < currentEquip.money)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.daojuhuojinqianbuzu));
            return false;
        }
        return true;
    }

    /// <summary>
    /// Strengthens by one level.
    /// </summary>
    private void QiangHua(GameObject go)
    {
        SendQiangHua("ZHUANGBEI_LEVEL");
    }

    /// <summary>
    /// Strengthens as far as the money goes, in one request.
    /// </summary>
    private void YiJianQiangHua(GameObject go)
    {
        SendQiangHua("ZHUANGBEI_FORGE");
    }

    private void SendQiangHua(string command)
    {
        if (!CanQiangHua())
        {
            return;
        }
        List<object> data = new List<object>();
        data.Add(currentEquip.equipId);
        data.Add(currentEquip.onlyId);
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification(command, data);
    }

    public void UpdateUIQiangHua(EquipVO2 equip)
    {
        currentEquip = equip;
        ShowQiangHua();
    }

    /// <summary>
    /// Plays the strengthen effect for a moment.
    /// </summary>
    public void ForgeEffect(EquipVO2 equip)
    {
        transform.Find("QiangHua/Effect").gameObject.SetActive(true);
        CancelInvoke("HideEffect");
        Invoke("HideEffect", 1f);
    }

    private void HideEffect()
    {
        transform.Find("QiangHua/Effect").gameObject.SetActive(false);
    }
    #endregion

    #region 升星
    /// <summary>
    /// The cost row of the next star, or null at the top star.
    /// </summary>
    private XingCostData NextXingCost()
    {
        int next = currentEquip.starLv + 1;
        return XingCostConfigData.getSelf().dataDic.ContainsKey(next) ? XingCostConfigData.getSelf().getXingCostData(next) : null;
    }

    private void ShowShengXing()
    {
        Transform panel = transform.Find("ShengXing");
        ShowEquip(panel);
        shownEquipCount = equipList.Count;
        XingCostData cost = NextXingCost();
        if (cost == null)
        {
            UITools.SetUILabel(panel.Find("LabelCost"), FountController.instance.getInfo(FountController.instance.yidashangxian));
            UITools.SetUILabel(panel.Find("LabelEquip"), string.Empty);
            return;
        }
        // The cost cell is "itemId:count" pairs joined by '|'.
        string text = string.Empty;
        foreach (string item in cost.cost.Split('|'))
        {
            string[] pair = item.Split(':');
            text += GoodsConfigData.getSelf().getGoodsData(Convert.ToInt32(pair[0])).name + "x" + pair[1] + " ";
        }
        UITools.SetUILabel(panel.Find("LabelCost"), text);
        UITools.SetUILabel(panel.Find("LabelEquip"), equipList.Count + "/" + cost.EquipCost_Num);
    }

    /// <summary>
    /// Opens the pick screen listing the spare copies of this equipment.
    /// </summary>
    private void SelectEquip(GameObject go)
    {
        game.util.Dictionary data = new game.util.Dictionary();
        data["data"] = currentEquip;
        GUIManage.Instance.RequestFirstUI3("equipSelectUI", null, new Vector3(0, 0, -50), data, false, false, false);
    }

    /// <summary>
    /// A star that needs copies goes as sub-command 7 with the picked copies; one that needs only
    /// items as sub-command 8.
    /// </summary>
    private void ShengXing(GameObject go)
    {
        XingCostData cost = NextXingCost();
        if (cost == null)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.bunengshengxing));
            return;
        }
        if (equipList.Count < cost.EquipCost_Num)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xuanzezhuangbei));
            return;
        }
        foreach (string item in cost.cost.Split('|'))
        {
            string[] pair = item.Split(':');
            if (KindUtil.GetBagGoodsNum(Convert.ToInt32(pair[0])) < Convert.ToInt32(pair[1]))
            {
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.daojuhuojinqianbuzu));
                return;
            }
        }
        game.util.Dictionary data = new game.util.Dictionary();
        data["type"] = cost.EquipCost_Num > 0 ? (int)EquipShengXingCommand.shengxing.sheng7 : (int)EquipShengXingCommand.shengxing.sheng8;
        data["id1"] = currentEquip.equipId;
        data["id2"] = currentEquip.onlyId;
        data["list"] = new List<long>(equipList);
        NetFacade.GetInstance().SendNotification("ZHUANGBEI_SHENGXING", data);
    }

    /// <summary>
    /// The star went up: the used copies are gone, so the pick starts again.
    /// </summary>
    public void UpdateUIShengXing(EquipVO2 equip)
    {
        currentEquip = equip;
        equipList.Clear();
        ShowShengXing();
    }
    #endregion

    #region 重铸
    private void ShowChongZhu()
    {
        Transform panel = transform.Find("recast1Panel");
        ShowEquip(panel);
        UITools.SetUISprite3(panel.Find("Sprite (zhuangbei015)"), currentEquip.smaQuality);
        string text = string.Empty;
        foreach (com.game.common.game.model.vo.equip.Attribute attribute in currentEquip.listAppend)
        {
            text += UITools.GetEquipAttributeInfo(attribute.typeAttr).show + "+" + attribute.valueAttr + "\n";
        }
        UITools.SetUILabel(panel.Find("LabelAppend"), text);
    }

    private void ChongZhu(GameObject go)
    {
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("ZHUANGBEI_CHUONGZHU", currentEquip.onlyId);
    }

    public void UpdateUIChongZhu(EquipVO2 equip)
    {
        currentEquip = equip;
        ShowChongZhu();
    }
    #endregion

    #region 宝石
    /// <summary>
    /// The equipment's holes: the pushed map where there is one, else the player record's, else
    /// none drilled.
    /// </summary>
    private zhuangbeikongmapVO GetKongMap()
    {
        if (zhuangbeikongmapinfoVOs.ContainsKey(currentEquip.onlyId))
        {
            return zhuangbeikongmapinfoVOs[currentEquip.onlyId];
        }
        SchoolInfoVO school = KindUtil.GetHeroInfo();
        if (school.zhuangbeikongmapinfoVOs.ContainsKey(currentEquip.onlyId))
        {
            return school.zhuangbeikongmapinfoVOs[currentEquip.onlyId];
        }
        zhuangbeikongmapVO empty = new zhuangbeikongmapVO();
        empty.only_equipId = currentEquip.onlyId;
        empty.kongstateList = new Dictionary<int, int>();
        return empty;
    }

    /// <summary>
    /// One slot per hole the drill table allows; drilled holes show their gem, or stay empty
    /// (state 0). Clicking a hole with a gem takes it out.
    /// </summary>
    private void ShowBaoShi()
    {
        if (currentEquip == null)
        {
            return;
        }
        Transform panel = transform.Find("BaoShi");
        ShowEquip(panel);
        zhuangbeikongmapVO map = GetKongMap();
        int maxKong = DaKongConfigData.getself().getBaoShiData().Count;
        for (int i = 1; i <= maxKong; i++)
        {
            Transform kong = panel.Find("Kong" + i);
            bool drilled = i <= map.kong_length;
            int state = drilled && map.kongstateList.ContainsKey(i) ? map.kongstateList[i] : 0;
            kong.Find("lock").gameObject.SetActive(!drilled);
            kong.Find("Texture").gameObject.SetActive(state > 0);
            if (state > 0)
            {
                UITools.SetUITexture(kong.Find("Texture"), "Icons/icon/" + BaoShiConfigData.getSelf().getBaoShiData(state).icon);
            }
            UIEventListener.Get(kong.gameObject).onClick = ZhaiChu;
        }
        panel.Find("ButtonDaKong").gameObject.SetActive(map.kong_length < maxKong);
    }

    private void ZhaiChu(GameObject kong)
    {
        // The slot's name "Kong" + n gives the hole, counted from 1.
        int index = Convert.ToInt32(kong.name.Substring(4));
        zhuangbeikongmapVO map = GetKongMap();
        if (index > map.kong_length || !map.kongstateList.ContainsKey(index) || map.kongstateList[index] <= 0)
        {
            return;
        }
        List<object> data = new List<object>();
        data.Add(currentEquip.equipId);
        data.Add(currentEquip.onlyId);
        data.Add(index);
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("BAOSHI_ZHAICHU", data);
    }

    /// <summary>
    /// Shows the cost and chance of the next hole before drilling it.
    /// </summary>
    private void ShowDaKongTips(GameObject go)
    {
        int next = GetKongMap().kong_length + 1;
        if (!DaKongConfigData.getself().getBaoShiData().ContainsKey(next))
        {
            return;
        }
        DaKongData data = DaKongConfigData.getself().getBaoShiData(next);
        Transform tips = transform.Find("DaKongTips");
        tips.gameObject.SetActive(true);
        UITools.SetUILabel(tips.Find("LabelSilver"), data.silver.ToString());
        UITools.SetUILabel(tips.Find("LabelGold"), data.gold.ToString());
        UITools.SetUILabel(tips.Find("LabelProbability"), data.probability + "%");
    }

    private void DaKong(GameObject go)
    {
        DaKongData data = DaKongConfigData.getself().getBaoShiData(GetKongMap().kong_length + 1);
        SchoolInfoVO school = KindUtil.GetHeroInfo();
        if (school.money < data.silver || school.yuanBao < data.gold)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.daojuhuojinqianbuzu));
            return;
        }
        List<object> list = new List<object>();
        list.Add(currentEquip.equipId);
        list.Add(currentEquip.onlyId);
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("ZHUANGBEI_DAKONG", list);
    }

    private void CloseDaKongTips(GameObject go)
    {
        CloseDaKongTipsUI();
    }

    public void CloseDaKongTipsUI()
    {
        transform.Find("DaKongTips").gameObject.SetActive(false);
    }

    /// <summary>
    /// A hole was drilled: the map given is the equipment's new one.
    /// </summary>
    public void UpdateUIBaoShiRangQian(EquipVO2 equip, zhuangbeikongmapVO map)
    {
        if (equip.onlyId == currentEquip.onlyId)
        {
            currentEquip = equip;
        }
        ShowBaoShi();
    }

    /// <summary>
    /// The gems held, the pushed count where there is one, else the player record's; gems of
    /// which none are left are not listed.
    /// </summary>
    private List<baoshimapVO> GetBaoShiList()
    {
        Dictionary<int, baoshimapVO> all = new Dictionary<int, baoshimapVO>(KindUtil.GetHeroInfo().baoshimapinfoVOs);
        foreach (KeyValuePair<int, baoshimapVO> pair in current_baoshimapinfoVOs)
        {
            all[pair.Key] = pair.Value;
        }
        List<baoshimapVO> list = new List<baoshimapVO>();
        foreach (baoshimapVO vo in all.Values)
        {
            if (vo.baoshi_num > 0)
            {
                list.Add(vo);
            }
        }
        list.Sort(delegate(baoshimapVO a, baoshimapVO b) { return a.baoshi_id.CompareTo(b.baoshi_id); });
        return list;
    }

    /// <summary>
    /// Opens the gem list to inlay a gem into the first empty hole.
    /// </summary>
    private void ShowBaoShiList(GameObject go)
    {
        RQ = true;
        transform.Find("DraggablePanel").gameObject.SetActive(true);
        ShowBaoShiItems();
    }

    /// <summary>
    /// Opens the gem list to pick the gem to combine.
    /// </summary>
    private void ShowHeChengList(GameObject go)
    {
        RQ = false;
        transform.Find("DraggablePanel").gameObject.SetActive(true);
        ShowBaoShiItems();
    }

    /// <summary>
    /// Rows of four gems; in inlay mode each gem offers inlay, otherwise combine.
    /// </summary>
    private void ShowBaoShiItems()
    {
        Transform uiGrid = transform.Find("DraggablePanel/UIGrid");
        for (int i = uiGrid.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(uiGrid.GetChild(i).gameObject);
        }
        List<baoshimapVO> list = GetBaoShiList();
        for (int i = 0; i < list.Count; i++)
        {
            Transform page = uiGrid.Find("BaoShiPackageListitem_" + i / 4);
            if (page == null)
            {
                page = ((GameObject)Instantiate(Resources.Load("UI/Package/BaoShiPackageListitem"))).transform;
                page.parent = uiGrid;
                page.localPosition = new Vector3(0, 0, -10);
                page.localScale = Vector3.one;
                page.name = "BaoShiPackageListitem_" + i / 4;
            }
            Transform child = page.Find("PackageAboutUI_" + i % 4);
            child.GetComponent<GUIItem>().GameProperty = list[i];
            child.Find("BgTexture").gameObject.SetActive(false);
            Transform info = child.Find("info");
            info.gameObject.SetActive(true);
            BaoShiData data = BaoShiConfigData.getSelf().getBaoShiData(list[i].baoshi_id);
            UITools.SetUILabel3(info.Find("LabelName"), data.classPath, data.grade);
            UITools.SetUILabel(info.Find("LabelNumber2"), list[i].baoshi_num.ToString());
            UITools.SetUILabel(info.Find("Label1"), data.shuxing);
            UITools.SetUITexture(info.Find("equipCao/Texture"), "Icons/icon/" + data.icon);
            info.Find("ButtoRangQian").gameObject.SetActive(RQ);
            info.Find("ButtoUseing").gameObject.SetActive(!RQ);
            UIEventListener.Get(info.Find("ButtoRangQian").gameObject).onClick = RangQian;
            UIEventListener.Get(info.Find("ButtoUseing").gameObject).onClick = HeCheng;
        }
        uiGrid.GetComponent<UIGrid>().Reposition();
    }

    private void RangQian(GameObject button)
    {
        baoshimapVO vo = (baoshimapVO)button.transform.parent.parent.GetComponent<GUIItem>().GameProperty;
        zhuangbeikongmapVO map = GetKongMap();
        bool hasEmpty = false;
        for (int i = 1; i <= map.kong_length; i++)
        {
            if (!map.kongstateList.ContainsKey(i) || map.kongstateList[i] <= 0)
            {
                hasEmpty = true;
                break;
            }
        }
        // A gem goes into the first empty hole, so one must be drilled and empty.
        if (!hasEmpty)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.rangqianshibai));
            return;
        }
        List<object> data = new List<object>();
        data.Add(currentEquip.equipId);
        data.Add(currentEquip.onlyId);
        data.Add(vo.baoshi_id);
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("BAOSHI_RANGQIAN", data);
    }

    /// <summary>
    /// Opens the combine screen for the row's gem.
    /// </summary>
    private void HeCheng(GameObject button)
    {
        RQ = false;
        current_baoshiVO = (baoshimapVO)button.transform.parent.parent.GetComponent<GUIItem>().GameProperty;
        transform.parent.Find("BaoShiHeCheng").gameObject.SetActive(true);
        transform.parent.Find("BaoShiHeCheng").gameObject.SendMessage("Show", SendMessageOptions.DontRequireReceiver);
    }

    private void CloseBaoShiList(GameObject go)
    {
        transform.Find("DraggablePanel").gameObject.SetActive(false);
    }

    /// <summary>
    /// A gem went in or came out: the holes are drawn again, and the gem list too while it is open,
    /// unless the inlay succeeded, which closes it.
    /// </summary>
    public void OnClickBaoShi()
    {
        ShowBaoShi();
        if (RQ && ranqian_flag)
        {
            CloseBaoShiList(null);
        }
        else if (transform.Find("DraggablePanel").gameObject.activeSelf)
        {
            ShowBaoShiItems();
        }
    }
    #endregion
}
