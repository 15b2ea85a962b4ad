/*
 * Parses a ranking reply into a dictionary holding oldRank, rank and a list of
 * YongChuangPaiHangInfo, and posts it as YONGCHUANG_PAIHANG_FRUSH. Faults only log and hide the
 * loading indicator.
 */
using game.facade;
using game.log;
using com.game.net;
using game.util;
using PureMVC.Patterns;
using System.Collections.Generic;

public class YongChuangPaiHangGetResponse : BaseResponse
{
	public override void onFault(IByteBuffer data)
	{
		Log.log(new object[]
		{
			"selrelia YongChuangPaiHangGetResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data)
		});
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
	}

	public override void onSuccess(IByteBuffer data)
	{
		Log.log(new object[]
		{
			"selrelia YongChuangPaiHangGetResponse success"
		});
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
		Dictionary dictionary = new Dictionary();
		// Both ranks are stored exactly as readByte returns them, not converted to int, so readers
		// must unbox to that type.
		dictionary["oldRank"] = data.readByte();
		dictionary["rank"] = data.readByte();
		List<YongChuangPaiHangInfo> list = new List<YongChuangPaiHangInfo>();
		// A count byte of 0 still sends the notification, with an empty list.
		int num = (int)data.readByte();
		for (int i = 0; i < num; i++)
		{
			YongChuangPaiHangInfo yongChuangPaiHangInfo = new YongChuangPaiHangInfo();
			yongChuangPaiHangInfo.bytesRead(data);
			list.Add(yongChuangPaiHangInfo);
		}
		dictionary["list"] = list;
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("YONGCHUANG_PAIHANG_FRUSH", dictionary);
	}
}
