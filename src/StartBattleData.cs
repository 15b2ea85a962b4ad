/*
 * Holds one combatant's starting battle state. read fills it from a server stream in a fixed
 * order: id, name, showId, type, group x and y, current HP, max HP, then neili.
 */
using System;
using com.game.net;
using game.log;
using game.controller;

public class StartBattleData
{
    public int neili;
    public int id;
    public string name;
    public string showId;
    public int type;
    public int groupX;
    public int groupY;
    public int curHP;
    public int staticCurHp;
    public int maxHP;
    public int sex;
    public String attackSound;
    public String hitSound;

    public StartBattleData()
    {

    }
    /// <summary>
    /// 读取字节流的数据 封装成 StartBattleData
    /// </summary>
    public void read(IByteBuffer data)
    {
        id = data.readInt();
        Log.log("读取战斗初始化 id=" + id);
        name = data.readUTF();
        Log.log("读取战斗初始化 name=" + name);
        showId = data.readUTF();
        // When DiZiCofigData.isOpenAPPstoreCheckModle is set and a five-character id has config
        // data, the configured showId replaces the one read; id 12345 qualifies, id 123 does not.
        // The UTF string is read first in every case, which keeps the stream aligned for the
        // fields after it.
        if (id.ToString().Length == 5 && (DiZiCofigData.getSelf().GetDiziData(id) != null) && DiZiCofigData.isOpenAPPstoreCheckModle)
        {
            showId = DiZiCofigData.getSelf().GetDiziData(id).showId;
        }
        Log.log("读取战斗初始化 showId=" + showId);
        type = data.readByte();
        groupX = data.readByte();
        groupY = data.readByte();
        curHP = data.readInt();
        maxHP = data.readInt();
        neili = data.readInt();
        // staticCurHp copies curHP as it was read, so the starting value stays available apart
        // from curHP.
        staticCurHp = curHP;
    }
}
