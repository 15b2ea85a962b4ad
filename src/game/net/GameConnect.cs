/*
 * Socket subclass fixed to IPv4 TCP whose IConnect methods have empty bodies, so send, addListener
 * and removeListener have no effect here.
 */
using System.Net.Sockets;
using com.game.net;

namespace game.net
{
	public class GameConnect : Socket, IConnect
	{
		public GameConnect()
			: base(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
		{
		}

		public void send(IByteBuffer data)
		{
		}

		public void addListener(IConnectListener connectListener)
		{
		}

		public void removeListener(IConnectListener connectListener)
		{
		}
	}
}
