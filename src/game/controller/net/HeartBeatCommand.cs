/*
 * Sends a heartbeat: a fresh buffer from ByteBufferFactory holding only the int 1, with none of
 * the header bytes the other commands write.
 */
using com.game.net;
using PureMVC.Interfaces;
using com.game;
using game.net;
using game.model;
using game.util;

namespace game.controller.net {
    public class HeartBeatCommand : NetBaseCommand
    {
        public HeartBeatCommand()
        {
        }

        public override void execute(INotification notification)
        {
			IByteBuffer bytes = ByteBufferFactory.getNewByteBuffer();
			bytes.writeInt(1);
			this.getConnect().send(bytes);
        }

    }
}
