/*
 * Reads one battle action from a buffer in a fixed order: source id, a flag, skill id, a one-byte
 * count, and then that many Effetive records, each of which parses its own fields.
 */
using System.Collections;
using com.game.net;

public class BattleData
{
    public int sourceId;
    public bool IsWuxu;
    public int skillId;
    public ArrayList effetives;

    public BattleData()
    {
    }

    public void read(IByteBuffer data)
    {
        sourceId = data.readInt();
        IsWuxu = data.readBoolean();
        skillId = data.readInt();
        int size = data.readByte();
        effetives = new ArrayList();
        for (int i = 0; i < size; i++)
        {
            Effetive e = new Effetive();
            e.read(data);
            effetives.Add(e);
        }
    }
}
