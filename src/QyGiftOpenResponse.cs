/*
 * Handles an open reply: a leading flag gates the payload, and only when it is true is a
 * QyGiftInfo parsed and posted as QIYU_FRUSH with the request type, Open or OpenXiaoFei. The
 * loading indicator is hidden in both cases.
 */
using com.game.net;
using game.log;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QyGiftOpenResponse : BaseResponse
{
    private QyGiftType _type;

    public QyGiftOpenResponse(QyGiftType type)
    {
        this._type = type;
    }

    public override void onFault(IByteBuffer data)
    {
        Log.LogError("onFault");
        ((Facade)Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.LogError("onSuccess");

        // A false flag posts nothing, so listeners get no refresh for that request.
        if (data.readBoolean())
        {
            QyGiftInfo info = new QyGiftInfo();
            info.bytesRead(data);
            game.util.Dictionary dic_f = new game.util.Dictionary();

            dic_f["data"] = info;
            dic_f["type"] = this._type;
            ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("QIYU_FRUSH", dic_f);
        }
        ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
    }
}
