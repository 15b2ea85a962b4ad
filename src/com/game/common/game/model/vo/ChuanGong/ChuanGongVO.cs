/*
 * Decodes one transfer record from a buffer in fixed order: a long id and an int monster id for
 * the receiving side, the same pair for the giving side, then an int item id. bytesWrite is empty.
 */
using com.game.net;
using game.model.vo;

namespace com.game.common.game.model.vo.ChuanGong
{
	public class ChuanGongVO:IEntity
	{
		public long diZiOnlyIdTo;//师傅id
		public int diziToId;//师傅怪物ID
		public long diZiOnlyIdFrom;//徒弟id
		public int diziFromId;//徒弟怪物ID
		public int itemId;//物品ID
		public ChuanGongVO(){
			
		}
		public void bytesRead(IByteBuffer data){
			diZiOnlyIdTo = data.readLong();
			diziToId = data.readInt();
			diZiOnlyIdFrom = data.readLong();
			diziFromId = data.readInt();
			itemId = data.readInt();
		}
		public void bytesWrite (IByteBuffer data)
		{
		}
	}
}
