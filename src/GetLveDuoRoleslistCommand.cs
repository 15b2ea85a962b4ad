/*
 * Builds a request from a Dictionary body holding type, id and index, writes them after header
 * bytes 35 and 2, and hands the reply to GetLveDuoRoleslistResponse.
 */
using System.Collections.Generic;
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.controller;
using game.util;
using com.game.common.game.model.vo.lveduo;

public class GetLveDuoRoleslistCommand : NetBaseCommand {

	public GetLveDuoRoleslistCommand():base()
	{
		
	}
	
	public override void execute(INotification notification)
	{
		Dictionary map=(Dictionary)notification.Body;
		int type=(int)map["type"];
		int id=(int)map["id"];
		int index=(int)map["index"];
		
		IByteBuffer bytes = this.getByteBuffer();
		bytes.writeByte(35);//type  活动
		bytes.writeByte(2);//kind 获取掠夺信息
		// The order of these writes is the field order of the request: type as a byte, id as an
		// int, then index as a byte.
		bytes.writeByte(type);//type  
		bytes.writeInt(id);//掠夺id
		bytes.writeByte(index);//index 免战牌
		
		this.getConnect().sendBlock(bytes,new GetLveDuoRoleslistResponse());//请求掠夺活动信息/掠夺
	}
}
