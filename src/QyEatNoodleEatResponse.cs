/*
 * Handles the reply to an Eat request: it reads one state byte for the noodle index the command
 * sent, then an int stored as "TiliUpValue", and posts both with the request type as QIYU_FRUSH
 * after hiding the loading indicator.
 */
using System.Collections.Generic;
using com.game.net;
using game.log;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QyEatNoodleEatResponse : BaseResponse
{
    /// <summary>
    /// Index echoed from the request; onSuccess reads no index from the reply.
    /// </summary>
    private int _index;
    private QyEatNoodleType _type;

    public QyEatNoodleEatResponse(int index, QyEatNoodleType type)
    {
        this._index = index;
        this._type = type;
    }

    public override void onFault(IByteBuffer data)
    {
        Log.log(new object[] { "robin QyEatNoodleEatResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data) });
        ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Dictionary<int, int> dic = new Dictionary<int, int>();
        dic.Add(this._index, data.readByte());

        Log.log(new object[] { "index:" + this._index });
        game.util.Dictionary dic_f = new game.util.Dictionary();
        dic_f["data"] = dic;
        dic_f["type"] = this._type;
        // Read after the state byte; swapping the two reads would misparse both values.
        dic_f["TiliUpValue"] = data.readInt();
        ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
        ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("QIYU_FRUSH", dic_f);
    }
}
