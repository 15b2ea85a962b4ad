/*
 * Shows a list of spending rewards with a live countdown and lets the player claim each reward.
 * InitData clears the grid, keeps the QyGiftInfo from d["data"], starts a once-a-second timer, and
 * builds one slot per gift named slot1, slot2 and so on. Later calls find slots again by that
 * name. Each slot's claim button is styled from the gift's flag, both at build time and through
 * SetBtn. A claim or ranking click sends a QIYU_GIFT notification tagged with the same id. The
 * static Instance is set by InitData, so it stays null until the panel has been initialised once.
 */
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using game.facade;
using game.facade.net;
using game.model.vo;
using game.model.vo.HeroPlayer;
using game.util;
using com.game.common.config.configData;
using PureMVC.Interfaces;
using UnityEngine;
using Math = System.Math;
using game.model;

public class XiaoFeiGiftPanel : MonoBehaviour
{
    /// <summary>
    /// Parent of every slot; InitData clears and refills it.
    /// </summary>
    public Transform uiGrid;
    public static XiaoFeiGiftPanel Instance { get { return instance; } }
    static XiaoFeiGiftPanel instance;
    public void InitData(Dictionary d)
    {
        // Destroy is deferred to the end of the frame, so childCount stays the same while this
        // loop runs and every old slot is removed.
        for (int i = 0; i < uiGrid.childCount; i++)
        {
            Destroy(uiGrid.GetChild(i).gameObject);
        }
        instance = this;
        qygift = (QyGiftInfo)d["data"];
        // Cancelling first keeps repeated InitData calls from stacking several timers; a delay of
        // 0 makes the first tick run at once.
        CancelInvoke("updateTime");
        InvokeRepeating("updateTime", 0, 1);
        UITools.SetUILabel(transform.Find("money"), qygift.countMoney.ToString());
        // Gifts are read from giftInfo with keys 1 to size, so slot numbers match those keys; for
        // example, size 3 builds slot1, slot2 and slot3.
        for (int i = 0; i < qygift.size; i++)
        {
            GiftInfo info = qygift.giftInfo[i + 1];
            SetItem(info, i + 1);
        }
        // Asks the UIGrid to lay out its children again.
        uiGrid.GetComponent<UIGrid>().repositionNow = true;
        UIButtonMessage btn_pai = transform.Find("paihangbang").GetComponent<UIButtonMessage>();
        btn_pai.target = gameObject;
        btn_pai.functionName = "showPaihangbang";
    }
    /// <summary>
    /// The current gift data; its time field is counted down by updateTime.
    /// </summary>
    QyGiftInfo qygift;
    void SetItem(GiftInfo info, int i)
    {
        // Each slot is instantiated from a prefab, and its local position, rotation and scale are
        // reset after parenting so it takes the grid's transform.
        GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("UI/element/ChongZhiGiftItem"));
        Transform tranf = obj.transform;
        tranf.parent = uiGrid;
        // LingQu and SetBtn rely on this "slot"+i name to recover the index.
        tranf.name = "slot" + i;
        tranf.localPosition = Vector3.zero;
        tranf.localRotation = Quaternion.identity;
        tranf.localScale = Vector3.one;

        GoodsData goods = GoodsConfigData.getSelf().getGoodsData(info.itemId);

        UITools.SetUILabel(tranf.Find("name"), goods.name);
        UITools.SetUILabel(tranf.Find("Label"),FountController.GetSelf().getInfo(FountController.instance.XiaoFeiGiftPanel_leijixiaofei));
        UITools.SetUISprite(tranf.Find("slot/pinji"), goods.quality);
        UITools.SetUITexture(tranf.Find("slot/Texture"), "Icons/icon/" + goods.icon2);
        UITools.SetUILabel(tranf.Find("money"), info.money.ToString());

        // The arrow is hidden only on the last slot, for example slot3 when size is 3.
        if (i == qygift.size)
        {
            tranf.Find("jiantou").gameObject.SetActive(false);
        }



        UIButtonMessage btn = tranf.Find("slot").GetComponent<UIButtonMessage>();
        btn.target = gameObject;
        btn.functionName = "showTip";
        // The item id is stored with the slot button so showTip can look up the goods data on
        // click.
        Dictionary d = new Dictionary();
        d["id"] = info.itemId;
        btn.data = d;

        // Flag 1 shows the red, enabled button wired to LingQu. Flags 0 and 2 grey the button,
        // disable it and clear its handler, and differ only in the caption sprite. Any other value
        // leaves the prefab's button as it is.
        switch (info.flag)
        {
            case 0:
                tranf.Find("Button/liang").GetComponent<UISprite>().spriteName = "anniu-Gray";
                tranf.Find("Button/Sprite (qiyu14)").GetComponent<UISprite>().spriteName = "Lingqu";
                tranf.Find("Button").GetComponent<UIButton>().enabled = false;
                UIButtonMessage btn1 = tranf.Find("Button").GetComponent<UIButtonMessage>();
                btn1.target = gameObject;
                btn1.functionName = string.Empty;
                break;
            case 1:
                tranf.Find("Button/liang").GetComponent<UISprite>().spriteName = "btRedDi";
                tranf.Find("Button/Sprite (qiyu14)").GetComponent<UISprite>().spriteName = "Lingqu";
                tranf.Find("Button").GetComponent<UIButton>().enabled = true;
               UIButtonMessage btn2 = tranf.Find("Button").GetComponent<UIButtonMessage>();
               btn2.target = gameObject;
               btn2.functionName = "LingQu";
                break;
            case 2:
                tranf.Find("Button/liang").GetComponent<UISprite>().spriteName = "anniu-Gray";
                tranf.Find("Button/Sprite (qiyu14)").GetComponent<UISprite>().spriteName = "chongzhi6";
                tranf.Find("Button").GetComponent<UIButton>().enabled = false;
                UIButtonMessage btn3 = tranf.Find("Button").GetComponent<UIButtonMessage>();
                btn3.target = gameObject;
                btn3.functionName = string.Empty;
                break;
        }
    }

    void LingQu(GameObject obj)
    {
        // The claim button's parent is the slot, so stripping the four-letter "slot" prefix gives
        // the index; for example, "slot3" gives 3.
        int index = Convert.ToInt32(obj.transform.parent.name.Substring(4));
        Dictionary d = new Dictionary();
        d["type"] = QyGiftType.GetAwardXiaoFei;
        d["id"] = "qy_xiaofei2";
        d["index"] = index;
        GameFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_GIFT",d);
    }

    /// <summary>
    /// Re-applies SetItem's flag styling to one existing slot found by d["index"]. Both values must
    /// be boxed ints, or the casts throw.
    /// </summary>
    public void SetBtn(Dictionary d)
    {
        int index = (int)d["index"];
        int flag =(int)d["flag"];
        Transform tranf = uiGrid.Find("slot" + index);
        switch (flag)
        {
            case 0:
                tranf.Find("Button/liang").GetComponent<UISprite>().spriteName = "anniu-Gray";
                tranf.Find("Button/Sprite (qiyu14)").GetComponent<UISprite>().spriteName = "Lingqu";
                tranf.Find("Button").GetComponent<UIButton>().enabled = false;
                UIButtonMessage btn1 = tranf.Find("Button").GetComponent<UIButtonMessage>();
                btn1.target = gameObject;
                btn1.functionName = string.Empty;
                break;
            case 1:
                tranf.Find("Button/liang").GetComponent<UISprite>().spriteName = "btRedDi";
                tranf.Find("Button/Sprite (qiyu14)").GetComponent<UISprite>().spriteName = "Lingqu";
                tranf.Find("Button").GetComponent<UIButton>().enabled = true;
                UIButtonMessage btn2 = tranf.Find("Button").GetComponent<UIButtonMessage>();
                btn2.target = gameObject;
                btn2.functionName = "LingQu";
                break;
            case 2:
                tranf.Find("Button/liang").GetComponent<UISprite>().spriteName = "anniu-Gray";
                tranf.Find("Button/Sprite (qiyu14)").GetComponent<UISprite>().spriteName = "chongzhi6";
                tranf.Find("Button").GetComponent<UIButton>().enabled = false;
                UIButtonMessage btn3 = tranf.Find("Button").GetComponent<UIButtonMessage>();
                btn3.target = gameObject;
                btn3.functionName = string.Empty;
                break;
        }
    }

    /// <summary>
    /// Splits a count of seconds into zero-padded hours, minutes and seconds, each followed by unit
    /// text. For example, 3725 gives 62 minutes, which becomes 1 hour and 2 minutes after the
    /// modulo, plus 5 seconds, shown as 01, 02 and 05. Hours are not capped, so 100 hours show as
    /// 100.
    /// </summary>
    string getTime(long time)
    {
        long s = time % 60;
        long m = time / 60;
        long h = m / 60;
        m = m % 60;
        string strS = h < 10 ? "0" + h : h + "";
        string strM = m < 10 ? "0" + m : m + "";
        string strS1 = s < 10 ? "0" + s : s + "";
        return strS + "小时" + strM + "分" + strS1 + "秒";
    }
    void updateTime()
    {
        // Shows the current value before decrementing, so the first tick displays the full
        // remaining time.
        UITools.SetUILabel(transform.Find("time"), getTime(qygift.time));
        qygift.time--;
    }

    /// <summary>
    /// Builds the gift bag view from the goods' effect1, with a FountController text as the first
    /// argument, then shows it.
    /// </summary>
    void showTip(Dictionary dic)
    {
        int _itemid = (int)dic["id"];
        GoodsData good = GoodsConfigData.getSelf().getGoodsData(_itemid);
        GiftBagControl.Instance.AddInfoData(FountController.instance.getInfo(FountController.instance.GuanBin), good.effect1,null,null);
        GiftBagControl.Instance.show();
    }

    /// <summary>
    /// Requests the ranking with the same id that LingQu uses.
    /// </summary>
    void showPaihangbang(GameObject obj)
    {
        Dictionary d = new Dictionary();
        d["type"] = QyGiftType.GetPaiHangBangXiaoFei;
        d["id"] = "qy_xiaofei2";
        GameFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_GIFT", d);
    }
}
