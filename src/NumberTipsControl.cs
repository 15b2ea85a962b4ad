/*
 * Drives the quantity popup for buying an item. init shows the name, a count of 1 and the total
 * price; the four step buttons change the count by 1 or 10 and clamp it; confirming hides the
 * popup and passes the shown count to the callback given to init.
 */
using UnityEngine;
using System;

/// <summary>
/// 提示框控制(购买物品数量设置)
/// </summary>
public class NumberTipsControl : MonoBehaviour {
	public UILabel goodsNameLable;
	public UILabel goodsNumber;
	public UILabel totalJiage;
	private int number=-1;
	//用于校验输入框中数字的合法性
	private int TempNumber=-1;
	//用于记录单价信息
	private int siglePrice=-1;
	
	private Action<int> wAction;
	
	public void init(string name,int singlePrice,Action<int> whenQueDing){
		goodsNameLable.text=name;
		number=1;
		TempNumber = 1;
		siglePrice=singlePrice;
		goodsNumber.text=number+"";
		wAction=whenQueDing;
		totalJiage.text=(number*singlePrice)+"";
	}
	///先检查一下输入数字的合法性
	private void filterTheNumber()
	{
		//购买物品数量在 >= 1 && <= 输入框中数字的合法性
		if(number<=1)
		{
			// Any step that lands at or below 1 becomes 1; for example, 5 minus 10 gives 1.
			number=1;
		}else if(number>=10000000 || number*siglePrice>KindUtil.GetHeroInfo().yuanBao)
		{
			// Counts of ten million or more, or counts whose cost exceeds the hero's yuanBao, fall
			// back to the count before the step. Example: price 50, 120 yuanBao, count 2 plus one
			// costs 150, so it returns to 2.
			number=TempNumber;
		}
	}
	
	private void queDing()
	{
		// The count is read back from the label text, which each step rewrites, and the popup is
		// hidden before the callback runs.
		int num=Convert.ToInt32(goodsNumber.text);

		quXiao();
		if(wAction!=null)
			wAction(num);
	}
	
	private void quXiao()
	{
		gameObject.SetActive(false);
	}

	#region 数量加减
	private void danjia()
	{
		TempNumber=number;
		number++;
		filterTheNumber();
		goodsNumber.text=number+"";
		totalJiage.text=(number*siglePrice)+"";
	}
	private void danjian()
	{
		TempNumber=number;
		number--;
		filterTheNumber();
		goodsNumber.text=number+"";
		totalJiage.text=(number*siglePrice)+"";
	}
	private void shuangjia()
	{
		TempNumber=number;
		number+=10;
		filterTheNumber();
		goodsNumber.text=number+"";
		totalJiage.text=(number*siglePrice)+"";
	}
	private void shuangjian()
	{
		TempNumber=number;
		number-=10;
		filterTheNumber();
		goodsNumber.text=number+"";
		totalJiage.text=(number*siglePrice)+"";
	}
	
	private void Close()
	{
		gameObject.SetActive(false);
	}
	#endregion
}
