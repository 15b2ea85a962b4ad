/*
 * Static factory that maps a channel id string to the proxy used for links, login, registration,
 * buying and leaderboards. Each lookup switches on the id against LinkId constants. For link and
 * action proxies, every branch builds the same base type, and the leaderboard lookup ignores its
 * id. Only login differs by channel, with renren getting its own proxy. Every call creates a fresh
 * proxy object through the target class's static factory.
 */
using System.Collections.Generic;
using game.model.netip.actionProxy;
using game.model.netip.linkProxy;
using game.model.netip.loginProxy;
using game.model.netip.paiHangBangProxy;

namespace game.model.netip
{
    public class LinkProxyManager
    {
        private static Dictionary<string, int> firstMap;
        private static Dictionary<string, int> secondMap;
        private static Dictionary<string, int> thirdMap;
        private static Dictionary<string, int> fourthMap;

        /// <summary>
        /// 获取代理
        /// </summary>
        /// <param name="id">渠道</param>
        /// <returns></returns>
        public static IPaiHangBangProxy getPaiHangBangProxy(string id)
        {
            // The id is ignored; every caller gets a new OverProxy, which reports the event as
            // over.
            IPaiHangBangProxy proxy = OverProxy.getProxy();
            return proxy;
        }

        /// <summary>
        /// 获取代理
        /// </summary>
        /// <param name="id">渠道</param>
        /// <returns></returns>
        public static ILinkProxy getProxy(string id)
        {
            ILinkProxy proxy;

            // A string switch needs LinkId members that are compile-time constants; a null id
            // falls to default, as does any unmatched one, and every branch here yields a new
            // BaseLinkProxy.
            switch (id)
            {
                case LinkId.renren:
                    proxy = BaseLinkProxy.getProxy();
                    break;
                case LinkId.id6711:

                    proxy = BaseLinkProxy.getProxy();
                    break;
                case LinkId.id360:

                    proxy = BaseLinkProxy.getProxy();
                    break;
                case LinkId.id56:

                    proxy = BaseLinkProxy.getProxy();
                    break;
                case LinkId.huoyan:

                    proxy = BaseLinkProxy.getProxy();
                    break;
                default:

                    proxy = BaseLinkProxy.getProxy();
                    break;
            }

            return proxy;
        }

        /// <summary>
        /// 获取登录代理
        /// </summary>
        /// <param name="id">渠道</param>
        /// <returns></returns>
        public static ILoginProxy getLoginProxy(string id)
        {
            ILoginProxy iProxy;

            switch (id)
            {
                case LinkId.renren:
                    // This is the only lookup whose result depends on the channel: renren gets a
                    // RenRenLoginProxy, whose doAction is empty.
                    iProxy = RenRenLoginProxy.getProxy();
                    break;
                default:
                    iProxy = BaseLoginProxy.getProxy();
                    break;
            }

            return iProxy;
        }

        /// <summary>
        /// 获取注册的代理
        /// </summary>
        /// <param name="id">渠道</param>
        /// <returns></returns>
        public static ILoginProxy getRegistProxy(string id)
        {
            ILoginProxy iProxy;

            switch (id)
            {
                case LinkId.renren:
                    // RenRenLoginProxy declares no getRegistProxy, so this calls the inherited
                    // BaseLoginProxy method, and renren registration also gets a BaseRegistProxy.
                    iProxy = RenRenLoginProxy.getRegistProxy();
                    break;
                default:
                    iProxy = BaseLoginProxy.getRegistProxy();
                    break;
            }

            return iProxy;
        }

        /// <summary>
        /// 获取购买物品代理
        /// </summary>
        /// <param name="id">渠道</param>
        /// <returns></returns>
        public static IActionProxy getActionProxy(string id)
        {
            IActionProxy iProxy;

            switch (id)
            {
                // linekong and default both produce a new BaseActionProxy.
                case LinkId.linekong:
                    iProxy = BaseActionProxy.getProxy();
                    break;
                default:
                    iProxy = BaseActionProxy.getProxy();
                    break;
            }

            return iProxy;
        }
    }
}
