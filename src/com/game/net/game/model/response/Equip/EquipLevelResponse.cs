/*
 * Handles the reply to an equipment level request. A failure logs and shows the server's message
 * in a system window, while a success only logs and leaves the payload unread.
 */
namespace com.game.net.game.model.response.Equip
{
    using com.game.net;
    using global::game.facade.data;
    using global::game.log;
    using global::game.model.proxy;
    using global::game.model.vo.HeroPlayer;
    using global::game.util;
    using PureMVC.Patterns;

    internal class EquipLevelResponse : BaseResponse
    {
        public override void onFault(IByteBuffer data)
        {
            LanguageData languageReponse = LanguageKit.getLanguageReponse(data);
            Log.log(new object[] { "返回装备技能信息错误:" });
            NoticeManager.sendSysWindow(languageReponse);
        }

        public override void onSuccess(IByteBuffer data)
        {
            Log.log(new object[] { "更新弟子装备" });
        }
    }
}
