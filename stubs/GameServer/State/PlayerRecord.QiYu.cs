// Stand-in for the game's servers: the adventure hall's state in the player record (the level-up
// gifts taken, the meals, the sign-in, the recharge and spending totals and the gift tiers taken,
// the lucky draw's free draws and wins, protect grandma, the hunt and the boss). No game rules. A
// new role has five of the boss's challenge token, the most its panel asks for.
using System.Collections.Generic;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        /// <summary>The item BubaiShenhuaPanel's challenge takes five of.</summary>
        public const int BossToken = 11000004;
        public const int BossTokens = 5;

        public void NewQiYu(ConfigTables tables)
        {
            if (tables.Goods.Contains(BossToken))
            {
                AddGoods(BossToken, BossTokens);
            }
        }

        /// <summary>The levels whose level-up gift was taken.</summary>
        public readonly HashSet<int> LevelGiftsTaken = new HashSet<int>();
        /// <summary>Meal 1 and 2: 0 not yet time, 1 served, 2 eaten, 3 missed.</summary>
        public readonly Dictionary<int, int> Meals = new Dictionary<int, int> { { 1, 1 }, { 2, 0 } };
        public bool SignedIn;
        public int SignDays;
        /// <summary>The sign-in text the player picked (a config/qiandao id).</summary>
        public int SignText;
        /// <summary>Yuanbao recharged (a paid order's gold: only a test's own call pays one) and
        /// spent (the lucky draw's price) in the gift events.</summary>
        public long Recharged;
        public long Spent;
        /// <summary>The gift tiers taken, as "event id:tier".</summary>
        public readonly HashSet<string> GiftTiersTaken = new HashSet<string>();
        public int FreeDraws = 1;
        /// <summary>The lucky draw's wins: goods id and number.</summary>
        public readonly List<int[]> DrawWins = new List<int[]>();

        /// <summary>Protect grandma: 1 drive the robbers off, 2 collect the reward, 3 done for the
        /// day; the drives made (three a day).</summary>
        public int ProtectState = 1;
        public int ProtectDrives;
        /// <summary>The hunt: fights left today and free refreshes.</summary>
        public int HuntFights = 3;
        public int HuntFreeRefreshes = 1;
        /// <summary>The boss: the damage dealt, the attacks made, when the next attack may be made
        /// and whether the player is in the boss's scene.</summary>
        public long BossDamage;
        public int BossAttacks;
        public System.DateTime BossNextAttack;
        public bool BossIn;
    }
}
