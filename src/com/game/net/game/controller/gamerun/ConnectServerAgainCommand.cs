/*
 * Re-establishes the game server connection on channel 2 once a reconnect is flagged. When Login
 * reports isNewConnect, it registers a fresh GameServerConnect once, closing any listener still on
 * channel 2 first. It then reads the role saved in Login.roleName, looks up that camp and line's
 * ip and port in the roles proxy, and asks the net facade to connect through CONNNECT_C. When the
 * flag is false it only logs, and the many log calls trace progress through these steps.
 */
using game.controller;
using game.facade;
using game.facade.net;
using game.log;
using game.model.net.clientconnect;
using game.model.proxy;
using game.model.proxy.roles;
using game.model.service.codeKit;
using game.model.vo.login;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace com.game.net.game.controller.gamerun
{
    internal class ConnectServerAgainCommand : NetBaseCommand
    {
		
		public ConnectServerAgainCommand()
		{
		}

		
		
		/// <summary>
		/// Static, so every instance shares it. Once it is set to true here, later executions skip
		/// re-registering channel 2, and nothing in this class sets it back to false.
		/// </summary>
		public static bool newGameServerHadRegister = false;
		
		
		/// <summary>
		/// Logs isNewConnect, this registration flag and CodeKitService.NewConnectionSucess on one
		/// line, which shows the state that governs reconnecting.
		/// </summary>
		public static void Debug()
		{
			Log.log(new object[]
			{
				"Login.getInstance().isNewConnect:" + Login.getInstance().isNewConnect + " ConnectServerAgainCommand.newGameServerHadRegister:" + ConnectServerAgainCommand.newGameServerHadRegister + "CodeKitService.NewConnectionSucess:" + CodeKitService.NewConnectionSucess
			});
		}

		public override void execute(INotification notification)
		{
			Log.log(new object[]
			{
				"ConnectServerAgainCommand 中11111111111111111111"
			});
			base.log("ConnectServerAgainCommand 中11111111111111111111");
			if (Login.getInstance().isNewConnect)
			{
				Log.log(new object[]
				{
					"ConnectServerAgainCommand 中22222222222222222222222222"
				});
				Log.log(new object[]
				{
					"这不是新的连接 我要开始重新连接 "
				});
				base.log("这不是新的连接 我要开始重新连接 ");
				if (!ConnectServerAgainCommand.newGameServerHadRegister)
				{
				    Log.log(new object[]
				    {
				        "我注册新的gameserverconnet +++++++++++++++++++++++++++++++++++"
				    });
				    base.log("我注册新的gameserverconnet +++++++++++++++++++++++++++++++++++");
				    if (getConnect().getTheSpecialConnectListener(2u) != null)
				    {
				        Log.log(new object[]
				        {
				            "原来的gameserver 还没有成为null"
				        });
				        getConnect().getTheSpecialConnectListener(2u).close();
				    }
				    getConnect().regiestConnect(2u, new GameServerConnect(" ConnectServerAgainCommand"));
				    ConnectServerAgainCommand.newGameServerHadRegister = true;
				}
				Log.log(new object[]
				{
					"ConnectServerAgainCommand 中133333333333333333333333333"
				});
				base.log("ConnectServerAgainCommand 中133333333333333333333333333");
				// Reads the role dictionary that ConnectServerCommand stores in Login.roleName.
				// Its campId and selectLine form the campDic key, so campId 3 and selectLine 1
				// give "3:1".
				Dictionary roleInfo = (Dictionary)Login.getInstance().roleName;
				Dictionary dictionary = new Dictionary();
				RolesProxy rolesProxy = Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.ROLES_LIST) as RolesProxy;
				CampInfoVO campInfoVO = (CampInfoVO)rolesProxy.getData();
				dictionary["ip"] = ((Dictionary)campInfoVO.campDic[roleInfo["campId"] + ":" + roleInfo["selectLine"]])["ip"];
				Log.log(new object[]
				{
					"我要重新连接的gameserver的ip 是" + dictionary["ip"].ToString()
				});
				base.log("我要重新连接的gameserver的ip 是" + dictionary["ip"].ToString());
				dictionary["port"] = ((Dictionary)campInfoVO.campDic[roleInfo["campId"] + ":" + roleInfo["selectLine"]])["port"];
				Log.log(new object[]
				{
					"我要重新连接的gameserver的port 是" + dictionary["port"].ToString()
				});
				base.log("我要重新连接的gameserver的port 是" + dictionary["port"].ToString());
				// 2u is the same channel id that the registration above uses.
				dictionary["id"] = 2u;
				Log.log(new object[]
				{
					"ConnectServerAgainCommand 中444444444444444444444444"
				});
				base.netFacade.SendNotification(NetFacadeCMD.CONNNECT_C, dictionary);
			}
			else
			{
				Log.log(new object[]
				{
					"我已经建立新的连接了 不用发送连接请求了 "
				});
			}
		}
	}
}
