/*
 * Leaderboard proxy that always reports the event as over; LinkProxyManager returns a new one for
 * every channel.
 */
namespace game.model.netip.paiHangBangProxy
{
    /// <summary>
    /// 排行榜活动结束代理
    /// </summary>
    public class OverProxy : IPaiHangBangProxy
    {
        public OverProxy()
        {
        }

        protected static IPaiHangBangProxy proxy;

        public bool isHuoDongOver()
        {
            return true;
        }

        public static IPaiHangBangProxy getProxy()
        {
            proxy = new OverProxy();
            return proxy;
        }
    }
}
