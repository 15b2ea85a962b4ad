/*
 * Builds and sends the friend-adding adventure requests. The notification body is a dictionary
 * whose "type" entry picks the sub-request, and the buffer always starts with byte 55. The Open
 * and LingquJiangli types then add their own sub-code and go out through sendBlock with a response
 * handler made for that type.
 */
using PureMVC.Interfaces;
using game.util;
using game.facade.net;
using com.game.net;
using game.model.proxy;
using game.model.proxy.app;

public class QiYuTianJiaHaoYou : game.controller.NetBaseCommand
{
    public QiYuTianJiaHaoYou()
    {
    }
    public override void execute(INotification notification)
    {
        Dictionary param = (Dictionary)notification.Body;
        // The double cast unboxes, so "type" must be stored as a boxed int; any other boxed type
        // throws InvalidCastException before anything is written.
        QyTianJiaHaoYouType type = (QyTianJiaHaoYouType)(int)param["type"];
        com.game.net.IByteBuffer bf = getByteBuffer();
        bf.writeByte(55);
        game.log.Log.log("添加好友");
        switch (type)
        {
            case QyTianJiaHaoYouType.Open:
                bf.writeByte(5);
                game.log.Log.log("打开添加好友");
                getConnect().sendBlock(bf, new QyTianJiaHaoYouResponse(type), 2u);
                break;
            case QyTianJiaHaoYouType.LingquJiangli:
                bf.writeByte(6);
                // The claim's argument is the body's "data" entry, as QyBuBaiCommand takes its own.
                int param1 = (int)param["data"];
                bf.writeInt(param1);
                getConnect().sendBlock(bf, new Lingquhaoyoujiangli(type), 2u);
                break;
            case QyTianJiaHaoYouType.Yaoqinghaoyou:
                break;
            case QyTianJiaHaoYouType.OpeenSheQu:
                break;
            case QyTianJiaHaoYouType.LingQuShequ:
                break;
        }
    }
}
