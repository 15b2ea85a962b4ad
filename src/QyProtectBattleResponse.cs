/*
 * Parses the battle reply for a protect fight into a StartBattleInfo and posts it as START_BATTLE
 * through the NET facade. The loading indicator is hidden first, before any parsing, so it is
 * cleared even if a later read throws. The layout matches the JoinTheBattle reply in
 * QyDasheResponse except for one extra byte after ewaiMoney, and the result is tagged
 * BattleType.protect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.game.common.game.model.vo.equip;
using com.game.net;
using game.log;
using game.model.vo.guanQia;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QyProtectBattleResponse : BaseResponse
{
    public override void onFault(IByteBuffer data)
    {
        ((Facade)Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
        ArrayList list = new ArrayList();
        // Despite its name, leftList is filled with the right roster and assigned to rightList.
        ArrayList leftList = new ArrayList();
        string name = data.readUTF();
        for (int i = data.readByte(); i > 0; i--)
        {
            StartBattleData vo = new StartBattleData();
            vo.read(data);
            list.Add(vo);
        }
        string rightName = data.readUTF();
        for (int j = data.readByte(); j > 0; j--)
        {
            StartBattleData rightVo = new StartBattleData();
            rightVo.read(data);
            leftList.Add(rightVo);
        }
        ArrayList turnStack = new ArrayList();
        // Turns are read until a turn number of -1; each turn then has a count byte and that many
        // BattleData records.
        for (int turnNum = data.readByte(); turnNum != -1; turnNum = data.readByte())
        {
            BattleTurnData turnData = new BattleTurnData();
            turnData.turnNum = turnNum;
            for (int turnCount = data.readByte(); turnCount > 0; turnCount--)
            {
                BattleData battleData = new BattleData();
                battleData.read(data);
                turnData.turnList.Add(battleData);
            }
            turnStack.Add(turnData);
        }
        StartBattleInfo info = new StartBattleInfo();
        info.gqData = null;
        info.leftName = name;
        info.rightName = rightName;
        info.leftList = list;
        info.rightList = leftList;
        info.battleTurnStack = turnStack;
        // Result fields follow the turns in fixed order: win flag, star byte, exp, level-up flag,
        // diZiExp, money.
        bool isWin = data.readBoolean();
        info.isWin = isWin;
        info.starLv = data.readByte();
        info.exp = data.readInt();
        info.isLv = data.readBoolean();
        info.diZiExp = data.readInt();
        info.money = data.readInt();
        int diZiCount = data.readByte();
        info.diZiLv = new Dictionary<long, string>();
        // Each entry is an int key kept in diZiLv with an empty string, and a long that is read
        // only to skip it.
        for (int m = 0; m < diZiCount; m++)
        {
            info.diZiLv.Add((long) data.readInt(), string.Empty);
            long diZiValue = data.readLong();
        }
        int awardCount = data.readByte();
        info.award = new AwardItem[awardCount];
        for (int k = 0; k < awardCount; k++)
        {
            AwardItem item = new AwardItem();
            item.type = data.readByte();
            item.id = data.readInt();
            // Award type 7 is followed by an EquipVO2 block that must be consumed to keep later
            // reads aligned.
            if (item.type == 7)
            {
                EquipVO2 tvo = new EquipVO2();
                tvo.bytesRead(data);
                item.equip = tvo;
            }
            info.award[k] = item;
        }
        info.ewaiMoney = data.readInt();
        // This extra byte appears only in this reply; it is read and discarded before the optional
        // pet data.
        data.readByte();
        info.battleType = BattleType.protect;
        try
        {
            // Pet data is optional: with no bytes left, both pet lists keep their existing
            // contents.
            if (data.available() > 0)
            {
                // Left and right sections each begin with a presence flag; a true flag is followed
                // by a count byte and pairs of pet id and level ints.
                if (data.readBoolean())
                {
                    int LeftBattlePetCount = data.readByte();
                    info.LeftBattlePetList.Clear();
                    for (int p = 0; p < LeftBattlePetCount; p++)
                    {
                        BattlePetInfo leftPet = new BattlePetInfo();
                        leftPet.petid = data.readInt();
                        leftPet.petLevel = data.readInt();
                        info.LeftBattlePetList.Add(leftPet);
                    }
                }
                if (data.readBoolean())
                {
                    int rightPetCount = data.readByte();
                    info.RightBattlePetList.Clear();
                    for (int q = 0; q < rightPetCount; q++)
                    {
                        BattlePetInfo rightPet = new BattlePetInfo();
                        rightPet.petid = data.readInt();
                        rightPet.petLevel = data.readInt();
                        info.RightBattlePetList.Add(rightPet);
                    }
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
        ((Facade)Facade.GetInstance(game.facade.GameFacade.NET_FACADE)).SendNotification(game.facade.app.ApplicationCMD.START_BATTLE, info);
    }
}
