/*
 * Sends a card-flip request in which the chosen card index follows the two header bytes, and
 * FanPaiZiResponse handles the reply.
 */
using game.controller;
using com.game.net;
using PureMVC.Interfaces;
using game.facade;
using game.log;

/// <summary>
/// 翻牌子 article:5
/// </summary>
public class FanPaiZiCommand : NetBaseCommand {
	
	public FanPaiZiCommand() : base(){}
	
	public override void execute (INotification notification)
	{
		// The notification body must be a boxed int, or the unbox throws InvalidCastException.
		int index = (int)notification.Body;
		IByteBuffer bytes = this.getByteBuffer();
		bytes.writeByte(35);//article
		bytes.writeByte(5);//kind
		bytes.writeByte(index);//翻的牌子
		this.getConnect().sendBlock(bytes,new FanPaiZiResponse());//请求活动信息
	}
}
