/*
 * Sends an equipment level request with leading bytes 23 and 3 and a payload of a boxed int and a
 * boxed long from a two-item list body, in that order, then logs the send. EquipLevelResponse
 * handles the reply.
 */
using System;
using PureMVC.Interfaces;
using game.controller;
using com.game.net.game.model.response.Equip;
using System.Collections.Generic;


namespace com.game.net.game.controller.Equip
{
	public class EquipLevelCommand : NetBaseCommand
	{
		public EquipLevelCommand()
		{
			
		}
		
		public override void execute (INotification notification)
		{
			IByteBuffer bytes = getByteBuffer();
			bytes.writeByte(23);
			bytes.writeByte(3);
			List<Object> chengcheng2his=(List<Object>)notification.Body;
			bytes.writeInt((int)chengcheng2his[0]);
			bytes.writeLong((long)chengcheng2his[1]);
			getConnect().sendBlock(bytes,new EquipLevelResponse(),2u);
			global::game.log.Log.log("Send EquipLevel Request");
		}
	}
}
