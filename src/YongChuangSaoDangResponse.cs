/*
 * Handles the reply to the request sent by YongChuangSaoDangCommand. A fault is turned into a
 * language message and shown in a system window. A success reads one boolean from the payload and
 * forwards it with YONGCHUANG_SAODANG. Either way the loading indicator is hidden.
 */
using game.controller;
using com.game.net;
using game.facade.net;
using game.model.net;
using game.model.service;
using game.util;
using game.log;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using game.facade.data;

public class YongChuangSaoDangResponse : BaseResponse
{
    public YongChuangSaoDangResponse()
    {

    }

    public override void onFault(IByteBuffer data)
    {
        Log.LogError("onFault");
        LanguageData err = LanguageKit.getLanguageReponse(data);
        NoticeManager.sendSysWindow(err);
        (PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE) as PureMVC.Patterns.Facade).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.LogError("onSuccess");
        // The flag is read from the buffer here, before any notification goes out, so listeners
        // receive only the decoded boolean and not the raw payload.
        bool isUpdateLine = data.readBoolean();
        (PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE) as PureMVC.Patterns.Facade).SendNotification("SHOW_HIDE_LOADING", false);
        (PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE) as PureMVC.Patterns.Facade).SendNotification("YONGCHUANG_SAODANG", isUpdateLine);
    }
}
