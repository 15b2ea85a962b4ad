/*
 * Provides monster animation data from a table filled in code rather than from a text table. On
 * first use, initData stores a single entry under id 17. getMonster returns null whenever the
 * lookup for an id yields null.
 */
using PureMVC.Patterns;
using game.util;
using UnityEngine;

namespace game.model.config
{
    public class MonsterDataInfo
    {
        public int monsterId;
        public string name;
        public int standCount;
        public int walkCount;
        public int attackCount;
        public int dieCount;
        public int offx;
        public int offy;

        public MonsterDataInfo(int id, string name, int standCount, int walkCount, int attackCount,
                                int dieCount, int offx, int offy)
        {

        }


        /// <summary>
        /// Guards initData so the built-in entry is created only once.
        /// </summary>
        protected static bool inited = false;
        protected static Dictionary monsters = new Dictionary();

        protected static void initData()
        {
            if (inited)
            {
                return;
            }
            inited = true;

			// The only entry written. Its constructor arguments are a name, four frame counts and
			// an x/y offset pair.
			monsters[17] = new MonsterDataInfo(17, "huyao", 4, 4, 4, 4, 205, 245);
        }

        /// <summary>
        /// Runs initData on the first call, then returns the entry stored for id, or null.
        /// </summary>
        public static MonsterDataInfo getMonster(int id)
        {
            if (!inited)
            {
                initData();
            }
            if (monsters[id] == null)
            {
                return null;
            }
            return monsters[id] as MonsterDataInfo;
        }

    }
}
