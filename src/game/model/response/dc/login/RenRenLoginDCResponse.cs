using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using game.controller;
using PureMVC.Patterns;
using game.log;
using game.util;
using game.model.proxy.roles;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using game.facade;
using game.facade.app;
using game.facade.net;
using com.game.net;
using game.facade.login;
using game.model.service.chat.ChatModeService;
using game.model.proxy.status;

namespace game.model.response.dc.login
{
    public class RenRenLoginDCResponse : BaseResponse
    {

        private HeroPlayerVO hero;
        public RenRenLoginDCResponse()
            : base()
        {

        }

        override public void onFault(IByteBuffer data)
        {
            if (Sysstatus.getInstance().FLAG == 0)
            {
                Log.log("人人 获取角色列表失败");
            }
            LanguageData cmd = LanguageKit.getLanguageReponse(data);

            NoticeManager.sendSysWindow(cmd);

            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.CLOSE_C);
        }

        override public void onSuccess(IByteBuffer data)
        {
            hero = new HeroPlayerVO();
            // Read to keep the buffer aligned. Exactly one role record follows whatever its value.
            int num = data.readByte();
            hero.bytesRead(data);
            Login.getInstance().sessionId = data.readUTF();
            Login.getInstance().userInfo["realName"] = data.readUTF();
            Log.log("人人 获取角色列表true hero.roleName " + hero.roleName);
                Dictionary obj = new Dictionary();
            obj["campId"] = hero.camp;
            obj["roleName"] = hero.roleName;
            obj["selectLine"] = 1;
            obj["roleId"] = hero.roleId;
            // Sent on the NET_FACADE facade instance, whereas LoginDCResponse sends the same
            // command through NetFacade.GetInstance().
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.JIARUGAME_C, obj);
        }
    }
}
