/*
 * Sends a ChuanGong request from a ChuanGongVO body with leading bytes 9 and 1, writing the target
 * pair (long only id, int id) before the source pair and then the item id. On success the response
 * reads the int only id of a new goods entry. If the player's goodsList already holds that id, the
 * entry's id and num are overwritten from the next two ints. Either way ChuanGong_Success is
 * raised on DiZi_FACADE, and a fault raises Return_Failure.
 */
using PureMVC.Interfaces;
using com.game.common.game.model.vo.ChuanGong;
using game.controller;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using PureMVC.Patterns;
using game.log;
 

namespace com.game.net.game.controller.DiZi
{
	public class ChuanGongCommand : NetBaseCommand
	{
		public ChuanGongCommand()
		{

		}
		public override void execute(INotification notification)
		{  
			IByteBuffer bytes = getByteBuffer();
			bytes.writeByte(9);
			bytes.writeByte(1);
			ChuanGongVO vo = (ChuanGongVO)notification.Body;
			bytes.writeLong(vo.diZiOnlyIdTo);
			bytes.writeInt(vo.diziToId);
			bytes.writeLong(vo.diZiOnlyIdFrom);
			bytes.writeInt(vo.diziFromId);
			bytes.writeInt(vo.itemId);
			getConnect().sendBlock(bytes, new ChuanGongResponse(),2u);
		}
	}
	public class ChuanGongResponse : BaseResponse
	{
		public ChuanGongResponse()
		{
		}
		public override void onFault(IByteBuffer data)
		{  
			Log.LogError("onfault");
			Facade.GetInstance("DiZi_FACADE").SendNotification("Return_Failure");
		}
		public override void onSuccess(IByteBuffer data)
		{
			Log.LogError("onSuccess");
			int newGoodsOnlyId = data.readInt();//获得的新物品的OnlyId
			SchoolInfoVO schoolVO = (SchoolInfoVO)(global::game.facade.data.DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data);
			if ( schoolVO.goodsList.ContainsKey(newGoodsOnlyId))
			{
				global::game.model.vo.goods.GoodsVO vo = schoolVO.goodsList[newGoodsOnlyId];
				vo.id = data.readInt();
				vo.num = data.readInt();
			} 

			Facade.GetInstance("DiZi_FACADE").SendNotification("ChuanGong_Success");
		}
	}
}
