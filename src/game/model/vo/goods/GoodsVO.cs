using UnityEngine;
using game.model.vo;
using com.game.net;
using game.log;
/**
 * 商品VO
 */
using com.game.common.game.model.vo.goods;
namespace game.model.vo.goods
{
	public class GoodsVO  : IEntity
	{
		/*  -----------------   主要属性  ------------------ */
		//所在位置
		public int loc;
		/*配表Id*/
		public int id;
		//数量
		public int num;
		//此物品的存在时间
		public int lastTimes;
		//是否锁定
		public bool isLock;
		
		/**
     	* 构造函数
     	*/
		public GoodsVO ()
		{
		}

		/**
		* 读取数据
		* @param data IByteBuffer
		* 
		*/
		public virtual void bytesRead(IByteBuffer data)
		{
			loc= data.readShort();
			id = data.readInt();
			Log.log ("ID :++"+id);
			num = data.readShort();
		}

		/**
		* 当前对象转换为二进制流
		* @param data IByteBuffer 二进制流
		*/
		public virtual void bytesWrite (IByteBuffer data)
		{
			
		}
		
		
	}
}
