/*
 * Handles the BuyAndUseGoodsCommand reply for the goods id it was built with. A fault logs the id,
 * shows the language message in a system window and broadcasts BAG_USE_LOSE with that message.
 * Success reads one boolean and broadcasts BAG_BUY_AND_USER_SUCCEED with the id only when the
 * boolean is true.
 */
using game.facade;
using game.facade.net;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.net;
using com.game.net.game.controller.goods;

namespace com.game.net.game.controller.goods
{
	public class BuyAndUseGoodsResponse : BaseResponse
	{
		
		public BuyAndUseGoodsResponse(int goodsId)
		{
			this.goodsId = goodsId;
		}

		public override void onFault(IByteBuffer data)
		{
			global::game.log.Log.LogError("购买并且使用失败" + this.goodsId);
			LanguageData languageReponse = global::game.util.LanguageKit.getLanguageReponse(data);
			global::game.util.NoticeManager.sendSysWindow(languageReponse);
			Facade.GetInstance("13").SendNotification("BAG_USE_LOSE", languageReponse);
		}

		public override void onSuccess(IByteBuffer data)
		{
			global::game.log.Log.LogError("购买并且使用成功" + this.goodsId);
			bool flag = data.readBoolean();
			DebugForGame.Log("使用物品返回======================>");
			if (flag)
			{
				Facade.GetInstance("13").SendNotification("BAG_BUY_AND_USER_SUCCEED", this.goodsId);
			}
		}

		
		/// <summary>
		/// Kept from the request so both outcomes can report which goods the reply concerns.
		/// </summary>
		private int goodsId;
	}
}
