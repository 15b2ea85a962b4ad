/*
 * Sends a plunder attack: type, suipianID, index and roleID from the Dictionary body follow header
 * bytes 35 and 3, and LveDuoAttackResponse decodes the battle result.
 */
using System.Collections.Generic;
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.controller;
using game.util;

public class LveDuoAttackCommand : NetBaseCommand
{
	public LveDuoAttackCommand():base()
	{
		
	}
	
	public override void execute(INotification notification)
	{
		Dictionary map=(Dictionary)notification.Body;
		int type=(int)map["type"];
		int suipianID=(int)map["suipianID"];
		int index=(int)map["index"];
		int roleID=(int)map["roleID"];
		
		IByteBuffer bytes = this.getByteBuffer();
		bytes.writeByte(35);//type  掠夺活动
		bytes.writeByte(3);//kind 掠夺
		// Wire layout after the header: type byte, suipianID int, index byte, roleID int.
		bytes.writeByte(type);//type
		bytes.writeInt(suipianID);//suipianID
		bytes.writeByte(index);//index
		bytes.writeInt(roleID);//roleID
		
		this.getConnect().sendBlock(bytes,new LveDuoAttackResponse());//请求掠夺活动信息/掠夺
	}
}
