using game.facade;
using game.facade.net;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade.data;

namespace game.model.netip.loginProxy
{
    /// <summary>
    /// Registration counterpart to BaseLoginProxy: isLoadLogin does nothing, and doAction sends the
    /// payload as a REGIST_USER_C notification on the network facade.
    /// </summary>
    public class BaseRegistProxy : ILoginProxy
    {
        public void isLoadLogin()
        {
            
        }

        public void doAction(object obj)
        {
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.REGIST_USER_C, obj);
        }
    }
}
