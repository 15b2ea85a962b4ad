using System;
using UnityEngine;
using game.facade;
using game.util;

/// <summary>
/// Recharge-reward panel of the adventure screen: one row per tier of the "qy_chongzhi" event, a
/// claim button per row, the amount recharged so far and a countdown refreshed every second.
/// </summary>
public class ChongZhiGiftPanel : MonoBehaviour
{
    private const string ID = "qy_chongzhi";

    public Transform uiGrid;

    private QyGiftInfo qygift;

    /// <summary>
    /// Expects d["data"] to be a QyGiftInfo; calling it again rebuilds the rows.
    /// </summary>
    public void InitData(Dictionary d)
    {
        // Destroy is deferred to the end of the frame, so every old row is reached.
        for (int i = 0; i < uiGrid.childCount; i++)
        {
            Destroy(uiGrid.GetChild(i).gameObject);
        }
        qygift = (QyGiftInfo)d["data"];
        CancelInvoke("updateTime");
        InvokeRepeating("updateTime", 0, 1);
        UITools.SetUILabel(transform.Find("money"), qygift.countMoney.ToString());
        // Tiers are keyed 1 to size.
        for (int i = 0; i < qygift.size; i++)
        {
            SetItem(qygift.giftInfo[i + 1], i + 1);
        }
        uiGrid.GetComponent<UIGrid>().repositionNow = true;
        UIEventListener.Get(transform.Find("paihangbang").gameObject).onClick = showPaihangbang;
    }

    /// <summary>
    /// i is the 1-based tier; the row is named "slot" + i so SetBtn finds it again.
    /// </summary>
    void SetItem(GiftInfo info, int i)
    {
        Transform tranf = ((GameObject)Instantiate(Resources.Load("UI/element/ChongZhiGiftItem"))).transform;
        tranf.parent = uiGrid;
        tranf.name = "slot" + i;
        tranf.localPosition = Vector3.zero;
        tranf.localRotation = Quaternion.identity;
        tranf.localScale = Vector3.one;

        GoodsData goods = GoodsConfigData.getSelf().getGoodsData(info.itemId);
        UITools.SetUILabel(tranf.Find("name"), goods.name);
        UITools.SetUILabel(tranf.Find("Label"), FountController.GetSelf().getInfo(FountController.instance.ChongZhiGiftPanel_leijichongzhi));
        UITools.SetUISprite(tranf.Find("slot/pinji"), goods.quality);
        UITools.SetUITexture(tranf.Find("slot/Texture"), "Icons/icon/" + goods.icon2);
        UITools.SetUILabel(tranf.Find("money"), info.money.ToString());
        // The last tier has no next tier to point at.
        if (i == qygift.size)
        {
            tranf.Find("jiantou").gameObject.SetActive(false);
        }
        SetButton(tranf.Find("Button"), info.flag);
    }

    /// <summary>
    /// flag 0: not reached yet; 1: claimable; 2: claimed. Only a claimable button claims.
    /// </summary>
    void SetButton(Transform button, int flag)
    {
        button.Find("liang").GetComponent<UISprite>().spriteName = flag == 1 ? "btRedDi" : "anniu-Gray";
        button.Find("Sprite (qiyu14)").GetComponent<UISprite>().spriteName = flag == 2 ? "chongzhi6" : "Lingqu";
        button.GetComponent<UIButton>().enabled = flag == 1;
        if (flag == 1)
        {
            UIEventListener.Get(button.gameObject).onClick = LingQu;
        }
        else
        {
            UIEventListener.Get(button.gameObject).onClick = null;
        }
    }

    /// <summary>
    /// The button's parent is the row "slot" + tier.
    /// </summary>
    void LingQu(GameObject obj)
    {
        Dictionary d = new Dictionary();
        d["type"] = QyGiftType.GetAward;
        d["id"] = ID;
        d["index"] = Convert.ToInt32(obj.transform.parent.name.Substring(4));
        GameFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_GIFT", d);
    }

    /// <summary>
    /// Updates one row's button after a claim; d holds the tier under "index" and its new "flag".
    /// </summary>
    public void SetBtn(Dictionary d)
    {
        SetButton(uiGrid.Find("slot" + (int)d["index"] + "/Button"), (int)d["flag"]);
    }

    /// <summary>
    /// Seconds as hours, minutes and seconds, each two digits; 3725 gives 01, 02, 05.
    /// </summary>
    string getTime(long time)
    {
        long s = time % 60;
        long m = time / 60 % 60;
        long h = time / 3600;
        return h.ToString("00") + FountController.GetSelf().getInfo(FountController.instance.ChongZhiGiftPanel_xiaoshi)
            + m.ToString("00") + FountController.GetSelf().getInfo(FountController.instance.ChongZhiGiftPanel_fen)
            + s.ToString("00") + FountController.GetSelf().getInfo(FountController.instance.ChongZhiGiftPanel_miao);
    }

    /// <summary>
    /// Counts the event's remaining time down once a second, stopping at zero.
    /// </summary>
    void updateTime()
    {
        UITools.SetUILabel(transform.Find("time"), getTime(qygift.time));
        if (qygift.time > 0)
        {
            qygift.time--;
        }
    }

    void showPaihangbang(GameObject obj)
    {
        Dictionary d = new Dictionary();
        d["type"] = QyGiftType.GetPaiHangBang;
        d["id"] = ID;
        GameFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_GIFT", d);
    }
}
