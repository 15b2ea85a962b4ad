/*
 * Fills the shared static table on the first request, then returns the int array stored for an id,
 * or a zeroed pair when none is stored.
 */
using game.util;

namespace game.model.config
{
    public partial class JinDouYunOffXYConfig
    {
        private static Dictionary dic;
        public JinDouYunOffXYConfig()
        {
        }

        public static int[] getConfig(string id)
        {
            if (dic == null)
            {
                initOffXYConfig();
            }
            if (dic[id] == null)
            {
                // A new {0, 0} array is made on every miss.
                return new int[2];
            }
            return (int[])dic[id];
        }
    }
}
