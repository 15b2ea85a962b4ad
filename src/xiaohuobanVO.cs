/*
 * Decodes a count-prefixed list of slots into a dictionary keyed by slot location. Only open slots
 * carry disciple id, config id and added value, and closed slots keep zero for those.
 */
using System.Collections.Generic;
using com.game.net;
using game.model.vo;

public class xiaohuobanVO : IEntity
{
    public int num;
    public Dictionary<int, xiaohuobanVO2> xiaohuoban;

    public xiaohuobanVO()
    {
    }
    public void bytesRead(IByteBuffer data)
    {
        xiaohuoban = new Dictionary<int, xiaohuobanVO2>();

        num = data.readByte();
        for (int i = 0; i < num; i++)
        {
            xiaohuobanVO2 xiaohuoban_1 = new xiaohuobanVO2();
            xiaohuoban_1.isOpen = data.readBoolean();
            xiaohuoban_1.loc = data.readByte();
            // Closed slots send no further ints, so skipping these reads keeps the next slot
            // aligned.
            if (xiaohuoban_1.isOpen)
            {
                xiaohuoban_1.diziID = data.readInt();
                xiaohuoban_1.configID = data.readInt();
                xiaohuoban_1.AddValue = data.readInt();
            }
            // Add throws on a repeated location, so two slots sharing a loc make the whole read
            // fail.
            this.xiaohuoban.Add(xiaohuoban_1.loc, xiaohuoban_1);
        }
    }
    public void bytesWrite(IByteBuffer data)
    {
    }
}
public class xiaohuobanVO2
{
    public bool isOpen;
    public int loc;
    public int diziID;
    public int configID;
    public int AddValue;
    public xiaohuobanVO2()
    {
    }
}
