/*
 * Decodes lottery replies, choosing the layout from the QyChouJiangType it was built with. Each
 * case fills its own info object, puts it under "data", and the type is always added under "type"
 * before QIYU_FRUSH is posted.
 */
using System.Collections.Generic;
using com.game.net;
using game.controller;
using game.log;
using game.util;
using PureMVC.Patterns;

public class QiYuChouJiangResponse : BaseResponse
	{
		private QyChouJiangType   _type ;
		public QiYuChouJiangResponse (QyChouJiangType   type)
		{
			_type = type;
		}
		public override void onFault (com.game.net.IByteBuffer data)
		{
			Log.log("nils>>>>qy choujiang\n" + LanguageKit.getLanguageReponse(data));
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);
		}
		public override void onSuccess (com.game.net.IByteBuffer data)
		{
			Log.log("nils qychoujiang success");
			Dictionary js = new Dictionary();
			// A type outside the four cases leaves "data" unset, but "type" is still posted.
			switch(_type)
			{
				case QyChouJiangType.Open:
					// Open layout: current and max free draws as bytes, cost of one draw as an
					// int, then a byte count of prize slots (three ints each), then a byte count
					// of recent winners (a UTF name and two ints each). For example, 2 slots and 1
					// winner read 2+1+4+24+1+12 bytes plus the name.
					ChouJiangOpenResponseInfo response = new ChouJiangOpenResponseInfo();
					response.currentFreeTime = data.readByte();
					response.MaxFreeTime = data.readByte();
					  response.OneTimeCost =data.readInt();
					int nChouJiangItemNum = data.readByte();
					// The lists are cleared before filling, so they hold only this reply's
					// entries.
					response.ChouJiangItems.Clear();
					for(int i = 0; i < nChouJiangItemNum; i++)
					{
						ChouJiangItem item = new ChouJiangItem();
						item.PositionId = data.readInt();
						item.GoodsId = data.readInt();
						item.Number = data.readInt();
						response.ChouJiangItems.Add(item);
					}
					int nChouJiangPersonNum = data.readByte();
					response.ChouJiangPersons.Clear();
					for(int i = 0; i < nChouJiangPersonNum; i++)
					{
						ChouJiangPerson item = new ChouJiangPerson();
						item.name = data.readUTF();
						item.GoodsId = data.readInt();
						item.Number = data.readInt();
						response.ChouJiangPersons.Add(item);
					}
					js["data"]=response;
					break;
				case QyChouJiangType.FreeChouJiang:
					FreeChoujiangResponseInfo response2 = new FreeChoujiangResponseInfo();
					response2.isSuccess = data.readBoolean();
					// A failed draw sends only the boolean, so the remaining fields are read only
					// on success.
					if(response2.isSuccess)
					{
						response2.CurrentFreeTime = data.readByte();
						response2.PositionID = data.readInt();
						Log.LogError("CurrentFreeTime>>>"+response2.CurrentFreeTime);
						Log.LogError("PositionID>>>"+response2.PositionID);
					}
					js["data"]=response2;
					break;
				case QyChouJiangType.OneTimeChouJiang:
					OneChoujiangResponseInfo response3 = new OneChoujiangResponseInfo();
					response3.isSuccess = data.readBoolean();
					if(response3.isSuccess)
					{
						response3.PositionID = data.readInt();
					}			
					js["data"]=response3;
					break;
				case QyChouJiangType.TenTimeChouJiang:
					Log.LogError("收到 10连抽奖的回复");
					TenChoujiangResponseInfo response4 = new TenChoujiangResponseInfo();
					response4.isSuccess = data.readBoolean();
					if(response4.isSuccess)
					{
						// On success a byte count follows, and then one int position per draw.
						response4.PositonIDs.Clear();
						int num = data.readByte();
						for(int i = 0; i < num; i++)
						{
							response4.PositonIDs.Add(data.readInt());
						}
					}
					js["data"]=response4;
					break;
			}
			js["type"]=_type;
			// Loading is hidden before the refresh, so a listener that reacts to QIYU_FRUSH sees
			// the indicator already gone.
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH",js);
		}
	}
	
	

	/// <summary>
	/// One recent winner in the lottery Open reply. The defaults of -1 and an empty name stay in
	/// place until the reply is read.
	/// </summary>
	public class ChouJiangPerson
	{
		public string name = string.Empty;
		public int GoodsId = -1;
		public int Number = -1;
		public ChouJiangPerson ()
		{
		}
	}
