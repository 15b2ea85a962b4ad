/*
 * Wraps a NetConnect socket for one named server link. It registers itself as the connection's
 * listener, routes each incoming message to a service chosen by the message's first byte, and
 * keeps the link alive with a three-second ping timer. The timer is created in the constructor but
 * only started in connectionOpened, which also clears Login's camp and line switch flags.
 * connectionClosed, connectionError, close and StopPing each stop and dispose the timer. Outgoing
 * data goes through send, which skips sending while disconnected, or through sendBlock, which
 * passes a response handler to NetConnect.
 */
using System.Collections.Generic;

using com.game.net;

using game.net;
using game.model.proxy.app;
using game.facade.net;
using PureMVC.Patterns;

using UnityEngine;
using game.model.proxy.roles;
using game.facade;
using game.model.service;
using game.model;
using game.log;
using game.util;
using System.Timers;

namespace game.model.net
{
    public class GameClientConnect : IConnectListener
    {
        protected NetConnect connect;
        protected string host;
        protected int port;

        /// <summary>
        /// Maps service ids from incoming messages to handlers. getServiceManager exposes it so
        /// owners can register services.
        /// </summary>
        protected ServiceManager serviceManager;

        private System.Timers.Timer timer;
        private int connectKey;
        protected Dictionary dic = new Dictionary();
        /// <summary>
        /// Ping interval in milliseconds, used for every timer this class creates.
        /// </summary>
        private const int pingTime = 3000;
        /// <summary>
        /// One-byte ping payload. It is written once in the constructor and then sent unchanged on
        /// every tick.
        /// </summary>
        protected IByteBuffer pingData = ByteBufferFactory.getNewByteBuffer();

        private string name;

        public GameClientConnect(string name)
        {
            this.name = name;
            connect = new NetConnect();
            connect.addListener(this);
            serviceManager = new ServiceManager();
            initService();
            if (null != timer)
            {
                timer.Stop();
                timer = null;
            }
            timer = new System.Timers.Timer(pingTime);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(sendPing);
            // AutoReset makes the timer fire repeatedly. The timer is not started here, so no ping
            // is sent until connectionOpened starts a timer.
            timer.AutoReset = true;
            pingData.writeByte(1);
        }

        /// <summary>
        /// System.Timers raises this on a thread-pool thread, not on Unity's main thread. It hands
        /// this connection to the shared PingDCResponse, then sends the ping payload through
        /// sendBlock.
        /// </summary>
        protected void sendPing(object source, ElapsedEventArgs e)
        {
            PingDCResponse.getSelf().run(this);
            sendBlock(pingData, (BaseResponse)PingDCResponse.getSelf());
        }

        public void StopPing()
        {
            log(name + "服务器收到 停止ping通知 ");
            if (null != timer)
            {
                timer.Stop();
                timer.Close();
                timer = null;
            }
        }


        public void setCodeKit(ICodeKit c)
        {
            connect.setCodeKitValue(c);
        }

        public ServiceManager getServiceManager()
        {
            return serviceManager;
        }

        /// <summary>
        /// The stored host and port are used only in the log messages of later callbacks.
        /// </summary>
        public void connectToServer(string host, int port)
        {
             log("connect to " + host + ":" + port);
            this.host = host;
            this.port = port;
            connect.connect(host, port);
        }

        public static void log(string msg)
        {
            Log.log(msg);
        }

        /// <summary>
        /// Stops the ping timer before closing the socket, so no further ticks are scheduled on the
        /// link being closed.
        /// </summary>
        public void close()
        {
            string msg = "前台close :" + host + " : " + port + "";
            log(msg);
            if (null != timer)
            {
                timer.Stop();
                timer.Close();
                timer = null;
            }
            connect.close();
        }

        /// <summary>
        /// Returns without sending while the connection reports itself as not connected, so the
        /// data is dropped and the caller is not told.
        /// </summary>
        public void send(IByteBuffer data)
        {
            if (!connect.connected)
            {
                return;
            }

            connect.send(data);
        }

        public void initService()
        {
        }

        /// <summary>
        /// Services are looked up per message. An id with no registered service is ignored and its
        /// data discarded.
        /// </summary>
        private void onReceive(int serviceId, IByteBuffer data)
        {
            IService service = serviceManager.getService(serviceId);
            if (null != service)
            {
                service.processMessage(data);
            }
        }

        /// <summary>
        /// Passes straight to NetConnect without the connected check that send performs.
        /// </summary>
        public void sendBlock(IByteBuffer data, IResponse response)
        {
            connect.sendBlock(data, response);
        }

        public virtual void update()
        {
            connect.update();
        }

        /// <summary>
        /// Returns the key stored by setConnectKey(int), which is 0 until a key is set.
        /// </summary>
        public int setConnectKey()
        {
            return connectKey;
        }
        
        public void setConnectKey(int key)
        {
            connectKey = key;
        }

        /// <summary>
        /// On every open, any existing timer is stopped and a new one is started, so pinging
        /// restarts from a fresh three-second interval.
        /// </summary>
        public virtual void connectionOpened(IConnect netconnection)
        {
            log("连接成功了+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++" + name + "重新设置ping");
            string msg = "connect success " + host + ":" + port;
            log(msg);

            if (null == timer)
            {
                timer = new System.Timers.Timer(pingTime);
                timer.Elapsed += new System.Timers.ElapsedEventHandler(sendPing);
                timer.AutoReset = true;
                timer.Start();
            }
            else
            {
                timer.Stop();
                timer = new System.Timers.Timer(pingTime);
                timer.Elapsed += new System.Timers.ElapsedEventHandler(sendPing);
                timer.AutoReset = true;
                timer.Start();
            }
            // Both switch flags on Login are cleared once the link is up.
            Login.getInstance().ishuanCamp = false;
            Login.getInstance().ishuanLine = false;
        }

        public virtual void connectionClosed(IConnect netconnection)
        {
            log(name + "出现连接关闭，关闭ping");
            if (null != timer)
            {
                timer.Stop();
                timer.Close();
                timer = null;
            }
        }

        /// <summary>
        /// Stops pinging, then logs the host, the port and the error detail. This method does not
        /// close the connection itself.
        /// </summary>
        public virtual void connectionError(IConnect netconnection, string msg)
        {
            log(name + "出现连接错误 关闭ping+++++++++++++++++++++++++++++++++++++++++++++");
            log(name + "出现连接错误 关闭ping+++++++++++++++++++++++++++++++++++++++++++++");

            if (null != timer)
            {
                timer.Stop();
                timer.Close();
                timer = null;
            }

            string errMsg = "connect to " + host + ":" + port + " error" + "\ndetail :" + msg+"";
    
            log(errMsg);
        }

        /// <summary>
        /// The first byte is consumed as the service id, so the service receives the buffer
        /// positioned just after it.
        /// </summary>
        public virtual void messageArrived(IConnect netconnection, IByteBuffer data)
        {
            int serviceId = data.readByte();
            onReceive(serviceId, data);
        }
    }
}
