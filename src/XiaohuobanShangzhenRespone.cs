/*
 * Handles the shangzhen reply. A fault shows the server's language message in a system window; a
 * success reads a xiaohuobanVO and sends it as XIAOHUOBAN_SHANGZHEN on the ZHENFA_FACADE.
 */
using game.log;
using game.util;
using PureMVC.Patterns;
using com.game.net;

public class XiaohuobanShangzhenRespone : BaseResponse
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
		Facade.GetInstance("ZHENFA_FACADE").SendNotification("XIAOHUOBAN_SHANGZHEN", xiaohuobanVO);
	}
}
