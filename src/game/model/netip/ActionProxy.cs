/*
 * Lazily created single instance that picks an action proxy by the charge id from config and
 * forwards VIP checks to it.
 */
using game.model.netip.actionProxy;
using game.model.vo.HeroPlayer;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade;
using game.model.proxy;

namespace game.model.netip
{
    /// <summary>
    /// 玩家功能合集
    /// 目前功能:
    /// 1.即时充值
    /// 
    /// 
    /// </summary>
    public class ActionProxy
    {
        public ActionProxy()
        {
            // Reads the charge id through LinkRef and XmlRef.actionXml, so that XML must be loaded
            // before the first getSelf call, or this throws.
            iProxy = LinkProxyManager.getActionProxy(LinkRef.getChongZhiId());
        }

        private IActionProxy iProxy;/*关联的代理*/

        //======================================================= Functions=======
        private static ActionProxy actiomProxy = null;
        public static ActionProxy getSelf()
        {
            if (actiomProxy == null)
            {
                actiomProxy = new ActionProxy();
            }
            return actiomProxy;
        }

        /// <summary>
        /// LinkProxyManager returns a BaseActionProxy for every id, so this answers false.
        /// </summary>
        public bool isVipAction()
        {
            return iProxy.isVipAction();
        }
    }
}
