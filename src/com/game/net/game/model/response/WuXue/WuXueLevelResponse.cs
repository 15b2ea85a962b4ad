/*
 * Reads the one-byte result of a technique level-up and forwards it as a boolean on WUXUE_FACADE
 * under WUXUE_LEVEL. On fault it logs and shows the reply's language message.
 */
namespace com.game.net.game.model.response.WuXue
{
    using com.game.net;
    using global::game.log;
    using global::game.model.net;
    using global::game.util;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;

    public class WuXueLevelResponse : BaseResponse
    {
        public override void onFault(IByteBuffer data)
        {
            LanguageData languageReponse = LanguageKit.getLanguageReponse(data);
            Log.log(new object[] { "武学升级返回信息错误:" + languageReponse });
            NoticeManager.sendSysWindow(languageReponse);
        }

        public override void onSuccess(IByteBuffer data)
        {
            int num = data.readByte();
            // Only 1 counts as success; 0 or any other byte sends false.
            bool flag = num == 1;
            Log.log(new object[] { "武学升级返回" });
            INotifier notifier = Facade.GetInstance("WUXUE_FACADE");
            notifier.SendNotification("WUXUE_LEVEL", flag);
        }
    }
}
