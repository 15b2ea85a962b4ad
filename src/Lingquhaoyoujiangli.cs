/*
 * Handles the reply to a friend-reward claim. The reply is one boolean, which is posted as
 * QIYU_FRUSH together with the type given to the constructor.
 */
using System.Collections.Generic;
using com.game.net;
using game.log;
using game.util;

public class Lingquhaoyoujiangli : BaseResponse
	{
		/// <summary>
		/// Echoed back as "type" so that listeners can tell which request this reply belongs to.
		/// </summary>
		private QyTianJiaHaoYouType _typee;
		public Lingquhaoyoujiangli (QyTianJiaHaoYouType type)
		{
			_typee = type;
		}
		/// <summary>
		/// On failure it logs the server's message and hides the loading indicator; no refresh
		/// notification is sent.
		/// </summary>
		public override void onFault (com.game.net.IByteBuffer data)
		{
			Log.log("nils QyEatNoodleOpenResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data));
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);
		}
		public override void onSuccess (com.game.net.IByteBuffer data)
		{
			Log.log("nils QyEatNoodleOpenResponse success");
			bool isOk = data.readBoolean();
			Dictionary js = new Dictionary();
			js["data"]=isOk;
			js["type"]=_typee;
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH",js);
		}
	}
