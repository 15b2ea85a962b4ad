/*
 * Turns a request dictionary into a network packet: it reads the "type" entry, writes leading byte
 * 45 and a sub-command byte (Open 1, JoinTheBattle 2, Refresh 3), shows the loading indicator and
 * sends the packet with a QyDasheResponse built from the same type, so the reply is parsed to
 * match the request.
 */
using com.game.net;
using game.controller;
using game.facade;
using game.log;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QyDasheCommand : NetBaseCommand
{
    public QyDasheCommand()
    {
    }

    public override void execute(INotification notification)
    {
        game.util.Dictionary dic = (game.util.Dictionary) notification.Body;
        // The "type" entry must hold a boxed int; unboxing any other value type throws here.
        QyDasheType type = (QyDasheType) ((int) dic["type"]);

        IByteBuffer buffer = getByteBuffer();
        buffer.writeByte(45);
        // A type with no case sends nothing and does not show the loading indicator.
        switch (type)
        {
            case QyDasheType.Open:
                buffer.writeByte(1);
                ((Facade) Facade.GetInstance(GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", true);
                getConnect().sendBlock(buffer, new QyDasheResponse(type), 2);
                return;

            case QyDasheType.JoinTheBattle:
                buffer.writeByte(2);
                ((Facade) Facade.GetInstance(GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", true);
                getConnect().sendBlock(buffer, new QyDasheResponse(type), 2);
                return;

            case QyDasheType.Refresh:
                buffer.writeByte(3);
                ((Facade) Facade.GetInstance(GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", true);
                getConnect().sendBlock(buffer, new QyDasheResponse(type), 2);
                return;
        }
    }
}
