/*
 * Builds level reward requests under leading byte 25: Open sends sub-command 9, and Get sends 7
 * followed by the level byte, which is also given to QyLevelUpGetResponse to key its result. The
 * loading indicator is shown after the switch even if no case matched.
 */
using com.game.net;
using game.controller;
using game.facade;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;

public class QyLevelUpOpenCommand : NetBaseCommand
{
    public QyLevelUpOpenCommand()
    {
    }

    public override void execute(INotification notification)
    {
        game.util.Dictionary dic = (game.util.Dictionary)notification.Body;
        QyLevelUpType type = (QyLevelUpType)((int)dic["type"]);

        IByteBuffer buffer = getByteBuffer();
        buffer.writeByte(25);
        switch (type)
        {
            case QyLevelUpType.Open:
                buffer.writeByte(9);
                getConnect().sendBlock(buffer, new QyLevelUpOpenResponse(type), 2);
                break;

            case QyLevelUpType.Get:
                buffer.writeByte(7);
                // "lv" goes through Convert.ToInt16, so any convertible numeric value is accepted.
                buffer.writeByte(Convert.ToInt16(dic["lv"]));
                getConnect().sendBlock(buffer, new QyLevelUpGetResponse(Convert.ToInt16(dic["lv"]), type), 2);
                break;
        }

        ((Facade)Facade.GetInstance(GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", true);
    }
}
