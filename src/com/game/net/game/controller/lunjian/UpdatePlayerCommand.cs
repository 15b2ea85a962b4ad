/*
 * Sends the two-byte request 12, 4 with no payload and ignores the notification body; send
 * attaches no response object.
 */
using com.game.net;
using PureMVC.Interfaces;
using game.log;

namespace com.game.net.game.controller.lunjian
{
    public class UpdatePlayerCommand : global::game.controller.NetBaseCommand
    {
        public UpdatePlayerCommand():base()
        {

        }

        public override void execute(INotification notification)
        {
            {
                IByteBuffer bytes = this.getByteBuffer();
                bytes.writeByte(12);
                bytes.writeByte(4);
				this.getConnect().send(bytes);
            }
        }
    }
}
