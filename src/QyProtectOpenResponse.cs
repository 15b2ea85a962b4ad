/*
 * Parses the protect panel state into QyProtectInfo and posts it with the request type as
 * QIYU_FRUSH after hiding the loading indicator; a fault only logs and hides the indicator.
 */
using com.game.common.game.model.vo.qiyu;
using com.game.net;
using game.log;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QyProtectOpenResponse : BaseResponse
{
    /// <summary>
    /// Passed on as the "type" entry so QIYU_FRUSH listeners can tell this payload apart.
    /// </summary>
    private QyProtectType _type;

    public QyProtectOpenResponse(QyProtectType type)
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
        QyProtectInfo info = new QyProtectInfo();
        info.bytesRead(data);
        game.util.Dictionary dic_f = new game.util.Dictionary();
        dic_f["data"] = info;
        dic_f["type"] = this._type;
        ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
        ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("QIYU_FRUSH", dic_f);
    }
}
