/*
 * Holds the steps that take a chosen role into the game, plus the buy-and-use goods request.
 * ConnectServerCommand looks up the game server address for the role's camp and line, stores the
 * role in Login.roleName for later reconnects, and asks the net facade to open channel 2.
 * JiaruGameCommand sends the account, role, session and server identity, and JionGameCommand sends
 * the version id and sets the first-time flag for the reply. All requests go over connection 2.
 */
using System.Collections.Generic;
using com.game.net;
using game.facade;
using game.facade.net;
using game.log;
using game.model.net.clientconnect;
using game.model.netip;
using game.model.proxy;
using game.model.proxy.roles;
using game.model.response.dc.gamerun;
using game.model.vo.login;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;


namespace game.controller.gamerun
{
    public class ConnectServerCommand : NetBaseCommand
    {
        public ConnectServerCommand()
        {
    
        }

        public override void execute(INotification notification)
        {
            Dictionary roleInfo = (Dictionary)notification.Body;
            // Only on a plain first entry, meaning not a camp switch, not a line switch and not a
            // reconnect, is channel 1 closed and a fresh GameServerConnect registered on channel
            // 2. In the other cases the existing registration is kept.
            if (!Login.getInstance().ishuanCamp && !Login.getInstance().ishuanLine && !Login.getInstance().isNewConnect)
            {
                base.log("切断和DC之间的通信");
                getConnect().close(1u);
                getConnect().regiestConnect(2u, new GameServerConnect("ConnectServerCommand"));
            }
            RolesProxy rolesProxy = Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.ROLES_LIST) as RolesProxy;
            CampInfoVO campInfoVO = (CampInfoVO)rolesProxy.getData();
            Dictionary dictionary = new Dictionary();
            // The campDic key is campId and selectLine joined by a colon, so campId 2 and
            // selectLine 1 look up "2:1".
            dictionary["ip"] = ((Dictionary)campInfoVO.campDic[roleInfo["campId"] + ":" + roleInfo["selectLine"]])["ip"];
            dictionary["port"] = ((Dictionary)campInfoVO.campDic[roleInfo["campId"] + ":" + roleInfo["selectLine"]])["port"];
            // Saved so ConnectServerAgainCommand can rebuild the same address on reconnect.
            Login.getInstance().roleName = roleInfo;
            dictionary["id"] = 2u;
            base.netFacade.SendNotification(NetFacadeCMD.CONNNECT_C, dictionary);
        }
    }

    public class JiaruGameCommand : NetBaseCommand
    {
        public JiaruGameCommand()
        {
    
        }

        public override void execute(INotification notification)
        {
            Dictionary dictionary = (Dictionary)notification.Body;
            IByteBuffer byteBuffer = this.getByteBuffer();
            byteBuffer.writeByte(MonDataInfo.GAME_LOGIN_DATASERVER_M);
            byteBuffer.writeByte(MonTypeDataInfo.loginDataServer);
            Log.LogError("realName>>" + (string)Login.getInstance().userInfo["realName"]);
            byteBuffer.writeUTF((string)Login.getInstance().userInfo["realName"]);
            byteBuffer.writeUTF((string)dictionary["roleName"]);
            byteBuffer.writeInt((int)dictionary["roleId"]);
            byteBuffer.writeUTF(Login.getInstance().sessionId);
            byteBuffer.writeInt(LinkRef.getServerId());
            byteBuffer.writeInt(LinkRef.getGameId());
            Log.log(new object[]
            {
                "------->>>>>" + Login.getInstance().isNewConnect
            });
            // The sid from userInfo is appended after the game id only when isNewConnect is set.
            // Otherwise the request ends with the game id.
            if (Login.getInstance().isNewConnect)
            {
                Log.log(new object[]
                {
                    "这不是新的连接 我要在数据后面加上sid"
                });
                byteBuffer.writeUTF((string)Login.getInstance().userInfo["sid"]);
            }
            Log.LogError("我要得到我得弟子数据");
            base.getConnect().sendBlock(byteBuffer, new JionGameDCResponse(), 2U);
        }
    }

    public class JionGameCommand : NetBaseCommand
    {
        public JionGameCommand()
        {

        }

        public override void execute(INotification notification)
        {
            PingDCResponse.ListenFlag = false;
            Dictionary dictionary = (Dictionary)notification.Body;
            IByteBuffer byteBuffer = this.getByteBuffer();
            byteBuffer.writeByte(MonDataInfo.GAME_LOGIN_GAMESERVER_M);
            byteBuffer.writeInt((int)dictionary["versionid"]);
            // A missing isFirstTimeCreate key is treated as false, so callers that omit it get the
            // same response as an explicit false.
            if (dictionary.ContainsKey("isFirstTimeCreate"))
            {
                base.getConnect().sendBlock(byteBuffer, new JoinGameBackDCResponse((bool)dictionary["isFirstTimeCreate"]), 2U);
            }
            else
            {
                base.getConnect().sendBlock(byteBuffer, new JoinGameBackDCResponse(false), 2U);
            }
            Log.LogError("发送获取人物详细信息！！！！！！！");
        }
    }
}

namespace com.game.net.game.controller.goods
{
    /// <summary>
    /// Sends header bytes 16 and 3 and the goods id from the dictionary over connection 2.
    /// BuyAndUseGoodsResponse keeps the id to report which goods the reply concerns.
    /// </summary>
    public class BuyAndUseGoodsCommand : global::game.controller.NetBaseCommand
    {
        
        public BuyAndUseGoodsCommand()
        {
        }

        
        public override void execute(global::PureMVC.Interfaces.INotification notification)
        {
            global::game.util.Dictionary dictionary = (global::game.util.Dictionary)notification.Body;
            IByteBuffer byteBuffer = this.getByteBuffer();
            int num = (int)dictionary["id"];
            byteBuffer.writeByte(16);
            byteBuffer.writeByte(3);
            byteBuffer.writeInt(num);
            base.getConnect().sendBlock(byteBuffer, new BuyAndUseGoodsResponse(num), 2U);
            
        }
    }
}
