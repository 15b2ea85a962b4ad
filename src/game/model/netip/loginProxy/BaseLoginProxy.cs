/*
 * Default login proxy: isLoadLogin only writes a log line, and doAction sends the payload as a
 * LOGIN_GAME_C notification on the network facade. getProxy replaces the shared static field with
 * a new instance each call, while getRegistProxy returns a new BaseRegistProxy through a local
 * variable and leaves that field alone.
 */
using PureMVC.Patterns;
using game.facade;
using game.facade.net;

using PureMVC.Interfaces;
using game.log;

namespace game.model.netip.loginProxy
{
    /// <summary>
    /// 基础登录代理
    /// </summary>
    public class BaseLoginProxy : ILoginProxy
    {
        public BaseLoginProxy()
        {
        }

        protected static ILoginProxy proxy;


        /// <summary>
        /// 获取一个登录代理
        /// </summary>
        /// <returns></returns>
        public static ILoginProxy getProxy()
        {
            proxy = new BaseLoginProxy();
            return proxy;
        }

        public virtual void isLoadLogin()
        {
            Log.log(new object[] { "LoadFacadeCMD.NETLOAD " });
        }

        public virtual void doAction(object obj)
        {
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.LOGIN_GAME_C,obj);
        }

        internal static ILoginProxy getRegistProxy()
        {
            ILoginProxy proxy = new BaseRegistProxy();
            return proxy;
        }
    }


}
