/*
 * Sends a fragment-combine request: type and suipianID from the Dictionary body follow header
 * bytes 35 and 4, as a byte and an int, and HeChengSuiPianResponse receives the reply.
 */
using System.Collections.Generic;
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.controller;
using game.util;

public class HeChengSuiPianCommand : NetBaseCommand {
	
	public HeChengSuiPianCommand():base()
	{
		
	}
	
	public override void execute(INotification notification)
	{
		Dictionary map=(Dictionary)notification.Body;
		int type=(int)map["type"];
		int suipianID=(int)map["suipianID"];
		
		IByteBuffer bytes = this.getByteBuffer();
		bytes.writeByte(35);//type  活动
		bytes.writeByte(4);//kind 合成碎片
		bytes.writeByte(type);//type
		bytes.writeInt(suipianID);//suipianID
		
		this.getConnect().sendBlock(bytes,new HeChengSuiPianResponse());
	}
}
