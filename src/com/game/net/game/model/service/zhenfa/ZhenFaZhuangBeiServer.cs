/*
 * Fetches the school record and reads a sub-id byte from a formation-equip message. The one listed
 * case, ZhuangBeiZhenFa (4), does nothing, so each message is read only up to that byte and no
 * state changes.
 */
using game.facade.data;
using game.model.vo.HeroPlayer;
using com.game.common.game.model.vo.equip;
using com.game.net;

using game.util;
using game.log;
using game.model.proxy;
using game.model.vo.jingmai;
using com.game.net;

namespace com.game.net.game.model.service.zhenfa
{
	/// <summary>
	/// 	装备阵法
	/// </summary>
	public class ZhenFaZhuangBeiServer: IService {
		
		
		/// <summary>
		/// 构造函数 </summary>
		public ZhenFaZhuangBeiServer() {
			
		}
		/// <summary>
		/// 装备阵法 
		/// </summary>
		private const int ZhuangBeiZhenFa = 4;
			/// <summary>
		/// 处理
		/// </summary>
		public void processMessage(IByteBuffer data)
		{
			SchoolInfoVO school =(SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
			int id = data.readByte();
			Log.log("communicate====================== id: " +id);
			switch(id)
			{
			case ZhuangBeiZhenFa:
				break;
				
				
	
			}
		}
	}
}
