/*
 * Parses the award reply as a success flag, an int group and a byte, always reading all three
 * before testing the flag. On success it posts GET_KAIFULIBAOAWARD with the group to the
 * "Kaifulibao_Facade" facade; a fault is only logged.
 */
using com.game.net;
using game.facade;
using game.log;
using game.util;
using PureMVC.Patterns;
using UnityEngine;

public class GetKaifulibaoAwardResponse : BaseResponse
{
    public GetKaifulibaoAwardResponse()
    {
    }

    public override void onFault(IByteBuffer data)
    {
        Log.LogError("onFault");
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.LogError("onSuccess");
        bool isSucess = data.readBoolean(); 
        int group = data.readInt();
        int award= data.readByte();
        if (isSucess)
        {
            Facade.GetInstance("Kaifulibao_Facade").SendNotification("GET_KAIFULIBAOAWARD", group);
        }
    }
}
