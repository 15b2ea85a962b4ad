/*
 * Sends one of two star-raising requests, chosen by the type entry of a dictionary body. It shows
 * the loading indicator, and EquipShengXingResponse hides it on either outcome. After the first
 * byte 23, both variants share one layout: a second byte of 7 or 8, an int id1, a long id2, a byte
 * count, then each long from list. On success the one boolean in the reply is forwarded as the
 * EQUIP_SHENGXING body.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.controller;
using com.game.net;
using game.facade;
using game.log;
using com.game.common.game.model.vo.equip;
using game.util;

public class EquipShengXingCommand : NetBaseCommand
{
	public EquipShengXingCommand()
	{

	}

	 /// <summary>
	 /// The values are 0 and 1, so dic["type"] must be a boxed int 0 for the 7 request or 1 for the
	 /// 8 request.
	 /// </summary>
	 public enum shengxing{ sheng7,sheng8};
	public override void execute(INotification notification)
	{
		Dictionary dic = (Dictionary)notification.Body;
		shengxing type = (shengxing)(int)dic["type"];
		IByteBuffer bytes = getByteBuffer();
		bytes.writeByte(23);
		switch (type)
		{
			case shengxing.sheng7:
				 
				bytes.writeByte(7);
				Dictionary dic7 = (Dictionary)notification.Body;
				bytes.writeInt((int)dic7["id1"]);
				bytes.writeLong((long)dic7["id2"]);
				List<long> senior7List = (List<long> )dic7["list"];
				int len7 = senior7List.Count;
				// The count goes before the ids so the reader knows how many longs follow; a list
				// of three ids writes 3 and then three longs.
				bytes.writeByte(len7);
				for (int i = 0; i < len7; i++)
				{
					bytes.writeLong(senior7List[i]);
				}
				break;
			case shengxing.sheng8:
				bytes.writeByte(8);
				Dictionary dic8 = (Dictionary)notification.Body;
				bytes.writeInt((int)dic8["id1"]);
				bytes.writeLong((long)dic8["id2"]);
				List<long> senior8List = (List<long> )dic8["list"];
				int len8 = senior8List.Count;
				bytes.writeByte(len8);
				for (int i = 0; i < len8; i++)
				{
					bytes.writeLong(senior8List[i]);
				}
				break;
			default:
				break;
		}
		 
		getConnect().sendBlock(bytes, new EquipShengXingResponse(), 2u);
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",true);
	}
}
public class EquipShengXingResponse : BaseResponse
{
	public EquipShengXingResponse()
	{
	}
	public override void onFault(IByteBuffer data)
	{
		Log.LogError("onFault");
		LanguageData language = LanguageKit.getLanguageReponse(data);
		NoticeManager.sendSysWindow(language);
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);
	}
	public override void onSuccess(IByteBuffer data)
	{
		Log.LogError("onSuccess");
		Boolean clientQieHuan = data.readBoolean(); 
		Facade.GetInstance("EQUIP_FACADE").SendNotification("EQUIP_SHENGXING", clientQieHuan); 
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);
	}
}
