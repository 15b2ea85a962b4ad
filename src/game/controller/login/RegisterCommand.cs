/*
 * Registers an account over HTTP and, on success, continues into login. The reply is an int state
 * code followed by a UTF message. A code of 0 means the message is a sid, which is stored in the
 * body as "sid" before LOGIN_HTTPCHECK is sent; "sid" is the key HttpCheck tests to skip its own
 * login request. RenRenLoginDCCommand sends a login header with an empty UTF string on connection
 * 1.
 */
using com.game.net;
using game.controller;
using game.facade.net;
using game.log;
using game.model.response.dc.login;
using game.util;
using PureMVC.Interfaces;
using System;
using System.Net;

namespace game.controller.login
{
    public class RegisterCommand : NetBaseCommand
    {
        public RegisterCommand()
        {
        }

        public override void execute(INotification notification)
        {
            Log.log(" 数据中心  注册 ");
            Dictionary dic = notification.Body as Dictionary;
            string url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/simple/regist?name=" + Uri.EscapeDataString(Convert.ToString(dic["realName"])) + "&password=" + Uri.EscapeDataString(Convert.ToString(dic["password"])) + "&platform=511";

            WebClient webClient = new WebClient();
            // DownloadData blocks until the reply arrives and throws WebException on network or
            // HTTP errors.
            byte[] bytes = webClient.DownloadData(url);
            IByteBuffer byteBuffer = ByteBufferFactory.getNewByteBuffer(bytes.Length);
            byteBuffer.writeBytes(bytes, 0, bytes.Length);
            int stateCode = byteBuffer.readInt();
            string mesage = byteBuffer.readUTF();
            if (stateCode == 0)
            {
                Log.log("注册成功 现在去登录");

                dic["sid"] = (object)mesage;
                this.netFacade.SendNotification(NetFacadeCMD.LOGIN_HTTPCHECK, dic);
            }
            else
            {
                // A nonzero code is only logged; unlike HttpCheck, this command shows no window.
                Log.log("注册失败信息 ： " + mesage);
            }
        }
    }

    public class RenRenLoginDCCommand : NetBaseCommand
    {
        public RenRenLoginDCCommand()
        {
        }

        public override void execute(INotification notification)
        {
            IByteBuffer byteBuff = this.getByteBuffer();
            byteBuff.writeByte(MonDataInfo.RENREN_GAME_LOGIN_DATASERVER_M);
            byteBuff.writeByte(MonTypeDataInfo.login);
            byteBuff.writeUTF(string.Empty);
            this.getConnect().sendBlock(byteBuff, new RenRenLoginDCResponse(), 1u);
        }
    }
}
