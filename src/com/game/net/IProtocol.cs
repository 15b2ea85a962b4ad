/*
 * Protocol contract: decode takes a session, buffer and output and returns a bool, and encode
 * returns a buffer.
 */
namespace com.game.net
{
	public interface IProtocol
	{
		bool decode(ISession session, IByteBuffer buffer, IOutputMessage output);

		IByteBuffer encode(ISession session, IByteBuffer data);
	}
}
