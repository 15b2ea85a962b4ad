/*
 * Sends the request with header bytes 26, 8 and shows the loading indicator until
 * YongChuangSaoDangResponse handles the reply. The leading 26 matches the panel-open request.
 */
using game.controller;
using com.game.net;
using game.facade.net;
using game.model.net;
using game.model.service;

public class YongChuangSaoDangCommand : NetBaseCommand
{
    public YongChuangSaoDangCommand()
    {

    }
    public override void execute(PureMVC.Interfaces.INotification notification)
    {
        IByteBuffer buffer = getByteBuffer();
        buffer.writeByte(26);
        buffer.writeByte(8);
        getConnect().sendBlock(buffer, new YongChuangSaoDangResponse(), 2);
        (PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE) as PureMVC.Patterns.Facade).SendNotification("SHOW_HIDE_LOADING", true);
    }
}
