/*
 * Exposes a game server link as a PureMVC proxy named GAMESERVER_PROXY. Sending, connecting,
 * closing and service registration are forwarded to a GameDataConnect created in the constructor.
 * newConnect swaps in a GameServerConnect; services added before the swap were registered on the
 * earlier connection's ServiceManager.
 */
using System;
using com.game.net;
using game.model.net;
using game.model.net.clientconnect;
using game.model.service;

namespace game.model.proxy.app
{
    public class GameServer : PureMVC.Patterns.Proxy, IServiceManager
    {
        protected GameClientConnect connect;

        public GameServer() : base()
        {
            ProxyName = game.model.proxy.ProxyName.GAMESERVER_PROXY;
            connect = new GameDataConnect("GameServer构造函数");
            txtload();
        }

        private void  txtload(){
		}

        public void sendBlock(IByteBuffer data, IResponse response)
        {
            connect.sendBlock(data, response);
        }

        public void send(IByteBuffer data)
        {
            connect.send(data);
        }

        public void connectToServer(string host, int port)
        {
            connect.connectToServer(host, port);
        }

        public void close()
        {
            connect.close();
        }

        /// <summary>
        /// Registers on the current connection's ServiceManager, so the service is tied to
        /// whichever connection the field holds at the time of the call.
        /// </summary>
        public void addService(int id, IService service)
        {
            connect.getServiceManager().addService(id, service);

        }

        public IService getService(int id)
        {
            return connect.getServiceManager().getService(id);
        }

        protected void log(String msg)
        {
        }

        /// <summary>
        /// Only reassigns the field; this method does not close the previous connection.
        /// </summary>
        public void newConnect()
        {
            connect = new GameServerConnect("newConnect()");
        }
            }
}
