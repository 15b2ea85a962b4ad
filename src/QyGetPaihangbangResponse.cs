/*
 * Parses a ranking reply into PaihangbangInfo, reading the ranking and then its awards from one
 * buffer, and posts it as QIYU_FRUSH with the request type, which QyGiftCommand sets to
 * GetPaiHangBang or GetPaiHangBangXiaoFei.
 */
using com.game.net;
using game.log;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QyGetPaihangbangResponse : BaseResponse
{
    private QyGiftType _type;

    public QyGetPaihangbangResponse(QyGiftType type)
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
        PaihangbangInfo info = new PaihangbangInfo();
        info.bytesRead(data);
        // Must follow bytesRead, since both read sequentially from the same buffer.
        info.bytesReadAward(data);
        game.util.Dictionary dic_f = new game.util.Dictionary();
        dic_f["data"] = info;
        dic_f["type"] = this._type;
        ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("QIYU_FRUSH", dic_f);
        ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
    }
}
