/*
 * Decodes a battle result into a StartBattleInfo and posts it as START_BATTLE on the net facade.
 * The reader walks one buffer in strict order: both side names and fighter lists, a turn stack
 * ended by -1, result and reward fields, awards, extra money, then an optional pet section. Each
 * read must match the buffer's layout, because one extra or missing read shifts every later field.
 * The request dictionary from StartBattleCommand is stored as gqData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using com.game.net;
using game.facade;
using game.facade.app;
using game.log;
using game.model.proxy;
using game.model.vo;
using game.model.vo.guanQia;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using com.game.common.game.model.vo.equip;
using com.game.log;
using game.model.net.clientconnect;

public class StartBattleResponse : BaseResponse
{
    private Dictionary _data;

    public StartBattleResponse(Dictionary data)
    {
        _data = data;
    }


    public override void onFault(IByteBuffer data)
    {
    }

    public override void onSuccess(IByteBuffer data)
    {
        ArrayList leftList = new ArrayList();
        ArrayList rightList = new ArrayList();
        UnityLog.log("普通的战斗");
        String leftName = data.readUTF();
        // Each side is a UTF name, a one-byte count and that many StartBattleData records; the
        // right side repeats the same layout.
        int leftSize = data.readByte();
        for (int i = 0; i < leftSize; i++)
        {
            StartBattleData d = new StartBattleData();
            d.read(data);
            leftList.Add(d);
        }

        String rightName = data.readUTF();
        int rightSize = data.readByte();
        for (int i = 0; i < rightSize; i++)
        {
            StartBattleData d = new StartBattleData();
            d.read(data);
            rightList.Add(d);
        }
        ArrayList battleTurnStack = new ArrayList();
        // Turns are read until a turn number of -1. For example, bytes 1, 2, two BattleData
        // records, 2, 0, -1 give two turns: the first with two actions and the second empty.
        int stackNum = data.readByte();
        while (stackNum != -1)
        {
            BattleTurnData d = new BattleTurnData();
            d.turnNum = stackNum;
            int size = data.readByte();
            for (int i = 0; i < size; i++)
            {
                BattleData e = new BattleData();
                e.read(data);
                d.turnList.Add(e);
            }
            battleTurnStack.Add(d);

            stackNum = data.readByte();
        }

        StartBattleInfo battleInfo = new StartBattleInfo();
        battleInfo.gqData = _data;
        battleInfo.leftName = leftName;
        battleInfo.rightName = rightName;
        battleInfo.leftList = leftList;
        battleInfo.rightList = rightList;
        battleInfo.battleTurnStack = battleTurnStack;
        // The result fields follow as bool, byte, int, bool, int, int, in the order they are
        // assigned below.
        bool isWin = data.readBoolean();
        battleInfo.isWin = isWin;

        int lv = data.readByte();
        battleInfo.starLv = lv;

        int exp = data.readInt();
        battleInfo.exp = exp;
        battleInfo.isLv = data.readBoolean();

        int diziExp = data.readInt();
        battleInfo.diZiExp = diziExp;

        int money = data.readInt();
        battleInfo.money = money;
        // Each entry is an int role id and a long. Only the id is kept, with an empty string as
        // its value, and the long is only logged. Ids must be unique, since Dictionary.Add throws
        // on a repeat.
        int RoleBuffSize = data.readByte();
        battleInfo.diZiLv = new Dictionary<long, string>();
        for (int i = 0; i < RoleBuffSize; i++)
        {
            int roleid = data.readInt();
            battleInfo.diZiLv.Add(roleid, string.Empty);
            long lLv = data.readLong();
            Log.log(i + "   " + lLv);
        }
        int awardSize = data.readByte();
        // The array is sized from the count byte, so the loop fills every slot.
        battleInfo.award = new AwardItem[awardSize];
        Log.log("sbi.award:" + awardSize);
        for (int i = 0; i < awardSize; i++)
        {
            AwardItem item = new AwardItem();
            int type = data.readByte();
            item.type = type;
            int id = data.readInt();
            item.id = id;
            // Only type 7 carries an EquipVO2 payload after the id; every other type is just a
            // byte and an int.
            if (type == 7)
            {
                EquipVO2 vo = new EquipVO2();
                vo.bytesRead(data);
                item.equip = vo;
            }
            battleInfo.award[i] = item;
            Log.log("type:" + type + "   id:" + id);
        }

        battleInfo.ewaiMoney = data.readInt();

        /////////////////////////////////  新宠物战斗  ///////////
        try
        {
            // The pet section is optional. A payload that ends after the extra money skips it and
            // leaves both pet lists empty.
            if (data.available() > 0)
            {
                // Each side has its own flag, and the right flag is read even when the left one is
                // false.
                if (data.readBoolean())  //为左
                {
                    // A set flag is followed by a one-byte count and that many int pairs, pet id
                    // then level.
                    int size = data.readByte();
                    battleInfo.LeftBattlePetList.Clear();
                    for (int i = 0; i < size; i++)
                    {
                        BattlePetInfo info = new BattlePetInfo();
                        info.petid = data.readInt();
                        info.petLevel = data.readInt();
                        battleInfo.LeftBattlePetList.Add(info);
                    }
                }
                if (data.readBoolean())  //为右
                {
                    int size = data.readByte();
                    battleInfo.RightBattlePetList.Clear();
                    for (int i = 0; i < size; i++)
                    {
                        BattlePetInfo info = new BattlePetInfo();
                        info.petid = data.readInt();
                        info.petLevel = data.readInt();
                        battleInfo.RightBattlePetList.Add(info);
                    }
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
        ////////////////////////////  新宠物战斗  /////////



        INotifier notifier = Facade.GetInstance(GameFacade.NET_FACADE);
        // The notification is posted only after every field is set, so listeners receive a
        // complete object.
        notifier.SendNotification(ApplicationCMD.START_BATTLE, battleInfo);
    }


}
/// <summary>
/// 战斗信息类，里面包含了胜负结果及对战回合数据
/// </summary>
public class StartBattleInfo
{
    public bool isWin;
    public String rightName;
    public String leftName;
    public ArrayList leftList;
    public ArrayList rightList;
    public ArrayList battleTurnStack;
    public int starLv;
    public int exp;
    public bool isLv;
    public int diZiExp;
    public int money;
    public int ewaiMoney;
    public int yuanBao;
    public Dictionary<long, string> diZiLv;
    public bool isJueZhan = false;
    public AwardItem[] award;

    /// <summary>
    /// 战斗类型
    /// </summary>
    public BattleType battleType;
    public int roleID;

    /// <summary>
    /// Holds the dictionary from StartBattleCommand, with its big, small and type entries.
    /// </summary>
    public Dictionary gqData;
    public int star;
    public int index;
    public int indexlF;
    public int rankCount;
    public List<int> WuPinID = new List<int>();
    public short GuanKaPercentage;

    /// <summary>
    /// These lists start empty, so a reply without a pet section leaves them empty rather than
    /// null.
    /// </summary>
    public List<BattlePetInfo> LeftBattlePetList = new List<BattlePetInfo>();
    public List<BattlePetInfo> RightBattlePetList = new List<BattlePetInfo>();

    public KuaFuLunJianInfoVO vo = new KuaFuLunJianInfoVO(); 
}

/// <summary>
/// Both fields stay -1 until they are filled from the buffer.
/// </summary>
public class BattlePetInfo
{
    public int petid = -1;
    public int petLevel = -1;
}
