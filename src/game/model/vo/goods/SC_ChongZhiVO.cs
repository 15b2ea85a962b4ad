/*
 * Reads one payment order from a buffer: the order number, goods id and remaining details are all
 * stored as strings, with the count converted from an int.
 */
using UnityEngine;
using game.model.vo;
using com.game.net;
using com.game.common.game.model.vo.goods;
namespace game.model.vo.goods
{
	public class SC_ChongZhiVO : IEntity {
		//充值的订单编号
		public string dingdanNum = string.Empty;
		
		//商品id编号
		public string goodIdStr = string.Empty;
		
		//商品数量
		public string goodCountNumStr = string.Empty;
		
		//商品名称
		public string goodName = string.Empty;
		
		//商品价钱人民币
		public string xianJiaNumStr = string.Empty;
		
		//商品自定义信息
		public string costomInfo = string.Empty;
		
		
		public SC_ChongZhiVO ()
		{
			
		}
		
		public virtual void bytesRead(IByteBuffer data)
		{
			dingdanNum = data.readUTF ();
			goodIdStr = data.readUTF ();
			
			int goodCountNum = data.readInt ();
			// The count arrives as an int and is kept as its decimal text, so 5 is stored as the
			// string 5.
			goodCountNumStr = string.Empty + goodCountNum;
			
			goodName =  data.readUTF();
			xianJiaNumStr  =data.readUTF();
            costomInfo  = data.readUTF();	
		}
		
		public virtual void bytesWrite (IByteBuffer data)
		{
			
		}
		
	}
}
