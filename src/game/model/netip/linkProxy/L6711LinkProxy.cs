namespace game.model.netip.linkProxy
{
    /// <summary>
    /// Empty subclass; LinkProxyManager's id6711 branch still returns a plain BaseLinkProxy.
    /// </summary>
    public class L6711LinkProxy : BaseLinkProxy
    {
        public L6711LinkProxy()
        {
        }
    }
}
