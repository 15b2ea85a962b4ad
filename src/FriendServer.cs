/*
 * Handles incoming friend-module messages. processMessage reads a one-byte command and reacts only
 * to 20. For 20 it reads an int id, a bool, a UTF text and a long time into a dictionary and posts
 * it as ENYUAN_FRUSH to the pop facade. For any other command byte, that byte is consumed and
 * nothing more is read.
 */
using com.game.net;
using game.facade;
using game.model.proxy.roles;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;


public class FriendServer : IService
{
    /// <summary>
    /// Values 10 to 19 match the sub-codes that FriendCommand sends; only RecvMsgFromFriend is
    /// matched in processMessage.
    /// </summary>
    private const int GetFriendsLst = 10;
    private const int GetFriendsAddLst = 11;
    private const int GetFriendSearchResult = 12;
    private const int PostAddFriendMsg = 13;
    private const int AddFriendReturnMsg = 14;
    private const int PostDeleteFriendMsg = 15;
    private const int PostScanFriend = 16;
    private const int PostFightFriend = 17;
    private const int GetFriendMsgLst = 18;
    private const int PostMsgToFriend = 19;
    private const int RecvMsgFromFriend = 20;

    public FriendServer()
    {
    }

    public void processMessage(IByteBuffer data)
    {
        int iCommand = data.readByte();

        Dictionary dic;
        switch (iCommand)
        {
            case RecvMsgFromFriend: {
                    dic = new Dictionary();
                    dic["id"] = data.readInt();
                    dic["is_me"] = data.readBoolean();
                    dic["contents"] = data.readUTF();   
                    dic["time"] = data.readLong();

                    // The "type" entry carries the enum value, not the wire byte 20.
                    dic["type"] = EnYuanType.RecvMsgFromFriend;
                    game.log.Log.log("_____________________________dll聊天新消息过来 ,服务器主动推送");
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("ENYUAN_FRUSH", dic);
                }; break;
        }
    }
}
