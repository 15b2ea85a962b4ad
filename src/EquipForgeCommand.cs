/*
 * Sends a forge request with leading bytes 23 and 6 and a payload of an int and a long from a
 * two-item list body. On failure the response logs and shows the server's language message in a
 * system window.
 */
using System;
using PureMVC.Interfaces;
using game.controller;
using com.game.net;
using game.util;
using com.game.common.game.model.vo.equip;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using game.log;
using PureMVC.Patterns;
 
using game.model.vo.goods;
using System.Collections.Generic;

public class EquipForgeCommand : NetBaseCommand
{
	public EquipForgeCommand()
	{

	}
	public override void execute(INotification notification)
	{
		IByteBuffer bytes = getByteBuffer();
		bytes.writeByte(23);
		bytes.writeByte(6);
		List<Object> obj=(List<Object>)notification.Body;
		// The items must be a boxed int and then a boxed long, matching the write order.
		bytes.writeInt((int)obj[0]);
		bytes.writeLong((long)obj[1]);
		getConnect().sendBlock(bytes, new EquipForgeResponse(), 2u);
	}
}
public class EquipForgeResponse : BaseResponse
{
	public EquipForgeResponse()
	{
	}
	public override void onFault(IByteBuffer data)
	{
	   LanguageData language = LanguageKit.getLanguageReponse(data);
	   game.log.Log.log("返回装备技能信息错误:");
	   NoticeManager.sendSysWindow(language);
	}
	public override void onSuccess(IByteBuffer data)
	{
		 
	}
}
