/*
 * Builds a KaifulibaoInfoVO whose bytesRead consumes the reply body, and always posts it as
 * GET_KAIFULIBAODATA on the "Kaifulibao_Facade" facade; a fault is only logged and posts nothing.
 */
using com.game.net;
using game.log;
using game.util;
using PureMVC.Patterns;
using UnityEngine;
using game.facade;


public class GetKaifulibaoDataResponse : BaseResponse
{
    public GetKaifulibaoDataResponse()
    {
    }

    public override void onFault(IByteBuffer data)
    {
        Log.LogError("onFault");

    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.LogError("onSuccess");

        KaifulibaoInfoVO kaifulibaoInfoVO = new KaifulibaoInfoVO();//创建对象
        kaifulibaoInfoVO.bytesRead(data);

        Facade.GetInstance("Kaifulibao_Facade").SendNotification("GET_KAIFULIBAODATA"
            , kaifulibaoInfoVO);
    }
}
