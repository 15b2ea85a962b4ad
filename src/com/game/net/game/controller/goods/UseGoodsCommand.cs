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
			int num = (int)dictionary["id"];
			int num2 = (int)dictionary["loc"];
			byteBuffer.writeByte(16);
			byteBuffer.writeByte(1);
			byteBuffer.writeInt(num);
			byteBuffer.writeShort(num2);
			base.getConnect().sendBlock(byteBuffer, new UseGoodsResponse(num), 2U);
		}
	}
}
