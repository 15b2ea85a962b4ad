/*
 * Sends a battle-report request: the body, converted to an int, follows bytes 12 and 8, sent
 * through send with no response object.
 */
using System;
using com.game.net;
using PureMVC.Interfaces;
using game.log;

namespace com.game.net.game.controller.lunjian
{
    public class ZhanBaoCommand : global::game.controller.NetBaseCommand
    {
        public ZhanBaoCommand():base()
        {

        }

        public override void execute(INotification notification)
        {
            // A null body converts to 0 rather than throwing, and the value is written as a
            // four-byte int.
            int refreshid = System.Convert.ToInt32(notification.Body);
            {
                IByteBuffer bytes = this.getByteBuffer();
                bytes.writeByte(12);
                bytes.writeByte(8);
				bytes.writeInt(refreshid);
				this.getConnect().send(bytes);
            }
        }
    }
}
