/*
 * Contract holding a CodeKey string and applying coding to len bytes of a buffer starting at pos.
 */
using com.game.net;

namespace game.net
{
	public interface ICodeKit
	{
		string CodeKey { get; set; }

		void coding(IByteBuffer bytes, int pos, int len);
	}
}
