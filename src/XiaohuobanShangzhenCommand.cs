/*
 * Sends a shangzhen request for a dizi: the header bytes 9 and 31, then loc as a byte, diziID as
 * an int and diziOnlyID as a long.
 */
using com.game.net;
using game.controller;
using game.util;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class XiaohuobanShangzhenCommand : NetBaseCommand
{
	public override void execute(INotification notification)
	{
		Dictionary dictionary = (Dictionary)notification.Body;
		IByteBuffer byteBuffer = this.getByteBuffer();
		byteBuffer.writeByte(9);
		byteBuffer.writeByte(31);
		// Each unboxing cast needs the exact boxed type: loc and diziID must be int and diziOnlyID
		// must be long, or an InvalidCastException is thrown.
		byteBuffer.writeByte((int)dictionary["loc"]);
		byteBuffer.writeInt((int)dictionary["diziID"]);
		byteBuffer.writeLong((long)dictionary["diziOnlyID"]);
		this.getConnect().sendBlock(byteBuffer, new XiaohuobanShangzhenRespone(), 2u);
	}
}
