/*
 * Wraps an asynchronous TCP socket that connects, streams bytes through an IProtocol and hands
 * decoded messages to an IService. Socket callbacks run on pool threads, so they only fill locked
 * queues: connection, error and disconnect events go to events, and decoded messages go to
 * receives. update, called from the owner's frame loop, drains both queues on that thread.
 * Outgoing messages are encoded into transfer and sent one at a time, with sendAsyncResult marking
 * a send in flight. Connect must be followed by regular update calls, or no handler runs; only the
 * received event fires directly on the I/O thread.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using com.game.util;
using game.log;
using game.util;
using StringUtils = com.game.util.StringUtils;

namespace com.game.net
{
    public class BaseClient : IOutputMessage, ISession
    {
        private String address;
        private int port;
        private Socket socket;
        private bool conned;

        /// <summary>
        /// Receive buffer of 1024 bytes, reused by every BeginReceive, so one read returns at most
        /// 1024 bytes. onRead copies them out before the next receive reuses the buffer.
        /// </summary>
        private byte[] buff;
        private int receiveSize;

        /// <summary>
        /// Collects raw bytes across reads, so a message split over several reads is decoded once
        /// it is complete.
        /// </summary>
        private IByteBuffer bytesReceived;

        private AsyncCallback connectCallback;
        private AsyncCallback readCallback;
        private AsyncCallback sendAsyncCallback;

        protected IProtocol protocol;
        protected IService service;

        /// <summary>
        /// Holds encoded outgoing messages. The head is the message being sent, and it is removed
        /// only when fully written.
        /// </summary>
        private LinkedList<IByteBuffer> transfer;
        private LinkedList<IByteBuffer> receives;

        private LinkedList<ClientEvent> events;

        private Object obj;

        private ClientEvent connectedEvent;
        private ClientEvent errorEvent;
        private ClientEvent disconnectEvent;
        private ClientEvent receivedEvent;


        /// <summary>
        /// True while a BeginSend is outstanding, which keeps sends strictly one at a time so
        /// partial writes stay in order.
        /// </summary>
        private bool sendAsyncResult;

        /// <summary>
        /// Non-null between BeginConnect and its callback; Connect uses it to detect a connect
        /// still in progress.
        /// </summary>
        private IAsyncResult connectAsyncResult;

        protected Exception exception;

        public BaseClient(IProtocol protocol, IService service)
        {
            this.protocol = protocol;
            this.service = service;

            buff = new byte[1024];

            bytesReceived = ByteBufferFactory.getNewByteBuffer();

            transfer = new LinkedList<IByteBuffer>();
            receives = new LinkedList<IByteBuffer>();
            events = new LinkedList<ClientEvent>();

            connectCallback = new AsyncCallback(ConnectCallBack);
            readCallback = new AsyncCallback(ReadCallback);
            sendAsyncCallback = new AsyncCallback(SendCallback);
        }

        /// <summary>
        /// Closes only a connected socket and leaves conned alone. The pending receive then fails
        /// in ReadCallback, which clears conned.
        /// </summary>
        public virtual void Close()
        {
            if (socket != null && socket.Connected)
            {
                Log.log("关闭socket ");
                socket.Close();
            }
        }

        public bool Connected
        {
            get { return conned; }
        }

        public void Connect(string address, int port)
        {
            Log.RuntimeLog("ready " + address + " " + port + "------------------------------------------------------------------ 1");
            isStartConnect = true;
            // 已经连接上
            if (socket != null && socket.Connected)
            {
                Log.RuntimeLog("Already connect ---------------------------------------------------------------------------- -1");
                return;
            }
            Log.RuntimeLog("Fuck----1");
            // A second Connect during a pending connect throws. It clears connectAsyncResult
            // first, so the next call goes on to close and replace the socket.
            if (socket != null && connectAsyncResult != null)
            {
                Log.RuntimeLog("Fuck----2");
                connectAsyncResult = null;
                throw new Exception("In process of connect... ");
            }
            // 关闭socket
            if (socket != null)
            {
                Log.RuntimeLog("Try close");
                try
                {
                    if (socket.Connected)
                    {
                        Log.RuntimeLog("Closing");
                        socket.Close();
                    }
                }
                catch (Exception e)
                {
                    Log.RuntimeLog("close socket error:" + e.ToString());
                }
                socket = null;
                Log.RuntimeLog("close!");
            }

            this.address = address;
            this.port = port;

            // IPAddress.Parse accepts only a numeric address, so a host name here throws a
            // FormatException.
            IPEndPoint ipe = new IPEndPoint(IPAddress.Parse(address), port);
            Log.RuntimeLog("ipe=" + ipe);
            socket = new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

            Log.RuntimeLog("Begin Connect and wait callback!");

            //开始异步连接
            connectAsyncResult = socket.BeginConnect(ipe, connectCallback, this);

        }
        /// <summary>
        /// Connect sets this flag and the first connect callback clears it, so any later callback
        /// for the same attempt is ignored.
        /// </summary>
        private bool isStartConnect = false;
        private void ConnectCallBack(IAsyncResult result)
        {
            if (!isStartConnect)
            {
                return;
            }
            isStartConnect = false;
            Log.RuntimeLog("Connect callback!---------------------------------------------------------- 2");
            // 从此获取State是为了保证异步执行完成后依然使用当前对象
            BaseClient client = (BaseClient)result.AsyncState;

            if (client == this)
            {
                Log.RuntimeLog("ready on connect");
                try
                {
                    // 保证在线程池执行的情况下获取异步回调结果不会出错
                    if (result != null)
                    {
                        // 结束异步连接 之后该变量的Connected将会为true
                        socket.EndConnect(result);
                    }

                    // EndConnect throws when the connection failed, so this line runs only on
                    // success. On failure the catch queues errorEvent instead.
                    conned = socket.Connected;
                        Log.RuntimeLog("is conned = " + conned);
                    if (conned)
                    {
                        // Clears any in-flight flag left from a previous connection, so the first
                        // send can start.
                        sendAsyncResult = false;
                        onConnected();
                    }
                }
                catch (Exception e)
                {
                    onError(e);
                }
                // Cleared on both success and failure, so a later Connect is not refused as still
                // in progress.
                connectAsyncResult = null;
            }


        }

        private void onError(Exception e)
        {
            // Kept in the protected field so the error handler can read the exception when update
            // runs it.
            exception = e;
            if (errorEvent != null)
            {
                AddEventToQueue(errorEvent);
            }
        }

        protected virtual void onConnected()
        {
            // Reading starts before the connected event is queued, so no incoming bytes are missed
            // while waiting for update.
            BeginRead();
            if (connectedEvent != null)
            {
                AddEventToQueue(connectedEvent);
            }
        }

        protected virtual void onDisconnect()
        {
            if (disconnectEvent != null)
            {
                AddEventToQueue(disconnectEvent);
            }
        }

        /// <summary>
        /// Locks events because socket callbacks add from pool threads while update drains the
        /// queue on the frame thread.
        /// </summary>
        public virtual void AddEventToQueue(ClientEvent e)
        {
            lock (events)
            {
                events.AddLast(e);
            }
        }

        private void BeginRead()
        {
            if (DefaultCodeKit.DEBUG)
            {
                Log.log("BeginRead////////////////////////////////////////////");
            }
                Log.RuntimeLog("BeginRead////////////////////////////////////////////");
            socket.BeginReceive(buff, 0, buff.Length, 0, readCallback, this);
        }

        protected void ReadCallback(IAsyncResult result)
        {

            BaseClient client = (BaseClient)result.AsyncState;

            if (client == this)
            {
                try
                {
                    receiveSize = socket.EndReceive(result);
                }
                catch (Exception)
                {
                    // Our own Close, or a broken link: reading stops, and the ping finds the lost
                    // link and reconnects, as no close or error event stops it.
                    conned = false;
                    socket.Close();
                    return;
                }
                if (DefaultCodeKit.DEBUG)
                {
                    Log.log("socket.Available: " + socket.Available);
                }

                // Zero bytes means the peer closed the connection; the conned check keeps the
                // disconnect event from being raised twice.
                if (receiveSize == 0)
                {
                    if (conned)
                    {
                        conned = false;
                        // 成功读完关闭socket( 如果出现过收到长度为0的包没有具体判断 )
                        socket.Shutdown(SocketShutdown.Both);
                        socket.Close();
                        onDisconnect();
                    }
                }
                else if (receiveSize > 0)
                {
                    onRead(receiveSize);
                    receiveSize = 0;
                    // The next receive is started before receivedEvent runs. That handler is
                    // called directly on this pool thread, not queued for update.
                    socket.BeginReceive(buff, 0, buff.Length, 0, readCallback, this);



                    if (receivedEvent != null)
                    {
                        receivedEvent(this);
                    }
                }

            }

        }

        protected virtual void onRead(int size)
        {
            if (DefaultCodeKit.DEBUG)
            {
                Log.log("received size: " + size);
            }

            // Appends the new bytes after any incomplete data left from earlier reads.
            bytesReceived.writeBytes(buff, 0, size);

            if (protocol != null && bytesReceived.available() > 0)
            {
                // decode is called until it returns false, so several complete messages in one
                // read are all handled. The client passes itself as both session and output, and
                // write below queues each decoded message.
                while (protocol.decode(this, bytesReceived, this))
                {
                }
            }
        }

        /// <summary>
        /// 每帧都将执行的方法（由外部的更新线程负责调用）
        /// </summary>
        public virtual void update()
        {
            if (socket == null)
            {
                return;
            }

            lock (events)
            {
                // Each event is removed in finally, so a handler that throws is dropped rather
                // than retried. Its exception leaves the remaining events for the next update.
                while (events.Count > 0)
                {
                    try
                    {
                        events.First.Value(this);
                    }
                    finally
                    {
                        events.RemoveFirst();
                    }
                }
            }

            lock (receives)
            {
                // Messages are dispatched only while connected; after a disconnect they stay
                // queued until a new connection.
                while (Connected && receives.Count > 0)
                {
                    try
                    {
                        onReceive(receives.First.Value);
                    }
                    finally
                    {
                        receives.RemoveFirst();
                    }
                }
            }


        }

        public virtual void send(IByteBuffer data)
        {

            // Messages sent while disconnected are logged and dropped, not queued.
            if (!Connected)
            {
                Log.RuntimeLog("发送消息失败，未连接 " + address + ":" + port);
                return;
            }

            IByteBuffer newMsg = protocol.encode(this, data);

            lock (transfer)
            {

                transfer.AddLast(newMsg);
                if (DefaultCodeKit.DEBUG)
                {
                    Log.log("add send msg: size=" + newMsg.available() + "  queue=" + transfer.Count);
                }
                // Called inside the transfer lock. BeginSend reads transfer without locking, so
                // every caller must hold that lock.
                BeginSend();
            }
        }

        private void BeginSend()
        {
                Log.RuntimeLog("BeginSend   " + (Connected && !sendAsyncResult) + "   Connected " + Connected
                    + "   sendAsyncResult == null  " + (!sendAsyncResult));
            if (DefaultCodeKit.DEBUG)
            {
                Log.log("BeginSend   " + (Connected && !sendAsyncResult) + "   Connected " + Connected
                        + "   sendAsyncResult == null  " + (!sendAsyncResult));
            }
            // When a send is already in flight, the new message waits in transfer and SendCallback
            // picks it up later.
            if (Connected && !sendAsyncResult)
            {
                IByteBuffer msg = transfer.First.Value;
                Log.RuntimeLog("BeginSend size:" + msg.available());
                sendAsyncResult = true;
                if(socket.Connected)
                {
                    Log.RuntimeLog("Start Send");
                    // Sends from the current read position, so a partly sent message resumes where
                    // the last write stopped.
                    socket.BeginSend(msg.getRawBytes(), msg.getReadPos(), msg.available(), 0,
                                     this.sendAsyncCallback, this);
                }else
                {
                    // The flag stays true here; only a successful reconnect in ConnectCallBack
                    // clears it.
                    conned = false;
                    socket.Close();
                }

                
            }
        }

        private void SendCallback(IAsyncResult result)
        {
            BaseClient client = (BaseClient)result.AsyncState;
            if(client == this && client.socket.Connected)
            {
                Log.RuntimeLog("SendCallBack");
                try
                {
                    lock (transfer)
                    {
                        // The head of transfer is the message this callback belongs to, since only
                        // one send is ever outstanding.
                        IByteBuffer msg = transfer.First.Value;
                        int t = client.socket.EndSend(result);
                        if (DefaultCodeKit.DEBUG)
                        {
                            Log.log("EndSend  size " + t + "/" + msg.available());
                        }
                        if(t > 0)
                        {
                            int size = msg.available();
                            sendAsyncResult = false;
                            // Example: for a 100-byte message with t = 60, the read position moves
                            // by 60 and 40 bytes remain, which BeginSend then sends. With t = 100
                            // the message is removed and the next one, if any, starts.
                            if(t>=size)
                            {
                                msg.setReadPos(msg.getReadPos() + t);
                                transfer.RemoveFirst();
                                if (transfer.Count > 0)
                                {
                                    BeginSend();
                                }
                            }
                            else
                            {
                                msg.setReadPos(msg.getReadPos() + t);
                                BeginSend();
                            }
                        }
                        else
                        {
                            // When zero bytes are sent, the message stays at the head and is
                            // retried by the next BeginSend, which the next send call triggers.
                            sendAsyncResult = false;
                            Log.log("发送失败！！！！" + address + ":" + port);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.log(e);
                    // After an exception the message also stays queued for the next send.
                    sendAsyncResult = false;
                }
            }
            else
            {
                Log.log("无效的发送回调");
            }

        }

        public bool isClosed()
        {
            return !Connected;
        }

        /// <summary>
        /// Stores any caller-owned object with the session; attachment returns it unchanged.
        /// </summary>
        public void attach(Object obj)
        {
            this.obj = obj;
        }

        public Object attachment()
        {
            return obj;
        }

        public IService Service
        {
            get { return service; }
            set { service = value; }
        }

        public IProtocol Protocol
        {
            get { return protocol; }
            set { protocol = value; }
        }

        public ClientEvent ConnectedEvent
        {
            get { return connectedEvent; }
            set { connectedEvent = value; }
        }

        public ClientEvent DisconnectEvent
        {
            get { return disconnectEvent; }
            set { disconnectEvent = value; }
        }

        public ClientEvent ReceivedEvent
        {
            get { return receivedEvent; }
            set { receivedEvent = value; }
        }

        public ClientEvent ErrorEvent
        {
            get { return errorEvent; }
            set { errorEvent = value; }
        }

        public string getAddress()
        {
            return address;
        }

        public int getPort()
        {
            return port;
        }

        /// <summary>
        /// Called from decode on the receiving pool thread. It only queues the message, and update
        /// later passes each one to onReceive.
        /// </summary>
        public void write(IByteBuffer msg)
        {
            lock (receives)
            {
                receives.AddLast(msg);
            }
        }

        /// <summary>
        /// Runs on the thread that calls update; subclasses can override it to route messages
        /// elsewhere.
        /// </summary>
        protected virtual void onReceive(IByteBuffer msg)
        {
            Log.RuntimeLog("BaseClient onReceive!");
            service.processMessage(msg);
        }

        /// <summary>
        /// Shared signature of all four events; each handler receives the client that raised it.
        /// </summary>
        public delegate void ClientEvent(BaseClient client);
    }
}
