/*
 * Parses the reply to GetChongwuInfoCommand: a one-byte count, then that many ChongWuVO records
 * keyed by id. It posts them as Get_ChongWuData to ChongWu_Facade and then hides the loading
 * indicator.
 */
using System.Collections.Generic;
using com.game.net;
using game.facade;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.model.vo;

public class GetChongwuInfoResponse : BaseResponse
{
    public GetChongwuInfoResponse()
    {
    }

    public override void onFault(IByteBuffer data)
    {
        game.log.Log.LogError("onFault");
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        game.log.Log.LogError("onSuccess");
        Dictionary<int,ChongWuVO> dict = new Dictionary<int, ChongWuVO>();
        int len = data.readByte();
        for (int i = 0; i < len; i++)
        {
            ChongWuVO vo = new ChongWuVO();
            vo.bytesRead(data);
            // Ids must be unique, because Dictionary.Add throws on a repeat and the notifications
            // below would then not run.
            dict.Add(vo.id, vo);
        }
        Facade.GetInstance("ChongWu_Facade").SendNotification("Get_ChongWuData",dict);
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }
}
