namespace game.model.netip.linkProxy
{
    /// <summary>
    /// Empty subclass; LinkProxyManager's renren branch still returns a plain BaseLinkProxy.
    /// </summary>
    public class RenRenLinkProxy : BaseLinkProxy
    {
        public RenRenLinkProxy()
        {
        }
    }
}
