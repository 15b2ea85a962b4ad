/*
 * Notification names for using bag items and for the success and failure results; each value
 * equals its constant name, and the constructor holds no state.
 */
namespace com.game.common.game.facade.Bag
{
	public class BagFacade
	{
		public BagFacade()
		{
		}
		//请求使用物品
		public const string BAG_USE_GOODS = "BAG_USE_GOODS";
		//物品使用成功
		public const string BAG_USE_SUCCEED = "BAG_USE_SUCCEED";
		//物品购买并使用成功
		public const string BAG_BUY_AND_USER_SUCCEED = "BAG_BUY_AND_USER_SUCCEED";
		//物品使用失败
		public const string BAG_USE_LOSE = "BAG_USE_LOSE";
		
		public const string BAG_GET_GOODS = "BAG_GET_GOODS";
		
		public const string CHANGE_NAME = "CHANGE_NAME";
	}
}
