/*
 * Reacts to a finished login. The scene change is requested only when Login.getInstance().login is
 * true, but ishuanCamp and ishuanLine are reset in every case, so a call without login still
 * clears both flags.
 */
using game.facade;
using game.facade.app;
using game.facade.data;
using game.log;
using game.model.proxy.roles;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace game.controller.login
{
    public class LoginSuccCommand : NetBaseCommand
    {
        public LoginSuccCommand()
        {
        }

        public override void execute(INotification notification)
        {
            Log.log("------------------------------jiongame---c");

            if (Login.getInstance().login)
            {
                ((Facade)GameFacade.GetInstance(GameFacade.APPLICATION_FACADE)).SendNotification(ApplicationCMD.CHANGE_SCENE);
            }
            Login.getInstance().ishuanCamp = false;
            Login.getInstance().ishuanLine = false;
        }
    }
}
