/*
 * Handles the server's reply to the panel-open request. Both outcomes first hide the loading
 * indicator that the command showed. On success the payload is parsed into the hero's
 * YongChuangInfo before YONGCHUANG_PANEL is broadcast, so listeners of that notification read data
 * that is already updated. On fault the reply is only turned into a language message for the log.
 */
using game.controller;
using com.game.net;
using game.facade.net;
using game.model.net;
using game.model.service;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using game.facade.data;
using game.util;
using game.log;

public class YongChuangPanelOpenResponse : BaseResponse
{
    public YongChuangPanelOpenResponse()
    {

    }

    public override void onFault(IByteBuffer data)
    {
        Log.log("tester YongChuangPanelOpenResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data));
        (PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE) as PureMVC.Patterns.Facade).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.log("tester YongChuangPanelOpenResponse success");
        (PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE) as PureMVC.Patterns.Facade).SendNotification("SHOW_HIDE_LOADING", false);
        SchoolInfoVO playerInfo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        // The info object is created on the first reply and reused after that, so each later reply
        // is read into the same object through bytesReadForChuang.
        if (playerInfo.chuang == null)
            playerInfo.chuang = new YongChuangInfo();
        playerInfo.chuang.bytesReadForChuang(data);

        (PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE) as PureMVC.Patterns.Facade).SendNotification("YONGCHUANG_PANEL");
    }
}
