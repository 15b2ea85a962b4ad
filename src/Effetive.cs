/*
 * Holds one effect of a battle action, read as int, short, int, short, int. The read method never
 * touches isCurTurnCheck. The three static values are distinct single bits.
 */
using com.game.net;

public class Effetive
{
    public int targetId;
    public int damageType;
    public int damage;
    public int counterType;
    public int counter;
    public bool isCurTurnCheck;

    public Effetive()
    {
    }

    public void read(IByteBuffer data)
    {
        targetId = data.readInt();
        damageType = data.readShort();
        damage = data.readInt();
        counterType = data.readShort();
        counter = data.readInt();
    }

    public static int DAMAGE_BAOJI = 0x02;

    public static int DAMAGE_SHANBI = 0x04;

    public static int DAMAGE_HUAJIE = 0x08;
}
