/*
 * Handles the reply to a formation level-up. A failure shows the server's message in a system
 * window and hides loading. Success sends a flag to the "ZHENFA_FACADE" facade.
 */
using game.model.vo.HeroPlayer;
using game.util;
using game.model.vo.guanQia;
using game.log;
using com.game.common.game.model.vo.equip;
using PureMVC.Interfaces;
using com.game.net;

public class ZhenFaLvUpResponse : BaseResponse
	{
		public ZhenFaLvUpResponse ()
		{
		}
		public override void onFault (com.game.net.IByteBuffer data)
		{

			LanguageData languagedata= game.util.LanguageKit.getLanguageReponse(data);
			NoticeManager.sendSysWindow(languagedata);
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);

		}
		public override void onSuccess (com.game.net.IByteBuffer data)
		{
			int isok = data.readByte();
			// Only a byte value of 1 counts as success; 0 or any other value posts false.
			bool b = isok ==1?true:false;
			PureMVC.Patterns.Facade.GetInstance("ZHENFA_FACADE"
			).SendNotification("ZHENFA_LVUPRETURN",b);

		}
	}
