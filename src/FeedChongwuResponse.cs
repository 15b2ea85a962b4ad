/*
 * Handles the reply to FeedChongwuCommand. On success it parses a ChongWuVO and posts it to
 * ChongWu_Facade as Feed_ChongWuData; both paths hide the loading indicator.
 */
using com.game.net;
using game.facade;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.model.vo;

public class FeedChongwuResponse : BaseResponse
{
    public FeedChongwuResponse()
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

        // This leading int is read first so the buffer position lines up with the ChongWuVO bytes
        // that follow.
        int petid = data.readInt();
        ChongWuVO vo = new ChongWuVO();
        vo.bytesRead(data);
        Facade.GetInstance("ChongWu_Facade").SendNotification("Feed_ChongWuData", vo);

        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }
}
