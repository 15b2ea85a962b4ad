/*
 * getConfig creates the dictionary on first use and returns the entry for the id, or null when
 * that entry is null.
 */
using System.Collections.Generic;
using game.util;


namespace game.model.config
{
    public class AimOffXYConfig
    {
        private static  Dictionary dic;
        public AimOffXYConfig()
        {
        }
        public static object getConfig(string id)
        {
            if (dic == null) { initOffXYConfig();  }
            if (dic[id] == null) { return null;  ;}
            else { return dic[id]; }
        }
        /// <summary>
        /// Replaces dic with a new empty dictionary, dropping any entries.
        /// </summary>
        public static void initOffXYConfig()
        {
            dic = new Dictionary();

        }
    }
}
