/*
 * A command that, when executed, writes two header bytes into a buffer from getByteBuffer and
 * passes that buffer, with a new XiuLianBiaoRespone to handle the reply, to the game connection's
 * sendBlock.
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
using com.game.net.game.controller.XiuLian;





namespace com.game.net.game.controller.XiuLian
{
    /// <summary>
    /// Requests the technique list with module 9, sub-command 21, and no payload.
    /// </summary>
    public class XiuLianBiaoCommad : NetBaseCommand
    {
        public XiuLianBiaoCommad()
            : base()
        {

        }
        /// <summary>
        /// The notification is not read, so every execution sends the same two bytes.
        /// </summary>
        public override void execute(PureMVC.Interfaces.INotification notification)
        {
            IByteBuffer mac = getByteBuffer();
            mac.writeByte(9);
            mac.writeByte(21);
            (getConnect() as GameConnectServer).sendBlock(mac, new XiuLianBiaoRespone(), 2);
        }

    }
}
