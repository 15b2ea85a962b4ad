/*
 * Sends a request with leading bytes 58 and 2 built from a two-item list body: an int, then an int
 * sent as a single byte. BaoShiHeChengResponse handles the reply, and the two error-level log
 * lines only bracket the send.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using game.controller;
using com.game.net.game.model.response.Equip;
using game.log;

namespace com.game.net.game.controller.Equip
{
	class BaoShiHeChengCommand : NetBaseCommand
	{
		public BaoShiHeChengCommand()
		{

		}

		public override void execute(INotification notification)
		{
			IByteBuffer bytes = getByteBuffer();
			bytes.writeByte(58);
			bytes.writeByte(2);
			Log.LogError("!!!!!!!!!@@@@@@@@@@@@@@  宝石执行命令");
			List<Object> baoshi = (List<Object>)notification.Body;
			bytes.writeInt((int)baoshi[0]);
			bytes.writeByte((int)baoshi[1]);
			getConnect().sendBlock(bytes, new BaoShiHeChengResponse(), 2u);
			Log.LogError("!!!!!!!!@@@@@@@@@@@@@@   宝石执行命令完成");
		}
	}
}
