/*
 * Holds a fixed set of four roles, ids 1 to 4 with display names, in a static dictionary that
 * initData fills once behind the inited flag. getRoles copies the non-null values into a new
 * ArrayList on each call. getM returns the name for an id, or null when the lookup yields null.
 */
using System.Collections;



namespace game.model.config
{
    public class RoleDataInfo
    {
        //角色ID
        public int roleId;

        public string name;

        public RoleDataInfo(int roleID, string name)
        {
            roleId = roleID;
            this.name = name;
        }

        protected static bool inited = false;

        protected static game.util.Dictionary roles = new game.util.Dictionary();

        protected static void initData()
        {
            if (inited)
            {
                return;
            }
            inited = true;
            roles[1] = new RoleDataInfo(1, "武圣");
            roles[2] = new RoleDataInfo(2, "法灵");
            roles[3] = new RoleDataInfo(3, "玄医");
            roles[4] = new RoleDataInfo(4, "魅影");
        }

        public static ArrayList getRoles()
        {
            if (!inited)
            {
                initData();
            }

            ArrayList arr = new ArrayList();
            foreach (RoleDataInfo info in roles.Values)
            {
                if (info == null)
                {
                    continue;
                }
                arr.Add(info);
            }
            return arr;
        }

        public static string getM(int id)
        {
            // initData returns at once after its first run, so getM needs no inited check of its
            // own.
            initData();
            string role = null;
            if (roles[id] != null)
            {
                role = ((RoleDataInfo)roles[id]).name;
            }
            return role;
        }
    }
}
