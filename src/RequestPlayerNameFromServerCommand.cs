/*
 * Asks the server for a generated player name and passes it to a caller-supplied callback. The
 * command shows the loading overlay and sends the bare header on connection 1. The response hides
 * the overlay on both success and fault, so every request is paired with one hide.
 */
using game.controller;
using game.facade;
using game.log;
using game.model.net.clientconnect;
using game.model.vo.HeroPlayer;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using System;
using com.game.net;
//请求从服务器获得玩家名字命令
public class RequestPlayerNameFromServerCommand : NetBaseCommand
{
    public RequestPlayerNameFromServerCommand()
    {
    }

    public override void execute(INotification notification)
    {
        Dictionary dic = notification.Body as Dictionary;
        IByteBuffer byteBuff = this.getByteBuffer();
        byteBuff.writeByte(MonDataInfo.CREATE_ROLE_SERVER_M);
        byteBuff.writeByte(2);
        // The as-cast leaves action null if "callback" is missing or is another delegate type; the
        // response checks for null and then skips the call.
        Action<String> action = dic["callback"] as Action<String>;
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
        this.getConnect().sendBlock(byteBuff, new RequestPlayerNameFromServerResponse(action), 1u);
    }
}
//响应
public class RequestPlayerNameFromServerResponse : BaseResponse
{
    private Action<String> callBack;
    public RequestPlayerNameFromServerResponse(Action<String> cAction)
    {
        this.callBack = cAction;
    }

    public override void onFault(IByteBuffer data)
    {
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
        // On fault the body is parsed as language data and shown in a system window, and the
        // callback is never invoked.
        LanguageData lan = LanguageKit.getLanguageReponse(data);
        

        NoticeManager.sendSysWindow(lan);

    }

    public override void onSuccess(IByteBuffer data)
    {
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
        string name = data.readUTF();

        if (this.callBack != null)
        {
            callBack(name);
        }
    }
}
