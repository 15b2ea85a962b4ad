/*
 * Decodes the adventure list into a map keyed by string id and posts it as QIYU_OPEN under "data".
 */
using System.Collections.Generic;
using com.game.net;
using game.log;
using game.util;
using game.controller;


	public class QiYuResponse : BaseResponse
	{
		public QiYuResponse ()
		{
		}
		public override void onFault (com.game.net.IByteBuffer data)
		{
			Log.log("nils QiYuResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data));
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);
		}
		public override void onSuccess (com.game.net.IByteBuffer data)
		{
			Log.log("nils QiYuResponse success");
			Dictionary<string ,QiYuItem> items = new Dictionary<string, QiYuItem>();
			// A byte count comes first, then each entry as a UTF id, an int time, a boolean active
			// flag and an int weight, in that order.
			int nums = data.readByte();
			
            Log.log("QiYuResponse   "+nums);
			for(int i = 0; i < nums ; i++)
			{
				QiYuItem item = new QiYuItem();
				item.id = data.readUTF();
				Log.log("奇遇ID》》》》》》》》》》》》》》》》   "+item.id);
				item.time = data.readInt();
				item.hasActive = data.readBoolean();
				item.weight = data.readInt();
				
				// Dictionary.Add throws ArgumentException if the same id arrives twice.
				items.Add(item.id, item);
			}

			Dictionary js = new Dictionary();
			js["data"]=items;
			// Loading is hidden before QIYU_OPEN is posted.
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("QIYU_OPEN",js);

		}
	}
