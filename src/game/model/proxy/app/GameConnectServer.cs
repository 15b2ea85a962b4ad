using System.Collections.Generic;
using com.game.net;
using game.net;
using UnityEngine;

namespace game.model.proxy.app
{
    /// <summary>
    /// The connection proxy: holds the connections by id (1 the data server, 2 the game server) and
    /// forwards sends, connects and closes to the one named; calls without an id go to 2. Received
    /// data is dispatched only from a connection's update, which a pump object created on register
    /// calls once a frame on the main thread.
    /// </summary>
    public class GameConnectServer : PureMVC.Patterns.Proxy
    {
        private readonly Dictionary<uint, IConnectListener> connects = new Dictionary<uint, IConnectListener>();

        public GameConnectServer(string proxyName, object data)
            : base(proxyName ?? game.model.proxy.ProxyName.GAMESERVER_PROXY, data)
        {
        }

        public override void OnRegister()
        {
            GameObject pump = new GameObject("GameConnectServer");
            Object.DontDestroyOnLoad(pump);
            pump.AddComponent<Pump>().server = this;
        }

        /// <summary>
        /// Puts the connection in the slot of id; the one there before is left as it was.
        /// </summary>
        public void regiestConnect(uint id, IConnectListener connect)
        {
            lock (connects)
            {
                connects[id] = connect;
            }
        }

        /// <summary>
        /// The connection in the slot of id, or null for an empty slot.
        /// </summary>
        public IConnectListener getTheSpecialConnectListener(uint id)
        {
            IConnectListener connect;
            lock (connects)
            {
                return connects.TryGetValue(id, out connect) ? connect : null;
            }
        }

        public void connectToServer(uint id, string ip, int port)
        {
            getTheSpecialConnectListener(id).connectToServer(ip, port);
        }

        public void initCodeKit(uint id, ICodeKit kit)
        {
            getTheSpecialConnectListener(id).setCodeKit(kit);
        }

        public void send(IByteBuffer data)
        {
            send(data, 2);
        }

        /// <summary>
        /// Like a closed connection, an empty slot drops the data.
        /// </summary>
        public void send(IByteBuffer data, uint id)
        {
            IConnectListener connect = getTheSpecialConnectListener(id);
            if (connect != null)
            {
                connect.send(data);
            }
        }

        public void sendBlock(IByteBuffer data, IResponse response)
        {
            sendBlock(data, response, 2);
        }

        public void sendBlock(IByteBuffer data, IResponse response, uint id)
        {
            IConnectListener connect = getTheSpecialConnectListener(id);
            if (connect != null)
            {
                connect.sendBlock(data, response);
            }
        }

        public void close(uint id)
        {
            IConnectListener connect = getTheSpecialConnectListener(id);
            if (connect != null)
            {
                connect.close();
            }
        }

        /// <summary>
        /// Hands each connection's queued events and messages to its listeners and services.
        /// </summary>
        public void update()
        {
            List<IConnectListener> all;
            lock (connects)
            {
                all = new List<IConnectListener>(connects.Values);
            }
            foreach (IConnectListener connect in all)
            {
                connect.update();
            }
        }

        private class Pump : MonoBehaviour
        {
            public GameConnectServer server;

            void Update()
            {
                server.update();
            }
        }
    }
}
