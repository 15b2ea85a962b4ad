/*
 * Decodes three header values and a byte-counted list of FubenInfo entries, where only open
 * entries carry an award list on the wire.
 */
using System.Collections.Generic;
using game.model.vo;
using com.game.net;

public class QyDasheInfo : IEntity
{
    public int CanJoinTheBattleNumbers;
    public int FreeFreshTime;
    public int FreshCost;

    public List<FubenInfo> FubenInfos = new List<FubenInfo>();
    public QyDasheInfo() { }

    public void bytesRead(IByteBuffer data)
    {
        CanJoinTheBattleNumbers = data.readByte();
        FreeFreshTime = data.readByte();
        FreshCost = data.readInt();

        int num = data.readByte();
        // Clearing first lets the same object be refilled from a later message without keeping old
        // entries.
        FubenInfos.Clear();
        for (int i = 0; i < num; i++)
        {
            FubenInfo item = new FubenInfo();
            item.Id = data.readInt();
            item.IsOpen = data.readBoolean();
            // A closed entry has no award count after its flag, so reading one here would shift
            // every later field.
            if (item.IsOpen)
            {
                int awardnum = data.readByte();
                // Awards stays null when the entry is closed or its count is zero, so readers must
                // check for null.
                if (awardnum > 0)
                {
                    if (item.Awards == null)
                    {
                        item.Awards = new List<int>();
                    }
                    else { item.Awards.Clear(); }
                    for (int j = 0; j < awardnum; j++)
                    {
                        item.Awards.Add(data.readInt());
                    }
                }
            }
            FubenInfos.Add(item);

        }

    }
    public void bytesWrite(IByteBuffer data) { }
}

public class FubenInfo
{
    public int Id;
    public bool IsOpen;
    public List<int> Awards;
}
