/*
 * Handles the reply to creating the first DiZi. A failure shows the server's message, while a
 * success at once asks the net facade to join the game.
 */
namespace com.game.net.game.model.response.dc.login
{
    using com.game.net;
    using global::game.controller.net;
    using global::game.facade;
    using global::game.facade.net;
    using global::game.log;
    using global::game.util;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;

    public class CreateFirstDiZiDCResponse : BaseResponse
    {
        public CreateFirstDiZiDCResponse()
        {
        }

        public override void onFault(IByteBuffer data)
        {
            LanguageData _re = LanguageKit.getLanguageReponse(data);
            Log.log(new object[] { "创建角色 error:" });
            NoticeManager.sendSysWindow(_re);
        }

        public override void onSuccess(IByteBuffer data)
        {
            Log.LogError("创建首个徒弟成功");
            Dictionary _msg = new Dictionary();
            _msg["versionid"] = NetInitCommand.VersionID;
            // Marks this join as following a first creation; the ordinary join request sent from
            // JionGameDCResponse carries only versionid.
            _msg["isFirstTimeCreate"] = true;
            INotifier _notifier = Facade.GetInstance(GameFacade.NET_FACADE);
            _notifier.SendNotification(NetFacadeCMD.JION_GAME_C, _msg);
        }
    }
}
