/*
 * Sends one of several cross-server requests selected by the type entry of the Dictionary body.
 * Each case writes header byte 54, its own kind byte and any extra int fields, then calls
 * sendBlock with a KuaFuLunJianInfoResponse built from the same type so the reply can be matched
 * to the request. After the switch it shows the loading indicator through the pop facade.
 */
using System.Collections.Generic;
using com.game.net;
using PureMVC.Interfaces;
using game.util;
using PureMVC.Patterns;
using game.facade;
using game.facade.pop;
using game.controller;

public class KuaFuLunJianInfoCommand : NetBaseCommand
{
	public KuaFuLunJianInfoCommand():base()
	{
		
	}
	
	public override void execute(INotification notification)
	{
		Dictionary map = (Dictionary)notification.Body;
		// The value is unboxed as int and then cast to the enum; a value that matches no case
		// writes only the 54 byte and sends nothing.
		KuaFuLunJianType type = (KuaFuLunJianType)(int)map["type"];
		
		IByteBuffer bytes = this.getByteBuffer();
		bytes.writeByte(54);//type_
		switch(type)
		{
		case KuaFuLunJianType.Open:
			bytes.writeByte(1);//kind
			this.getConnect().sendBlock(bytes,new KuaFuLunJianInfoResponse(type));
			
			break;
		case KuaFuLunJianType.Refresh:
			bytes.writeByte(2);//kind
			this.getConnect().sendBlock(bytes,new KuaFuLunJianInfoResponse(type));//刷新
			
			break;
		case KuaFuLunJianType.Battle:
			bytes.writeByte(3);//kind
			
			// Battle and ViewXiangQing carry the same payload: three ints in id1, id2, id3 order.
			bytes.writeInt((int)map["id1"]);//第一个id
			bytes.writeInt((int)map["id2"]);//第二个id
			bytes.writeInt((int)map["id3"]);//第三个id
			this.getConnect().sendBlock(bytes,new KuaFuLunJianInfoResponse(type));//打架
			
			break;
		case KuaFuLunJianType.ViewXiangQing:
			bytes.writeByte(4);//kind
			
			bytes.writeInt((int)map["id1"]);//第一个id
			bytes.writeInt((int)map["id2"]);//第二个id
			bytes.writeInt((int)map["id3"]);//第三个id
			this.getConnect().sendBlock(bytes,new KuaFuLunJianInfoResponse(type));//观看详情
			
			break;
		case KuaFuLunJianType.ViewPaiHangBang:
			bytes.writeByte(5);//kind
			// The page number is written as a four-byte int.
			bytes.writeInt((int)map["page"]);//第几页
			this.getConnect().sendBlock(bytes,new KuaFuLunJianInfoResponse(type));//请求榜单
			
			break;
		case KuaFuLunJianType.ZhanBao:
			bytes.writeByte(7);//kind
			bytes.writeInt((int)map["id"]);
			this.getConnect().sendBlock(bytes,new KuaFuLunJianInfoResponse(type));//请求战报
			
			break;
		}
		// This line runs after every branch, so the indicator is shown once per execute call.
		GameFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);

	}
}
