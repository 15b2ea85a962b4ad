
/*
 * Holds one ChengJiu progress entry, filled from a network buffer or built locally. Its fields and
 * read order match MeiRiRenWuInfoVO.
 */
namespace com.game.common.game.ZhuShou
{
    public class ChengJiuInfoVO : global::game.model.vo.IEntity
    {
        /** 成就id */
        public int id;
        /** 状态 未领取-1 已领取-2 */
        public int zhuangTai;

        public bool lingQuChengGong;
        /** 进度 */
        public int rate;
        public ChengJiuInfoVO()
        {
        }

        public ChengJiuInfoVO(int id, int rate)
        {
            this.id = id;
            this.rate = rate;
            this.lingQuChengGong = false;
            this.zhuangTai = 1;
        }


        /// <summary>
        /// Reads id, rate and zhuangTai as three ints, then lingQuChengGong as a boolean. The
        /// sender must write them in this same order.
        /// </summary>
        public void bytesRead(com.game.net.IByteBuffer data)
        {
            id = data.readInt();
            rate = data.readInt();
            zhuangTai = data.readInt();
            lingQuChengGong = data.readBoolean();
        }

        public void bytesWrite(com.game.net.IByteBuffer data)
        {
        }
    }
}
