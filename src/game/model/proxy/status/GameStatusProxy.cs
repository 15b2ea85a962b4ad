/*
 * Proxy registered as GAME_STATUS_PROXY that starts with a new GameState. Both constructor
 * parameters are ignored, so the name and data are always these defaults until setData replaces
 * the data.
 */
namespace game.model.proxy.status
{
    using game.model.gamestatus;
    using game.model.proxy;
    using PureMVC.Patterns;

    public class GameStatusProxy : Proxy
    {
        public GameStatusProxy(string proxyName = null, object data = null)
        {
            this.ProxyName = global::game.model.proxy.ProxyName.GAME_STATUS_PROXY;
            this.Data = new game.model.gamestatus.GameState();
        }

        public object getData()
        {
            return this.Data;
        }

        public void setData(object data)
        {
            this.Data = data;
        }
    }
}
