/*
 * Builds a request that starts with byte 48 and a sub-code chosen from the body's "type" entry. It
 * sends the request on connection 2 with no response handler and shows the loading indicator.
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

public class EnYuanCommand : NetBaseCommand
{
    public EnYuanCommand()
    {
    }

    public override void execute(INotification notification)
    {
        Dictionary dic = (Dictionary)notification.Body;
        // "type" must hold a boxed int; the double cast unboxes it and then converts it to the
        // enum.
        EnYuanType add = (EnYuanType)(int)dic["type"];
        IByteBuffer buff = getByteBuffer();
        buff.writeByte(48);
        switch (add)
        {
            case EnYuanType.GetSystemInfo:
                buff.writeByte(1);
                getConnect().send(buff, 2u);
                break;
          
            case EnYuanType.GetAward:
                buff.writeByte(4);
                int awardID = (int)dic["data"];
                buff.writeInt(awardID);
                getConnect().send(buff, 2u);
                break;
        }
        // This runs after the switch, so the indicator is shown for any type, including types that
        // write no sub-code and send nothing.
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",true);
    }
}
