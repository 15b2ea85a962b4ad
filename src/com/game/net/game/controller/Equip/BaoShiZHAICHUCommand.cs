/*
 * Sends a request with leading bytes 58 and 4 from a three-item list body: an int, a long, and an
 * int written as one byte, in that order. The reply goes to BaoShiZHAICHUResponse.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using game.controller;
using com.game.net.game.model.response.Equip;

namespace com.game.net.game.controller.Equip
{
	class BaoShiZHAICHUCommand : NetBaseCommand
	{
		public BaoShiZHAICHUCommand()
		{

		}

		public override void execute(INotification notification)
		{
			IByteBuffer bytes = getByteBuffer();
			bytes.writeByte(58);
			bytes.writeByte(4);
			List<Object> baoshi = (List<Object>)notification.Body;
			bytes.writeInt((int)baoshi[0]);
			bytes.writeLong((long)baoshi[1]);
			bytes.writeByte((int)baoshi[2]);
			getConnect().sendBlock(bytes, new BaoShiZHAICHUResponse(), 2u);
		}
	}
}
