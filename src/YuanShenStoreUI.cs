/*
 * Builds the YuanShen shop grid, handles buying, and runs per-item countdowns for items whose
 * limit is time based. InitAndData lays items out four to a row, keeps each item's SC_LBGoodsVO on
 * its GUIItem component, and wires the close, return and buy buttons. itemBuy remembers the chosen
 * cell in selectedObj and sends a buy request. UpdataData then reads selectedObj to redraw that
 * cell, so it has to follow an itemBuy. Cells waiting on a timer sit in tlist, which UpdateTime
 * walks every second until frushData makes each cell buyable again.
 */
using System;
using HeroPlayer = game.model.vo.HeroPlayer;
using System.Collections.Generic;
using System.Linq;
using PureMVC.Patterns;
using game.facade.net;
using UnityEngine;
using game.util;
using PureMVC.Interfaces;
using game.facade;
using game.model;
using game.model.vo;
using game.model.vo.HeroPlayer;
using game.model.vo.goods;
using com.game.common.config.configData;

public class YuanShenStoreUI : MonoBehaviour
{

    /// <summary>
    /// Static accessor filled by InitAndData; it is null before the first call.
    /// </summary>
    public static YuanShenStoreUI instance { get { return Instance; } }
    private static YuanShenStoreUI Instance;

    /// <summary>
    /// The cell of the last buy click; UpdataData redraws this cell.
    /// </summary>
    private GameObject selectedObj;

    /// <summary>
    /// Cells with a running countdown, ticked by UpdateTime.
    /// </summary>
    private List<Transform> tlist = new List<Transform>();

    public void InitAndData(Dictionary d)
    {
        Instance = this;
        Transform UIGrid = transform.Find("DaoJuPanel/DraggablePanel/UIGrid");

        // d["data"] must be a List<SC_LBGoodsVO>; each entry fills one cell in order.
        List<SC_LBGoodsVO> goods = (List<SC_LBGoodsVO>)d["data"];
        for (int i = 0; i < goods.Count; i++)
        {

            // i / 4 is integer division before CeilToInt, so the row is i divided by 4 rounded
            // down and the column is i % 4; for example, i = 5 goes to YuanShenList_1,
            // YuanShenItem_1. Missing rows are created from the prefab, which must contain
            // YuanShenItem_0 to YuanShenItem_3.
            Transform ListCell = UIGrid.Find("YuanShenList_" + Mathf.CeilToInt(i / 4));
            if (ListCell == null)
            {
                ListCell = ((GameObject)GameObject.Instantiate(Resources.Load("UI/element/YuanShenList"))).transform;
                ListCell.parent = UIGrid;
                // -Vector3.forward places the row at local z = -1.
                ListCell.localPosition = -Vector3.forward;
                ListCell.localScale = Vector3.one;
                ListCell.name = "YuanShenList_" + Mathf.CeilToInt(i / 4);
            }
            Transform child = ListCell.Find("YuanShenItem_" + i % 4);
            SetItem(goods[i], child);

        }
        UIGrid grid = UIGrid.GetComponent<UIGrid>();
        // The custom sort orders rows by number, so YuanShenList_10 comes after YuanShenList_2,
        // where a plain name order would put it first.
        grid.sortByCustom = sort;
        UIGrid.GetComponent<UIGrid>().Reposition();


        UIButtonMessage btn_close = transform.Find("ButtonClose").GetComponent<UIButtonMessage>();
        btn_close.target = gameObject;
        btn_close.functionName = "Close";

        UIButtonMessage btn_return = transform.Find("ButtonReturn").GetComponent<UIButtonMessage>();
        btn_return.target = gameObject;
        btn_return.functionName = "Return";


        // Shows the hero's current YuanShen balance; UpdataData refreshes it after a purchase.
        UITools.SetUILabel(transform.Find("Label"), KindUtil.GetHeroInfo().YuanShen.ToString());
    }

    void SetItem(SC_LBGoodsVO vo, Transform child)
    {
        ShopData data = ShopConfigData.getSelf().getShopData(vo.SP_Id);
        // Storing the VO on the cell lets itemBuy, UpdataData and UpdateTime read it back from the
        // GameObject.
        child.GetComponent<GUIItem>().GameProperty = vo;
        child.Find("BgTexture").gameObject.SetActive(false);
        Transform tX = child.Find("info");
        tX.gameObject.SetActive(true);

        Transform TNewIcon = tX.Find("Cao");
        UITools.setSoltHelper(TNewIcon, TNewIcon.Find("LabelName"), TNewIcon.Find("Sprite (MPXX0039)"), UITools.GetQuality1, TNewIcon.Find("Texture"), TNewIcon.Find("Label"), data.num, data.goodsId, TNewIcon.Find("hunpo"));

        TNewIcon.Find("ButtonFind").GetComponent<GUIItem>().GameProperty = vo;
        UIButtonMessage FindMsg = TNewIcon.Find("ButtonFind").GetComponent<UIButtonMessage>();
        FindMsg.target = gameObject;
        FindMsg.functionName = "ShowTips";



        // The first matching case sets the limit label and buy button. A limit of -1 means
        // unlimited, and a positive ShengyuNum shows remaining over limit, such as 2/5. With none
        // left, limit types 1 and 2 show the unavailable text, while type 3 hides the button and
        // joins tlist so UpdateTime writes the countdown into the label.
        if (vo.buyLimitNum == -1)
        {
            UITools.SetUILabel(tX.Find("buylimit"),FountController.instance.getInfo(FountController.instance.kewuxianduihuan));
            tX.Find("BtnDuihuan").gameObject.SetActive(true);
        }
        else if (vo.ShengyuNum > 0)
        {
            UITools.SetUILabel(tX.Find("buylimit"), FountController.instance.getInfo(FountController.instance.keduihuan) +vo.ShengyuNum+"/"+vo.buyLimitNum+FountController.instance.getInfo(FountController.instance.ci));
            tX.Find("BtnDuihuan").gameObject.SetActive(true);
        }
        else if (vo.buyLimitType == 1 || vo.buyLimitType == 2)
        {
            UITools.SetUILabel(tX.Find("buylimit"), FountController.instance.getInfo(FountController.instance.bukeduihuan));
            tX.Find("BtnDuihuan").gameObject.SetActive(false);
        }
        else if (vo.buyLimitType == 3)
        {
            tX.Find("BtnDuihuan").gameObject.SetActive(false);
            tlist.Add(child);
            CancelInvoke("UpdateTime");
            // Restarting the timer keeps a single InvokeRepeating active however many cells are
            // added.
            InvokeRepeating("UpdateTime", 0, 1);
        }

        // The level gates run after the limit cases and override them. buy_Type 1 compares camp
        // level and 2 compares VIP level; a level below buy_Limit shows the required level and
        // hides the button even when the item still has stock.
        if (vo.buy_Type == 1)
        {
            if (KindUtil.GetHeroInfo().campLv < vo.buy_Limit)
            {
                UITools.SetUILabel(tX.Find("buylimit"), FountController.instance.getInfo(FountController.instance.duiwudengji) + vo.buy_Limit+FountController.instance.getInfo(FountController.instance.jikeduihuan));
                tX.Find("BtnDuihuan").gameObject.SetActive(false);
            }
        }
        else if (vo.buy_Type == 2)
        {
            if (KindUtil.GetHeroInfo().vipLvl < vo.buy_Limit)
            {
                UITools.SetUILabel(tX.Find("buylimit"), FountController.instance.getInfo(FountController.instance.vipdengji) + vo.buy_Limit + FountController.instance.getInfo(FountController.instance.jikeduihuan));
                tX.Find("BtnDuihuan").gameObject.SetActive(false);
            }
        }

        // Labels 1 and 2 pick a badge sprite; any other value hides the badge.
        if (vo.label == 1)
        {
            tX.FindChild("Sprite (store26)").GetComponent<UISprite>().spriteName = "store26";
        }
        else if (vo.label == 2)
        {
            tX.FindChild("Sprite (store26)").GetComponent<UISprite>().spriteName = "store25";
        }
        else
        {
            tX.FindChild("Sprite (store26)").gameObject.SetActive(false);
        }
        UITools.SetUILabel(tX.Find("jiage/price"), vo.price.ToString());
        UITools.SetUILabel(tX.Find("des"), data.des);

        UIButtonMessage BtnWhiteDuihuanMsg = tX.Find("BtnDuihuan").GetComponent<UIButtonMessage>();
        BtnWhiteDuihuanMsg.target = gameObject;
        // ShowTips and itemBuy live on this object, so each button targets it by function name.
        BtnWhiteDuihuanMsg.functionName = "itemBuy";
    }

    /// <summary>
    /// Orders transforms by the integer after the first underscore. Names without an underscore
    /// count as -1 and sort first, and a non-numeric suffix makes Convert.ToInt32 throw.
    /// </summary>
    int SortByName(Transform a, Transform b)
    {
        string aname = a.name;
        string[] astr = aname.Split('_');
        int aindex = -1;
        if (astr != null && astr.Length > 1)
        {
            aindex = Convert.ToInt32(astr[1]);
        }

        string bname = b.name;
        string[] bstr = bname.Split('_');
        int index = -1;
        if (bstr != null && bstr.Length > 1)
        {
            index = Convert.ToInt32(bstr[1]);
        }
        return aindex.CompareTo(index);
    }

    /// <summary>
    /// Sorts the given list in place and returns the same list.
    /// </summary>
    List<Transform> sort(ref List<Transform> tranforms)
    {
        tranforms.Sort(SortByName);
        return tranforms;
    }

    #region
    void ShowTips(GameObject gameObj)
    {
        SC_LBGoodsVO goodsItem = (SC_LBGoodsVO)gameObj.transform.GetComponent<GUIItem>().GameProperty;
        // The VO was attached to ButtonFind in SetItem, so the tip uses that item's id and count.
        UITools.showTips(goodsItem.id, goodsItem.num);
    }
    #endregion

    #region
    //购买操作；
    void itemBuy(GameObject gameObj)
    {
        // The buy button sits at cell/info/BtnDuihuan, so two parents up is the cell that holds
        // the VO.
        selectedObj = gameObj.transform.parent.parent.gameObject;//选择的Item;
        GUIItem selfItem = gameObj.transform.parent.parent.GetComponent<GUIItem>();
        HeroPlayer.SchoolInfoVO school = KindUtil.GetHeroInfo();
        if (selfItem != null && selfItem.GameProperty != null)
        {
            SC_LBGoodsVO itemVo = (SC_LBGoodsVO)selfItem.GameProperty;
            // The price is checked against the current YuanShen balance before any request; for
            // example, price 300 with a balance of 250 shows the shortage message and sends
            // nothing.
            if (itemVo.price > school.YuanShen)
            {
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.yuanshenbuzu));
                return;
            }

            Dictionary dt = new Dictionary();
            dt["type"] = (int)6;
            dt["SP_Id"] = itemVo.SP_Id;
            dt["num"] = 1;
            // Loading is turned on here, and the request carries type 6, the shop id and a count
            // of 1.
            Loading.Instance.isLoading(true);
            GetGoodsTips.Instance.show_flag = true;
            NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_BUY_GOODS, dt);
        }
    }
    #endregion

    /// <summary>
    /// Must follow itemBuy, since it reads selectedObj. dic["shengyunum"] is the new remaining
    /// count, and for limit type 3, dic["time"] is the new countdown in one-second ticks.
    /// </summary>
    public void UpdataData(Dictionary dic)
    {

        UITools.SetUILabel(transform.Find("Label"), KindUtil.GetHeroInfo().YuanShen.ToString());
        // The same VO instance is updated, so later reads from the cell see the new counts.
        SC_LBGoodsVO vo = (SC_LBGoodsVO)selectedObj.transform.GetComponent<GUIItem>().GameProperty;
        vo.ShengyuNum = (int)dic["shengyunum"];
        if (vo.buyLimitNum == -1)
        {
            UITools.SetUILabel(selectedObj.transform.Find("info/buylimit"), FountController.instance.getInfo(FountController.instance.kewuxianduihuan));
            selectedObj.transform.Find("info/BtnDuihuan").gameObject.SetActive(true);
        }
        else if (vo.ShengyuNum > 0)
        {
            // A cell that has stock again stops its countdown and leaves tlist.
            if (tlist.Contains(selectedObj.transform))
            {
                tlist.Remove(selectedObj.transform);
                CancelInvoke("UpdateTime");
                InvokeRepeating("UpdateTime", 0, 1);
            }
            UITools.SetUILabel(selectedObj.transform.Find("info/buylimit"), FountController.instance.getInfo(FountController.instance.keduihuan) + vo.ShengyuNum + "/" + vo.buyLimitNum +FountController.instance.getInfo(FountController.instance.ci));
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
            // The new countdown is stored and the cell is added to tlist only once, so repeated
            // buys do not tick it twice.
            vo.DelayTime = (int)dic["time"];
            selectedObj.transform.GetComponent<GUIItem>().GameProperty = vo;
            if (!tlist.Contains(selectedObj.transform))
            {
                tlist.Add(selectedObj.transform);
            }
            CancelInvoke("UpdateTime");
            InvokeRepeating("UpdateTime", 0, 1);
        }
    }

    /// <summary>
    /// Runs when a countdown passes zero: it removes the cell from tlist and shows a full limit,
    /// such as 3/3, with the buy button enabled.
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




    void Close()
    {
        // Clears the current UI record before closing this panel.
        GUIManage.Instance.ClearNowShowUI();
        GUIManage.Instance.CloseRequestUI2(this.gameObject);
    }

    void Return()
    {
        // Closes this panel, then sends QIYU_BUBAI with type Open through the network facade.
        GUIManage.Instance.CloseRequestUI(gameObject);
        Dictionary d = new Dictionary();
        d["type"] = QyBuBaiType.Open;
        GameFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI",d);
    }

    void UpdateTime()
    {
        // Each tick shows DelayTime and then lowers it; a value of 2 shows 2, 1 and 0 over three
        // ticks, and on the fourth tick the value -1 hands the cell to frushData.
        for (int i = 0; i < tlist.Count; i++)
        {
            SC_LBGoodsVO vo = (SC_LBGoodsVO)tlist[i].transform.GetComponent<GUIItem>().GameProperty;
            if (vo.DelayTime >= 0)
            {
                UITools.SetUILabel(tlist[i].Find("info/buylimit"),KindUtil.getTime(vo.DelayTime) + FountController.instance.getInfo(FountController.instance.houkeduihuan));
                vo.DelayTime--;
            }
            else
            {
                frushData(tlist[i].gameObject);
            }
        }
    }

}
