/*
 * Handles the server's answer to a join request. The reply carries a camp id, a line and a flag.
 * When the flag is set, the listed DiZi ids are looked up in the config data and the player is
 * sent to choose a first one. Otherwise the camp and line are compared with those saved in
 * Login.roleName: if both match, the final join is requested, and if either differs, the saved
 * values are replaced and a new connection is requested. A failure clears the camp, line and
 * reconnect flags.
 */
namespace game.model.response.dc.gamerun
{
    using com.game.net;
    using game.controller.net;
    using game.facade;
    using game.facade.login;
    using game.facade.net;
    using game.log;
    using game.model.proxy.roles;
    using game.util;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System;

    public class JionGameDCResponse : BaseResponse
    {
        public JionGameDCResponse()
        {
        }

        public override void onFault(IByteBuffer data)
        {
            LanguageData _re = LanguageKit.getLanguageReponse(data);
            NoticeManager.sendSysWindow(_re);
            Login.getInstance().ishuanCamp = false;
            Login.getInstance().ishuanLine = false;
            // Clearing isNewConnect lets a later detected drop start a new reconnect through
            // PingDCResponse.run.
            Login.getInstance().isNewConnect = false;
        }

        public override void onSuccess(IByteBuffer data)
        {
            int campId = data.readByte();
            int line = data.readByte();
            bool isNoChuShiDiZi = data.readBoolean();
            if (isNoChuShiDiZi)
            {
                Log.LogError("此时已经和dc断开连接，如果服务器上弟子的数量是0就需要玩家选择首弟子");
                // Number of DiZi ids that follow; each is read with readInt and looked up by id in
                // dataDic.
                int length = data.readByte();
                DiZiData[] _arr = new DiZiData[length];
                for (int i = 0; i < length; i++)
                {
                    int id = data.readInt();
                    Log.log(new object[] { i + " " + id });
                    _arr[i] = DiZiCofigData.getSelf().dataDic[id];
                }
                INotifier _notifier = Facade.GetInstance(GameFacade.FIRSTDISCIPLE_FACADE);
                _notifier.SendNotification(LoginFacadeCMD.SELECTFIRSTDISCIPLE, _arr);
            }
            else
            {
                Log.log(new object[] { "收到server成功 回复进入 游戏成功" });
                if ((Convert.ToInt32(((Dictionary)Login.getInstance().roleName)["selectLine"]) == line)
                    && (Convert.ToInt32(((Dictionary)Login.getInstance().roleName)["campId"]) == campId))
                {
                    Dictionary _msg = new Dictionary();
                    _msg["versionid"] = NetInitCommand.VersionID;
                    INotifier _notifier1 = Facade.GetInstance(GameFacade.NET_FACADE);
                    _notifier1.SendNotification(NetFacadeCMD.JION_GAME_C, _msg);
                }
                else
                {
                    ((Dictionary)Login.getInstance().roleName)["selectLine"] = line;
                    ((Dictionary)Login.getInstance().roleName)["campId"] = campId;
                    Login.getInstance().isFirst = true;
                    Login.getInstance().ishuanCamp = true;
                    Login.getInstance().isLineFirst = true;
                    Login.getInstance().ishuanLine = true;
                    INotifier _notifier2 = Facade.GetInstance(GameFacade.NET_FACADE);
                    _notifier2.SendNotification(NetFacadeCMD.NEW_CONNNECT_C, true);
                    Log.log(new object[] { "未通过！" });
                }
            }
        }
    }
}
