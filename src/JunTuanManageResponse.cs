/*
 * Decodes the server's reply to one request kind, fixed by the JunTuanType given at construction,
 * from an IByteBuffer that is read strictly in order. On success, onSuccess picks a reader for
 * that type, puts the result and the type into a Dictionary, and sends "JUNTUAN_FRUSH" on the
 * POP_FACADE. The one exception is GongDaJunTuanFuBenGuanKa, which goes through battleData. The
 * four battle decoders share one replay layout: left name and units, right name and units, turns
 * ending at a -1 byte, a win flag and a star level. Each then reads its own trailer, fills a
 * StartBattleInfo and sends START_BATTLE on the NET_FACADE. Both callbacks end by hiding the
 * loading indicator.
 */
using com.game.common.game.model.vo.equip;
using com.game.log;
using com.game.net;
using game.facade;
using game.facade.app;
using game.log;
using game.model.vo;
using game.model.vo.guanQia;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JunTuanManageResponse : BaseResponse
{
    /// <summary>
    /// Selects the decoding branch in onSuccess. It is set only in the constructor, so one instance
    /// decodes replies to one request kind.
    /// </summary>
    private JunTuanType _type;

    public JunTuanManageResponse(JunTuanType type)
    {
        this._type = type;
    }

    /// <summary>
    /// Logs the failure and clears the loading indicator. No JUNTUAN_FRUSH is sent, so listeners
    /// get no notice of the failed request other than loading being hidden.
    /// </summary>
    public override void onFault(IByteBuffer data)
    {
        Log.LogError("onFault");
        UnityLog.log("JTMResponse==onFault=data" + data);
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }

    /// <summary>
    /// Each case reads the buffer in the layout for _type, so the read order must match the
    /// server's write order exactly. Every case except GongDaJunTuanFuBenGuanKa also stores "type",
    /// which lets listeners of the shared JUNTUAN_FRUSH notification tell replies apart. A _type
    /// with no case publishes nothing but still hides loading.
    /// </summary>
    public override void onSuccess(IByteBuffer data)
    {
        Log.LogError("onSuccess");
        UnityLog.log("JTMResponse111==onSuccess");
        // Filled by at most one case. The battle case leaves it empty and never sends it.
        Dictionary dictionary = new Dictionary();
        UnityLog.log("type=" + this._type);
        switch (this._type)
        {
            // OpenJuntuan and CreateJuntuan both decode with bytesRead. Upgrate and UpgrateUseYB
            // use bytesReadJunTuanInfo instead, so the two kinds of JunTuanInfoVo reply are not
            // read the same way.
            case JunTuanType.OpenJuntuan:
                {
                    JunTuanInfoVo junTuanInfoVo = new JunTuanInfoVo();
                    junTuanInfoVo.bytesRead(data);
                    dictionary["data"] = junTuanInfoVo;
                    dictionary["type"] = this._type;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                    break;
                }

            case JunTuanType.CreateJuntuan:
                {
                    JunTuanInfoVo junTuanInfoVo = new JunTuanInfoVo();
                    junTuanInfoVo.bytesRead(data);
                    dictionary["data"] = junTuanInfoVo;
                    dictionary["type"] = this._type;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                    break;
                }

            // Uses the list reader. ChengYuanList, RemovePlayer, AppointPosition and AppointLeader
            // all use bytesReadMemberList, so each of those replies carries a member list.
            case JunTuanType.JuntuanList:
                {
                    JunTuanInfoListVO junTuanList = new JunTuanInfoListVO();
                    junTuanList.bytesReadJunTuanList(data);
                    dictionary["data"] = junTuanList;
                    dictionary["type"] = this._type;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                    break;
                }

            case JunTuanType.ChengYuanList:
                {
                    JunTuanInfoListVO memberList = new JunTuanInfoListVO();
                    memberList.bytesReadMemberList(data);
                    dictionary["data"] = memberList;
                    dictionary["type"] = this._type;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                    break;
                }

            // The reply is a single int stored directly under "data". CancelRequst, DismissJuTuan,
            // ModifyDeclaration and Quit use the same one-int shape.
            case JunTuanType.RequstJoin:
                dictionary["data"] = data.readInt();
                dictionary["type"] = this._type;
                Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                break;

            case JunTuanType.ShowRequstList:
                {
                    JunTuanInfoListVO requestList = new JunTuanInfoListVO();
                    requestList.bytesReadRequstList(data);
                    dictionary["data"] = requestList;
                    dictionary["type"] = this._type;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                    break;
                }

            // Decoded with the same reader as ShowRequstList, so listeners receive the request
            // list in the same form for both types.
            case JunTuanType.ResponseRequst:
                {
                    JunTuanInfoListVO requestList = new JunTuanInfoListVO();
                    requestList.bytesReadRequstList(data);
                    dictionary["data"] = requestList;
                    dictionary["type"] = this._type;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                    break;
                }

            case JunTuanType.CancelRequst:
                {
                    int value2 = data.readInt();
                    dictionary["data"] = value2;
                    dictionary["type"] = this._type;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                    break;
                }

            case JunTuanType.RemovePlayer:
                {
                    JunTuanInfoListVO memberList = new JunTuanInfoListVO();
                    memberList.bytesReadMemberList(data);
                    dictionary["data"] = memberList;
                    dictionary["type"] = this._type;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                    break;
                }

            case JunTuanType.DismissJuTuan:
                dictionary["data"] = data.readInt();
                dictionary["type"] = this._type;
                Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                break;

            case JunTuanType.ModifyDeclaration:
                {
                    int value6 = data.readInt();
                    dictionary["data"] = value6;
                    dictionary["type"] = this._type;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                    break;
                }

            case JunTuanType.AppointPosition:
                {
                    JunTuanInfoListVO memberList = new JunTuanInfoListVO();
                    memberList.bytesReadMemberList(data);
                    dictionary["data"] = memberList;
                    dictionary["type"] = this._type;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                    break;
                }

            case JunTuanType.AppointLeader:
                {
                    JunTuanInfoListVO memberList = new JunTuanInfoListVO();
                    memberList.bytesReadMemberList(data);
                    dictionary["data"] = memberList;
                    dictionary["type"] = this._type;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                    break;
                }

            // Does not use the "data" key. It reads an int, then two longs, in that order, into
            // "times", "value" and "gongxun", so a listener for MoBai must read those three keys.
            case JunTuanType.MoBai:
                dictionary["times"] = data.readInt();
                dictionary["value"] = data.readLong();
                dictionary["gongxun"] = data.readLong();
                dictionary["type"] = this._type;
                Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                break;

            case JunTuanType.Upgrate:
                {
                    JunTuanInfoVo junTuanInfoVo = new JunTuanInfoVo();
                    junTuanInfoVo.bytesReadJunTuanInfo(data);
                    dictionary["data"] = junTuanInfoVo;
                    dictionary["type"] = this._type;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                    break;
                }

            case JunTuanType.Quit:
                {
                    int value7 = data.readInt();
                    dictionary["data"] = value7;
                    dictionary["type"] = this._type;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                    break;
                }

            // A long comes before the info block and is stored in GongXun first. Swapping these
            // two reads would misalign every field that follows.
            case JunTuanType.UpgrateUseYB:
                {
                    JunTuanInfoVo junTuanInfoVo = new JunTuanInfoVo();
                    junTuanInfoVo.GongXun = data.readLong();
                    junTuanInfoVo.bytesReadJunTuanInfo(data);
                    dictionary["data"] = junTuanInfoVo;
                    dictionary["type"] = this._type;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                    break;
                }

            // Both types carry a JunTuanFuBenVo, so they share one decode and are told apart only
            // by "type".
            case JunTuanType.OpenJunTuanFuBen:
            case JunTuanType.TuiSongJunTuanFuBenXinXi:
                {
                    JunTuanFuBenVo junTuanFuBenVo = new JunTuanFuBenVo();
                    junTuanFuBenVo.bytesRead(data);
                    dictionary["data"] = junTuanFuBenVo;
                    dictionary["type"] = this._type;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                    break;
                }

            // The payload is a battle replay. battleData publishes START_BATTLE on the NET_FACADE,
            // and no JUNTUAN_FRUSH is sent for this type.
            case JunTuanType.GongDaJunTuanFuBenGuanKa:
                {
                    UnityLog.log("JTMResponse==GongDaJunTuanFuBenGuanKa");
                    this.battleData(data, BattleType.JunTuanFuBen_GongDaJunTuanFuBenGuanKa);
                    break;
                }

            case JunTuanType.RefreshNewJunTuanFuBen:
                {
                    UnityLog.log("000MResponse=" + data);
                    // The whole reply is one boolean.
                    bool value = data.readBoolean();
                    dictionary["data"] = value;
                    dictionary["type"] = this._type;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("JUNTUAN_FRUSH", dictionary);
                    break;
                }
        }
        // Runs after every case, including the battle case and unmatched types. It is not in a
        // finally block, so it runs only if the reads above return normally.
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }

    /// <summary>
    /// Reads the shared replay header and then the optional pet block. For the dungeon type it also
    /// resets the reward fields, and for KuaFU it reads rank fields after the pets. battleType is
    /// taken from bLv unchanged.
    /// </summary>
    public void KuaFuLunJianInfo_battleData(IByteBuffer data, BattleType bLv)
    {
        UnityLog.log("KuaFuLunJianInfo_battleData");
        ArrayList leftList = new ArrayList();
        ArrayList rightList = new ArrayList();
        string leftName;
        leftName = data.readUTF();
        // Counts come from readByte, which yields a signed byte here. Each unit list therefore
        // holds at most 127 entries, and a negative count reads nothing.
        int leftCount = (int)data.readByte();
        for (int i = 0; i < leftCount; i++)
        {
            StartBattleData startBattleData = new StartBattleData();
            startBattleData.read(data);
            leftList.Add(startBattleData);
        }
        string rightName;
        rightName = data.readUTF();
        int rightCount = (int)data.readByte();
        for (int i = 0; i < rightCount; i++)
        {
            StartBattleData startBattleData = new StartBattleData();
            startBattleData.read(data);
            rightList.Add(startBattleData);
        }
        ArrayList turnStack = new ArrayList();
        // Each turn begins with its number byte and then an action count; a -1 turn byte ends the
        // stack. Example: 1, 2, two BattleData records, 2, 0, -1 gives turn 1 with two actions and
        // turn 2 with none.
        for (sbyte b = data.readByte(); b != -1; b = data.readByte())
        {
            BattleTurnData battleTurnData = new BattleTurnData();
            battleTurnData.turnNum = b;
            int actionCount = (int)data.readByte();
            for (int i = 0; i < actionCount; i++)
            {
                BattleData battleData = new BattleData();
                battleData.read(data);
                battleTurnData.turnList.Add(battleData);
            }
            turnStack.Add(battleTurnData);
        }
        StartBattleInfo startBattleInfo = new StartBattleInfo();
        startBattleInfo.gqData = null;
        startBattleInfo.leftName = leftName;
        startBattleInfo.rightName = rightName;
        startBattleInfo.leftList = leftList;
        startBattleInfo.rightList = rightList;
        startBattleInfo.battleTurnStack = turnStack;
        bool isWin;
        isWin = data.readBoolean();
        startBattleInfo.isWin = isWin;
        startBattleInfo.starLv = data.readByte();
        startBattleInfo.battleType = bLv;
        UnityLog.log("00000");
        // The counts are fixed at 0, so both loops below read nothing from the buffer. The dungeon
        // type ends up with zero rewards, an empty diZiLv and an empty award array.
        if (bLv == BattleType.JunTuanFuBen_GongDaJunTuanFuBenGuanKa)
        {
            UnityLog.log("11111");
            startBattleInfo.exp = 0;
            startBattleInfo.isLv = false;
            startBattleInfo.diZiExp = 0;
            startBattleInfo.money = 0;
            int diZiCount = 0;
            startBattleInfo.diZiLv = new Dictionary<long, string>();
            for (int j = 0; j < diZiCount; j++)
            {
                startBattleInfo.diZiLv.Add((long)data.readInt(), string.Empty);
                long num5 = data.readLong();
                Log.log(new object[]
                {
                    j + "   " + num5
                });
            }
            int awardCount = 0;
            startBattleInfo.award = new AwardItem[awardCount];
            for (int j = 0; j < awardCount; j++)
            {
                AwardItem awardItem = new AwardItem();
                awardItem.type = (int)data.readByte();
                awardItem.id = data.readInt();
                // Award type 7 is followed by an EquipVO2 block; other types carry only type and
                // id.
                if (awardItem.type == 7)
                {
                    EquipVO2 equipVO = new EquipVO2();
                    equipVO.bytesRead(data);
                    awardItem.equip = equipVO;
                }
                startBattleInfo.award[j] = awardItem;
            }
            UnityLog.log("222222");
        }
        // The pet block is optional and read only while bytes remain. Each side has a boolean
        // flag, a signed-byte count, then petid and petLevel ints per pet. The catch rethrows
        // unchanged, so read errors reach the caller.
        try
        {
            UnityLog.log("3333");
            if (data.available() > 0)
            {
                UnityLog.log("4444");
                if (data.readBoolean())
                {
                    UnityLog.log("5555");
                    int leftPetCount = (int)data.readByte();
                    // Empties whatever the new StartBattleInfo already holds, so only the pets
                    // from this reply remain.
                    startBattleInfo.LeftBattlePetList.Clear();
                    for (int k = 0; k < leftPetCount; k++)
                    {
                        BattlePetInfo battlePetInfo = new BattlePetInfo();
                        battlePetInfo.petid = data.readInt();
                        battlePetInfo.petLevel = data.readInt();
                        startBattleInfo.LeftBattlePetList.Add(battlePetInfo);
                    }
                }
                UnityLog.log("6666");
                if (data.readBoolean())
                {
                    UnityLog.log("77777");
                    int rightPetCount = (int)data.readByte();
                    UnityLog.log("9999");
                    startBattleInfo.RightBattlePetList.Clear();
                    for (int k = 0; k < rightPetCount; k++)
                    {
                        BattlePetInfo battlePetInfo = new BattlePetInfo();
                        battlePetInfo.petid = data.readInt();
                        battlePetInfo.petLevel = data.readInt();
                        startBattleInfo.RightBattlePetList.Add(battlePetInfo);
                    }
                }
            }
            UnityLog.log("88888");
        }
        catch (Exception)
        {
            throw;
        }
        // For KuaFU, three ints and a player record follow the optional pet block on the wire. If
        // bytes remained earlier, the pet flags were consumed first.
        if (bLv == BattleType.KuaFU)
        {
            startBattleInfo.index = data.readInt();
            startBattleInfo.indexlF = data.readInt();
            startBattleInfo.rankCount = data.readInt();
            startBattleInfo.vo.readPlayer(data);
        }
        UnityLog.log("You Win");
        // Unlike the management replies, the battle goes out on the NET_FACADE as START_BATTLE.
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.START_BATTLE, startBattleInfo);
    }

    /// <summary>
    /// Same header as the other decoders, followed by a reward trailer that is always present: exp,
    /// isLv, diZiExp, money, disciples, awards and ewaiMoney, then the optional pet block.
    /// battleType is forced to BuBai whatever bLv is.
    /// </summary>
    public void QyBuBai_battleData(IByteBuffer data, BattleType bLv)
    {
        UnityLog.log("QyBuBai_battleData--data.Length()=" + data.Length());
        ArrayList leftList = new ArrayList();
        ArrayList rightList = new ArrayList();
        string leftName;
        leftName = data.readUTF();
        int leftCount = (int)data.readByte();
        for (int i = 0; i < leftCount; i++)
        {
            StartBattleData startBattleData = new StartBattleData();
            startBattleData.read(data);
            leftList.Add(startBattleData);
        }
        string rightName;
        rightName = data.readUTF();
        int rightCount = (int)data.readByte();
        for (int i = 0; i < rightCount; i++)
        {
            StartBattleData startBattleData = new StartBattleData();
            startBattleData.read(data);
            rightList.Add(startBattleData);
        }
        ArrayList turnStack = new ArrayList();
        for (sbyte b = data.readByte(); b != -1; b = data.readByte())
        {
            BattleTurnData battleTurnData = new BattleTurnData();
            battleTurnData.turnNum = b;
            int actionCount = (int)data.readByte();
            for (int i = 0; i < actionCount; i++)
            {
                BattleData battleData = new BattleData();
                battleData.read(data);
                battleTurnData.turnList.Add(battleData);
            }
            turnStack.Add(battleTurnData);
        }
        StartBattleInfo startBattleInfo = new StartBattleInfo();
        startBattleInfo.gqData = null;
        startBattleInfo.leftName = leftName;
        startBattleInfo.rightName = rightName;
        startBattleInfo.leftList = leftList;
        startBattleInfo.rightList = rightList;
        startBattleInfo.battleTurnStack = turnStack;
        bool isWin;
        isWin = data.readBoolean();
        startBattleInfo.isWin = isWin;
        startBattleInfo.starLv = data.readByte();
        UnityLog.log(" sbi.starLv=" + startBattleInfo.starLv);
        startBattleInfo.exp = data.readInt();
        UnityLog.log("sbi.exp=" + startBattleInfo.exp);
        startBattleInfo.isLv = data.readBoolean();
        startBattleInfo.diZiExp = data.readInt();
        startBattleInfo.money = data.readInt();
        // Disciple entries are an int id followed by a long. The id becomes a key with an empty
        // string value; the long is read only to keep the buffer position aligned.
        int diZiCount = (int)data.readByte();
        startBattleInfo.diZiLv = new Dictionary<long, string>();
        for (int j = 0; j < diZiCount; j++)
        {
            // Dictionary.Add throws ArgumentException on a repeated key, so two entries with the
            // same id stop decoding here.
            startBattleInfo.diZiLv.Add((long)data.readInt(), string.Empty);
            long num5 = data.readLong();
        }
        // The award array is sized by a signed-byte count, so it holds between 0 and 127 items.
        int awardCount = (int)data.readByte();
        startBattleInfo.award = new AwardItem[awardCount];
        for (int j = 0; j < awardCount; j++)
        {
            AwardItem awardItem = new AwardItem();
            awardItem.type = (int)data.readByte();
            awardItem.id = data.readInt();
            if (awardItem.type == 7)
            {
                EquipVO2 equipVO = new EquipVO2();
                equipVO.bytesRead(data);
                awardItem.equip = equipVO;
            }
            startBattleInfo.award[j] = awardItem;
        }
        // ewaiMoney follows the award list and comes before the optional pet flags.
        startBattleInfo.ewaiMoney = data.readInt();
        // Ignores bLv; every replay decoded here is marked BuBai.
        startBattleInfo.battleType = BattleType.BuBai;
        try
        {
            if (data.available() > 0)
            {
                if (data.readBoolean())
                {
                    int leftPetCount = (int)data.readByte();
                    startBattleInfo.LeftBattlePetList.Clear();
                    for (int k = 0; k < leftPetCount; k++)
                    {
                        BattlePetInfo battlePetInfo = new BattlePetInfo();
                        battlePetInfo.petid = data.readInt();
                        battlePetInfo.petLevel = data.readInt();
                        startBattleInfo.LeftBattlePetList.Add(battlePetInfo);
                    }
                }
                if (data.readBoolean())
                {
                    int rightPetCount = (int)data.readByte();
                    startBattleInfo.RightBattlePetList.Clear();
                    for (int k = 0; k < rightPetCount; k++)
                    {
                        BattlePetInfo battlePetInfo = new BattlePetInfo();
                        battlePetInfo.petid = data.readInt();
                        battlePetInfo.petLevel = data.readInt();
                        startBattleInfo.RightBattlePetList.Add(battlePetInfo);
                    }
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.START_BATTLE, startBattleInfo);
    }

    /// <summary>
    /// Decodes the replay used by onSuccess for GongDaJunTuanFuBenGuanKa. After the star level it
    /// reads GuanKaPercentage and, on a win of that type only, the reward trailer. It reads no pet
    /// block.
    /// </summary>
    public void battleData(IByteBuffer data, BattleType bLv)
    {
        ArrayList leftList = new ArrayList();
        ArrayList rightList = new ArrayList();
        string leftName;
        leftName = data.readUTF();
        int leftCount = (int)data.readByte();
        for (int i = 0; i < leftCount; i++)
        {
            StartBattleData startBattleData = new StartBattleData();
            startBattleData.read(data);
            leftList.Add(startBattleData);
        }
        string rightName;
        rightName = data.readUTF();
        int rightCount = (int)data.readByte();
        for (int i = 0; i < rightCount; i++)
        {
            StartBattleData startBattleData = new StartBattleData();
            startBattleData.read(data);
            rightList.Add(startBattleData);
        }
        ArrayList turnStack = new ArrayList();
        for (sbyte b = data.readByte(); b != -1; b = data.readByte())
        {
            BattleTurnData battleTurnData = new BattleTurnData();
            battleTurnData.turnNum = b;
            int actionCount = (int)data.readByte();
            for (int i = 0; i < actionCount; i++)
            {
                BattleData battleData = new BattleData();
                battleData.read(data);
                battleTurnData.turnList.Add(battleData);
            }
            turnStack.Add(battleTurnData);
        }
        StartBattleInfo startBattleInfo = new StartBattleInfo();
        startBattleInfo.gqData = null;
        startBattleInfo.leftName = leftName;
        startBattleInfo.rightName = rightName;
        startBattleInfo.leftList = leftList;
        startBattleInfo.rightList = rightList;
        startBattleInfo.battleTurnStack = turnStack;
        bool isWin;
        isWin = data.readBoolean();
        startBattleInfo.isWin = isWin;
        UnityLog.log("-1-1-1-1sbi.isWin==" + startBattleInfo.isWin);
        startBattleInfo.starLv = data.readByte();
        UnityLog.log("0000sbi.starLv==" + startBattleInfo.starLv);
        // A short that comes right after the star level; only this decoder reads it.
        startBattleInfo.GuanKaPercentage = data.readShort();
        // Any dungeon battle gets an empty disciple map and award list here, so a lost battle still
        // has non-null ones even though its reward block is absent.
        if (bLv == BattleType.JunTuanFuBen_GongDaJunTuanFuBenGuanKa)
        {
            startBattleInfo.diZiLv = new Dictionary<long, string>();
            startBattleInfo.award = new AwardItem[0];
        }
        // The reward block is only on the wire for a won dungeon battle. On a loss, or for any
        // other bLv, nothing more is read.
        if (isWin && bLv == BattleType.JunTuanFuBen_GongDaJunTuanFuBenGuanKa)
        {
            startBattleInfo.exp = data.readInt();
            UnityLog.log("1111sbi.exp=" + startBattleInfo.exp);
            startBattleInfo.isLv = data.readBoolean();
            UnityLog.log("22222");
            startBattleInfo.diZiExp = data.readInt();
            UnityLog.log("3333");
            // This trailer has ewaiMoney where the other decoders read money, and money itself is
            // never read here.
            startBattleInfo.ewaiMoney = data.readInt();
            // Same disciple layout as elsewhere, an int id plus a long that is not kept. A
            // repeated id makes Dictionary.Add throw.
            int diZiCount = (int)data.readByte();
            startBattleInfo.diZiLv = new Dictionary<long, string>();
            for (int j = 0; j < diZiCount; j++)
            {
                startBattleInfo.diZiLv.Add((long)data.readInt(), string.Empty);
                long num5 = data.readLong();
            }
            // Replaces the empty award array set above with one sized by this signed-byte count.
            int awardCount = (int)data.readByte();
            Debug.Log("奖励物品个数:" + awardCount);
            startBattleInfo.award = new AwardItem[awardCount];
            for (int j = 0; j < awardCount; j++)
            {
                AwardItem awardItem = new AwardItem();
                awardItem.type = (int)data.readByte();
                awardItem.id = data.readInt();
                Debug.Log(string.Concat(new object[]
                {
                    "奖励物品id=",
                    awardItem.id,
                    "  type=",
                    awardItem.type
                }));
                // Type 7 awards are followed by an EquipVO2 block that has to be consumed before
                // the next award is read.
                if (awardItem.type == 7)
                {
                    EquipVO2 equipVO = new EquipVO2();
                    equipVO.bytesRead(data);
                    awardItem.equip = equipVO;
                }
                startBattleInfo.award[j] = awardItem;
            }
        }
        // Set after decoding and regardless of bLv, so every replay from this method is marked as
        // the dungeon type.
        startBattleInfo.battleType = BattleType.JunTuanFuBen_GongDaJunTuanFuBenGuanKa;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.START_BATTLE, startBattleInfo);
    }

    /// <summary>
    /// The reply starts with one award item (type byte, id int, count byte) and a role id, and only
    /// then the shared replay header. That single item becomes the entire award array; no award
    /// list is read later.
    /// </summary>
    public void LveDuoAttachbattleData(IByteBuffer data, BattleType bLv)
    {
        AwardItem awardItem = new AwardItem();
        awardItem.type = (int)data.readByte();
        awardItem.id = data.readInt();
        awardItem.num = (int)data.readByte();
        // Read before the header so that the buffer reaches leftName at the right position; it is
        // stored in roleID further down.
        int roleId = data.readInt();
        ArrayList leftList = new ArrayList();
        ArrayList rightList = new ArrayList();
        string leftName;
        leftName = data.readUTF();
        int leftCount = (int)data.readByte();
        for (int i = 0; i < leftCount; i++)
        {
            StartBattleData startBattleData = new StartBattleData();
            startBattleData.read(data);
            leftList.Add(startBattleData);
        }
        string rightName;
        rightName = data.readUTF();
        int rightCount = (int)data.readByte();
        for (int i = 0; i < rightCount; i++)
        {
            StartBattleData startBattleData = new StartBattleData();
            startBattleData.read(data);
            rightList.Add(startBattleData);
        }
        ArrayList turnStack = new ArrayList();
        for (sbyte b = data.readByte(); b != -1; b = data.readByte())
        {
            BattleTurnData battleTurnData = new BattleTurnData();
            battleTurnData.turnNum = b;
            int actionCount = (int)data.readByte();
            for (int i = 0; i < actionCount; i++)
            {
                BattleData battleData = new BattleData();
                battleData.read(data);
                battleTurnData.turnList.Add(battleData);
            }
            turnStack.Add(battleTurnData);
        }
        StartBattleInfo startBattleInfo = new StartBattleInfo();
        startBattleInfo.gqData = null;
        startBattleInfo.leftName = leftName;
        startBattleInfo.rightName = rightName;
        startBattleInfo.leftList = leftList;
        startBattleInfo.rightList = rightList;
        startBattleInfo.battleTurnStack = turnStack;
        bool isWin;
        isWin = data.readBoolean();
        startBattleInfo.isWin = isWin;
        startBattleInfo.starLv = data.readByte();
        startBattleInfo.battleType = bLv;
        UnityLog.log("0000sbi.starLv==" + startBattleInfo.starLv);
        UnityLog.log(" data.readInt()=" + data);
        startBattleInfo.exp = data.readInt();
        UnityLog.log("1111sbi.exp=" + startBattleInfo.exp);
        startBattleInfo.isLv = data.readBoolean();
        startBattleInfo.diZiExp = data.readInt();
        startBattleInfo.money = data.readInt();
        // Same disciple layout: an int id kept as a key and a long read only for alignment.
        // Duplicate ids make Dictionary.Add throw.
        int diZiCount = (int)data.readByte();
        startBattleInfo.diZiLv = new Dictionary<long, string>();
        for (int i = 0; i < diZiCount; i++)
        {
            startBattleInfo.diZiLv.Add((long)data.readInt(), string.Empty);
            long num6 = data.readLong();
        }
        // Holds exactly one entry, the prefix item read at the top.
        startBattleInfo.award = new AwardItem[]
        {
            awardItem
        };
        startBattleInfo.roleID = roleId;
        // One byte is read and discarded so that the item count that follows is read from the
        // right position.
        data.readByte();
        // The item-id list is present only on a win. On a loss the next byte belongs to the
        // optional pet block, so this check must match the server's isWin.
        if (startBattleInfo.isWin)
        {
            // A signed-byte count followed by that many int ids, which are appended to WuPinID.
            int itemCount = (int)data.readByte();
            for (int j = 0; j < itemCount; j++)
            {
                int item = data.readInt();
                startBattleInfo.WuPinID.Add(item);
            }
        }
        try
        {
            // Same optional pet block as the other decoders: a left flag and pets, then a right
            // flag and pets, read only if bytes remain.
            if (data.available() > 0)
            {
                if (data.readBoolean())
                {
                    int leftPetCount = (int)data.readByte();
                    startBattleInfo.LeftBattlePetList.Clear();
                    for (int k = 0; k < leftPetCount; k++)
                    {
                        BattlePetInfo battlePetInfo = new BattlePetInfo();
                        battlePetInfo.petid = data.readInt();
                        battlePetInfo.petLevel = data.readInt();
                        startBattleInfo.LeftBattlePetList.Add(battlePetInfo);
                    }
                }
                if (data.readBoolean())
                {
                    int rightPetCount = (int)data.readByte();
                    startBattleInfo.RightBattlePetList.Clear();
                    for (int k = 0; k < rightPetCount; k++)
                    {
                        BattlePetInfo battlePetInfo = new BattlePetInfo();
                        battlePetInfo.petid = data.readInt();
                        battlePetInfo.petLevel = data.readInt();
                        startBattleInfo.RightBattlePetList.Add(battlePetInfo);
                    }
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
        // battleType here keeps the caller's bLv, unlike battleData and QyBuBai_battleData, which
        // overwrite it.
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.START_BATTLE, startBattleInfo);
    }
}
