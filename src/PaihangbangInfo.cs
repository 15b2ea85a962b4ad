/*
 * Decodes two separate messages into one object: bytesRead fills playerInfo with ranked player
 * rows and bytesReadAward fills AwardInfo with award rows. Each method builds a fresh dictionary
 * keyed by the index read from the wire, so a dictionary stays null until its own method has run.
 */
using System.Collections.Generic;
using game.model.vo;
using com.game.net;


public class PaihangbangInfo : IEntity
{
    public int size;
    public Dictionary<int, PlayerChongzhiInfo> playerInfo;
    public Dictionary<int, ChongzhiAwardInfo> AwardInfo;

    public PaihangbangInfo()
    {

    }

    public void bytesRead(IByteBuffer data)
    {
        size = data.readByte();
        playerInfo = new Dictionary<int,PlayerChongzhiInfo>();
        for (int i = 0; i < size; i++)
        {
            PlayerChongzhiInfo item = new PlayerChongzhiInfo();
            item.index = data.readByte();
            item.roleId = data.readInt();
            item.name = data.readUTF();
            item.vipLevel = data.readByte();
            item.countMoney = data.readLong();

            // Dictionary.Add throws if two rows share an index.
            playerInfo.Add(item.index, item);
        }
    }

    public void bytesReadAward(IByteBuffer data)
    {
        // This local hides the size field, which keeps the player count from bytesRead.
        int size = data.readByte();
        AwardInfo = new Dictionary<int, ChongzhiAwardInfo>();
        for (int i = 0; i < size; i++)
        {
            ChongzhiAwardInfo item = new ChongzhiAwardInfo();

            item.index = data.readInt();
            item.gold = data.readInt();
            item.giftId = data.readInt();

            AwardInfo.Add(item.index, item);
        }
    }

    public void bytesWrite(IByteBuffer data)
    {

    }
}

public class PlayerChongzhiInfo
{
    public int index;
    public int roleId;
    public string name;
    public int vipLevel;
    public long countMoney;
}

public class ChongzhiAwardInfo
{
    // 序号  金币 奖品Id
    public int index;
    public int gold;
    public int giftId;
}
