/*
 * Logs in to the data center with the body's sid. It writes the header from MonDataInfo and
 * MonTypeDataInfo, then the sid, an empty UTF string and the int server id, and sends them on
 * connection 1; LoginDCResponse handles the reply.
 */
using com.game.net;
using game.log;
using game.util;
using PureMVC.Interfaces;

using game.controller;
using game.model.response.dc.login;
using game.model.proxy.roles;

namespace game.controller.login
{
    public class LoginDCCommand : NetBaseCommand
    {
        public LoginDCCommand()
        {
        }

        public override void execute(INotification notification)
        {
            Dictionary dic = notification.Body as Dictionary;
            IByteBuffer byteBuff = this.getByteBuffer();
            byteBuff.writeByte(MonDataInfo.GAME_LOGIN_DATASERVER_M);
            byteBuff.writeByte(MonTypeDataInfo.login);
            this.log("------------>>>");
            byteBuff.writeUTF((string)dic["sid"]);

            // The empty string sits between the sid and the server id, and removing it would move
            // the server id to a different offset.
            byteBuff.writeUTF(string.Empty);
            byteBuff.writeInt((int)dic["serverid"]);
            Log.LogError("我要携带着sid 登陆 DC拉 运行到这儿了");
            this.getConnect().sendBlock(byteBuff, new LoginDCResponse(), 1u);
        }
    }
}
