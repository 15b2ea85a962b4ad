/*
 * Sends header bytes 18 and 5, then the dictionary's type as a byte and isPay as a boolean, over
 * connection 2. The same type is also passed to SCGetBuyHeroResponse, which uses it to decide how
 * to parse the reply.
 */
using System;
using game.facade;
using game.util;
using PureMVC.Interfaces;
using com.game.net.game.controller.goods;
using com.game.net;

public class SCBuyHeroCommand : global::game.controller.NetBaseCommand
{
	
	public SCBuyHeroCommand()
	{
	}

	
	public override void execute(global::PureMVC.Interfaces.INotification notification)
	{
		global::game.util.Dictionary dictionary = (global::game.util.Dictionary)notification.Body;
		com.game.net.IByteBuffer byteBuffer = this.getByteBuffer();
		byteBuffer.writeByte(18);
		byteBuffer.writeByte(5);
		byteBuffer.writeByte(Convert.ToInt16(dictionary["type"]));
		byteBuffer.writeBoolean((bool)dictionary["isPay"]);
		base.getConnect().sendBlock(byteBuffer, new SCGetBuyHeroResponse(Convert.ToInt16(dictionary["type"])), 2u);
	}
}
