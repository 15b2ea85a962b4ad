/*
 * Sends the request that opens the panel and shows the loading indicator. A new
 * YongChuangPanelOpenResponse handles the reply and hides the indicator again, on success or on
 * fault.
 */
using game.controller;
using com.game.net;
using game.facade.net;
using game.model.net;
using game.model.service;

public class YongChuangPanelOpenCommand : NetBaseCommand
{
    public YongChuangPanelOpenCommand()
    {

    }
    public override void execute(PureMVC.Interfaces.INotification notification)
    {
        IByteBuffer buffer = getByteBuffer();
        // The header pair is 26, 1. YongChuangSaoDangCommand sends 26, 8, so only the second byte
        // differs between the two requests.
        buffer.writeByte(26);
        buffer.writeByte(1);
        getConnect().sendBlock(buffer, new YongChuangPanelOpenResponse(), 2);
        (PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE) as PureMVC.Patterns.Facade).SendNotification("SHOW_HIDE_LOADING", true);
    }
}
