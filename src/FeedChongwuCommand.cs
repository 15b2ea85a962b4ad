/*
 * Sends bytes 51 and 2, then three ints from the body dictionary, and registers a
 * FeedChongwuResponse through sendBlock. That response hides the loading indicator shown here, on
 * both success and fault.
 */
using com.game.net;
using game.facade;
using game.facade.app;
using game.model.net.clientconnect;
using game.model.proxy.roles;
using game.model.vo;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.controller;
using game.model.proxy;

public class FeedChongwuCommand : NetBaseCommand
{
    public FeedChongwuCommand()
    {
    }

    public override void execute(INotification notification)
    {
        IByteBuffer buff = getByteBuffer();
        buff.writeByte(51);
        buff.writeByte(2);

        Dictionary body = (Dictionary)notification.Body;
        // The ints are written in the order chongwuID, daojuID, daojuNum, and each entry must be a
        // boxed int.
        buff.writeInt((int)body["chongwuID"]);
        buff.writeInt((int)body["daojuID"]);
        buff.writeInt((int)body["daojuNum"]);

        getConnect().sendBlock(buff, new FeedChongwuResponse(), 2u);
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
    }
}
