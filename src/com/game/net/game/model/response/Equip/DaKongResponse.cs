/*
 * Handles the server's reply to a DaKong request. A success discards a leading boolean, parses the
 * rest into a zhuangbeikongmapVO, forwards it to the equip facade as EQUIP_BAOSHI_DAKONG and hides
 * the loading indicator. A failure only shows the server's message.
 */
namespace com.game.net.game.model.response.Equip
{
    using com.game.net;
    using global::game.facade;
    using global::game.facade.data;
    using global::game.log;
    using global::game.model.net;
    using global::game.model.proxy;
    using global::game.model.vo.HeroPlayer;
    using global::game.util;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;

    internal class DaKongResponse : BaseResponse
    {
        public override void onFault(IByteBuffer data)
        {
            Log.LogError("onFault");
            LanguageData languageReponse = LanguageKit.getLanguageReponse(data);
            NoticeManager.sendSysWindow(languageReponse);
        }

        public override void onSuccess(IByteBuffer data)
        {
            Log.LogError("onSuccess");
            // Read first so that bytesRead starts at the map data; the value itself is not used.
            bool flag = data.readBoolean();
            SchoolInfoVO infovo = (SchoolInfoVO) DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
            zhuangbeikongmapVO mapvo = new zhuangbeikongmapVO();
            mapvo.bytesRead(data);
            INotifier notifier = Facade.GetInstance("EQUIP_FACADE");
            notifier.SendNotification("EQUIP_BAOSHI_DAKONG", mapvo);
            INotifier notifier2 = Facade.GetInstance(GameFacade.POP_FACADE);
            notifier2.SendNotification("SHOW_HIDE_LOADING", false);
        }
    }
}
