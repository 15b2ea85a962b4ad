/*
 * Holds the login-stage commands that open the data connection and drive role creation.
 * ConnectDataCommand records the target ip and port in Login's userInfo, registers a
 * GameDataConnect as connection 1 and hands the body to the net facade as CONNNECT_C.
 * CreateRCommand and CreateFirstDiZiCommand send the role and first-disciple creation requests,
 * while CreateCommand only switches the application to the role-creation screen.
 */
using com.game.net;
using game.facade;
using game.facade.app;
using game.facade.data;
using game.facade.net;
using game.log;
using game.model.net.clientconnect;
using game.model.proxy.roles;
using game.model.response.dc.login;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

namespace game.controller.login
{
    public class ConnectDataCommand : NetBaseCommand
    {
        public ConnectDataCommand()
        {
        }

        public override void execute(PureMVC.Interfaces.INotification notification)
        {
            Dictionary dic = notification.Body as Dictionary;
            Log.LogError("11111");

            Log.LogError("22222222");

            Login.getInstance().userInfo["ip"] = dic["ip"];
            Log.LogError("设置要连接的服务器ip和端口号");

            Login.getInstance().userInfo["port"] = dic["port"];

            Log.LogError("4444444444");

            // Registration happens before the CONNNECT_C notification, and the body's "id" is then
            // set to the same 1u, so the id the notification carries names the connection just
            // registered.
            this.getConnect().regiestConnect(1, new GameDataConnect("ConnectDataCommand"));
            Log.LogError("55555555");

            dic["id"] = 1u;
            Log.log("connect server list server ip:" + Login.getInstance().userInfo["ip"] + "   port:" + Login.getInstance().userInfo["port"]);
           
            this.netFacade.SendNotification(NetFacadeCMD.CONNNECT_C, dic);
            Log.LogError("666666666");


        }
    }

    //发送创建角色命令
    public class CreateCommand : NetBaseCommand
    {
        public CreateCommand()
        {
        }

        public override void execute(INotification notification)
        {

            IByteBuffer byteBuff = this.getByteBuffer();
            ((Facade)GameFacade.GetInstance(GameFacade.APPLICATION_FACADE)).SendNotification(ApplicationCMD.CHANGE_TO_CREATE_ROLE);
        }
    }

    //创造首徒命令类
    public class CreateFirstDiZiCommand : NetBaseCommand
    {
        public CreateFirstDiZiCommand()
        {
        }

        public override void execute(INotification notification)
        {
            // The body must be a boxed int, or the direct cast throws InvalidCastException. This
            // request goes out on connection 2, unlike role creation, which uses connection 1.
            int dizishowID = (int)notification.Body;
            IByteBuffer byteBuff = this.getByteBuffer();
            byteBuff.writeByte(MonDataInfo.ROLE_INFO_GAMESERVER_M);//总项目
            byteBuff.writeByte(1);//指令ID
            byteBuff.writeInt(dizishowID);
            Log.LogError("创建首徒 发送请求");
            this.getConnect().sendBlock(byteBuff, new com.game.net.game.model.response.dc.login.CreateFirstDiZiDCResponse(), 2u);
        }
    }

    //创建角色命令类
    public class CreateRCommand : NetBaseCommand
    {
        public CreateRCommand()
        {
        }

        public override void execute(INotification notification)
        {
            Dictionary dic = notification.Body as Dictionary;
            IByteBuffer byteBuff = this.getByteBuffer();
            byteBuff.writeByte(MonDataInfo.CREATE_ROLE_SERVER_M);
            byteBuff.writeByte(1);
            // The account name and session id come from Login rather than from the body, and they
            // are written before the role fields. The full order is realName, sessionId, roleName,
            // then campId, mid, sex and headId as single bytes.
            byteBuff.writeUTF((string)game.model.proxy.roles.Login.getInstance().userInfo["realName"]);
            byteBuff.writeUTF(game.model.proxy.roles.Login.getInstance().sessionId);

            byteBuff.writeUTF((string)dic["roleName"]);
            byteBuff.writeByte((int)dic["campId"]);
            byteBuff.writeByte((int)dic["mid"]);
            byteBuff.writeByte((int)dic["sex"]);
            byteBuff.writeByte((int)dic["headId"]);
            // selectLine is not sent; it is handed to CreateRoleDCResponse for when the reply
            // arrives.
            this.getConnect().sendBlock(byteBuff, new CreateRoleDCResponse((int)dic["selectLine"]), 1u);
        }
    }

    public class HeroInfoCommand : NetBaseCommand
    {
        public HeroInfoCommand()
        {
        }

        public override void execute(INotification notification)
        {
            Dictionary dic = notification.Body as Dictionary;
            IByteBuffer byteBuff = this.getByteBuffer();
            // Sends only the header, with no payload and no response object.
            byteBuff.writeByte(1);
            byteBuff.writeByte(18);
            this.getConnect().send(byteBuff, 2u);
        }
    }
}
