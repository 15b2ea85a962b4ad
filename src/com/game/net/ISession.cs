/*
 * Session contract covering send, close and closed state, an attached object, and the peer address
 * and port.
 */
namespace com.game.net
{
	public interface ISession
	{
		void send(IByteBuffer data);

		void Close();

		bool isClosed();

		void attach(object ob);

		object attachment();

		string getAddress();

		int getPort();
	}
}
