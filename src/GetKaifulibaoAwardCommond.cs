using com.game.net;
using game.controller;
using game.log;
using game.util;
using PureMVC.Interfaces;
using UnityEngine;

/// <summary>
/// Asks for the Kaifulibao award by sending only the two header bytes, with no payload, on
/// connection 2; GetKaifulibaoAwardResponse handles the reply.
/// </summary>
class GetKaifulibaoAwardCommond : NetBaseCommand
{
    public GetKaifulibaoAwardCommond()
    {
    }

    public override void execute(INotification notification)
    {
        IByteBuffer data = this.getByteBuffer();
        data.writeByte(43);//总项目
        data.writeByte(2);//项目指令
        this.getConnect().sendBlock(data, new GetKaifulibaoAwardResponse(), 2u);
    }
}
