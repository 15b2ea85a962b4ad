/*
 * Encodes sign-in requests under leading byte 25, which the noodle and level reward commands also
 * use, told apart by sub-command: Open sends 10 and Sign sends 4. The loading indicator is shown
 * after the switch.
 */
using com.game.net;
using game.controller;
using game.facade;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QySignInCommand : NetBaseCommand
{
    public QySignInCommand()
    {
    }

    public override void execute(INotification notification)
    {
        game.util.Dictionary dic = (game.util.Dictionary) notification.Body;
        QySignInType type = (QySignInType) ((int) dic["type"]);

        IByteBuffer buffer = getByteBuffer();
        buffer.writeByte(25);
        switch (type)
        {
            case QySignInType.Open:
                buffer.writeByte(10);
                getConnect().sendBlock(buffer, new QySignInOpenResponse(type), 2);
                break;

            case QySignInType.Sign:
                buffer.writeByte(4);
                // The index byte is written only when the dictionary has an "index" key; otherwise
                // the packet ends at the sub-command byte, and a present "index" must be a boxed
                // int.
                if (dic.ContainsKey("index"))
                {
                    int _index = (int) dic["index"];
                    this.log("签到 的 _index》》》" + _index);
                    buffer.writeByte(_index);
                }
                getConnect().sendBlock(buffer, new QySignInSignResponse(type), 2);
                break;
        }

        ((Facade)Facade.GetInstance(GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", true);
    }
}
