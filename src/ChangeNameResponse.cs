/*
 * Handles the name-change reply. A fault becomes a language message shown in a system window.
 * Success reads nothing and broadcasts CHANGE_NAME on facade "13".
 */
using game.facade;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.net;

public class ChangeNameResponse : BaseResponse
{
	
	public ChangeNameResponse()
	{
	}

	
	public override void onFault(IByteBuffer data)
	{
		LanguageData languageReponse = global::game.util.LanguageKit.getLanguageReponse(data);
		global::game.util.NoticeManager.sendSysWindow(languageReponse);
	}

	
	public override void onSuccess(IByteBuffer data)
	{
		Facade.GetInstance("13").SendNotification("CHANGE_NAME");
	}
}
