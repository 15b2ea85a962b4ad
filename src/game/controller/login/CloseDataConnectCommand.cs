/*
 * Always closes connection 1 first. It then asks the application facade to switch to login only
 * when LinkRef.getChongZhiId() equals the literal it is compared with, the stored password is
 * nonempty and WebDataModel.autoLogin is neither null nor empty. If any of these checks fails, the
 * connection simply stays closed.
 */
using game.facade;
using game.facade.app;
using game.model.netip;
using game.model.proxy.roles;
using game.model.webdata;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace game.controller.login
{
    public class CloseDataConnectCommand : NetBaseCommand
    {
        public CloseDataConnectCommand()
        {
        }

        public override void execute(INotification notification)
        {
            this.getConnect().close(1u);
            if (!LinkRef.getChongZhiId().Equals("linekong") || Login.getInstance().userInfo["password"].Equals(string.Empty))
            {
                return;
            }
            if ((WebDataModel.autoLogin != string.Empty) && (WebDataModel.autoLogin != null))
            {
                ((Facade)GameFacade.GetInstance(GameFacade.APPLICATION_FACADE)).SendNotification(ApplicationCMD.CHANGE_LOGIN);
            }
        }
    }
}
