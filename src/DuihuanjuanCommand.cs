/*
 * Sends header bytes 42 and 1, then the goods id from the notification body, over connection 2,
 * and DuihuanjuanResponse handles the reply. The body must be a boxed int, because any other type
 * makes the cast throw.
 */
using game.facade;
using game.util;
using PureMVC.Interfaces;
using com.game.net;
using com.game.net.game.controller.goods;

public class DuihuanjuanCommand : global::game.controller.NetBaseCommand
{
	
	public DuihuanjuanCommand()
	{
	}

	
	public override void execute(global::PureMVC.Interfaces.INotification notification)
	{
		global::com.game.net.IByteBuffer byteBuffer = this.getByteBuffer();
		byteBuffer.writeByte(42);
		byteBuffer.writeByte(1);
		int goodsId = (int)notification.Body;
		byteBuffer.writeInt(goodsId);
		base.getConnect().sendBlock(byteBuffer, new DuihuanjuanResponse(), 2u);
	}
}
