/*
 * Sends the JingMai ChongZhi request for one disciple and refreshes the UI when the reply arrives.
 * The command reads "target" (a HeroPlayerInfoVO) and "targetLoc" from the body, then writes the
 * target's id as a long, its showId as an int and the location as a byte. JingMaiChongZhiResponse
 * ignores the reply body and posts DIZI_JINGMAI_FRUSH to the pop facade; a fault does nothing.
 */
using game.controller;
using game.model.vo.HeroPlayer;
using game.util;
using System;
using com.game.net;
using game.log;
using game.facade;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class JingMaiChongZhiCommand : NetBaseCommand
{
    public JingMaiChongZhiCommand()
    {
        
    }

    public override void execute(INotification notification)
    {
        Dictionary dic = notification.Body as Dictionary;
        HeroPlayerInfoVO target = dic["target"] as HeroPlayerInfoVO;
        IByteBuffer data = this.getByteBuffer();
        data.writeByte(24);
        data.writeByte(2);

        Log.log(target.id + "    " + target.showId + "    " + dic["targetLoc"]);

        data.writeLong(Convert.ToInt64(target.id));//id
        data.writeInt(Convert.ToInt32(target.showId));
        // Convert.ToByte throws OverflowException for a location outside 0 to 255.
        data.writeByte(Convert.ToByte(dic["targetLoc"]));
        this.getConnect().sendBlock(data, new JingMaiChongZhiResponse(), 2u);
    }
}

//响应
public class JingMaiChongZhiResponse : BaseResponse
{
    public JingMaiChongZhiResponse()
    {

    }

    public override void onFault(IByteBuffer data)
    {

    }

    public override void onSuccess(IByteBuffer data)
    {
        DebugForGame.Log("JingMaiChongZhiResponse call back");
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("DIZI_JINGMAI_FRUSH");
    }
}
