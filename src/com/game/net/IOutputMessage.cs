/*
 * Contract for writing a message's content into a given byte buffer.
 */
namespace com.game.net
{
	public interface IOutputMessage
	{
		void write(IByteBuffer msg);
	}
}
