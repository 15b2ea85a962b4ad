/*
 * Parses the SCBuyHeroCommand reply into a dictionary and broadcasts it as JUXIANZHUANG_UPDATA on
 * STORE_FACADE. Field order matters: dzId, then flag, then the two hp ints only when flag is
 * false, then time, then the nowNum and allNum bytes only for type 1 with time at or below zero,
 * and finally xingyunzhi.
 */
using game.facade;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.net;

namespace com.game.net.game.controller.goods
{
	public class SCGetBuyHeroResponse : BaseResponse
	{
		
		public SCGetBuyHeroResponse(int _type)
		{
			type = _type;
		}

		
		public override void onFault(IByteBuffer data)
		{
			LanguageData languageReponse = global::game.util.LanguageKit.getLanguageReponse(data);
			global::game.util.NoticeManager.sendSysWindow(languageReponse);
		}

		
		public override void onSuccess(IByteBuffer data)
		{
			global::game.util.Dictionary dictionary = new global::game.util.Dictionary();
			dictionary["dzId"] = data.readInt();
			dictionary["flag"] = data.readBoolean();
			if (!(bool)dictionary["flag"])
			{
				dictionary["hpNum"] = data.readInt();
				dictionary["hpAllNum"] = data.readInt();
			}
			dictionary["type"] = type;
			int num = data.readInt();
			dictionary["time"] = num;
			// For example, type 1 with time 0 reads two extra bytes before xingyunzhi, but type 1
			// with time 30 does not.
			if (type == 1)
			{
				if (num <= 0)
				{
					dictionary["nowNum"] = (int)data.readByte();
					dictionary["allNum"] = (int)data.readByte();
				}
			}
			dictionary["xingyunzhi"] = data.readInt();
			Facade.GetInstance("STORE_FACADE").SendNotification("JUXIANZHUANG_UPDATA", dictionary);
		}

		
		private int type;
	}
}
