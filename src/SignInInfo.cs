/*
 * Decodes state in two message forms that share a header of a boolean and six shorts: bytesRead
 * then reads a byte-counted player list before the award list, while bytesRead2 reads only the
 * award list and leaves info unchanged. Both clear the lists they fill before refilling, so the
 * object can be reused across messages.
 */
using System.Collections.Generic;
using game.model.vo;
using com.game.net;

/// <summary>
/// 账号签到数据
/// </summary>
public class SignInInfo : IEntity
{
    public bool isSign;
    public int signDay;
    public int needSignDay;
    public int yuanBao;
    public int zhenShou;
    public int zhenWei;
    public int zhenZhong;

    public List<SignInPlayerInfo> info = new List<SignInPlayerInfo>();
    public List<SignInAwardItem> SignInAwards = new List<SignInAwardItem>();
    public Dictionary<int, int> goods = new Dictionary<int, int>();

    public SignInInfo() { }

    public void bytesRead(IByteBuffer data)
    {
        isSign = data.readBoolean();
        signDay = data.readShort();
        needSignDay = data.readShort();
        // The shorts arrive in this order, which differs from the field declaration order; both
        // read methods must stay in step if it changes.
        zhenShou = data.readShort();
        zhenZhong = data.readShort();
        zhenWei = data.readShort();
        yuanBao = data.readShort();

        info.Clear();
        // The player count is a single byte here, while the award count below is a full int.
        int nums = data.readByte();
        for (int i = 0; i < nums; i++)
        {
            // Each player row is a string and two bytes; the second byte becomes index.
            string name = data.readUTF();
            int vip = data.readByte();
            int id = data.readByte();
            SignInPlayerInfo CountInfo = new SignInPlayerInfo();
            CountInfo.name = name;
            CountInfo.vip = vip;
            CountInfo.index = id;
            info.Add(CountInfo);
        }

        SignInAwards.Clear();
        int numss = data.readInt();
        for (int i = 0; i < numss; i++)
        {
            int itemId = data.readInt();
            int number = data.readInt();
            SignInAwardItem signInfo = new SignInAwardItem();
            signInfo.id = itemId;
            signInfo.number = number;
            SignInAwards.Add(signInfo);
        }
     }

    public void bytesRead2(IByteBuffer data)
    {
        isSign = data.readBoolean();
        signDay = data.readShort();
        needSignDay = data.readShort();
        zhenShou = data.readShort();
        zhenZhong = data.readShort();
        zhenWei = data.readShort();
        yuanBao = data.readShort();

        SignInAwards.Clear();
        // No player list comes before this int count, unlike bytesRead.
        int nums = data.readInt();
        for (int i = 0; i < nums; i++)
        {
            int itemId = data.readInt();
            int number = data.readInt();
            SignInAwardItem signInfo = new SignInAwardItem();
            signInfo.id = itemId;
            signInfo.number = number;
            SignInAwards.Add(signInfo);
        }
    }

    public void bytesWrite(IByteBuffer data) { }
}

public class SignInAwardItem
{
    public int id;
    public int number;
}

public class SignInPlayerInfo
{
    public string name;
    public int vip;
    public int index;
}
