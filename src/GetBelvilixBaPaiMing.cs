/*
 * Logs a message, then sends a two-byte request (12, 7) with no payload, using send rather than
 * sendBlock, so no response object is attached.
 */
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.controller;

public class GetBelvilixBaPaiMing : NetBaseCommand
{
    public GetBelvilixBaPaiMing()
        : base()
    {

    }

    public override void execute(INotification notification)
    {
        Log.log("请求争霸排名咧表");
        {
            IByteBuffer bytes = this.getByteBuffer();
            bytes.writeByte(12);
            bytes.writeByte(7);
			this.getConnect().send(bytes);
        }
    }
}
