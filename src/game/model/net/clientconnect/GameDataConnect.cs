using com.game.net;
using game.net;
using game.model.proxy.app;
using game.facade.net;
using PureMVC.Patterns;

using UnityEngine;
using game.model.proxy.roles;
using game.facade;
using System.Timers;
using game.model.service;
using game.model.proxy.status;
using game.model.proxy;
using game.util;
namespace game.model.net.clientconnect
{
    public class GameDataConnect : GameClientConnect
    {

        public GameDataConnect(string name)
            : base(name)
        { }

        /// <summary>
        /// Calls base first so that pinging starts, then marks the data-server state and sends
        /// SERVER_HAND with 1u.
        /// </summary>
        public override void connectionOpened(IConnect netconnection)
        {
            base.connectionOpened(netconnection);
            Sysstatus.getInstance().CONNECTOFLAG = Sysstatus.CONNNECT_DATA_SERVER;
            GameConnectServer dataSProcy = (GameConnectServer)NetFacade.GetInstance().RetrieveProxy(ProxyName.GAMESERVER_PROXY);

            (Facade.GetInstance(GameFacade.NET_FACADE) as Facade).SendNotification(NetFacadeCMD.SERVER_HAND, 1u);
        }

        /// <summary>
        /// Logs, then calls the base handler, which stops the ping timer.
        /// </summary>
        public override void connectionClosed(IConnect netconnection)
        {
            string msg = "后台closed " + host + ":" + port;
            log(msg);
            base.connectionClosed(netconnection);
        }

        /// <summary>
        /// Calls base, which stops the ping timer and logs the error, then shows the
        /// "tishi.connectError" text with msg appended in brackets. This sets contLast on the shared
        /// dictionary entry.
        /// </summary>
        public override void connectionError(IConnect netconnection, string msg)
        {
            base.connectionError(netconnection, msg);
            LanguageData test = LanguageConfigData.getSelf().dataDic["tishi.connectError"];
            test.contLast = test.cont + "(" + msg + ")";
            NoticeManager.sendSysWindow(test);
        }
    }
}
