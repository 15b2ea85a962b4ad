/*
 * Default link proxy with no behaviour of its own. getProxy creates a fresh instance on each call
 * and overwrites the shared static field with it.
 */
namespace game.model.netip.linkProxy
{
    /// <summary>
    /// 基础链接代理
    /// </summary>
    public class BaseLinkProxy : ILinkProxy
    {
        public BaseLinkProxy()
        {
        }

        protected static ILinkProxy proxy;

        /// <summary>
        /// 获取一个代理
        /// </summary>
        /// <returns></returns>
        public static ILinkProxy getProxy()
        {
            proxy = new BaseLinkProxy();
            return proxy;
        }

    }
}
