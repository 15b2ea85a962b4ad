// Stand-in for the game's servers: the player record's goals (config/damubiao, each with the four
// small goals of config/xiaomubiao), opening-week gifts and CD keys. No game rules: a small goal is done when
// the record says so (a new role has the first goal's done, so that its reward can be claimed), and a
// goal is done when all its small goals are.
using System.Collections.Generic;
using System.Linq;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        public sealed class Goal
        {
            public int Id;
            public List<int> SmallGoals = new List<int>();
            /// <summary>The reward's yuanbao ("gold").</summary>
            public int YuanBao;
        }

        /// <summary>Small goal ids that are done.</summary>
        public readonly HashSet<int> SmallGoalsDone = new HashSet<int>();
        /// <summary>Goal ids whose reward was claimed.</summary>
        public readonly HashSet<int> GoalsClaimed = new HashSet<int>();
        /// <summary>The role's day of the opening week (the opening-week gifts up to it can be claimed).</summary>
        public int OpeningDay = 1;
        public readonly HashSet<int> GiftDaysClaimed = new HashSet<int>();
        /// <summary>The CD keys this role redeemed.</summary>
        public readonly HashSet<string> CdKeysUsed = new HashSet<string>();

        /// <summary>count more of an item: on its stack, else in a new bag slot.</summary>
        public void AddGoods(int id, int count)
        {
            GoodsItem g = Goods.FirstOrDefault(x => x.Id == id);
            if (g != null)
            {
                g.Num += count;
            }
            else
            {
                Goods.Add(new GoodsItem { Loc = Goods.Count == 0 ? 1 : Goods.Max(x => x.Loc) + 1, Id = id, Num = count });
            }
        }

        public bool GoalDone(Goal g) => g.SmallGoals.All(SmallGoalsDone.Contains);

        /// <summary>A new role's goals: the first goal of the table is done.</summary>
        public void NewGoals(ConfigTables tables)
        {
            Goal first = tables.Goals().FirstOrDefault();
            if (first != null)
            {
                SmallGoalsDone.UnionWith(first.SmallGoals);
            }
        }
    }

    public sealed partial class ConfigTables
    {
        /// <summary>damubiao rows: id (column 0), the small goal ids (column 2, ';' between) and the
        /// reward's yuanbao (column 19's first "kind:count").</summary>
        public List<PlayerRecord.Goal> Goals()
        {
            return Table("damubiao", 20).Select(c => new PlayerRecord.Goal
            {
                Id = int.Parse(c[0]),
                SmallGoals = c[2].Split(';').Select(int.Parse).ToList(),
                YuanBao = int.Parse(c[19].Split(';')[0].Split(':').Last()),
            }).ToList();
        }
    }
}
