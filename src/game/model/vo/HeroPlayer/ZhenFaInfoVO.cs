/*
 * Reads int orderId, long zhenFaId and short zhenFaLv; bytesRead never sets shiYong.
 */
namespace game.model.vo.HeroPlayer
{
	public class ZhenFaInfoVO : IEntity
	{
		public int orderId;
		public long zhenFaId;
		public int zhenFaLv;
		public bool shiYong;
		public void bytesRead(com.game.net.IByteBuffer data)
		{
			orderId = data.readInt();
			zhenFaId = data.readLong();
			zhenFaLv = data.readShort();
		}

		public void bytesWrite(com.game.net.IByteBuffer data)
		{
		}
	}
}
