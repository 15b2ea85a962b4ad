/*
 * Connection contract: send a buffer, and add or remove connection listeners.
 */
using com.game.net;

namespace game.net
{
	public interface IConnect
	{
		void send(IByteBuffer data);

		void addListener(IConnectListener connectListener);

		void removeListener(IConnectListener connectListener);
	}
}
