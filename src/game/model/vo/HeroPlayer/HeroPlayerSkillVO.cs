/*
 * Holds one skill, read in two layouts: bytesRead for SchoolInfoVO's library list and
 * bytesReadForDiZi for a disciple's own skills.
 */
using game.log;
using Debug = UnityEngine.Debug;

namespace game.model.vo.HeroPlayer
{
	public class HeroPlayerSkillVO:IEntity
	{
		public int orderId;
		public long skillId;
		public int loc;
		public int lv;
		public int shenjia;
		public bool isTianFu;
        public string diZiStr;
		/*设置技能的全局属性 */
		public void bytesRead(com.game.net.IByteBuffer data)
		{
            // int orderId, long skillId, short lv, int shenjia, UTF diZiStr; loc and isTianFu stay
            // unset.
            orderId = data.readInt();
			skillId = data.readLong();
			lv = data.readShort();
			shenjia = data.readInt();
            diZiStr = data.readUTF();
        }

        public void bytesWrite(com.game.net.IByteBuffer data)
        {
        }
        /**
		 * 设置弟子技能
		 */
        public void bytesReadForDiZi(com.game.net.IByteBuffer data)
        {
            // int orderId, long skillId, byte loc, short lv, bool isTianFu; shenjia and diZiStr
            // stay unset.
            orderId = data.readInt();
            skillId = data.readLong();
            loc =  data.readByte();
			lv = data.readShort();
			isTianFu = data.readBoolean ();
		}
    }
}
