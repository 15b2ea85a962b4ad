/*
 * Sends a xiaohuoban refresh request: the header bytes 9 and 32, then index and objectId from the
 * notification body as two ints; XiaohuobanRefreshRespone handles the reply.
 */
using com.game.net;
using game.controller;
using game.util;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class XiaohuobanRefreshCommand : NetBaseCommand
{
	public override void execute(INotification notification)
	{
		Dictionary dictionary = (Dictionary)notification.Body;
		IByteBuffer byteBuffer = this.getByteBuffer();
		byteBuffer.writeByte(9);
		byteBuffer.writeByte(32);
		byteBuffer.writeInt((int)dictionary["index"]);
		byteBuffer.writeInt((int)dictionary["objectId"]);
		this.getConnect().sendBlock(byteBuffer, new XiaohuobanRefreshRespone(), 2u);
	}
}
