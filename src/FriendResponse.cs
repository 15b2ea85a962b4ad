/*
 * Decodes one kind of friend-feature server reply from a byte buffer and passes the result on as a
 * notification. The constructor fixes which reply kind the instance handles. onSuccess switches on
 * that kind, reads fields in wire order and, for most kinds, packs them into a
 * game.util.Dictionary tagged with "type" and sends "ENYUAN_FRUSH" on the pop facade. Friend-info
 * views instead go to the "LUNJIAN_FACADE", and sparring fights are decoded by battleData, which
 * sends START_BATTLE on the net facade. Once the switch finishes, the loading indicator is hidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.game;
using com.game.net;
using game.log;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.facade;
using game.facade.app;
using game.model.vo;
using HeroPlayer = game.model.vo.HeroPlayer;

public class FriendResponse : BaseResponse
{
    /// <summary>
    /// Reply kind chosen at construction. Each instance decodes only that one layout, so a buffer
    /// read under the wrong kind would be misparsed.
    /// </summary>
    private EnYuanType _type;
    public FriendResponse(EnYuanType type)
    {
        this._type = type;
    }

    public static FriendResponse instans = null;

	/// <summary>
	/// The buffer is consumed in order, so every read below must match the server's field order
	/// exactly. A read out of place shifts all later fields.
	/// </summary>
	public override void onSuccess(IByteBuffer data)
	{
        switch (_type)
        {
            case EnYuanType.GetFriendsLst://获取好友列表
                List<FriendsInfoItem> lst = new List<FriendsInfoItem>();
                // This list's count is read as an int, while the other lists here use a single
                // byte. A count of 0 sends an empty list.
                int count1 = data.readInt();
                for (int i = 0; i < count1; i++)
                {
                    FriendsInfoItem item = new FriendsInfoItem();
                    item.bytesRead(data);
                    lst.Add(item);
                }
                Log.log("_____________________________dll好友列表"+count1);
                // Every dictionary case sends the same "ENYUAN_FRUSH" notification, so receivers
                // tell replies apart only by the "type" key.
                game.util.Dictionary dic1 = new game.util.Dictionary();
                dic1["data"] = lst;
                dic1["type"] = EnYuanType.GetFriendsLst;
                GameFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("ENYUAN_FRUSH", dic1);
                break;

            case EnYuanType.GetFriendsAddLst://添加好友
                List<FriendsInfoItem> lst2 = new List<FriendsInfoItem>();
                // This is a one-byte count. readByte can return -1 (see the turn loop in
                // battleData), and a negative count skips the loop and sends an empty list.
                int count2 = data.readByte();
                for (int i = 0; i < count2; i++)
                {
                    FriendsInfoItem item = new FriendsInfoItem();
                    item.bytesRead(data);
                    lst2.Add(item);
                }
                Log.log("_____________________________dll打开搜索添加好友面板");
                game.util.Dictionary dic2 = new game.util.Dictionary();
                dic2["data"] = lst2;
                dic2["type"] = EnYuanType.GetFriendsAddLst;
                GameFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("ENYUAN_FRUSH", dic2);
                break;

            case EnYuanType.GetFriendSearchResult://搜索好友返回
                game.util.Dictionary dic3 = new game.util.Dictionary();
                // The item and its flag byte are present in the buffer only when the success flag
                // is true. On failure the dictionary holds just "suc" and "type", so receivers
                // must check "suc" before reading "data" or "flag".
                bool suc1 = data.readBoolean();
                if (suc1)
                {
                    FriendsInfoItem item = new FriendsInfoItem();
                    item.bytesRead(data);
                    dic3["data"] = item;
                    dic3["flag"] = (int)data.readByte();
                }
                Log.log("_____________________________dll搜索返回" + suc1);
                dic3["suc"] = suc1;
                dic3["type"] = EnYuanType.GetFriendSearchResult;
                GameFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("ENYUAN_FRUSH", dic3);
                break;

            case EnYuanType.PostAddFriendMsg://请求加好友返回
                // The raw result byte is passed through as an int without interpretation. Its
                // meaning is left to whoever handles the notification.
                int result1 = data.readByte();
                game.util.Dictionary dic4 = new game.util.Dictionary();
                dic4["result"] = result1;
                dic4["type"] = EnYuanType.PostAddFriendMsg;
                Log.log("_____________________________dll加好友返回：" + result1);
                GameFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("ENYUAN_FRUSH", dic4);
                break;

            case EnYuanType.AddFriendReturnMsg://“同意”或“拒绝添加好友”返回
                int result2 = data.readByte();
                game.util.Dictionary dic5 = new game.util.Dictionary();
                dic5["result"] = result2;
                dic5["type"] = EnYuanType.AddFriendReturnMsg;
                Log.log("_____________________________dll同意或拒绝返回" + result2);
                GameFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("ENYUAN_FRUSH", dic5);
                break;

            case EnYuanType.PostDeleteFriendMsg://删除好友
                Log.log("_____________________________dll打开好友面板");
                int result3 = data.readByte();
                game.util.Dictionary dic6 = new game.util.Dictionary();
                dic6["result"] = result3;
                dic6["type"] = EnYuanType.PostDeleteFriendMsg;
                GameFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("ENYUAN_FRUSH", dic6);
                break;

            case EnYuanType.PostScanFriend://查看好友信息
                Log.log("_____________________________dll打开查看好友信息面板");
                // Each entry is read with bytesReadForOtherHero and collected into an ArrayList.
                // The list goes straight to another facade named by string, not through
                // "ENYUAN_FRUSH".
                int count5 = data.readByte();
                ArrayList list5 = new ArrayList();
                for (int i = 0; i < count5; i++)
                {
                    HeroPlayer.HeroPlayerInfoVO vo = new HeroPlayer.HeroPlayerInfoVO();
                    vo.bytesReadForOtherHero(data);
                    list5.Add(vo);
                }
                GameFacade.GetInstance("LUNJIAN_FACADE").SendNotification("VIEW_DIZI_INFO", list5);
                break;
            case EnYuanType.PostFightFriend://切磋
                Log.log("_____________________________dll战斗");
                // All decoding and dispatch for the fight happen inside battleData. No
                // "ENYUAN_FRUSH" notification is sent for this kind.
                battleData(data, BattleType.QieCuo);
                Log.log("_____________________________dll战斗返回");
                break;

            case EnYuanType.GetFriendMsgLst:
                // One-byte message count, followed by that many FriendsMsgInfo records.
                int count6 = data.readByte();
                List<FriendsMsgInfo> lst6 = new List<FriendsMsgInfo>();
                for (int i = 0; i < count6; i++)
                {
                    FriendsMsgInfo item = new FriendsMsgInfo();
                    item.bytesRead(data);
                    lst6.Add(item);
                }
                Log.log("_____________________________dll打开好友面板");
                game.util.Dictionary dic6s = new game.util.Dictionary();
                dic6s["data"] = lst6;
                dic6s["type"] = EnYuanType.GetFriendMsgLst;
                GameFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("ENYUAN_FRUSH", dic6s);
                break;

            case EnYuanType.PostMsgToFriend:
                Log.log("_____________________________dll打开好友面板");
                int result8 = data.readByte();
                game.util.Dictionary dic7 = new game.util.Dictionary();
                dic7["result"] = result8;
                dic7["type"] = EnYuanType.PostMsgToFriend;
                GameFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("ENYUAN_FRUSH", dic7);
                break;

            case EnYuanType.RecvMsgFromFriend:
                // A single incoming message is read as an int id, a boolean "is_me", UTF text and
                // a long time, in that order, with no count prefix.
                game.util.Dictionary dic = new game.util.Dictionary();
                dic["id"] = data.readInt();
                dic["is_me"] = data.readBoolean();
                dic["contents"] = data.readUTF();
                dic["time"] = data.readLong();
                dic["type"] = EnYuanType.RecvMsgFromFriend;
                Log.log("_____________________________dll打开好友面板");
                GameFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("ENYUAN_FRUSH", dic);
                break;
        }
        // This runs after the switch for every reply kind, including kinds with no case. It is
        // skipped only if a read throws.
        GameFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }

    /// <summary>
    /// Wire layout: left name and unit count, left units, right name and count, right units, a turn
    /// list ending in -1, a win flag, a star level byte, and an optional pet section. The bLv
    /// argument is not read; the battle type is set to QieCuo further down.
    /// </summary>
    public void battleData(IByteBuffer data, BattleType bLv)
    {
        Log.LogError("收到服务器的回信33");
        //左侧玩家战斗数据
        ArrayList LeftBattleDataList = new ArrayList();
        //右侧玩家战斗数据
        ArrayList RightBattleDataList = new ArrayList();
        //左侧玩家的名字
        string LeftName = data.readUTF();
        //左侧玩家的数量
        int LeftLen = data.readByte();
        Log.LogError("收到服务器的回信44" + LeftName);
        // Each StartBattleData reads its own fields from the shared buffer, so the right side's
        // name is read only after all left units are consumed.
        for (int i = 0; i < LeftLen; i++)
        {
            StartBattleData LeftBattleData = new StartBattleData();
            LeftBattleData.read(data);
            LeftBattleDataList.Add(LeftBattleData);
        }
        Log.LogError("收到服务器的回信55");
        //右侧玩家的名字
        string RightName = data.readUTF();
        //右侧玩家的数量
        int rightLen = data.readByte();
        Log.log("dev StartBattleResponse rightLen=" + rightLen);
        for (int i = 0; i < rightLen; i++)
        {
            StartBattleData RightBattleData = new StartBattleData();
            RightBattleData.read(data);
            RightBattleDataList.Add(RightBattleData);
        }
        Log.LogError("收到服务器的回信66");
        //读取战斗数据
        ArrayList battleTurnStack = new ArrayList();


        while (true)
        {
            // Each turn starts with its number byte, and a value of -1 ends the list. For example,
            // bytes 1, 2, A, B, -1 yield one turn numbered 1 holding actions A and B.
            int turnNum_b = data.readByte();
            if (turnNum_b == -1)
            {
                break;
            }
            BattleTurnData battleTurnData = new BattleTurnData();
            battleTurnData.turnNum = turnNum_b;
            // One-byte count of actions in this turn. Each action is a BattleData read straight
            // from the buffer.
            int battleLen = data.readByte();
            for (int i = 0; i < battleLen; i++)
            {
                BattleData battleData = new BattleData();
                battleData.read(data);
                battleTurnData.turnList.Add(battleData);
            }
            battleTurnStack.Add(battleTurnData);
        }
        Log.LogError("收到服务器的回信77");
        //读取输赢战斗力结果
        StartBattleInfo startBattleInfo = new StartBattleInfo();
        startBattleInfo.leftName = LeftName;
        startBattleInfo.rightName = RightName;
        startBattleInfo.leftList = LeftBattleDataList;
        startBattleInfo.rightList = RightBattleDataList;
        startBattleInfo.battleTurnStack = battleTurnStack;
        // The outcome fields come after the -1 turn terminator: a win boolean, then the star level
        // as one byte.
        bool isWin = data.readBoolean();
        startBattleInfo.isWin = isWin;
        startBattleInfo.starLv = data.readByte();
        startBattleInfo.battleType = BattleType.QieCuo;
        try
        {
            // The pet section is read only if bytes remain after the star level. When present,
            // each side has a boolean flag and, if it is true, a byte count followed by an id int
            // and a level int per pet.
            if (data.available() > 0)
            {
                bool ifHasLeftPetBattleList = data.readBoolean();
                if (ifHasLeftPetBattleList == true)
                {
                    int size = data.readByte();
                    // The list is cleared before it is filled, so entries already in the new
                    // StartBattleInfo are replaced by the server's.
                    startBattleInfo.LeftBattlePetList.Clear();
                    for (int i = 0; i < size; i++)
                    {
                        BattlePetInfo petInfo = new BattlePetInfo();
                        petInfo.petid = data.readInt();
                        petInfo.petLevel = data.readInt();
                        startBattleInfo.LeftBattlePetList.Add(petInfo);
                    }
                }

                // The right-side flag is read even when the left flag was false. The server must
                // therefore send both flags whenever the section exists.
                bool ifHasRightPetBattleList = data.readBoolean();
                if (ifHasRightPetBattleList == true)
                {
                    int size = data.readByte();
                    startBattleInfo.RightBattlePetList.Clear();
                    for (int i = 0; i < size; i++)
                    {
                        BattlePetInfo petInfo = new BattlePetInfo();
                        petInfo.petid = data.readInt();
                        petInfo.petLevel = data.readInt();
                        startBattleInfo.RightBattlePetList.Add(petInfo);
                    }
                }
            }
        }
        catch (Exception)
        {
            // The original exception is rethrown unchanged, so a truncated pet section propagates
            // out and START_BATTLE is not sent.
            throw;
        }

        Log.LogError("收到服务器 战斗 数据 通知客户端开始战斗");
        // The fight is started through the net facade rather than the pop facade used for the
        // other friend replies.
        GameFacade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.START_BATTLE, startBattleInfo);
    }
}
