/*
 * Leaderboard proxy that reports the event as still running. getProxy returns a new instance on
 * each call and keeps it in this class's own static field; LinkProxyManager hands out OverProxy
 * instead.
 */
namespace game.model.netip.paiHangBangProxy
{
    public class DefaultProxy : IPaiHangBangProxy
    {
        public DefaultProxy()
        {
        }


        protected static IPaiHangBangProxy proxy;

        public bool isHuoDongOver()
        {
            return false;
        }

        /// <summary>
        /// 获取一个链接代理
        /// </summary>
        /// <returns></returns>
        public static IPaiHangBangProxy getProxy()
        {
            proxy = new DefaultProxy();
            return proxy;
        }
    }
}
