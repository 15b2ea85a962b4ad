/*
 * Sends a DaKong request with leading bytes 58 and 1, the same first byte the BaoShi commands use,
 * and a payload of an int and a long from a two-item list body. DaKongResponse handles the reply.
 */
using System;
using System.Collections.Generic;
using game.controller;
using game.log;
using PureMVC.Interfaces;
using game.model.proxy;
using game.model.vo;
using game.model.vo.goods;
using com.game.util;
using game.util;
using PureMVC.Patterns;
using com.game.net.game.model.response.Equip;

namespace com.game.net.game.model.response.Equip
{
	class DaKongCommand : NetBaseCommand
	{
		public DaKongCommand()
		{

		}

		public override void execute(INotification notification)
		{
			IByteBuffer bytes = getByteBuffer();
			bytes.writeByte(58);
			bytes.writeByte(1);
			List<Object> dakong=(List<Object>)notification.Body;
			bytes.writeInt((int)dakong[0]);
			bytes.writeLong((long)dakong[1]);
			getConnect().sendBlock(bytes, new DaKongResponse(), 2u);
			Log.log("Send DaKong Request");
		}
	}
}
