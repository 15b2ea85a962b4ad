/*
 * Sends header bytes 16 and 1, then the int id and loc as a short, over connection 2, and hands
 * the id to UseGoodsResponse for the reply. The layout matches ChangeNameCommand except that no
 * name follows.
 */
using game.facade;
using game.util;
using PureMVC.Interfaces;
using com.game.net;
using com.game.net.game.controller.goods;

namespace com.game.net.game.controller.goods
{
	public class UseGoodsCommand : global::game.controller.NetBaseCommand
	{

		public UseGoodsCommand()
		{
		}

		
		public override void execute(global::PureMVC.Interfaces.INotification notification)
		{
			global::game.util.Dictionary dictionary = (global::game.util.Dictionary)notification.Body;
			IByteBuffer byteBuffer = this.getByteBuffer();
			int goodsId = (int)dictionary["id"];
			int loc = (int)dictionary["loc"];
			byteBuffer.writeByte(16);
			byteBuffer.writeByte(1);
			byteBuffer.writeInt(goodsId);
			byteBuffer.writeShort(loc);
			base.getConnect().sendBlock(byteBuffer, new UseGoodsResponse(goodsId), 2U);
		}
	}
}
