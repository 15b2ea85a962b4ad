/*
 * Read-only holder of a message's source connection, content buffer, type and id; the fields are
 * protected and have no setters, so only subclasses can assign them.
 */
using com.game.net;

namespace game.net
{
	public class Message
	{
		protected IConnect source;

		protected IByteBuffer contend;

		protected int type;

		protected int id;

		public int getId()
		{
			return id;
		}

		public int getType()
		{
			return type;
		}

		public IByteBuffer getContent()
		{
			return contend;
		}

		public IConnect getSource()
		{
			return source;
		}
	}
}
