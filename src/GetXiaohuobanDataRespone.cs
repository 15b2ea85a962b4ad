/*
 * Handles the reply to the xiaohuoban data request. A fault is shown in a system window, and a
 * success is read into a xiaohuobanVO.
 */
using game.log;
using game.util;
using PureMVC.Patterns;
using com.game.net;

public class GetXiaohuobanDataRespone : BaseResponse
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
		xiaohuobanVO xiaohuobanVO = new xiaohuobanVO();
		xiaohuobanVO.bytesRead(data);
		// The parsed VO goes out as GET_XIAOHUOBANDATA on the ZHENFA_FACADE.
		Facade.GetInstance("ZHENFA_FACADE").SendNotification("GET_XIAOHUOBANDATA", xiaohuobanVO);
	}
}
