/*
 * Decodes a server reply whose layout depends on the request kind passed to the constructor, and
 * turns it into PureMVC notifications. onSuccess switches on the stored kind. Most branches fill a
 * value object from the buffer and send it to the "LUNJIAN_FACADE" facade. The Battle and ZhanBao
 * branches pass the buffer to battleData, which builds a StartBattleInfo and sends START_BATTLE on
 * the net facade. Every read consumes the shared buffer in order, so fields must be read in
 * exactly the sequence they were written, and both onSuccess and onFault finish by hiding the
 * loading indicator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.game.net;
using game.facade;
using game.facade.app;
using game.log;
using game.model.vo.HeroPlayer;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class KuaFuLunJianInfoResponse:BaseResponse
{
    /// <summary>
    /// Set once in the constructor and never changed; it is the only thing that tells onSuccess how
    /// to read the payload.
    /// </summary>
    private KuaFuLunJianType _type;
    public KuaFuLunJianInfoResponse(KuaFuLunJianType type)
    {
        this._type = type;
    }

    public override void onFault(IByteBuffer data){
        Log.LogError("onFault");
        // On failure the buffer holds a language message, which is shown to the player in a system
        // window.
        LanguageData msg = LanguageKit.getLanguageReponse(data);
        NoticeManager.sendSysWindow(msg);
        // Hides the loading indicator so the screen is not left blocked after the error.
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }


    public override void onSuccess(IByteBuffer data)
    {
        Log.LogError("onSuccess");
        Dictionary map = new Dictionary();
        switch (_type)
        {
            case KuaFuLunJianType.Open:
                KuaFuLunJianInfoVO vo = new KuaFuLunJianInfoVO();
                vo.bytesRead(data);
                // Open reads the full record with bytesRead, while Refresh below reads only the
                // player part with readPlayer; both are sent under the same notification name.
                Facade.GetInstance( "LUNJIAN_FACADE").SendNotification("KUAFU_UPDATE_PLAYER", vo);
                break;
            case KuaFuLunJianType.Refresh:
                KuaFuLunJianInfoVO playerVO = new KuaFuLunJianInfoVO();
                playerVO.readPlayer(data);
                Facade.GetInstance("LUNJIAN_FACADE").SendNotification("KUAFU_UPDATE_PLAYER", playerVO);
                break;
            case KuaFuLunJianType.Battle:
                battleData(data, BattleType.KuaFU);
                break;
            case KuaFuLunJianType.ViewXiangQing:
                // A one-byte count comes first, followed by that many hero records; with a count
                // of 0 an empty list is still sent.
                int heroCount = data.readByte();
                ArrayList list = new ArrayList();
                for (int i = 0; i < heroCount; i++)
                {
                    HeroPlayerInfoVO info = new HeroPlayerInfoVO();
                    info.bytesReadForOtherHero(data);
                    list.Add(info);
                }
                Facade.GetInstance("LUNJIAN_FACADE").SendNotification("VIEW_DIZI_INFO", list);
                break;
            case KuaFuLunJianType.ViewPaiHangBang:
                KuaFuLunJianPaiMingVO rankingListVO = new KuaFuLunJianPaiMingVO();
                rankingListVO.bytesRead(data);
                Facade.GetInstance("LUNJIAN_FACADE").SendNotification("KUAFU_PAIMING_DATA",rankingListVO);
                break;
            case KuaFuLunJianType.ZhanBao:
                // A leading flag says whether a battle record follows; when it is false nothing is
                // read or sent beyond hiding the loading indicator.
                bool hasBattle = data.readBoolean();
                if (hasBattle)
                {
                    battleData(data, BattleType.LUN_JIAN_ZHAN_BAO);
                }
                break;
        }
         

        // Runs after every branch, including a kind that matches no case and reads nothing.
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }


    /// <summary>
    /// bLv is stored as the battle type and also selects the tail of the format: only KuaFU carries
    /// the extra ranking fields and player record after the pet section.
    /// </summary>
    public void battleData(IByteBuffer data,BattleType bLv)
    {
        ArrayList leftFighterList = new ArrayList();
        ArrayList rightFighterList = new ArrayList();
        // Each side is a UTF name followed by a one-byte count of StartBattleData records, and the
        // left side is read completely before the right.
        string leftName = data.readUTF();
        int leftSize = data.readByte();
        for (int i = 0; i < leftSize; i++)
        {
            StartBattleData battleData = new StartBattleData();
            battleData.read(data);
            leftFighterList.Add(battleData);
        }
        string rightName = data.readUTF();
        int rightSize = data.readByte();
        for (int i = 0; i < rightSize; i++)
        {
            StartBattleData battleData = new StartBattleData();
            battleData.read(data);
            rightFighterList.Add(battleData);
        }
        ArrayList battleTurnStack = new ArrayList();
        // Turns form a list that ends with a marker: each turn number is followed by a one-byte
        // count of BattleData actions, and a turn number of -1 ends the list. For example
        // 1,2,[a],[b],2,0,-1 gives turn 1 with two actions, turn 2 with none, and then stops.
        int turnNum = data.readByte();
        while (turnNum != -1)
        {
            BattleTurnData turnData = new BattleTurnData();
            turnData.turnNum = turnNum;
            // Counts down from the value just read, so a count of 0 adds no actions to the turn.
            for (int i = data.readByte(); i > 0; i--)
            {
                BattleData battleData = new BattleData();
                battleData.read(data);
                turnData.turnList.Add(battleData);
            }
            battleTurnStack.Add(turnData);
            turnNum = data.readByte();
        }
        StartBattleInfo battleInfo = new StartBattleInfo();
        battleInfo.gqData = null;
        battleInfo.leftName = leftName;
        battleInfo.rightName = rightName;
        battleInfo.leftList = leftFighterList;
        battleInfo.rightList = rightFighterList;
        battleInfo.battleTurnStack = battleTurnStack;
        // For every battle type, a win flag and a one-byte star level come right after the turns.
        battleInfo.isWin = data.readBoolean();
        battleInfo.starLv = data.readByte();
        battleInfo.battleType = bLv;
        if (bLv == BattleType.KuaFU)
        {
            // Reward values are set to zero, and the diZiLv map and award array get zero entries,
            // so the loops below read nothing from the buffer.
            battleInfo.exp = 0;
            battleInfo.isLv = false;
            battleInfo.diZiExp = 0;
            battleInfo.money = 0;
            int diZiLvCount = 0;
            battleInfo.diZiLv = new Dictionary<long, string>();
            for (int i = 0; i < diZiLvCount; i++)
            {
                battleInfo.diZiLv.Add(data.readInt(),String.Empty);
                long level = data.readLong();
              
                Log.log(new object[] { (i + "   " + level) });
            }
            int awardCount = 0;
            battleInfo.award = new game.model.vo.guanQia.AwardItem[awardCount];
            for (int i = 0; i < awardCount; i++)
            {
                game.model.vo.guanQia.AwardItem item = new game.model.vo.guanQia.AwardItem();
                item.type = data.readByte();
                item.id = data.readInt();
                if (item.type == 7)
                {
                    com.game.common.game.model.vo.equip.EquipVO2 equip = new com.game.common.game.model.vo.equip.EquipVO2();
                    equip.bytesRead(data);
                    item.equip = equip;
                }
                battleInfo.award[i] = item;
            }
        }
        try
        {
            // The pet section is read only if bytes remain. Each side has a presence flag and then
            // a one-byte count of petid/petLevel int pairs, and its existing list is cleared
            // before it is filled.
            if (data.available()>0)
            {
                if (data.readBoolean())
                {
                    int leftBattlePet = data.readByte();
                    battleInfo.LeftBattlePetList.Clear();
                    for (int i = 0; i < leftBattlePet; i++)
                    {
                        BattlePetInfo pInfo = new BattlePetInfo();
                        pInfo.petid = data.readInt();
                        pInfo.petLevel = data.readInt();
                        battleInfo.LeftBattlePetList.Add(pInfo);
                    }
                }
                if (data.readBoolean())
                {
                    int rightBattlePet = data.readByte();
                    battleInfo.RightBattlePetList.Clear();
                    for (int i = 0; i < rightBattlePet; i++)
                    {
                        BattlePetInfo pInfo = new BattlePetInfo();
                        pInfo.petid = data.readInt();
                        pInfo.petLevel = data.readInt();
                        battleInfo.RightBattlePetList.Add(pInfo);
                    }
                }
            }
        }
        catch (Exception)
        {
            
            throw;
        }
        if (bLv == BattleType.KuaFU)
        {
            // For KuaFU, three ints and a player record read by readPlayer follow the pet section.
            battleInfo.index = data.readInt();
            battleInfo.indexlF = data.readInt();
            battleInfo.rankCount = data.readInt();
            battleInfo.vo.readPlayer(data);
        }
        // The finished battle description is sent on the net facade for both battle types.
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.START_BATTLE, battleInfo);
    }
}
