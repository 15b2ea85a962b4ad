/*
 * Handles the attribute reply. Both paths hide the loading indicator, and a fault only logs the
 * language message. A success reads nothing from the buffer and opens YONGCHUANG_PANEL with a null
 * body.
 */
using game.facade;
using game.log;
using com.game.net;
using game.util;
using PureMVC.Patterns;

public class YongChuangGetAttrResponse : BaseResponse
{
	public override void onFault(IByteBuffer data)
	{
		Log.log(new object[]
		{
			"selrelia YongChuangGetAttrResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data)
		});
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
	}

	public override void onSuccess(IByteBuffer data)
	{
		Log.log(new object[]
		{
			"selrelia YongChuangGetAttrResponse success"
		});
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("YONGCHUANG_PANEL", null);
	}
}
