/*
 * Parses the server reply to a QyDashe request, choosing a layout by the type given at
 * construction. Open and Refresh replies become a QyDasheInfo posted as QIYU_FRUSH in a dictionary
 * with "data" and "type", after the loading indicator is hidden. JoinTheBattle replies are read
 * field by field into a StartBattleInfo and posted as START_BATTLE through the NET facade. Every
 * read advances the same buffer, so fields must be read in exactly the server's order.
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

public class QyDasheResponse : BaseResponse
{
    /// <summary>
    /// Set once in the constructor; selects which payload layout onSuccess expects.
    /// </summary>
    private QyDasheType _type;

    public QyDasheResponse(QyDasheType type)
    {
        this._type = type;
    }

    /// <summary>
    /// On failure the payload is not read; the handler only logs and hides the loading indicator.
    /// </summary>
    public override void onFault(IByteBuffer data)
    {
        Log.LogError("onFault");
        ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        switch (this._type)
        {
            case QyDasheType.Open:
            {
                QyDasheInfo ee = new QyDasheInfo();
                ee.bytesRead(data);
                game.util.Dictionary dic_f = new game.util.Dictionary();
                dic_f["data"] = ee;
                dic_f["type"] = this._type;
                ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
                ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("QIYU_FRUSH", dic_f);
                return;
            }
            case QyDasheType.JoinTheBattle:
            {
                // list receives the left roster; leftList, despite its name, receives the right
                // roster read after rightName.
                ArrayList list = new ArrayList();
                ArrayList leftList = new ArrayList();
                string name = data.readUTF();
                // The count byte is read once as the loop start and then counted down; a count of
                // 0 reads no entries.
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
                // Turns repeat until a turn-number byte reads -1, which ends the list and is not
                // stored; for bytes 1, 2, two battle records, then -1, one turn numbered 1 holding
                // two records is added.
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
                // After the turn list the result fields follow in fixed order: win flag, star
                // byte, exp int, level-up flag, then the diZiExp and money ints.
                bool isWin = data.readBoolean();
                info.isWin = isWin;
                info.starLv = data.readByte();
                info.exp = data.readInt();
                info.isLv = data.readBoolean();
                info.diZiExp = data.readInt();
                info.money = data.readInt();
                int diZiCount = data.readByte();
                info.diZiLv = new Dictionary<long, string>();
                // Each entry is an int key followed by a long; the key goes into diZiLv with an
                // empty string, and the long is read only to move past it.
                for (int m = 0; m < diZiCount; m++)
                {
                    info.diZiLv.Add((long) data.readInt(), string.Empty);
                    long diZiValue = data.readLong();
                }
                int awardCount = data.readByte();
                info.award = new AwardItem[awardCount];
                // Each award is a type byte and an id int; only type 7 is followed by an EquipVO2
                // block, which must be consumed here or every later field is misaligned.
                for (int k = 0; k < awardCount; k++)
                {
                    AwardItem item = new AwardItem();
                    item.type = data.readByte();
                    item.id = data.readInt();
                    if (item.type == 7)
                    {
                        EquipVO2 tvo = new EquipVO2();
                        tvo.bytesRead(data);
                        item.equip = tvo;
                    }
                    info.award[k] = item;
                }
                // ewaiMoney is the last mandatory field; anything after it is optional pet data.
                info.ewaiMoney = data.readInt();
                info.battleType = BattleType.dashe;
                try
                {
                    // Pet sections are read only when bytes remain, so a reply ending at ewaiMoney
                    // leaves both pet lists untouched.
                    if (data.available() > 0)
                    {
                        // Each side has its own presence flag; when true, a count byte and that
                        // many pairs of pet id and level ints follow, replacing the list's
                        // existing contents.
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
                        // The right-side flag is read even when the left flag was false, so both
                        // flags must be present once any pet data is sent.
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
                return;
            }
            case QyDasheType.Refresh:
            {
                // Refresh parses the same QyDasheInfo layout as Open; listeners tell the two apart
                // by the "type" entry.
                QyDasheInfo qdi = new QyDasheInfo();
                qdi.bytesRead(data);
                game.util.Dictionary dic_s = new game.util.Dictionary();
                dic_s["data"] = qdi;
                dic_s["type"] = this._type;
                ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", false);
                ((Facade) Facade.GetInstance(game.facade.GameFacade.POP_FACADE)).SendNotification("QIYU_FRUSH", dic_s);
                return;
            }
        }
    }
}
