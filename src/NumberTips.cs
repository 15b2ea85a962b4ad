/*
 * A Unity quantity picker for one bag item. init shows the item's quality, name, icon and owned
 * count, resets the chosen number to 1 and stores a callback. The step methods move the number by
 * one or ten and clamp it to the owned count. Confirming hides the panel and passes the shown
 * number to the callback.
 */
using UnityEngine;
using System;

public class NumberTips : MonoBehaviour {
    public UILabel goodsNumber;
    private Action<int> wAction;
    public GameObject Item;
    public GameObject confirm;
    public UILabel hasNum;
    private int BagGoodsNum;
    /// <summary>
    /// Stays -1 until init sets it to 1.
    /// </summary>
    private int number = -1;
    private int TempNumber = -1;

    public void init(int id,Action<int> whenQueDing) {
        number = 1;
        TempNumber = 1;
        goodsNumber.text = number.ToString();
        wAction = whenQueDing;
        GoodsData in2 = GoodsConfigData.getSelf().getGoodsData(id);
        UITools.SetUISprite(Item.transform.Find("pinzhi"), in2.quality);
        UITools.SetUILabel3(Item.transform.Find("Label"), in2.name, in2.quality);
        UITools.SetUITexture(Item.transform.Find("show"), "Icons/icon/" + (in2.icon2));
        BagGoodsNum = KindUtil.GetBagGoodsNum(id);
        hasNum.text=FountController.instance.getInfo(FountController.instance.yongyou)+in2.name+BagGoodsNum+FountController.instance.getInfo(FountController.instance.ge);
        // The confirm button shows only when at least one of the item is owned.
        if (BagGoodsNum > 0)
        {
            confirm.SetActive(true);
        }
        else {
            confirm.SetActive(false);
        }
    }

	/// <summary>
	/// With none owned the number becomes 0, below 1 it becomes 1, and above 30000 or the owned
	/// count it becomes the owned count. For example, owning 7 and at 5, shuangjia gives 15, which
	/// is clamped to 7.
	/// </summary>
	private void filterTheNumber()
	{
		if(BagGoodsNum == 0)
			number = 0;
		else if (number < 1)
			number = 1;
		else if (number > 30000||number>BagGoodsNum)
            number = BagGoodsNum;
    }

    private void danjia()
    {
        TempNumber = number;
        number++;
        filterTheNumber();
        goodsNumber.text = number.ToString();
    }
    private void danjian()
    {
        TempNumber = number;
        number--;
        filterTheNumber();
        goodsNumber.text = number.ToString();
    }
    private void shuangjia()
    {
        TempNumber = number;
        number += 10;
        filterTheNumber();
        goodsNumber.text = number.ToString();
    }
    private void shuangjian()
    {
        TempNumber = number;
        number -= 10;
        filterTheNumber();
        goodsNumber.text = number.ToString();
    }
    private void queDing()
    {
        // This reads the label rather than number, so it passes the value last displayed.
        int oobb = int.Parse(goodsNumber.text);
        // The panel is hidden before the callback runs.
        quXiao();
        if (wAction != null)
        {
            wAction(oobb);
        }
    }
    private void quXiao()
    {
        this.gameObject.SetActive(false);
    }

    private void Close()
    {
        this.gameObject.SetActive(false);
    }

}
