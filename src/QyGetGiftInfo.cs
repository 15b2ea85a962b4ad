/*
 * Decodes a header of a string and two longs, then a byte count of GiftInfo rows stored in a newly
 * built dictionary keyed by each row's index byte.
 */
using System.Collections.Generic;
using game.model.vo;
using com.game.net;

public class QyGiftInfo : IEntity
{
    public string aid;
    public long time;
    public long countMoney;
    public int size;
    public Dictionary<int, GiftInfo> giftInfo;

    public QyGiftInfo()
    {

    }

    public void bytesRead(IByteBuffer data)
    {
        aid = data.readUTF();
        time = data.readLong();
        countMoney = data.readLong();
        size = data.readByte();
        giftInfo = new Dictionary<int, GiftInfo>();
        for (int i = 0; i < size; i++)
        {
            GiftInfo info = new GiftInfo();
            info.index = data.readByte();
            info.itemId = data.readInt();
            info.money = data.readInt();
            info.flag = data.readByte();
            // Two rows with the same index make Add throw, leaving the dictionary partly filled.
            giftInfo.Add(info.index, info);
        }
    }

    public void bytesWrite(IByteBuffer data)
    {

    }
}

public class GiftInfo
{
    public int index;
    public int itemId;
    public int money;
    public int flag;
}
