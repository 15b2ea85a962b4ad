/*
 * Sends a claim for a ranking reward. The body supplies type and id, which follow bytes 12 and 5
 * as a byte and an int, and send is used with no response object attached.
 */
using com.game.net;
using PureMVC.Interfaces;
using game.log;

namespace com.game.net.game.controller.lunjian
{
    public class GetBelvilixBaPaiMingAwardCommand : global::game.controller.NetBaseCommand
    {
        public GetBelvilixBaPaiMingAwardCommand()
            : base()
        {

        }

        public override void execute(INotification notification)
        {
			// The body must be an int array holding type at index 0 and id at index 1; a shorter
			// array throws IndexOutOfRangeException.
			int[] vis = (int[])notification.Body;
			int type = vis[0];
			int id = vis[1];
			global::game.log.Log.log ("领取争霸排名奖励:"+type+"    "+id);
            {
				IByteBuffer bytes = this.getByteBuffer();
				bytes.writeByte(12);
				bytes.writeByte(5);
				bytes.writeByte(type);
				bytes.writeInt(id);
				this.getConnect().send(bytes);
            }
        }
    }
}
