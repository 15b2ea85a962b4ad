/*
 * Shows one goods entry in a use-goods list and relays selection between a checkbox and a
 * SelectUseGoodsData created per item. InitData(goodsData, goodstype) must run first: it
 * subscribes to the data object's two delegates, fills the UI and sets isInitData, after which
 * OnEnable refreshes the count. Checkbox toggles arrive in SelectGoods, and results come back
 * through the data object's delegates to selectUseGoodsItemDelegate or goodsBuZuDelegate.
 */
using UnityEngine;
using System.Collections;
using game.model.vo.goods;
using game.util;
using game.model.vo;
using System.Collections.Generic;

public class UseGoodsUIItem : MonoBehaviour
{
    public delegate void SelectUseGoodsDelegate(bool use, GoodsData goodsData, GoodsVO goodsVO);
    public SelectUseGoodsDelegate selectUseGoodsItemDelegate;

    public delegate void GoodsBuZuDelegate(GoodsData goodsData);
    public GoodsBuZuDelegate goodsBuZuDelegate;

    public SelectUseGoodsData selectUseGoodsData;
    GoodsData goodsData;
    GoodsType goodsType;

    /// <summary>
    /// Stops OnEnable from refreshing before InitData has supplied goodsData and
    /// selectUseGoodsData.
    /// </summary>
    bool isInitData;
    void OnEnable()
    {
        if (isInitData)
        {
            UpdateData();
        }
    }

    void Start()
    {
        StartCoroutine("guideCheck");
    }

    void OnDestroy()
    {
        // Detaches the handlers added in InitData, so the data object no longer calls into this
        // destroyed item.
        selectUseGoodsData.selectUseGoodsDelegate -= selectUseGoodsDataDelegate;
        selectUseGoodsData.goodsBuZuDelegate -= goodsBuZuDataDelegate;

    }

    /// <summary>
    /// 初始化UI数据。
    /// </summary>
    void InitData()
    {
    }
    /// <summary>
    /// 初始化UI数据并且把传过来的数据进行赋值。
    /// </summary>
    /// <param name="data">数据。</param>
    void InitAndData(object data)
    {
    }
    /// <summary>
    /// 开始初始化。
    /// </summary>
    public void InitData(GoodsData goodsData, GoodsType goodstype)
    {
        this.goodsData = goodsData;
        goodsType = goodstype;
        selectUseGoodsData = new SelectUseGoodsData(goodsData);
        selectUseGoodsData.selectUseGoodsDelegate += selectUseGoodsDataDelegate;
        selectUseGoodsData.goodsBuZuDelegate += goodsBuZuDataDelegate;
        InitUI();
        UpdateUI();
        isInitData = true;

        // Removes any UIPanel on the item itself, leaving its widgets to be drawn by a parent
        // panel.
        if (gameObject.GetComponent<UIPanel>() != null)
        {
            Destroy(gameObject.GetComponent<UIPanel>());
        }
    }
    /// <summary>
    /// 更新数据。
    /// </summary>
    public void UpdateData()
    {
        UpdateUI();
    }

    /// <summary>
    /// 初始化UI。
    /// </summary>
    void InitUI()
    {
        // Only the XiuLian type fills anything; for other goods types the icon and title keep
        // their prefab contents.
        switch (goodsType)
        {
            case GoodsType.XiuLian:
                UITools.SetUITexture(transform.FindChild("DaoJuIcon/Texture"), "Icons/icon/" + goodsData.icon2);
                UITools.SetUILabel(transform.FindChild("LabelTitle"), goodsData.gaiShu);
                break;
        }
    }
    /// <summary>
    /// 更新UI。
    /// </summary>
    void UpdateUI()
    {
        switch (goodsType)
        {
            case GoodsType.XiuLian:
                // Joins the dangqianyongyou text, the goods name, "X" and the owned count; for
                // example, name Pill with count 3 ends in "PillX3".
                UITools.SetUILabel(transform.FindChild("LabelNum"), FountController.instance.getInfo(FountController.instance.dangqianyongyou) +goodsData.name+"X"+ selectUseGoodsData.getGoodsNum());
                break;
        }
    }

    /// <summary>
    /// Raises the select goods event.
    /// </summary>
    /// <param name="checkboxDic">Checkbox dic.</param>
    void SelectGoods(Dictionary checkboxDic)
    {
        // The checkbox message carries its state under the "activity" key.
        bool active = (bool)checkboxDic["activity"];

        if (active && selectUseGoodsData != null)
        {

            // A check goes to selectUseGoodsData, which answers through selectUseGoodsDataDelegate
            // or goodsBuZuDataDelegate. An uncheck instead notifies the listener directly, with
            // use false and a null GoodsVO.
            selectUseGoodsData.selectGoods((bool)checkboxDic["activity"]);
        }
        if (!active && selectUseGoodsItemDelegate != null)
        {
            selectUseGoodsItemDelegate(active, goodsData, null);
        }

        StartCoroutine("guideCheck");
    }

    void selectUseGoodsDataDelegate(bool use, GoodsData goodsData, GoodsVO goodsVO)
    {
        if (selectUseGoodsItemDelegate != null)
        {
            selectUseGoodsItemDelegate(use, goodsData, goodsVO);
        }
    }

    void goodsBuZuDataDelegate(GoodsData goodsdata)
    {
        // Unticks the ButtonJiXue checkbox before forwarding, so it never stays ticked when this
        // callback fires.
        transform.FindChild("ButtonJiXue").GetComponent<UICheckbox>().StartsChechedUI(false);
        if (goodsBuZuDelegate != null)
        {
            goodsBuZuDelegate(goodsdata);
        }
    }

    IEnumerator guideCheck()
    {
        // Waits 0.2 seconds before checking the guide, both when started from Start and after each
        // toggle.
        yield return new WaitForSeconds(0.2f);
        if (GuideManager.NowIndex == 109 && DataManager.GetGuild("109") == 0)
        {
            {
                GuideManager.Instance.showGuide(109, transform.FindChild("ButtonJiXue").gameObject, Vector2.zero, Vector3.zero);
                Debug_our.LogError("查克拉丸 :  "+ selectUseGoodsData.getGoodsNum());
                // With no goods left, step 109 is still shown, and PlayerPrefs keys 109 to 115 are
                // all set to 1.
                if(selectUseGoodsData.getGoodsNum() <=0)
                {
                    Debug_our.LogError("修炼引导无查克拉丸，后面的引导全部关闭  ");
                    PlayerPrefs.SetInt("109", 1);
                    PlayerPrefs.SetInt("110", 1);
                    PlayerPrefs.SetInt("111", 1);
                    PlayerPrefs.SetInt("112", 1);
                    PlayerPrefs.SetInt("113", 1);
                    PlayerPrefs.SetInt("114", 1);
                    PlayerPrefs.SetInt("115", 1);
                   
                }
            }
        }
        if (GuideManager.NowIndex == 110 && DataManager.GetGuild("110") == 0)
        {
            // Step 110 points at a ButtonOk found three parent levels up; when that button is
            // missing, the same keys 109 to 115 are set to 1 instead.
            if (transform.parent.parent.parent.FindChild("ButtonOk") != null)
            {
                GuideManager.Instance.showGuide(110, transform.parent.parent.parent.FindChild("ButtonOk").gameObject, Vector2.zero, Vector3.zero);

            }
            else
            {
                Debug_our.LogError(" 修炼引导 开始修炼  null null,后面的引导全部关闭  ");
                PlayerPrefs.SetInt("109", 1);
                PlayerPrefs.SetInt("110", 1);
                PlayerPrefs.SetInt("111", 1);
                PlayerPrefs.SetInt("112", 1);
                PlayerPrefs.SetInt("113", 1);
                PlayerPrefs.SetInt("114", 1);
                PlayerPrefs.SetInt("115", 1);

            }
        }
    }
}
