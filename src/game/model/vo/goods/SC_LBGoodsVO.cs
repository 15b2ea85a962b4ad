/*
 * Extends GoodsVO with offer fields and two read layouts that replace the base read. bytesRead
 * uses shorts for prices, while bytesDuiHuanRead uses ints and adds ShengyuNum, buyLimitType and a
 * time value. Both read optional fields only when a preceding flag or type calls for them.
 */
using UnityEngine;
using game.model.vo;
using com.game.net;
using com.game.common.game.model.vo.goods;
using game.log;
/**
 * 商品VO
 */
namespace game.model.vo.goods
{
	public class SC_LBGoodsVO : GoodsVO
	{
		/*  -----------------   主要属性  ------------------ */
		public int SP_Type;
		public int SP_Id;

		//表示当前礼包领取花费的类型
		public int price_Type;
		//示当前礼包领取花费
		public int price;
		/******************为了做礼包领取过程中的折扣添加******************/
		//判断当前的物品是否是打折的
		public bool isDiscount;
		//获取当前物品的折扣后的价格
		public int  discount_Price;	


		//标签类型： 1/NULL 无 ； 2 热销 ； 3 新品 ； 4 超值 ； 5 特惠……
		public int label;
		//显示商品的购买次数
		public int buyLimitNum;//表示购买指定商品的限制数量
		//表示购买指定商品剩余的数量
		public int ShengyuNum;
		
		

		
		//购买限制类型：
		public int buyLimitType;
		/*o NULL 无
					1 日限购
					2 周限购
					3 永久限购
					4 时间限购
					5 等级限购……*/
		
		//表示购买限定的类型
		public int buy_Type;
		//表示购买限定的值
		public int buy_Limit;
		//表示当前数量。
		public int item_Num;
		
		//表示倒计时的时间
		//BuyLimitType为4时，BuyLimit为倒计时时间(单位：秒)；
		//BuyLimitType为5时，BuyLimit指定等级
		public int DelayTime;
		
		/**
     	* 构造函数
     	*/
		public SC_LBGoodsVO ()
		{
		}

		public override void bytesRead(IByteBuffer data)
		{
			SP_Type = data.readByte ();
			SP_Id = data.readInt();
			// Neither layout reads loc, lastTimes or isLock from GoodsVO.
			id = data.readInt ();
			item_Num = data.readInt ();
			num = data.readByte ();
			label = data.readByte ();
			price_Type = data.readByte ();
			price = data.readShort();
			isDiscount = data.readBoolean ();
			// discount_Price is read only when isDiscount is true; otherwise it keeps its earlier
			// value.
			if(isDiscount){
				discount_Price = data.readShort();	
			}
			buyLimitNum = data.readByte ();
			buy_Type = data.readByte ();
			// buy_Limit follows only for buy_Type 1 or 2; for any other type, the next bytes
			// belong to whatever comes after this record.
			if (buy_Type == 1 || buy_Type ==2) {
				buy_Limit = data.readByte();
			}
		}
		//兑换礼包读取
		public void bytesDuiHuanRead(IByteBuffer data){
			SP_Type = data.readByte ();
			SP_Id = data.readInt();
			id = data.readInt ();
			item_Num = data.readInt ();
			num = data.readByte ();
			label = data.readByte ();
			price_Type = data.readByte ();
			price = data.readInt();
			isDiscount = data.readBoolean ();
			if(isDiscount){
				discount_Price = data.readInt();	
			}
			buyLimitNum = data.readByte ();
			ShengyuNum = data.readByte();
			buyLimitType =  data.readByte ();
			buy_Type = data.readByte ();
			// Types 1, 2 and 5 carry a one-byte limit, and type 4 carries a four-byte DelayTime;
			// for example, buy_Type 4 reads an int into DelayTime and leaves buy_Limit untouched.
			// Other types read nothing more.
			if (buy_Type == 1 || buy_Type ==2 || buy_Type == 5 ) {
				buy_Limit = data.readByte();
			} else if(buy_Type == 4) {
				DelayTime = data.readInt();
			}

		}

	}
}
