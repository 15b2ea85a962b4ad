/*
 * Handles the award-claim reply without reading its payload: success and failure both only log and
 * hide the loading indicator, and no QIYU_FRUSH is posted.
 */
using com.game.net;
using game.log;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QyProtectGetAwardResponse : BaseResponse
{
    public override void onFault(IByteBuffer data)
    {
        Log.LogError("onFault");
        ((Facade)Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.LogError("onSuccess");
        ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
    }
}
