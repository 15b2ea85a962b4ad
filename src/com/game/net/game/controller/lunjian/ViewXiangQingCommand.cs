/*
 * Sends a watch-details request: the body, converted to an int id, follows bytes 12 and 6, sent
 * with no response object.
 */
using System;
using com.game.net;
using PureMVC.Interfaces;
using game.log;

namespace com.game.net.game.controller.lunjian
{
    /// <summary>
    /// 观战
    /// </summary>
    public class ViewXiangQingCommand : global::game.controller.NetBaseCommand
    {
        public ViewXiangQingCommand()
            : base()
        {

        }

        public override void execute(INotification notification)
        {
            // Convert.ToInt32 turns a null body into 0, so a missing id still sends a request with
            // id 0, while a non-numeric string throws FormatException.
            int id = System.Convert.ToInt32(notification.Body);
            {
                IByteBuffer bytes = this.getByteBuffer();
                bytes.writeByte(12);
                bytes.writeByte(6);
				bytes.writeInt(id);
				this.getConnect().send(bytes);
            }
        }
    }
}
