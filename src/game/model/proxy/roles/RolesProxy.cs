/*
 * Stores the role list under the ROLES_LIST proxy name; CreateRoleDCResponse treats its Data as a
 * CampInfoVO and appends new heroes to it.
 */
namespace game.model.proxy.roles
{
    using game.model.proxy;
    using PureMVC.Patterns;

    public class RolesProxy : Proxy
    {
        public RolesProxy()
        {
            this.ProxyName = global::game.model.proxy.ProxyName.ROLES_LIST;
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
