/*
 * Requests bag data with the MonDataInfo.GAME_ROLES_GAMESERVER_M byte first. A null body sends
 * second byte 1 alone; a GoodsVO body sends 2, then its loc as a byte and its id as an int. It
 * uses send, so no response object is attached.
 */
using game.controller;
using game.log;
using game.model.vo.goods;
using game.model.proxy;
using PureMVC.Interfaces;

// class : BagInitCommand
namespace com.game.net.game.controller.Bag
{
	public class BagInitCommand : NetBaseCommand
	{
		#region construction function;
		
		/**
		 * Constructor
		 */
		public BagInitCommand()
		{
			
		}
		
		#endregion
		
		public override void execute (INotification notification)
		{
			IByteBuffer bytes = getByteBuffer();
			bytes.writeByte(MonDataInfo.GAME_ROLES_GAMESERVER_M);
			if(notification.Body!=null){
				GoodsVO goods = (GoodsVO)notification.Body;
				bytes.writeByte(2);
				bytes.writeByte(goods.loc);
				bytes.writeInt(goods.id);
			}else{
				bytes.writeByte(1);
			}
			getConnect().send(bytes,2u);
			Log.log("Send Bag Request");
		}
	}
}
