/*
 * Optionally replaces connection 2 with a fresh GameServerConnect. It then always asks the net
 * facade to join the game with the stored role name.
 */
using com.game.net;
using game.facade;
using game.model.net.clientconnect;
using game.model.proxy.roles;
using game.util;
using PureMVC.Interfaces;
using game.controller;
using game.facade.net;
using game.model.proxy;

public class ChangeConnectCommand : NetBaseCommand
{
    public ChangeConnectCommand()
    {

    }

    public override void execute(INotification notification)
    {
        // The body must be a boxed bool; any other value, or null, makes this unboxing throw.
        bool needChange = (bool)notification.Body;
        if (needChange)
        {
            getConnect().close(2u);
            getConnect().regiestConnect(2u, new GameServerConnect("ChangeConnectCommand"));
        }
        netFacade.SendNotification(NetFacadeCMD.JIARUGAME_C,Login.getInstance().roleName);
    }
}
