/*
 * Holds an id and num read as two ints; bytesReadNum updates only num and leaves id unchanged.
 */
namespace game.model.vo.HeroPlayer
{
	public class HunPoInfoVO:IEntity
	{
		public int id;
		public int num;
		public HunPoInfoVO()
		{
		}
		
		public void bytesRead(com.game.net.IByteBuffer data)
        {
			id = data.readInt();
			num = data.readInt();
        }
		public void bytesReadNum(com.game.net.IByteBuffer data)
		{
			num = data.readInt();
		}
        public void bytesWrite(com.game.net.IByteBuffer data)
        {
        }
	}
}
