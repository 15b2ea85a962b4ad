/*
 * Handles the refresh reply. Faults are shown in a system window, and on success a leading boolean
 * decides whether a xiaohuobanVO follows.
 */
using game.log;
using game.util;
using PureMVC.Patterns;
using com.game.net;

public class XiaohuobanRefreshRespone : BaseResponse
{
	public override void onFault(IByteBuffer data)
	{
		Log.LogError("onFault");
		LanguageData languageReponse = LanguageKit.getLanguageReponse(data);
		NoticeManager.sendSysWindow(languageReponse);
	}

	public override void onSuccess(IByteBuffer data)
	{
		Log.LogError("onSuccess");
		// When this is false, nothing more is read and REFRESH_XIAOHUOBANDATA is not sent.
		bool flag = data.readBoolean();
		if (flag)
		{
			xiaohuobanVO xiaohuobanVO = new xiaohuobanVO();
			xiaohuobanVO.bytesRead(data);
			Facade.GetInstance("ZHENFA_FACADE").SendNotification("REFRESH_XIAOHUOBANDATA", xiaohuobanVO);
		}
	}
}
