/*
 * Ranking entry decoded from a byte buffer in a fixed field order. Only reading is supported,
 * because writing throws.
 */
using System;
using com.game.net;
using game.model.vo;

public class YongChuangPaiHangInfo : IEntity
{
    public int rank;//排名 0无上榜,排名按从高到低为小到大(DataType.TYPE_BYTE)
    public int id;//弟子ID(DataType.TYPE_INT)
    public string name;//名称
    public int lv;
    public int vip;
    public int maxLevel;
    public int maxStar;

    

	public YongChuangPaiHangInfo()
	{
	}


    /// <summary>
    /// Fields must be read in exactly this order and width (byte, int, UTF string, short, byte,
    /// short, short), or every later field is misaligned.
    /// </summary>
    public void bytesRead(IByteBuffer data)
    {
        rank = data.readByte();
        id = data.readInt();
        name = data.readUTF();
        lv = data.readShort();
        vip = data.readByte();
        maxLevel = data.readShort();
        maxStar = data.readShort();
    }


    public void bytesWrite(IByteBuffer data)
    {
        throw new NotImplementedException();
    }
}
