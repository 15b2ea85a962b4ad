/*
 * Builds noodle requests under leading byte 25: Open sends sub-command 8 alone, Eat sends 3 plus
 * the noodle index byte, and each is paired with the response class that parses its reply. The
 * loading indicator is shown after the switch, so it is shown even for a type no case handles.
 */
using com.game.net;
using game.controller;
using game.facade;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;

public class QyEatNoodleOpenCommand : NetBaseCommand
{
    public QyEatNoodleOpenCommand()
    {
    }

    public override void execute(INotification notification)
    {
        game.util.Dictionary dic = (game.util.Dictionary) notification.Body;
        QyEatNoodleType type = (QyEatNoodleType) ((int) dic["type"]);

        IByteBuffer buffer = getByteBuffer();
        buffer.writeByte(25);
        switch (type)
        {
            case QyEatNoodleType.Open:
                buffer.writeByte(8);

                getConnect().sendBlock(buffer, new QyEatNoodleOpenResponse(type), 2);
                break;

            case QyEatNoodleType.Eat:
                buffer.writeByte(3);
                // Convert.ToInt16 accepts any convertible numeric index value, unlike the plain
                // int cast used for "type".
                buffer.writeByte(Convert.ToInt16(dic["index"]));

                getConnect().sendBlock(buffer, new QyEatNoodleEatResponse(Convert.ToInt16(dic["index"]), type), 2);
                break;
        }

        ((Facade)Facade.GetInstance(GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", true);
    }
}
