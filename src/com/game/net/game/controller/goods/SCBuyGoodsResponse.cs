/*
 * Parses the SCBuyGoodsCommand reply according to the type the request carried. Success always
 * reads a goods id and a count into a dictionary, then routes that dictionary to STORE_FACADE
 * under a type-specific notification. Types 6 and 7 read extra trailing fields first. A fault
 * shows the language message in a system window.
 */
using game.facade;
using game.facade.net;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.net;
using com.game.net.game.controller.goods;

namespace com.game.net.game.controller.goods
{
	public class SCBuyGoodsResponse : BaseResponse
	{
		
		public SCBuyGoodsResponse(int _type)
		{
			type = _type;
		}

		
		public override void onFault(IByteBuffer data)
		{
			global::game.log.Log.LogError("onFault");
			LanguageData languageReponse = global::game.util.LanguageKit.getLanguageReponse(data);
			global::game.util.NoticeManager.sendSysWindow(languageReponse);
		}

		
		public override void onSuccess(IByteBuffer data)
		{
			global::game.log.Log.LogError("onSuccess");
			int goodsId = data.readInt();
			int goodsNum = data.readInt();
			global::game.util.Dictionary dictionary = new global::game.util.Dictionary();
			dictionary["id"] = goodsId;
			dictionary["num"] = goodsNum;
			// Types other than 1, 2, 6 and 7 read only the id and count and broadcast nothing,
			// though the success log still runs.
			if (type == 1)
			{
				Facade.GetInstance("STORE_FACADE").SendNotification("STORE_UPDATA", dictionary);
			}
			else if (type == 2)
			{
				Facade.GetInstance("STORE_FACADE").SendNotification("LIBAO_UPDATA", dictionary);
			}
			else if (type == 6)
			{
				// Types 6 and 7 share this layout: a byte count, followed by an int time only when
				// the count is zero or less. For example, a count of 0 means the time field is
				// present, while a count of 2 means it is absent.
				int shengYuNum = data.readByte();
				dictionary["shengyunum"] = shengYuNum;
				if (shengYuNum <= 0)
				{
					int time = data.readInt();
					dictionary["time"] = time;
				}
				Facade.GetInstance("STORE_FACADE").SendNotification("YUANSHEN_UPDATA", dictionary);
			}
			else if (type == 7)
			{
				int shengYuNum = data.readByte();
				dictionary["shengyunum"] = shengYuNum;
				if (shengYuNum <= 0)
				{
					int time = data.readInt();
					dictionary["time"] = time;
				}
				Facade.GetInstance("STORE_FACADE").SendNotification("JUNTUAN_UPDATA", dictionary);
			}
			global::game.log.Log.log(new object[]
			{
				"SCBuyGoodsResponse success" + goodsId + goodsNum
			});
		}

		
		/// <summary>
		/// The type from the request, and the only thing that selects the reply layout.
		/// </summary>
		private int type;
	}
}
