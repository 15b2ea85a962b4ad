/*
 * Completes the connection handshake. The server sends a key string. Its UTF-8 bytes are
 * transformed in place with DefaultCodeKit.coding and the default code key, turned back into a
 * string, and used to build the DefaultCodeKit. Sysstatus CONNECTOFLAG then decides the follow-up.
 * For the game server, the kit is installed with id 2 and a join request carrying the role name is
 * sent. For the data server, the kit is installed with id 1 and the stored login info is sent. Any
 * other flag value leaves the kit uninstalled.
 */
using System.Text;
using PureMVC.Patterns;
using game.model.proxy;
using game.model.proxy.app;
using game.util;
using com.game.util;
using com.game.net;
using game.log;
using UnityEngine;
using game.model.netip;
using game.model.proxy.roles;
using game.model.proxy.status;
using game.facade;
using game.facade.net;

namespace game.model.service.codeKit
{
    public class CodeKitService : IService
    {
        public CodeKitService()
        {

        }
        /// <summary>
        /// Static, so all instances share it. This class only ever sets it to true, so after the
        /// first reconnection handshake, later ones with isNewConnect set are only logged.
        /// </summary>
        public static bool NewConnectionSucess = false;
        /// <summary>
        /// Key used to transform the handshake string, taken from NetClient.DEFAULT_CODEKEY when
        /// the instance is created.
        /// </summary>
        private string codeKey = NetClient.DEFAULT_CODEKEY;
        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="data">字节数据</param>
        /// <returns></returns>
        public void processMessage(IByteBuffer data)
        {
            Log.LogError("收到server的回信+ 我要设置codekitService");
            Log.RuntimeLog("握手成功-------------------------------------------------------------------3");
            string keyCode = data.readUTF();
            
            byte[] keyByteArray = Encoding.UTF8.GetBytes(keyCode);
            int length = keyByteArray.Length;

            Log.RuntimeLog("CodeKitService（解密前）： keyCode length=" + length);

            // Transforms the whole array in place, starting at index 0. keyByteArray holds the
            // result afterwards.
            DefaultCodeKit.coding(keyByteArray,0,length,codeKey);
            
            
            keyCode = StringUtils.getString(keyByteArray);
            DefaultCodeKit codeKit = new DefaultCodeKit(keyCode);
            if (Sysstatus.getInstance().CONNECTOFLAG == Sysstatus.CONNECT_GAME_SERVER)
            {
				
                Log.LogError("收到gameserver的回信！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！");
                
                 // On a reconnection, the kit is installed and the join request sent only once,
                 // guarded by NewConnectionSucess.
                 if (Login.getInstance().isNewConnect == true)
                {
                    if (NewConnectionSucess == false)
                    {
                        NewConnectionSucess = true;
                        Log.RuntimeLog("重新建立连接成功,并且这次 连接时新的连接");
                        Log.LogError("CodeKitService Sysstatus.CONNECT_GAME_SERVER");
                        getConnect().initCodeKit(2, codeKit);
                        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.JIARUGAME_GAME_C, Login.getInstance().roleName);
                    }
                    else
                    {
                        Log.RuntimeLog("尼玛 已经握过手了");
                    }
                    
                }
                else
                {
                    // When isNewConnect is false, every handshake installs the kit and sends the
                    // join request.
                    getConnect().initCodeKit(2, codeKit);
                    Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.JIARUGAME_GAME_C, Login.getInstance().roleName);    
                }
               
            }
            else if (Sysstatus.getInstance().CONNECTOFLAG == Sysstatus.CONNNECT_DATA_SERVER)
            {
                Log.LogError("CodeKitService Sysstatus.CONNNECT_DATA_SERVER");
                getConnect().initCodeKit(1, codeKit);
                LoginProxy.getSelf().sendData(Login.getInstance().userInfo);
            }

        }

        /// <summary>
        /// Casts the GAMESERVER_PROXY proxy, so that proxy has to be a GameConnectServer.
        /// </summary>
        public GameConnectServer getConnect()
        {
            return (GameConnectServer)NetFacade.GetInstance().RetrieveProxy(ProxyName.GAMESERVER_PROXY);
        }
    }
}
