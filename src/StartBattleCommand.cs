/*
 * Reads big, small and type from the body, writes bytes 7 and 2 followed by those values, and
 * sends through sendBlock. The StartBattleResponse it registers keeps the same dictionary.
 */
using System;
using com.game.net;
using game.facade;
using game.facade.app;
using game.log;
using game.model.proxy;
using game.model.vo;
using game.util;
using PureMVC.Interfaces;
using game.controller;
using game.model.net.clientconnect;
using game.model.proxy.roles;

public class StartBattleCommand : NetBaseCommand
{
    public StartBattleCommand()
    {
    }

    public override void execute(INotification notification)
    {
        Dictionary dic = (Dictionary)notification.Body;
        // Convert accepts any convertible boxed value, so the entries need not be exact short or
        // int. big is widened back to an int, and type is written as a single byte.
        short big = Convert.ToInt16(dic["big"]);
        int small = Convert.ToInt32(dic["small"]);
        short type = Convert.ToInt16(dic["type"]);

        IByteBuffer buff = getByteBuffer();
        buff.writeByte(7);
        buff.writeByte(2);
        buff.writeInt(big);
        buff.writeInt(small);
        buff.writeByte(type);
        Log.LogError("进入战斗,我要进入战斗");
        getConnect().sendBlock(buff, new StartBattleResponse(dic), 2u);
    }
}
