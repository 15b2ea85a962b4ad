// Stand-in for the game's servers: a role's arena (lunjian) and cross-server arena state, kept
// beside the player record: honour, matches, challenges left, the daily reward and the
// champion rewards taken. No game rules: a challenge is one fewer, a claim is taken once.
using System.Collections.Generic;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        /// <summary>Challenges a day, the arena's and the cross-server arena's.</summary>
        public const int ArenaChallenges = 5;

        public int ArenaHonor;
        public int ArenaMatches;
        public int ArenaWins;
        public int ArenaChallengesLeft = ArenaChallenges;
        /// <summary>Opponent lists asked for again (the arena's and the cross-server arena's).</summary>
        public int ArenaRefreshes;
        /// <summary>The day's rank reward is there to claim (LunJianInfoVO.isHasGetLJAward).</summary>
        public bool ArenaAwardClaimable = true;
        public int KuaFuChallengesLeft = ArenaChallenges;
        /// <summary>The last challenge's fight, as a report replays it (null: none yet).</summary>
        public byte[] ArenaReport;
        /// <summary>Champion rewards taken, as "type_condition".</summary>
        public readonly HashSet<string> ChampionAwardsTaken = new HashSet<string>();

        /// <summary>Disciples in the line-up: config id and position (PlayerInfo.locDic).</summary>
        public IEnumerable<DiscipleItem> LineUp()
        {
            foreach (DiscipleItem d in Disciples)
            {
                if (d.Loc > 0)
                {
                    yield return d;
                }
            }
        }

        /// <summary>A role's disciples as another player sees them: byte n, n ×
        /// HeroPlayerInfoVO.bytesReadForOtherHero; none for no role.</summary>
        public static void WriteDisciplesOf(Wire.ByteWriter w, Role o)
        {
            w.Byte(o == null ? 0 : o.Record.Disciples.Count);
            if (o != null)
            {
                foreach (DiscipleItem d in o.Record.Disciples)
                {
                    o.Record.WriteDisciple(w, d, true);
                }
            }
        }
    }
}
