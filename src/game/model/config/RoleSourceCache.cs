/*
 * Builds and caches a SpriteConfig for every style row of RoleConfig.roleTxt. The first getConfig
 * call runs initRoleStyleConfig, which splits the text into rows by newline and fields by tab,
 * then stores each usable row under its column-10 id. getConfig returns the entry for the id and
 * falls back to the one stored under 8 (boy_cike in the table) when the lookup yields null.
 */
using System;
using System.Collections.Generic;
using game.util;

namespace game.model.config
{
    public class RoleSourceCache
    {

        private static Dictionary style;


        public RoleSourceCache()
        {
        }

        public static SpriteConfig getConfig(int id)
        {
            if (style == null)
            {
                initRoleStyleConfig();
            }
            if (style[id] == null)
            {
                return (SpriteConfig)style[8];
            }
            return (SpriteConfig)style[id];
        }

        /// <summary>
        /// 加载角色形象配置
        /// </summary>
        public static void initRoleStyleConfig()
        {
            style = new Dictionary();

            String[][] arr = getTxtsArr(RoleConfig.roleTxt());
            for (int i = 2; i < arr.Length; i++)
            {
                int rowId;
                // Rows 0 and 1 are the leading empty line and the Chinese header, which the loop
                // start skips. This check drops the English header (column 10 is "id") and the
                // blank or tab-only separator rows, which have fewer than 15 fields.
                if (arr[i].Length < 15 || !int.TryParse(arr[i][10], out rowId))
                {
                    continue;
                }
                // Ids below 10000 (player characters) take the trail path from column 16 (empty where
                // the row has none) and pass false for the flag after the trail centre; all other ids
                // pass true and use fixed action names in place of the path.
                if (int.Parse(arr[i][10]) < 10000)
                {
                    style[arr[i][10]] = new SpriteConfig(arr[i][0], Convert.ToInt32(arr[i][1]), Convert.ToInt32(arr[i][2]), Convert.ToInt32(arr[i][3]), Convert.ToInt32(arr[i][4]), Convert.ToInt32(arr[i][5]), Convert.ToInt32(arr[i][6]), true, Convert.ToInt32(arr[i][8]), Convert.ToInt32(arr[i][9]), Convert.ToInt32(arr[i][10]), Convert.ToInt32(arr[i][11]), Convert.ToInt32(arr[i][12]), false, Convert.ToInt32(arr[i][13]), Convert.ToInt32(arr[i][14]), arr[i].Length > 16 ? arr[i][16] : string.Empty, "attack", "jump");
                }
                else
                {
                    style[arr[i][10]] = new SpriteConfig(arr[i][0], Convert.ToInt32(arr[i][1]), Convert.ToInt32(arr[i][2]), Convert.ToInt32(arr[i][3]), Convert.ToInt32(arr[i][4]), Convert.ToInt32(arr[i][5]), Convert.ToInt32(arr[i][6]), true, Convert.ToInt32(arr[i][8]), Convert.ToInt32(arr[i][9]), Convert.ToInt32(arr[i][10]), Convert.ToInt32(arr[i][11]), Convert.ToInt32(arr[i][12]), true, Convert.ToInt32(arr[i][13]), Convert.ToInt32(arr[i][14]), "attack", "attack", "jump");
                }
            }

        }


        public static  string[][] getTxtsArr(string str)
        {
            // Only '\n' is split on, so each row's last field keeps its '\r'; the ignored columns
            // 15 and 16 are the only places it ends up.
            string[] arr = str.Split('\n');

            var array = new string[arr.Length][];

            for (int i = 0; i < arr.Length; i++)
            {
                array[i] = arr[i].Split('\t');
            }
            return array;
        }
    }
}
