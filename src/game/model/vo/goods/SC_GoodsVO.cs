/*
 * Reads a goods entry as goodId, goodName, yuanBaoNum and moneyNumStr in that order.
 */
using UnityEngine;
using game.model.vo;
using com.game.net;
using com.game.common.game.model.vo.goods;
namespace game.model.vo.goods
{
	public class SC_GoodsVO : IEntity {
		
		//商品编号
		public int goodId;
		
		//元宝数量
		public int yuanBaoNum;
		
		//道具数量
		public int goodNum;
		
		//道具名称
		public string goodName = string.Empty;
		
		//人民币价钱
		public string moneyNumStr = string.Empty;
		
		public SC_GoodsVO ()
		{
			
		}
		
		public virtual void bytesRead(IByteBuffer data)
		{
			goodId = data.readInt ();
			goodName = data.readUTF ();
			// goodNum is never read here and keeps its default of 0.
			yuanBaoNum = data.readInt ();
			moneyNumStr  = data.readUTF();
		}
		
		public virtual void bytesWrite (IByteBuffer data)
		{
			
		}
		
	}
}
