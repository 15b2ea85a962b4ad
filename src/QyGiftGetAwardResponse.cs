/*
 * Handles an award-claim reply: a leading flag says whether an index byte and a flag byte follow,
 * and when true those are posted with a Refresh or RefreshXiaoFei type matching the claim.
 */
using com.game.net;
using game.log;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QyGiftGetAwardResponse : BaseResponse
{
    private QyGiftType _type;

    public QyGiftGetAwardResponse(QyGiftType type)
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
        game.util.Dictionary awardData = new game.util.Dictionary();
        // When the flag is false, an empty dictionary is still posted as QIYU_FRUSH, with no
        // "type" entry.
        if (data.readBoolean())
        {
            awardData["index"] = (int)data.readByte();
            awardData["flag"] = (int)data.readByte();
            // Maps each claim type to its refresh type; any other type leaves "type" unset.
            if (this._type == QyGiftType.GetAward)
            {
                awardData["type"] = QyGiftType.Refresh;
            }
            else if (this._type == QyGiftType.GetAwardXiaoFei)
            {
                awardData["type"] = QyGiftType.RefreshXiaoFei;
            }
        }
        ((Facade)Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("QIYU_FRUSH", awardData);
        ((Facade)Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
    }
}
