/*
 * Sends a two-byte request, module 9 and sub-request 23, with no payload. The notification body is
 * ignored, and XiuLianShuaXinRespone parses the reply.
 */
using com.game.net;
using game.model.proxy.app;
using game.controller;
using com.game.net.game.controller.XiuLian;

namespace com.game.net.game.controller.XiuLian
{
    public class XiuLianShuaXinCommand : NetBaseCommand
    {

        public XiuLianShuaXinCommand()
            : base()
        {
        }

        public override void execute(PureMVC.Interfaces.INotification notification)
        {

            IByteBuffer xiulianShuaxin = getByteBuffer();
            xiulianShuaxin.writeByte(9);
            xiulianShuaxin.writeByte(23);
            (getConnect() as GameConnectServer).sendBlock(xiulianShuaxin, new XiuLianShuaXinRespone(), 2);
        }
    }
}
