/*
 * Holds one MeiRiRenWu entry. bytesRead fills id, rate, zhuangTai and lingQuChengGong from a
 * buffer in that order: three ints, then a boolean. The two-argument constructor builds an entry
 * locally with zhuangTai 1 and lingQuChengGong false.
 */
using com.game.net;
using game.model.vo;

public class MeiRiRenWuInfoVO : IEntity
{
    /** 成就id */
    public int id;
    /** 状态 未领取-1 已领取-2 */
    public int zhuangTai;

    public bool lingQuChengGong;
    /** 进度 */
    public int rate;

    public MeiRiRenWuInfoVO()
    {
    }

    public MeiRiRenWuInfoVO(int id, int rate)
    {
        this.id = id;
        this.rate = rate;
        this.lingQuChengGong = false;
        this.zhuangTai = 1;
    }


    public void bytesRead(IByteBuffer data)
    {
        id = data.readInt();
        rate = data.readInt();
        zhuangTai = data.readInt();
        lingQuChengGong = data.readBoolean();
    }

    public void bytesWrite(IByteBuffer data)
    {
    }

}
