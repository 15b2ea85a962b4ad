/*
 * Encodes protect requests under leading byte 31 with sub-command Open 1, QuGan 2 or GetAward 3,
 * none with further payload, and pairs each with its own response parser; the QuGan reply is a
 * full battle. The loading indicator is shown after the switch.
 */
using com.game.net;
using game.controller;
using game.facade;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QyProtectCommand : NetBaseCommand
{
    public QyProtectCommand()
    {
    }

    public override void execute(INotification notification)
    {
        game.util.Dictionary dic = (game.util.Dictionary) notification.Body;
        QyProtectType type = (QyProtectType) ((int) dic["type"]);

        IByteBuffer buffer = getByteBuffer();
        buffer.writeByte(31);
        switch (type)
        {
            case QyProtectType.Open:
                buffer.writeByte(1);
                getConnect().sendBlock(buffer, new QyProtectOpenResponse(type), 2);
                break;

            case QyProtectType.QuGan:
                buffer.writeByte(2);
                // QyProtectBattleResponse takes no type because it parses only this reply.
                getConnect().sendBlock(buffer, new QyProtectBattleResponse(), 2);
                break;

            case QyProtectType.GetAward:
                buffer.writeByte(3);
                getConnect().sendBlock(buffer, new QyProtectGetAwardResponse(), 2);
                break;
        }

        ((Facade)Facade.GetInstance(GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", true);
    }
}
