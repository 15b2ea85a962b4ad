/*
 * Decodes three message bodies; QyBuBaiEnd reads a flag, five ints and a byte count, then hands
 * the buffer to QyBubaiPaihang.bytesRead once per row. The fixed fields must be read in exactly
 * this order, since nothing on the wire marks which value is which.
 */
using System.Collections.Generic;
using game.model.vo;
using com.game.net;

public class QyBuBaiEnd : IEntity
{
    public bool isKilled;
    public int Yuanshen;
    public int damage;
    public int shengwang;
    public int Addshengwang;
    public int attackhpbi;
    public int length;
    public List<QyBubaiPaihang> paihanglist = new List<QyBubaiPaihang>();
    public QyBuBaiEnd() { }

    public void bytesRead(IByteBuffer data)
    {
        isKilled = data.readBoolean();
        Yuanshen = data.readInt();
        damage = data.readInt();
        shengwang = data.readInt();
        Addshengwang = data.readInt();
        attackhpbi = data.readInt();
        // With a count of 3, three rows of a byte, a string, a long and two ints each are
        // consumed.
        length = data.readByte();
        for (int i = 0; i < length; i++)
        {
            QyBubaiPaihang player = new QyBubaiPaihang();
            player.bytesRead(data);
            // Rows are appended to the list created with the object; this method does not clear it
            // first.
            paihanglist.Add(player);
        }

    }

    public void bytesWrite(IByteBuffer data) { }


}

//战斗列表返回信息
public class QyBuBaiZhanDou : IEntity
{
    public int roleId;
    public string roleName;
    public int diziId;
    public int attackHp;
    public long nowHp;
    public QyBuBaiZhanDou() { }

    public void bytesRead(IByteBuffer data)
    {
        roleId = data.readInt();
        roleName = data.readUTF();
        diziId = data.readInt();
        attackHp = data.readInt();
        nowHp = data.readLong();
    }


    public void bytesWrite(IByteBuffer data) { }

}

public class QyBubaiPaihang : IEntity
{
    public int index;
    public string name;
    public long attackhp;
    public int attackhpbi;
    public int getYuanshen;
    public QyBubaiPaihang() { }

    public void bytesRead(IByteBuffer data)
    {
        index = data.readByte();
        name = data.readUTF();
        attackhp = data.readLong();
        attackhpbi = data.readInt();
        getYuanshen = data.readInt();
    }


    public void bytesWrite(IByteBuffer data) { }
}
