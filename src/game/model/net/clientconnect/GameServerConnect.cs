/*
 * Specializes GameClientConnect for the game server. When a connection opens, it zeroes
 * PingDCResponse's newConnectNum and then lets the base class restart the 3000 ms ping. After that
 * it sets CONNECTOFLAG to CONNECT_GAME_SERVER and sends SERVER_HAND with 2u on the net facade.
 * Close and error both go through the base class, which stops and disposes the ping timer.
 */
using com.game.net;
using game.net;
using game.model.proxy.app;
using game.facade.net;
using PureMVC.Patterns;

using UnityEngine;
using game.log;
using game.model.proxy.roles;
using game.facade;
using game.model.service;
using game.model.proxy.status;
using game.model.proxy;
namespace game.model.net.clientconnect
{
    public class GameServerConnect : GameClientConnect
    {

        public GameServerConnect(string name)
            : base(name)
        { }

        public override void connectionOpened(IConnect netconnection)
        {
            Log.log("连接gameserver 成功了 连接 gameserver 成功了 ！！！");
            // newConnectNum is reset before base.connectionOpened starts pinging.
            PingDCResponse.getSelf().newConnectNum = 0;
            base.connectionOpened(netconnection);
            Sysstatus.getInstance().CONNECTOFLAG = Sysstatus.CONNECT_GAME_SERVER;
            GameConnectServer dataSProcy = (GameConnectServer)NetFacade.GetInstance().RetrieveProxy(ProxyName.GAMESERVER_PROXY);

            (Facade.GetInstance(GameFacade.NET_FACADE) as Facade).SendNotification(NetFacadeCMD.SERVER_HAND, 2u);
        }

        public override void connectionClosed(IConnect netconnection)
        {
            // Calls base first so the ping timer is stopped, then logs the disconnect.
            base.connectionClosed(netconnection);
            Log.LogError("与GameServerConnect服务器断开连接>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
        }

        public override void connectionError(IConnect netconnection, string msg)
        {
            // This only delegates, so a game-server error stops the ping and logs, but shows no
            // system window, unlike GameDataConnect.
            base.connectionError(netconnection, msg);
        }
    }
}
