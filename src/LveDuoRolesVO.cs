/*
 * Decodes a byte count of RolesInfo records, each an int, a string, an int, a byte count and then
 * that many ints stored in diziID.
 */
using System.Collections.Generic;
using com.game.net;
using game.model.vo;

public class LveDuoRolesVO : IEntity
{
    public List<RolesInfo> playerList;
    public int num;//总数

    public LveDuoRolesVO()
    {
    }

    public void bytesRead(IByteBuffer data)
    {
        // A new list replaces any earlier one, so reading twice keeps only the latest message.
        playerList = new List<RolesInfo>();
        num = data.readByte();
        for (int i = 0; i < num; i++)
        {
			RolesInfo rolesInfo = new RolesInfo();
			rolesInfo.roleId = data.readInt();
			rolesInfo.nickName = data.readUTF();
			rolesInfo.level = data.readInt();
			rolesInfo.diziNumber = data.readByte();
			rolesInfo.diziID = new int[rolesInfo.diziNumber];
			for (int j = 0; j < rolesInfo.diziNumber; j++)
			{
				rolesInfo.diziID[j] = data.readInt();
			}
			playerList.Add(rolesInfo);
        }
    }
    public void bytesWrite(IByteBuffer data)
    {

    }
}
