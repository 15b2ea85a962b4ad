/*
 * Sends header byte 18, then the notification's int body as the second byte. The same value goes
 * to SCGetGoodsResponse, which uses it to pick the reply layout.
 */
using PureMVC.Interfaces;
using com.game.net;

namespace com.game.net.game.controller.goods
{
	public class SCGetGoodsCommand : global::game.controller.NetBaseCommand
	{
		
		public SCGetGoodsCommand()
		{
		}

		
		public override void execute(global::PureMVC.Interfaces.INotification notification)
		{
			int num = (int)notification.Body;
			IByteBuffer byteBuffer = this.getByteBuffer();
			byteBuffer.writeByte(18);
			byteBuffer.writeByte(num);
			base.getConnect().sendBlock(byteBuffer, new SCGetGoodsResponse(num), 2U);
		}
	}
}
