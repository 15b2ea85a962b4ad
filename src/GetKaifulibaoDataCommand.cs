/*
 * Requests the Kaifulibao data with a bare two-byte header on connection 2;
 * GetKaifulibaoDataResponse turns the reply into a KaifulibaoInfoVO.
 */
using com.game.net;
using game.controller;
using game.log;
using game.util;
using PureMVC.Interfaces;
using UnityEngine;

public class GetKaifulibaoDataCommand : NetBaseCommand
{
    public GetKaifulibaoDataCommand()
    {
    }

    public override void execute(INotification notification)
    {
        IByteBuffer data = this.getByteBuffer();
        data.writeByte(43);//总项目
        data.writeByte(1);//项目指令
        this.getConnect().sendBlock(data, new GetKaifulibaoDataResponse(), 2u);
    }
}
