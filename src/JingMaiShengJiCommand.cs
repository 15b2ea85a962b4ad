/*
 * Sends the JingMai ShengJi request for a target disciple together with the disciples and hunpo
 * amounts it consumes. The payload is built from the body's "target", "targetLoc", "diziList" and
 * "hunpoList" entries. Like the ChongZhi reply, the response only posts DIZI_JINGMAI_FRUSH on
 * success.
 */
using game.controller;
using game.model.vo.HeroPlayer;
using game.util;
using System;
using System.Collections.Generic;
using com.game.net;
using game.log;
using game.facade;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class JingMaiShengJiCommand : NetBaseCommand
{
    public JingMaiShengJiCommand()
    {
       
    }

    public override void execute(INotification notification)
    {
        Dictionary dic = notification.Body as Dictionary;

        // Each as-cast yields null for a missing or differently typed entry, and the first member
        // access on it then throws, so all three entries must be present.
        HeroPlayerInfoVO target = dic["target"] as HeroPlayerInfoVO;
        List<HeroPlayerInfoVO> diziList = dic["diziList"] as List<HeroPlayerInfoVO>;
        Dictionary<int, int> hunpoList = dic["hunpoList"] as Dictionary<int, int>;

        IByteBuffer data = this.getByteBuffer();

        data.writeByte(24);
        data.writeByte(1);

        data.writeLong(Convert.ToInt64(target.id));//id
        data.writeInt(Convert.ToInt32(target.showId));
        data.writeByte(Convert.ToByte(dic["targetLoc"]));
        // Each collection is prefixed with its count as a short so the number of entries that
        // follow is known, and an empty one writes only 0. For disciples A and B and hunpoList
        // {101: 3}, the bytes after targetLoc are 2, A.id, A.showId, B.id, B.showId, 1, 101, 3,
        // with the pairs in the dictionary's enumeration order.
        data.writeShort(diziList.Count);
        for (int i = 0; i < diziList.Count; i++)
        {
            data.writeLong(Convert.ToInt64(diziList[i].id));
            data.writeInt(Convert.ToInt32(diziList[i].showId));
            Log.log("dz:" + diziList[i].showId);
        }
        data.writeShort(hunpoList.Count);
        foreach (KeyValuePair<int, int> item in hunpoList)
        {
            data.writeInt(item.Key);
            data.writeInt(item.Value);
            Log.log("hp:" + item.Key + "  num:" + item.Value);
        }

        this.getConnect().sendBlock(data, new JingMaiShengJiResponse(), 2u);
    }
}

public class JingMaiShengJiResponse : BaseResponse
{
    public JingMaiShengJiResponse()
    {

    }

    public override void onFault(IByteBuffer data)
    {

    }

    public override void onSuccess(IByteBuffer data)
    {
        DebugForGame.Log("JingMaiShengJiResponse call back");
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("DIZI_JINGMAI_FRUSH");
    }
}
