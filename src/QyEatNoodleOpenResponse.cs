/*
 * Parses the Open reply into a map from noodle index to state and posts it, tagged with the
 * request type, as QIYU_FRUSH after hiding the loading indicator.
 */
using System.Collections.Generic;
using com.game.net;
using game.log;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QyEatNoodleOpenResponse : BaseResponse
{
    private QyEatNoodleType _type;

    public QyEatNoodleOpenResponse(QyEatNoodleType type)
    {
        this._type = type;
    }

    public override void onFault(IByteBuffer data)
    {
        Log.log(new object[] { "robin QyEatNoodleOpenResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data) });
        ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.log(new object[] { "robin QyEatNoodleOpenResponse success" });
        // Layout is a count byte then count pairs of index and state bytes; count 2 with pairs
        // (0,1) and (3,0) gives {0:1, 3:0}.
        int count = data.readByte();
        Dictionary<int, int> dic = new Dictionary<int, int>();
        for (int i = 0; i < count; i++)
        {
            int index = data.readByte();
            int state = data.readByte();
            // A repeated index makes Dictionary.Add throw, abandoning the parse before anything is
            // posted or the indicator is hidden.
            dic.Add(index, state);
            Log.log(new object[] { "index:" + index + "   state:" + state });
        }

        game.util.Dictionary dic_f = new game.util.Dictionary();
        dic_f["data"] = dic;
        dic_f["type"] = this._type;
        ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
        ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("QIYU_FRUSH", dic_f);
    }
}
