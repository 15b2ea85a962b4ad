/*
 * Fills the legion store grid from a goods list and handles buying with the legion's GongXun.
 * InitAndData lays items into rows of four, and SetItem draws each slot's stock label, level gate,
 * badge and price. itemBuy stores the chosen slot and its price in selectedObj and cost, then
 * sends SC_BUY_GOODS. UpdataData applies the reply using those two fields, so only one purchase
 * can be pending at a time. Items waiting on a timed restock sit in tlist; a one-second repeating
 * UpdateTime counts them down and hands each expired one to frushData to reopen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using game.model.vo.goods;
using com.game.common.config.configData;
using game.util;
using game.facade.net;


public class JunTuanStoreUI : GUIControl
{
    /// <summary>
    /// Assigned in InitAndData rather than InitData, so the accessor returns null until the store
    /// has been filled.
    /// </summary>
    private static JunTuanStoreUI Instance;
    public static JunTuanStoreUI instance
    {
        get { return JunTuanStoreUI.Instance; }
    }

    protected override void InitData()
    {
        
    }
    public override void UpdateData(params object[] v)
    {
    }
    public void InitAndData(Dictionary d)
    {
        Instance = this;
        Transform grid = transform.Find("DraggablePanel/UIGrid");
        // d["data"] must hold a List<SC_LBGoodsVO>; list order decides slot placement.
        List<SC_LBGoodsVO> list = (List<SC_LBGoodsVO>)d["data"];
        GameObject tempPrefab = (GameObject)Resources.Load("UI/element/JunTuanStoreList");
        for (int i = 0; i < list.Count; i++)
        {
            // Item i goes into row i / 4 and slot i % 4, with integer division done before
            // CeilToInt. For example, i = 6 lands in JunTuanStoreList_1, slot JunTuanStoreItem_2.
            // Missing rows are instantiated from the prefab and existing ones are reused, so each
            // prefab row is expected to contain slots _0 to _3.
            Transform parent = grid.Find("JunTuanStoreList_" + Mathf.CeilToInt(i / 4));
            if (parent == null)
            {
                parent = ((GameObject)Instantiate(tempPrefab)).transform;
                parent.parent = grid;
                parent.localPosition = -Vector3.forward;
                parent.localScale = Vector3.one;
                parent.name = "JunTuanStoreList_" + Mathf.CeilToInt(i / 4);
            }
            Transform child = parent.Find("JunTuanStoreItem_" + i % 4);
            SetItem(list[i], child);
        }
        UIGrid g = grid.GetComponent<UIGrid>();
        // The custom sort is installed before Reposition, so rows are ordered by the numeric
        // suffix of their names.
        g.sortByCustom = new UIGrid.SortByCustom(sort);
        grid.GetComponent<UIGrid>().Reposition();
        UIButtonMessage closeBtnMessage = transform.Find("ButtonClose").GetComponent<UIButtonMessage>();
        closeBtnMessage.target = gameObject;
        closeBtnMessage.functionName = "Close";

        // Shows the legion's current GongXun balance, which UpdataData later lowers after each
        // purchase.
        UITools.SetUILabel( transform.Find("gongxun"), MyJunTuanControl.Instance.JunTuanInfo.GongXun.ToString());
    }

    private void SetItem(SC_LBGoodsVO vo, Transform child)
    {
        // The item is looked up in ShopConfigData by SP_Id for its amount, goods id and
        // description, while price and limits come from the server VO.
        ShopData shopData = ShopConfigData.getSelf().getShopData(vo.SP_Id);
        child.GetComponent<GUIItem>().GameProperty = vo;
        child.Find("BgTexture").gameObject.SetActive(false);
        Transform info = child.Find("info");
        info.gameObject.SetActive(true);
        Transform item1 = info.Find("Cao");
        UITools.setSoltHelper(item1, item1.Find("LabelName"), item1.Find("Sprite (MPXX0039)"), UITools.GetQuality1, item1.Find("Texture"), item1.Find("Label"), shopData.num, shopData.goodsId, item1.Find("hunpo"));
        item1.Find("ButtonFind").GetComponent<GUIItem>().GameProperty = vo;
        UIButtonMessage btnMessage = item1.Find("ButtonFind").GetComponent<UIButtonMessage>();
        btnMessage.target = gameObject;
        btnMessage.functionName = "ShowTips";
        //显示剩余数量限购的数据
        if (vo.buyLimitNum == -1)
        {
            UITools.SetUILabel(info.Find("buylimit"), FountController.instance.getInfo(FountController.instance.kewuxianduihuan));
            info.Find("BtnDuihuan").gameObject.SetActive(true);
        }
        else if (vo.ShengyuNum > 0)
        {
            UITools.SetUILabel(info.Find("buylimit"), FountController.instance.getInfo(FountController.instance.keduihuan) + vo.ShengyuNum + "/" + vo.buyLimitNum + FountController.instance.getInfo(FountController.instance.ci));
            info.Find("BtnDuihuan").gameObject.SetActive(true);
        }
        else if (vo.buyLimitType == 1 || vo.buyLimitType == 2)
        {
            UITools.SetUILabel(info.Find("buylimit"), FountController.instance.getInfo(FountController.instance.bukeduihuan));
            info.Find("BtnDuihuan").gameObject.SetActive(false);
        }
        else if (vo.buyLimitType == 3)
        {
            info.Find("BtnDuihuan").gameObject.SetActive(false);
            tlist.Add(child);
            // Cancelling before InvokeRepeating keeps a single repeating timer, however many items
            // join the list.
            CancelInvoke("UpdateTime");
            InvokeRepeating("UpdateTime", 0, 1);
        }
        //角色等级限制兑换
        if (vo.buy_Type == 1)
        {
            // The level gates run after the stock branches, so a failed requirement overwrites the
            // label and hides the button even when stock remains. buy_Type 1 checks camp level, 2
            // checks VIP level and 5 checks legion level.
            if (KindUtil.GetHeroInfo().campLv < vo.buy_Limit)
            {
                UITools.SetUILabel(info.Find("buylimit"), FountController.instance.getInfo(FountController.instance.duiwudengji) + vo.buy_Limit + FountController.instance.getInfo(FountController.instance.jikeduihuan));
                info.Find("BtnDuihuan").gameObject.SetActive(false);
            }
        }
        //VIP等级限制兑换
        else if (vo.buy_Type == 2)
        {
            if (KindUtil.GetHeroInfo().vipLvl < vo.buy_Limit)
            {
                UITools.SetUILabel(info.Find("buylimit"), FountController.instance.getInfo(FountController.instance.vipdengji) + vo.buy_Limit + FountController.instance.getInfo(FountController.instance.jikeduihuan));
                info.Find("BtnDuihuan").gameObject.SetActive(false);
            }
        }
        else if (vo.buy_Type == 5)
        {
            if (MyJunTuanControl.Instance.JunTuanInfo.JunTuanLevel < vo.buy_Limit)
            {
                UITools.SetUILabel(info.Find("buylimit"), FountController.instance.getInfo(FountController.instance.juntuandengji) + vo.buy_Limit + FountController.instance.getInfo(FountController.instance.jikeduihuan));
                info.Find("BtnDuihuan").gameObject.SetActive(false);
            }
        }

        // label 1 shows the store26 sprite and 2 shows store25; any other value hides the badge.
        if (vo.label == 1)
        {
            info.FindChild("Sprite (store26)").GetComponent<UISprite>().spriteName = "store26";
        }
        else if (vo.label == 2)
        {
            info.FindChild("Sprite (store26)").GetComponent<UISprite>().spriteName = "store25";
        }
        else
        {
            info.FindChild("Sprite (store26)").gameObject.SetActive(false);
        }

        UITools.SetUILabel(info.Find("jiage/price"), vo.price.ToString());
        UITools.SetUILabel(info.Find("des"), shopData.des);
        // The buy button calls itemBuy with itself as argument; itemBuy climbs two parents from it
        // to reach the slot.
        UIButtonMessage dhBtnMessage = info.Find("BtnDuihuan").GetComponent<UIButtonMessage>();
        dhBtnMessage.target = gameObject;
        dhBtnMessage.functionName = "itemBuy";
    }

    /// <summary>
    /// Orders transforms by the integer after '_'. Names without '_' get -1 and sort first. The
    /// comparison is numeric, so _2 comes before _10, unlike string order.
    /// </summary>
    private int SortByName(Transform a, Transform b)
    {
        string aName =a.name;
        string[] aArr = aName.Split('_');//JunTuanStoreItem_2
        int aIndex = -1;
        if (aArr != null && aArr.Length > 1)
        {
            aIndex = Convert.ToInt32(aArr[1]);
        }
        string bName =b.name;
        string[] bArr = bName.Split('_');
        int bIndex = -1;
        if (bArr != null && bArr.Length > 1)
        {
            bIndex = Convert.ToInt32(bArr[1]);
        }
        return aIndex.CompareTo(bIndex);
    }

    private List<Transform> sort(ref List<Transform> tranforms)
    {
        // Sorts the grid's list in place and returns the same list to UIGrid.
        tranforms.Sort(SortByName);
        return tranforms;
    }

    void ShowTips(GameObject gameObj)
    {
        // The ButtonFind object carries the same VO as its slot, set in SetItem.
        SC_LBGoodsVO vo = (SC_LBGoodsVO)gameObj.transform.GetComponent<GUIItem>().GameProperty;
        UITools.showTips(vo.id, vo.num);
    }



    /// <summary>
    /// Slot of the pending purchase, read back by UpdataData.
    /// </summary>
    private GameObject selectedObj;

    /// <summary>
    /// Price of the pending purchase, deducted locally by UpdataData.
    /// </summary>
    private int cost;
    void itemBuy(GameObject gameObj)
    {
        // The button sits under info, which sits under the slot, so two parent steps reach the
        // slot holding the VO.
        selectedObj = gameObj.transform.parent.parent.gameObject;
        GUIItem item = gameObj.transform.parent.parent.GetComponent<GUIItem>();
        if (item != null && item.GameProperty != null)
        {
            SC_LBGoodsVO vo = (SC_LBGoodsVO)item.GameProperty;
            // If the price exceeds the legion's GongXun, the shortage message is shown and no
            // request is sent. Otherwise the price is stored in cost before the request goes out.
            if (vo.price > MyJunTuanControl.Instance.JunTuanInfo.GongXun)
            {
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.gongxunbuzu));
                return;
            }
            cost = vo.price;
            Dictionary dic = new Dictionary();
            dic["type"] = 7;
            dic["SP_Id"] = vo.SP_Id;
            // Buys one unit per click, with type 7 in the request dictionary; a loading indicator
            // is shown until the reply.
            dic["num"] = 1;
            Loading.Instance.isLoading(true);
            GetGoodsTips.Instance.show_flag = true;
            NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_BUY_GOODS, dic);
        }
    }

    public void UpdataData(game.util.Dictionary dic)
    {
        // Subtracts the cost stored by itemBuy rather than a balance from the reply, then redraws
        // the balance label.
        MyJunTuanControl.Instance.JunTuanInfo.GongXun = MyJunTuanControl.Instance.JunTuanInfo.GongXun - cost;
        UITools.SetUILabel(transform.Find("gongxun"), MyJunTuanControl.Instance.JunTuanInfo.GongXun.ToString());

        SC_LBGoodsVO vo = (SC_LBGoodsVO)selectedObj.transform.GetComponent<GUIItem>().GameProperty;
        // The reply must carry "shengyunum", and for type 3 also "time", both as int.
        vo.ShengyuNum = (int)dic["shengyunum"];
        //显示剩余数量限购的数据
        if (vo.buyLimitNum == -1)
        {
            UITools.SetUILabel(selectedObj.transform.Find("info/buylimit"), FountController.instance.getInfo(FountController.instance.kewuxianduihuan));
            selectedObj.transform.Find("info/BtnDuihuan").gameObject.SetActive(true);
        }
        else if (vo.ShengyuNum > 0)
        {
            // Restocked items leave the countdown list, and the timer restarts so UpdateTime no
            // longer visits them.
            if (tlist.Contains(selectedObj.transform))
            {
                tlist.Remove(selectedObj.transform);
                CancelInvoke("UpdateTime");
                InvokeRepeating("UpdateTime", 0, 1);
            }
            UITools.SetUILabel(selectedObj.transform.Find("info/buylimit"), FountController.instance.getInfo(FountController.instance.keduihuan) + vo.ShengyuNum + "/" + vo.buyLimitNum + FountController.instance.getInfo(FountController.instance.ci));
            selectedObj.transform.Find("info/BtnDuihuan").gameObject.SetActive(true);
        }
        else if (vo.buyLimitType == 1 || vo.buyLimitType == 2)
        {
            UITools.SetUILabel(selectedObj.transform.Find("info/buylimit"), FountController.instance.getInfo(FountController.instance.bukeduihuan));
            selectedObj.transform.Find("info/BtnDuihuan").gameObject.SetActive(false);
        }
        else if (vo.buyLimitType == 3)
        {
            selectedObj.transform.Find("info/BtnDuihuan").gameObject.SetActive(false);
            vo.DelayTime = (int)dic["time"];
            selectedObj.transform.GetComponent<GUIItem>().GameProperty = vo;
            // The contains check keeps an item from being counted down twice by the same timer.
            if (!tlist.Contains(selectedObj.transform))
            {
                tlist.Add(selectedObj.transform);
            }
            CancelInvoke("UpdateTime");
            InvokeRepeating("UpdateTime", 0, 1);
        }
    }


    /// <summary>
    /// Reopens a slot whose countdown expired: removes it from the countdown list and shows the
    /// full limit as remaining, e.g. 5/5, with the buy button enabled.
    /// </summary>
    public void frushData(GameObject obj)
    {
        SC_LBGoodsVO vo = (SC_LBGoodsVO)obj.transform.GetComponent<GUIItem>().GameProperty;
        if (tlist.Contains(obj.transform))
        {
            tlist.Remove(obj.transform);
            CancelInvoke("UpdateTime");
            InvokeRepeating("UpdateTime", 0, 1);
        }
        UITools.SetUILabel(obj.transform.Find("info/buylimit"), FountController.instance.getInfo(FountController.instance.keduihuan) + vo.buyLimitNum + "/" + vo.buyLimitNum + FountController.instance.getInfo(FountController.instance.ci));
        obj.transform.Find("info/BtnDuihuan").gameObject.SetActive(true);
    }

    /// <summary>
    /// Slots counting down to restock; shared by SetItem, UpdataData, frushData and UpdateTime.
    /// </summary>
    private List<Transform> tlist = new List<Transform>();
    /// <summary>
    /// Called each second. A DelayTime of 2 shows 2, 1 and 0 on three ticks, dropping to -1, and
    /// the fourth tick passes the slot to frushData.
    /// </summary>
    private void UpdateTime()
    {
        for (int i = 0; i < tlist.Count; i++)
        {
            SC_LBGoodsVO vo = (SC_LBGoodsVO)tlist[i].transform.GetComponent<GUIItem>().GameProperty;
            if (vo.DelayTime >= 0)
            {
                UITools.SetUILabel(tlist[i].Find("info/buylimit"), KindUtil.getTime(vo.DelayTime) + FountController.instance.getInfo(FountController.instance.houkeduihuan));
                vo.DelayTime--;
            }
            else
            {
                frushData(tlist[i].gameObject);
            }
        }
    }
}
