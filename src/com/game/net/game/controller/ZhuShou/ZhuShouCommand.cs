/*
 * Sends module 36, sub-request 1, with the int carried in the notification body, and parses the
 * reply with ZhuShouRespone.
 */
using com.game.util;
using com.game.net;
using game.controller;
using game.facade.net;
using game.model;
using game.model.proxy;
using game.model.proxy.app;
using game.util;
using game.log;


using com.game.net.game.controller.ZhuShou;

namespace com.game.net.game.controller.ZhuShou
{
    public class ZhuShouCommand : NetBaseCommand
    {
        public ZhuShouCommand()
            : base()
        {

        }
        public override void execute(PureMVC.Interfaces.INotification notification)
        {
            Log.log("=================================== 助手领取");
            // Only a boxed int body is sent. Any other body, including null, is logged on entry
            // and then ignored.
            if (notification.Body is int)
            {
                IByteBuffer mac = getByteBuffer();
                mac.writeByte(36);
                mac.writeByte(1);
                mac.writeInt((int)notification.Body);

                (getConnect() as GameConnectServer).sendBlock(mac, new ZhuShouRespone(), 2);
                Log.log("==========================================助手领取 连接 服务器");
            }
        }
    }
}
