/*
 * Handles a level reward claim: it skips a short, reads one state byte and posts it keyed by the
 * level sent in the request, tagged with the request type, as QIYU_FRUSH after hiding the loading
 * indicator.
 */
using System.Collections.Generic;
using com.game.net;
using game.log;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QyLevelUpGetResponse : BaseResponse
{
    /// <summary>
    /// Level value echoed from the command's "lv" entry, used as the map key because the parsed
    /// reply carries none.
    /// </summary>
    private int _index;
    private QyLevelUpType _type;

    public QyLevelUpGetResponse(int index, QyLevelUpType type)
    {
        this._index = index;
        this._type = type;
    }

    public override void onFault(IByteBuffer data)
    {
        Log.log(new object[] { "robin QyLevelUpGetResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data) });
        ((Facade)Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.log(new object[] { "robin QyLevelUpGetResponse success" });
        Dictionary<int, int> dic = new Dictionary<int, int>();
        // The short is read only to move past it to the state byte.
        data.readShort();
        int state = data.readByte();
        dic.Add(this._index, state);
        Log.log(new object[] { "index:" + this._index + "   state:" + state });

        game.util.Dictionary dic_f = new game.util.Dictionary();
        dic_f["data"] = dic;
        dic_f["type"] = this._type;
        ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
        ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("QIYU_FRUSH", dic_f);
    }
}
