/*
 * Registers an account with the data center over connection 1, writing "realName" and "password"
 * as UTF strings after the header. RegistDCResponse handles the reply.
 */
using com.game.net;
using game.controller;
using game.log;
using game.model.response.dc.login;
using game.util;
using PureMVC.Interfaces;


namespace game.controller.login
{
    public class RegistDCCommand : NetBaseCommand
    {
        public RegistDCCommand()
        {
        }

        public override void execute(INotification notification)
        {

            Dictionary dic = notification.Body as Dictionary;
            IByteBuffer byteBuff = this.getByteBuffer();
            byteBuff.writeByte(MonDataInfo.GAME_LOGIN_DATASERVER_M);
            byteBuff.writeByte(MonTypeDataInfo.REGISTER);
            byteBuff.writeUTF((string)dic["realName"]);
            byteBuff.writeUTF((string)dic["password"]);
            this.getConnect().sendBlock(byteBuff, new RegistDCResponse(), 1u);
            Log.log(" 请求数据中心 注册");
        }
    }
}
