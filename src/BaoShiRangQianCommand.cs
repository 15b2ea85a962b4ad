/*
 * Sends a request with leading bytes 58 and 3, then an int, a long and an int taken in that order
 * from a three-item list body; BaoShiRangQianResponse handles the reply.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using game.controller;
using com.game.net;
using com.game.net.game.model.response.Equip;

class BaoShiRangQianCommand : NetBaseCommand
{
	public BaoShiRangQianCommand()
	{

	}

	public override void execute(INotification notification)
	{
		IByteBuffer bytes = getByteBuffer();
		bytes.writeByte(58);
		bytes.writeByte(3);
		List<Object> wuqi2chuan = (List<Object>)notification.Body;
		bytes.writeInt((int)wuqi2chuan[0]);
		bytes.writeLong((long)wuqi2chuan[1]);
		bytes.writeInt((int)wuqi2chuan[2]);
		getConnect().sendBlock(bytes, new BaoShiRangQianResponse(), 2u);
	}
}
