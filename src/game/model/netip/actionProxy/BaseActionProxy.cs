/*
 * Default buying-action proxy that always reports false for the VIP check. getProxy builds a new
 * instance on each call and stores it in the shared static field, replacing the previous one.
 */
namespace game.model.netip.actionProxy
{
    /// <summary>
    /// 基础的购买物品操作
    /// </summary>
    public class BaseActionProxy : IActionProxy
    {
        public BaseActionProxy() { }
        protected static IActionProxy proxy;

        /// <summary>
        /// 获取一个购买物品的代理
        /// </summary>
        /// <returns></returns>
        public static IActionProxy getProxy()
        {
            proxy = new BaseActionProxy();
            return proxy;
        }

        public virtual bool isVipAction()
        {
            return false;
        }
    }
}
