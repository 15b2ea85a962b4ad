/*
 * Contract for objects that read themselves from a buffer and write themselves to one.
 */
using com.game.net;

namespace game.model.vo
{
	public interface IEntity
	{
		void bytesRead(IByteBuffer data);

		void bytesWrite(IByteBuffer data);
	}
}
