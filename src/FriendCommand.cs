/*
 * Sends one friend request per notification: byte 57, then a sub-code from 10 to 19 picked by the
 * body's "type", then that case's arguments taken from the body dictionary. Each request goes on
 * connection 2 through sendBlock with a FriendResponse that carries the same type, so the reply
 * handler is told which request it answers. No loading indicator is shown or hidden here.
 */
using com.game.net;
using game.facade;
using game.model.net.clientconnect;
using game.model.proxy;
using game.util;
using PureMVC.Interfaces;
using game.controller;
using game.log;

public class FriendCommand : NetBaseCommand
{
    public FriendCommand()
    {
    }

    public override void execute(INotification notification)
    {
        Dictionary dic = (Dictionary)notification.Body;
        // "type" must be a boxed int. Types without a case write only byte 57 and send nothing.
        EnYuanType add = (EnYuanType)(int)dic["type"];
        IByteBuffer buff = getByteBuffer();
        buff.writeByte(57);
        switch (add)
        {
            case EnYuanType.GetFriendsLst:
                // Sub-codes 10 through 19 equal the constants declared in FriendServer.
                buff.writeByte(10);
                getConnect().sendBlock(buff, new FriendResponse(add), 2u);
                Log.log("++++++++++++++++++++++dll好友面板");
                break;
            case EnYuanType.GetFriendsAddLst:
                buff.writeByte(11);
                getConnect().sendBlock(buff, new FriendResponse(add), 2u);
                break;
            case EnYuanType.GetFriendSearchResult:
                buff.writeByte(12);
                // The search text is written with writeUTF, so "input" must hold a string.
                string searchString = (string)dic["input"];
                buff.writeUTF(searchString);
                getConnect().sendBlock(buff, new FriendResponse(add), 2u);
                break;
            case EnYuanType.PostAddFriendMsg:
                buff.writeByte(13);
                int roleId = (int)dic["roleid"];
                buff.writeInt(roleId);
                getConnect().sendBlock(buff, new FriendResponse(add), 2u);
                break;
            case EnYuanType.AddFriendReturnMsg:
                buff.writeByte(14);
                // The int is written before the bool; "mid" must be a boxed int and "bl" a boxed
                // bool.
                int mid = (int)dic["mid"];
                bool bl = (bool)dic["bl"];
                buff.writeInt(mid);
                buff.writeBoolean(bl);
                getConnect().sendBlock(buff, new FriendResponse(add), 2u);
                break;
            case EnYuanType.PostDeleteFriendMsg:
                buff.writeByte(15);
                int fId = (int)dic["fid"];
                buff.writeInt(fId);
                getConnect().sendBlock(buff, new FriendResponse(add), 2u);
                break;
            case EnYuanType.PostScanFriend:
                buff.writeByte(16);
                // This case reads the "fide" key, while the other friend-id cases read "fid".
                int friddeId = (int)dic["fide"];
                buff.writeInt(friddeId);
                getConnect().sendBlock(buff, new FriendResponse(add), 2u);
                break;
            case EnYuanType.PostFightFriend:
                buff.writeByte(17);
                int fridedId = (int)dic["fid"]; //切磋玩家  
                buff.writeInt(fridedId);
                getConnect().sendBlock(buff, new FriendResponse(add), 2u);
                break;
            case EnYuanType.GetFriendMsgLst:
                buff.writeByte(18);
                int fide = (int)dic["fid"];//聊天 想要查看谁的聊天记录
                buff.writeInt(fide);
                getConnect().sendBlock(buff, new FriendResponse(add), 2u);
                break;
            case EnYuanType.PostMsgToFriend:
                buff.writeByte(19);
                int fidd = (int)dic["fid"];//********发送消息给好友
                string context = (string)dic["context"];
                // The friend id is written first, then the message text.
                buff.writeInt(fidd);
                buff.writeUTF(context);
                getConnect().sendBlock(buff, new FriendResponse(add), 2u);
                break;
        }
    }
}
