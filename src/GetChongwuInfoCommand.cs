/*
 * Sends bytes 51 and 1 with no arguments and registers a GetChongwuInfoResponse via sendBlock.
 * That response hides the loading indicator shown here.
 */
using com.game.net;
using game.facade;
using game.facade.app;
using game.model.net.clientconnect;
using game.model.proxy.roles;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.controller;

public class GetChongwuInfoCommand : NetBaseCommand
{
    public GetChongwuInfoCommand()
    {
    }

    public override void execute(INotification notification)
    {
        IByteBuffer buff = getByteBuffer();
        buff.writeByte(51);
        buff.writeByte(1);
        getConnect().sendBlock(buff, new GetChongwuInfoResponse(), 2u);
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",true);
    }
}
