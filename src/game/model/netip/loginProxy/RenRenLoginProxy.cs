/*
 * Channel-specific login proxy that overrides both operations with empty bodies, so payloads
 * passed to doAction are dropped. getProxy creates a new instance and also stores it in the base
 * class's shared static field, replacing whatever was there.
 */
using game.log;
using game.model.proxy;
using PureMVC.Interfaces;
using game.facade;



namespace game.model.netip.loginProxy
{
    /// <summary>
    /// 人人的登录代理
    /// </summary>
    public class RenRenLoginProxy : BaseLoginProxy
    {
        public RenRenLoginProxy()
        {
        }

        /// <summary>
        /// 获取一个人人的登录代理
        /// </summary>
        /// <returns></returns>
        public static ILoginProxy getProxy()
        {
            BaseLoginProxy proxy = new RenRenLoginProxy();
            BaseLoginProxy.proxy = proxy;
            return proxy;
        }

        public override void isLoadLogin()
        {
            
        }

        public override void doAction(object obj)
        {

        }
    }
}
