/*
 * Base for the network commands: it gives them the game server connection and a new byte buffer.
 * Its execute does nothing until a subclass overrides it.
 */
using UnityEngine;
using com.game.net;

namespace game.controller
{
    public class NetBaseCommand : GameBaseCommand
    {
        public NetBaseCommand()
        {  
        }

        public override void execute(PureMVC.Interfaces.INotification notification)
        {

        }

        public game.model.proxy.app.GameConnectServer getConnect()
        {
            // The proxy is fetched from NetFacade on every call, not cached.
            return (game.model.proxy.app.GameConnectServer)game.facade.net.NetFacade.GetInstance().RetrieveProxy(game.model.proxy.ProxyName.GAMESERVER_PROXY);
        }

        public IByteBuffer getByteBuffer()
        {
            // Each call returns a new buffer, so every command starts writing from an empty
            // packet.
            return game.util.ByteBufferFactory.getNewByteBuffer();
        }
    }
}
