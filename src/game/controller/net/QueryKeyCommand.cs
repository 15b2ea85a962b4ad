/*
 * Answers the SERVER_HAND notification registered in NetInitCommand by sending a one-byte
 * handshake, byte 5, on the game connection together with the secret key taken from the body.
 */
using game.util;
using game.model.netip;
using PureMVC.Interfaces;
using game.facade.net;
using com.game.net;
using game.model.proxy;
using com.game.net.game.controller.net.school;
using com.game.net.game.controller.Bag;
using game.model.proxy.app;

namespace game.controller.net
{
    /// <summary>
    /// 建立游戏服务器连接
    /// </summary>
    public class QueryKeyCommand : NetBaseCommand
    {
        public QueryKeyCommand()
        {
        }

        /// <summary>
        /// 获取secretkey
        /// </summary>
        public override void execute(INotification notification)
        {
            // Unboxing needs a boxed uint exactly; a boxed int body throws InvalidCastException.
            uint secretKey = (uint)notification.Body;
            com.game.net.IByteBuffer newByteBuffer = game.util.ByteBufferFactory.getNewByteBuffer();
            newByteBuffer.writeByte(5);
            getConnect().send(newByteBuffer, secretKey);

            game.log.Log.LogError(" QueryKeyCommandQueryKeyCommand我要和和服务器握手>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
        }
    }
}
