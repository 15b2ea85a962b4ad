/*
 * Sends a VIP box purchase: the header bytes 13 and 6, then the box number from the notification
 * body as one byte, with no response handler.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.vip
{
	public class BuyVipBoxCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			int num = (int)notification.Body;
			IByteBuffer byteBuffer = this.getByteBuffer();
			byteBuffer.writeByte(13);
			byteBuffer.writeByte(6);
			byteBuffer.writeByte(num);
			this.getConnect().send(byteBuffer, 2u);
		}
	}
}
