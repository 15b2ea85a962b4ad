/*
 * Reads a server id, an IP and a port from the notification's Dictionary, logs them, then asks the
 * GAMESERVER_PROXY connection to connect.
 */
using game.facade.net;
using game.model.proxy;
using game.util;
using game.model.proxy.app;
using game.log;

namespace game.controller.net.gameserver
{
    public class ConnectToServerCommand : GameBaseCommand
    {
        public ConnectToServerCommand()
            : base()
        {

        }

        public override void execute(PureMVC.Interfaces.INotification notification)
        {
            Dictionary d = (Dictionary)notification.Body;

            // Values are unboxed directly, so "id" must be stored as uint and "port" as int; a
            // boxed int id throws InvalidCastException.
            uint id = (uint)d["id"];

            string ip = (string)d["ip"];

            int port = (int)d["port"];

            Log.log("id:" + id);
            Log.log("ip:" + ip);
            Log.log("port:" + port);

            this.log("ConnectToServerCommand！！！ id:" + id + "IP:" + ip + "port:" + port);

            this.getConnect().connectToServer(id, ip, port);
        }

        public GameConnectServer getConnect()
        {
            return (GameConnectServer)NetFacade.GetInstance().RetrieveProxy(ProxyName.GAMESERVER_PROXY);
        }

    }

}
