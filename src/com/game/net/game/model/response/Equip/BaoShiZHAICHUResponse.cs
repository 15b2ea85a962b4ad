/*
 * Reply handler for a gem operation. On fault it shows the reply's language message in a system
 * window and hides loading through the pop facade. On success it reads one boolean and forwards it
 * as EQUIP_BAOSHI_ZHAICHU on EQUIP_FACADE.
 */
namespace com.game.net.game.model.response.Equip
{
    using com.game.net;
    using global::game.facade;
    using global::game.log;
    using global::game.model.net;
    using global::game.util;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;

    internal class BaoShiZHAICHUResponse : BaseResponse
    {
        public override void onFault(IByteBuffer data)
        {
            Log.LogError("onFault");
            LanguageData languageReponse = LanguageKit.getLanguageReponse(data);
            NoticeManager.sendSysWindow(languageReponse);
            IFacade facade = Facade.GetInstance(GameFacade.POP_FACADE);
            facade.SendNotification("SHOW_HIDE_LOADING", false);
        }

        public override void onSuccess(IByteBuffer data)
        {
            Log.LogError("onSuccess");
            // A single byte, where any nonzero value reads as true.
            bool flag = data.readBoolean();
            INotifier notifier = Facade.GetInstance("EQUIP_FACADE");
            notifier.SendNotification("EQUIP_BAOSHI_ZHAICHU", flag);
        }
    }
}
