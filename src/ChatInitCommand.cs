/*
 * Sends a two-byte request, 28 then 2, over connection 2. It uses plain send with no response
 * handler, then hides the loading indicator right away.
 */
using com.game.net;
using game.facade;
using game.facade.app;
using game.model.proxy.roles;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.controller;
using game.model.net.clientconnect;
using UnityEngine;

public class ChatInitCommand : NetBaseCommand
{
    public ChatInitCommand()
    {
    }

    public override void execute(INotification notification)
    {
        IByteBuffer buff = getByteBuffer();
        buff.writeByte(28);
        buff.writeByte(2);
        getConnect().send(buff, 2u);
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);
    }
}
