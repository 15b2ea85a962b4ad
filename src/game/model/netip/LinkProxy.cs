/*
 * Lazily created instance with no state: getSelf builds it on the first call and returns the same
 * object afterwards, and doChongZhi has an empty body.
 */
namespace game.model.netip
{
    /// <summary>
    /// 连接的代理
    /// 
    /// </summary>
    public class LinkProxy
    {
        public LinkProxy()
        {
        }
        //======================================================= Functions=======
        private static LinkProxy linkProxy = null;
        public static LinkProxy getSelf() {
            if (linkProxy == null) {
                linkProxy = new LinkProxy();
            }
            return linkProxy;
        }
        //==============================================================

        public void doChongZhi()
        {
        }
    }
}
