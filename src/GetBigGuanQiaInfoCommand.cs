/*
 * Requests one big level's data: the notification body is the level id, written after a two-byte
 * header and sent on connection 2, with GetBigGuanQiaInfoResponse parsing the reply.
 */
using com.game.net;
using game.controller;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;

/**
 * *发送获取大关卡信息命令
 */
public class GetBigGuanQiaInfoCommand : NetBaseCommand
{
    public GetBigGuanQiaInfoCommand()
    {
    }

    public override void execute(INotification notification)
    {
        // Convert.ToInt16 needs the body to fit in 16 bits, so an id above 32767 throws
        // OverflowException before anything is sent.
        int id = System.Convert.ToInt16(notification.Body);
        IByteBuffer byteBuff = this.getByteBuffer();
        byteBuff.writeByte(7);
        byteBuff.writeByte(1);
        byteBuff.writeInt(id);
        this.getConnect().sendBlock(byteBuff, new GetBigGuanQiaInfoResponse(), 2u);
    }
}
