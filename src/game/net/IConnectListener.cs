/*
 * Listener contract through which a connection reports open, close, error and arrived data; it
 * also takes connect, close, send, block-send with an IResponse, code-kit and update calls, and
 * has two setConnectKey overloads, one returning an int and one taking a key.
 */
using com.game.net;

namespace game.net
{
	public interface IConnectListener
	{
		void connectionOpened(IConnect netconnection);

		void connectionClosed(IConnect netconnection);

		void connectionError(IConnect netconnection, string msg);

		void messageArrived(IConnect netconnection, IByteBuffer data);

		void connectToServer(string host, int port);

		void close();

		void sendBlock(IByteBuffer data, IResponse response);

		void send(IByteBuffer data);

		void setCodeKit(ICodeKit c);

		void update();

		int setConnectKey();

		void setConnectKey(int key);
	}
}
