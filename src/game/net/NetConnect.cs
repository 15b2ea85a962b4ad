/*
 * Wraps a NetClient socket and passes its connect, error, data and disconnect callbacks on to
 * every registered IConnectListener, giving itself as the IConnect. The constructor wires the four
 * NetClient callbacks to the handlers here and gives each instance a sequential connId taken from
 * a static counter. connect logs the attempt and how long it took; an exception it throws is
 * stored on the base client and reported through the same error handler the client's ErrorEvent
 * uses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;
using com.game.net;
using game.log;

namespace game.net
{
	public class NetConnect : NetClient, IConnect
	{
		/// <summary>
		/// Shared by all instances and bumped in each constructor, so the first instance gets
		/// connId 1.
		/// </summary>
		protected static int conId;

		protected int id;

		protected int connId;

		protected List<IConnectListener> listenerList = new List<IConnectListener>();

		public bool connected
		{
			get
			{
				return Connected;
			}
		}

		public NetConnect()
		{
			// Assignment replaces any handler set earlier on these four members instead of adding
			// to it.
			ConnectedEvent = connectHandler;
			ErrorEvent = ioErrorHandler;
			MessageReceivedEvent = socketDataHandler;
			DisconnectEvent = closeHandler;
			conId++;
			connId = conId;
		}

		public void setCodeKitValue(ICodeKit codeKey)
		{
			CodeKit = codeKey;
		}

		public void connect(string host, int port)
		{
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			try
			{
				Log.LogError("我要连接》》》》" + host + ":" + port);
				Connect(host, port);
			}
			catch (Exception exception)
			{
				Log.LogError("连接》》》》" + host + ":" + port + "出现异常");
				// ioErrorHandler reads the message from this base field, so it is set before the
				// handler is called.
				base.exception = exception;
				ioErrorHandler(this);
			}
			stopwatch.Stop();
			// Elapsed.Milliseconds is only the 0 to 999 part of the time, so a connect taking 1.25
			// s logs 250.
			Log.log("connect =========== " + connId + ":" + host + ":" + port + "   timed: " + stopwatch.Elapsed.Milliseconds);
		}

		public void close()
		{
			Close();
		}

		/// <summary>
		/// Returns 1, 2 and so on up to int.MaxValue, then wraps back to 1; it never returns 0.
		/// </summary>
		private int getNextId()
		{
			if (id == int.MaxValue)
			{
				id = 0;
			}
			id++;
			return id;
		}

		public void addListener(IConnectListener connectListener)
		{
			listenerList.Add(connectListener);
		}

		public void removeListener(IConnectListener connectListener)
		{
			for (int i = 0; i < listenerList.Count; i++)
			{
				if (connectListener == listenerList[i])
				{
					// The i-- keeps the index on the element that shifted into the freed slot, so
					// every copy of a listener registered more than once is removed.
					listenerList.RemoveAt(i--);
				}
			}
		}

		private void ioErrorHandler(BaseClient client)
		{
			Log.log("在netconnets里面 开始循环遍历 litener出现 连接错误 ！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！");
			// Listeners are notified in registration order.
			for (int i = 0; i < listenerList.Count; i++)
			{
				IConnectListener connectListener = listenerList[i];
				connectListener.connectionError(this, exception.Message);
			}
		}

		public void socketDataHandler(NetClient client, IByteBuffer data)
		{
			// Every listener receives the same buffer reference, in registration order.
			for (int i = 0; i < listenerList.Count; i++)
			{
				IConnectListener connectListener = listenerList[i];
				connectListener.messageArrived(this, data);
			}
		}

		protected void connectHandler(BaseClient client)
		{
			for (int i = 0; i < listenerList.Count; i++)
			{
				IConnectListener connectListener = listenerList[i];
				connectListener.connectionOpened(this);
			}
		}

		protected void closeHandler(BaseClient client)
		{
			for (int i = 0; i < listenerList.Count; i++)
			{
				IConnectListener connectListener = listenerList[i];
				connectListener.connectionClosed(this);
			}
		}
	}
}
