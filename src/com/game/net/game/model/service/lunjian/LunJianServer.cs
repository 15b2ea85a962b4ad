/*
 * Decodes LunJian messages: a leading subtype byte selects a case that reads that message's fields
 * in wire order and posts the result on the "LUNJIAN_FACADE" facade, using ArrayLists,
 * dictionaries or value objects as payloads. Battle messages (TIAOZHAN_INIT, and ZHANBAO_INIT when
 * its flag is set) go through battleData instead, which builds a StartBattleInfo and posts
 * START_BATTLE on the network facade. readPlayer shares the player record layout with the inline
 * loop in UPDATE_PLAYER, so a change to that layout has to be made in both places. Unknown
 * subtypes read nothing past the id byte.
 */
using com.game.common.game.model.vo.lunjian;
using com.game.net;
using System;
using System.Collections.Generic;
using game.log;
using game.facade;
using game.model.vo.HeroPlayer;
using PureMVC.Patterns;
using game.facade.app;
using com.game.common.game.model.vo.equip;
using game.model.vo.guanQia;
using UnityEngine;

namespace com.game.net.game.model.service.lunjian
{
    /// <summary>
    /// Holds no per-message state apart from the static instans field, which battleData overwrites
    /// with the instance that most recently decoded a battle.
    /// </summary>
    public class LunJianServer:IService
    {
        const int LUNJIAN_INIT = 1;//刷新玩家界面
        const int PAIMING_INIT = 2;//ph面板
        const int TIAOZHAN_INIT = 3;
        const int UPDATE_PLAYER = 4;
        const int ZHANBAO_INIT = 8;
        const int AWARD_BACK = 9;
        const int DIZI_INFO = 6;    //查看弟子信息
        const int BELVILIX_BA = 7;     //争霸引导

        const int REFRESH_HONOR = 10;
        const int REFRESH_LUNJIAN_COUNT = 11;

        const int ENTER_KUAFU_STATE = 13;

        const int REFRESH_KUAFULUNJIAN_COUNT = 14;

        /// <summary>
        /// Because it is static, it holds at most one instance, and it stays null until battleData
        /// has run once.
        /// </summary>
        public static LunJianServer instans = null;

        public void processMessage(IByteBuffer data)
        {
            int id = data.readByte();
            Log.log("LunJianServer====================== id: "+id);
            switch (id)
            {
                case LUNJIAN_INIT:
                    //玩家界面刷新
                    Log.log(" update inited players");
                    LunJianInfoVO vo = new LunJianInfoVO();
                    vo.bytesRead(data);
                    // Posts the whole LunJianInfoVO under UPDATE_PLAYER. The UPDATE_PLAYER subtype
                    // below posts a List<PlayerInfo> under the same notification, so a listener
                    // receives either shape.
                    Facade.GetInstance("LUNJIAN_FACADE").SendNotification(LunJianFacade.UPDATE_PLAYER, vo);
                    break;
                case PAIMING_INIT:
                    //PaiMing 
                    LunJianPaiMingVO lunjian = new LunJianPaiMingVO();
                    lunjian.bytesRead(data);
                    Facade.GetInstance("LUNJIAN_FACADE").SendNotification(LunJianFacade.SET_PAIMING_DATA,lunjian);
                    break;
                case TIAOZHAN_INIT:
                    //开始战斗数据
                    battleData(data, BattleType.LUN_JIAN_TIAO_ZHAN);

                    break;
                case UPDATE_PLAYER:
                    //战后玩家数据更新
                    List<PlayerInfo> list1 = new List<PlayerInfo>();
                    // 长度
                    int length = data.readByte();
                    for (int i = 0; i < length; i++)
                    {
                        PlayerInfo info = new PlayerInfo();
                        info.playerId = data.readInt();
                        info.playerName = data.readUTF();
                        info.showId = data.readUTF();
                        info.level = data.readInt();
                        info.exp = data.readInt();
                        info.nowLvlExp = data.readInt();
                        info.nextLvlExp = data.readInt();
                        // Fraction of the way through the current level. With exp 150, nowLvlExp
                        // 100 and nextLvlExp 300, the result is (150-100)/(300-100) = 0.25. When
                        // the two thresholds are equal the value is pinned at 1 instead of
                        // dividing by zero.
                        info.expScale = info.nextLvlExp == info.nowLvlExp ? 1f : (float)(info.exp - info.nowLvlExp) / (info.nextLvlExp - info.nowLvlExp);
                        info.totalMatch = data.readInt();
                        info.winMatch = data.readInt();
                       
                        info.zhenFaId = data.readInt();
                        info.zhenFaOnlyId = data.readLong();
                        info.zhenFaLvl = data.readShort();

                        info.shenjia = data.readInt();

                        //弟子阵型随机
                        int length2 = data.readByte();
                        for (int j = 0; j < length2; j++)
                        {
                            int zhenFaId = data.readInt();
                            int index = data.readByte();
                            // The pair is keyed by the index byte with the formation id as the
                            // value, so the byte is the key even though it is read second.
                            info.locDic.Add(index, zhenFaId);
                        }

                        list1.Add(info);
                    }

                    List<PlayerInfo> list2 = new List<PlayerInfo>();
                    // The second group reuses the length variable and is parsed with readPlayer,
                    // which appends each record to list2.
                    length = data.readByte();
                    for (int i = 0; i < length; i++)
                    {
                        readPlayer(list2, data);
                    }

                    Facade.GetInstance("LUNJIAN_FACADE").SendNotification(LunJianFacade.UPDATE_PLAYER, list1);
                    break;
                case ZHANBAO_INIT:
                    //战后战报1
                    bool boo_one = data.readBoolean();
                    // A false flag means no battle data follows, and nothing is posted.
                    if (boo_one)
                    {
                        battleData(data, BattleType.LUN_JIAN_ZHAN_BAO);
                    }
                    break;
                case AWARD_BACK:
                    //领取奖励 返回
                    bool isHasGetLJAward = data.readBoolean();
                    int rank = data.readInt();
                    Log.log("isHasGetLJAward====================== " + isHasGetLJAward+"         "+rank);
                    // The result is posted as an untyped two-element list, with index 0 holding
                    // the flag and index 1 the rank, so listeners depend on that position order.
                    System.Collections.ArrayList values = new System.Collections.ArrayList();
                    values.Add(isHasGetLJAward);
                    values.Add(rank);
                    Facade.GetInstance("LUNJIAN_FACADE").SendNotification(LunJianFacade.AWARD_BACK, values);

                    break;
                case DIZI_INFO:
                    bool isDigeVideo = data.readBoolean();
                    // The boolean is read ahead of the hero count. The posted list holds only the
                    // HeroPlayerInfoVO records, in wire order.
                    int len = data.readByte();
                    System.Collections.ArrayList dataList = new System.Collections.ArrayList();
                    for (int i = 0; i < len; i++)
                    {
                        HeroPlayerInfoVO playerInfo = new HeroPlayerInfoVO();
                        playerInfo.bytesReadForOtherHero(data);
                        dataList.Add(playerInfo);
                    }

                    Facade.GetInstance("LUNJIAN_FACADE").SendNotification(LunJianFacade.VIEW_DIZI_INFO, dataList);

                    break;
                case REFRESH_HONOR:
                    int count=data.readInt();
                    int receive=data.readInt();

                    // Same positional convention as AWARD_BACK: index 0 holds count and index 1
                    // holds receive.
                    System.Collections.ArrayList listredhonor = new System.Collections.ArrayList();
                    listredhonor.Add(count);
                    listredhonor.Add(receive);
                    Facade.GetInstance("LUNJIAN_FACADE").SendNotification(LunJianFacade.REFRESH_HONOR, listredhonor);
                    break;
                case REFRESH_LUNJIAN_COUNT:
                    int lunjiancount = data.readInt();
                    int buytime = data.readInt();
                    // Index 0 holds lunjiancount and index 1 holds buytime.
                    System.Collections.ArrayList listcount = new System.Collections.ArrayList();
                    listcount.Add(lunjiancount);
                    listcount.Add(buytime);
                    Facade.GetInstance("LUNJIAN_FACADE").SendNotification(LunJianFacade.REFRESH_LUNJIAN_COUNT, listcount);
                    break;
                case BELVILIX_BA:
                    // An outer count of groups follows; each group is an index byte, then an inner
                    // count of (int condition, byte state, int left) entries.
                    int size = data.readByte();
                    Log.log("返回争霸排名咧表A   " + size);

                    Dictionary<int, System.Collections.ArrayList> belvilixBaAward = new Dictionary<int, System.Collections.ArrayList>();

                    for (int i1 = 0; i1 < size; i1++)
                    {
                        int index = data.readByte();
                        // A repeated index appends to the existing list instead of replacing it.
                        // For example, two groups with index 3 holding 2 and 1 entries end up as
                        // one list of 3.
                        if (!belvilixBaAward.ContainsKey(index))
                            belvilixBaAward.Add(index, new System.Collections.ArrayList());
                        System.Collections.ArrayList tmp = belvilixBaAward[index];
                        int innersize = data.readByte();
                        for (int j = 0; j < innersize; j++)
                        {
                            BelvilixBaAward tmpObject = new BelvilixBaAward();
                            tmpObject.condition = data.readInt();
                            tmpObject.state = data.readByte();
                            tmpObject.left = data.readInt();
                            tmp.Add(tmpObject);
                        }
                    }

                    Facade.GetInstance("LUNJIAN_FACADE").SendNotification(LunJianFacade.REFRESH_LUNJIAN_ZHENGBA, belvilixBaAward);
                    break;
                case ENTER_KUAFU_STATE:
                    bool isEnter = data.readBoolean();
                    Facade.GetInstance("LUNJIAN_FACADE").SendNotification(LunJianFacade.ENTER_KUAFU_STATE ,isEnter);
                    break;
                case REFRESH_KUAFULUNJIAN_COUNT:

                    int countLun = data.readInt();
                    Facade.GetInstance("LUNJIAN_FACADE").SendNotification(LunJianFacade.REFRESH_KUAFULUNJIAN_COUNT, countLun);
                    break;
            }
        }

        /// <summary>
        /// Reads one player record in the same field order as the inline loop in the UPDATE_PLAYER
        /// case and appends it to the given list. The buffer advances past the whole record,
        /// including its formation pairs.
        /// </summary>
        private void readPlayer(List<PlayerInfo> list, IByteBuffer data)
        {
            PlayerInfo info = new PlayerInfo();
            info.playerId = data.readInt();
            info.playerName = data.readUTF();
            info.showId = data.readUTF();
            info.level = data.readInt();
            info.exp = data.readInt();
            info.nowLvlExp = data.readInt();
            info.nextLvlExp = data.readInt();
            info.expScale = info.nextLvlExp == info.nowLvlExp ? 1f : (float)(info.exp - info.nowLvlExp) / (info.nextLvlExp - info.nowLvlExp);
            info.totalMatch = data.readInt();
            info.winMatch = data.readInt();
            info.zhenFaId = data.readInt();
            info.zhenFaOnlyId = data.readLong();
            info.zhenFaLvl = data.readShort();
            info.shenjia = data.readInt();
            //弟子阵型随机
            int length2 = data.readByte();
            for (int j = 0; j < length2; j++)
            {
                int zhenFaId = data.readInt();
                int index = data.readByte();
                info.locDic.Add(index, zhenFaId);
            }
            list.Add(info);
        }

        //战斗数据
        public void battleData(IByteBuffer data,BattleType bLv)
        {
            // The instance is stored in the static field before any read, so the field is set even
            // if parsing later throws.
            LunJianServer.instans = this;
            System.Collections.ArrayList leftList = new System.Collections.ArrayList();
            System.Collections.ArrayList rightList = new System.Collections.ArrayList();

            string leftName = data.readUTF();
            // Each side is a UTF name followed by a count byte and that many StartBattleData
            // records. The left side is read entirely before the right.
            int number = data.readByte();
            for (int i = 0; i < number; i++)
            {
                StartBattleData vo = new StartBattleData();
                vo.read(data);
                leftList.Add(vo);
            }
            string rightName = data.readUTF();
            number = data.readByte();
            for (int i = 0; i < number; i++)
            {
                StartBattleData vo = new StartBattleData();
                vo.read(data);
                rightList.Add(vo);
            }
            System.Collections.ArrayList battleStack = new System.Collections.ArrayList();
            // Turns have no count prefix: turn numbers keep arriving until the byte read is -1.
            // Each turn carries its own count byte of BattleData entries.
            int index = data.readByte();
            while (index != -1)
            {
                BattleTurnData btd = new BattleTurnData();
                btd.turnNum = index;

                number = data.readByte();
                for (int i = 0; i < number; i++)
                {
                    BattleData bvo = new BattleData();
                    bvo.read(data);
                    btd.turnList.Add(bvo);
                }
                battleStack.Add(btd);
                index = data.readByte();
            }

            StartBattleInfo startInfo = new StartBattleInfo();
            startInfo.gqData = null;
            startInfo.leftName = leftName;
            startInfo.rightName = rightName;
            startInfo.leftList = leftList;
            startInfo.rightList = rightList;
            startInfo.battleTurnStack = battleStack;




            // The result flag and star byte follow the turns for both battle types, and the
            // challenge-only block below must come right after them.
            bool isWin = data.readBoolean();
            startInfo.isWin = isWin;
            startInfo.starLv = data.readByte();
            startInfo.battleType = bLv;
                // Only LUN_JIAN_TIAO_ZHAN messages carry rewards: exp, level flag, disciple exp,
                // money, a count-prefixed list of (int, long) pairs, and a count-prefixed award
                // list. For LUN_JIAN_ZHAN_BAO, reading goes straight to the optional pet data.
                if(bLv==BattleType.LUN_JIAN_TIAO_ZHAN)
                {
                    startInfo.exp = data.readInt();
                    startInfo.isLv = data.readBoolean();
                    startInfo.diZiExp = data.readInt();
                    startInfo.money = data.readInt();
                    int len = data.readByte();
                    startInfo.diZiLv = new Dictionary<long, string>();
                    for (int i = 0; i < len; i++)
                    {
                        // Each pair's int becomes a key with an empty string value, while the long
                        // is only logged; both must be read to keep the offset aligned. A repeated
                        // int would make Dictionary.Add throw.
                        startInfo.diZiLv.Add(data.readInt(), string.Empty);
                        long onlyid = data.readLong();
                        Log.log( i + "   " + onlyid);


                    }

                    //奖励
                    int awardSize = data.readByte();
                    startInfo.award = new AwardItem[awardSize];
                    for (int i = 0; i < awardSize; i++)
                    {
                        AwardItem item = new AwardItem();
                        item.type = data.readByte();
                        item.id = data.readInt();
                        // Only items whose type byte is 7 have an EquipVO2 payload after the id.
                        // That payload must be read before the next item's type byte.
                        if (item.type == 7)
                        {
                            EquipVO2 equip = new EquipVO2();
                            equip.bytesRead(data);
                            item.equip = equip;
                        }

                        startInfo.award[i] = item;
                    }
                   
                }

                try
                {
                    // Pet lists are optional trailing data, read only if bytes remain after the
                    // rewards. Each side then has its own flag, and a true flag is followed by a
                    // count byte and (petid, petLevel) int pairs.
                    if (data.available() > 0)
                    {
                      

                        if (data.readBoolean())
                        {
                            int dd = data.readByte();
                            // Cleared before filling so that only this message's pets are kept.
                            startInfo.LeftBattlePetList.Clear();
                            for (int i = 0; i < dd; i++)
                            {
                                BattlePetInfo bpInfo = new BattlePetInfo();
                                bpInfo.petid = data.readInt();
                                bpInfo.petLevel = data.readInt();
                                startInfo.LeftBattlePetList.Add(bpInfo);
                            }
                        }
                        if (data.readBoolean())
                        {
                            int dd = data.readByte();
                            startInfo.RightBattlePetList.Clear();
                            for (int i = 0; i < dd; i++)
                            {
                                BattlePetInfo bpInfo = new BattlePetInfo();
                                bpInfo.petid = data.readInt();
                                bpInfo.petLevel = data.readInt();
                                startInfo.RightBattlePetList.Add(bpInfo);
                            }
                        }
                    }

                }
                catch (System.Exception)
                {
                    
                    throw;
                }
      
            // Posted on the network facade rather than the LunJian facade, with battleType telling
            // listeners which of the two battle kinds this is.
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.START_BATTLE, startInfo);
        }


        

    }

   

}


/// <summary>
/// Plain holder for one entry of the BELVILIX_BA reward lists, filled field by field by
/// LunJianServer as condition, state and left.
/// </summary>
public class BelvilixBaAward
    {
        public int condition;
        public int state;
        public int left;

        public BelvilixBaAward() { }
    }
