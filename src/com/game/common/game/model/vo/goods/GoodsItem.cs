using UnityEngine;

namespace com.game.common.game.model.vo.goods
{
	/// <summary>
	/// Plain item holder. num defaults to 1 when not set.
	/// </summary>
	public class GoodsItem  {
		public int type;  // 道具类型
		public int id; // 道具ID
		public long onlyid; // 道具唯一ID
		public int num = 1; // 道具个数
	}
}
