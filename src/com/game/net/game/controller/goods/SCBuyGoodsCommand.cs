/*
 * Sends header bytes 18 and 3, then the int SP_Id and num, over connection 2. The dictionary's
 * type is not sent; it goes to SCBuyGoodsResponse, which uses it to choose how the reply is read
 * and where it is broadcast.
 */
using PureMVC.Interfaces;
using com.game.net;

namespace com.game.net.game.controller.goods
{
	public class SCBuyGoodsCommand : global::game.controller.NetBaseCommand
	{
	
		public SCBuyGoodsCommand()
		{
		}

		
		public override void execute(global::PureMVC.Interfaces.INotification notification)
		{
			global::game.util.Dictionary dictionary = (global::game.util.Dictionary)notification.Body;
			IByteBuffer byteBuffer = this.getByteBuffer();
			byteBuffer.writeByte(18);
			byteBuffer.writeByte(3);
			byteBuffer.writeInt((int)dictionary["SP_Id"]);
			byteBuffer.writeInt((int)dictionary["num"]);
			base.getConnect().sendBlock(byteBuffer, new SCBuyGoodsResponse((int)dictionary["type"]), 2U);
		}
	}
}
