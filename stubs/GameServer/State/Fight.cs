// Stand-in for the game's servers: the shared pieces of a fight's reply, as the START_BATTLE
// readers read them (StartBattleResponse and the arena, tower, plunder, friend and guild fights):
// the two sides' role lists (StartBattleData.read), a short turn list (BattleData.read, ended by
// turn -1) in which one side's roles knock out every role of the other in the first turn, and the
// result fields most readers share. The player's side wins, unless the console line `lose` asked
// for the next fight to be a loss. No game rules: no odds, no damage formula.
using System.Collections.Generic;
using System.Linq;
using StandIn.Wire;

namespace StandIn.State
{
    public static class Fight
    {
        /// <summary>One role of a side: what StartBattleData.read reads of it.</summary>
        public sealed class Fighter
        {
            /// <summary>A disciple's diZi id (five digits, as the battle code tells disciples by)
            /// or a monster's guaiWu id.</summary>
            public int Id;
            public string Name;
            public string ShowId;
            public int Hp;
            public int NeiLi;
            /// <summary>A disciple's level.</summary>
            public int Lv;
        }

        /// <summary>Board slots (groupX, groupY) in the order the sides fill them: the middle row
        /// first. BattleManager numbers a left slot x * 10 + y and a right one 100 more.</summary>
        private static readonly int[][] Slots =
        {
            new[] { 1, 1 }, new[] { 1, 0 }, new[] { 1, 2 }, new[] { 2, 1 }, new[] { 0, 1 },
            new[] { 2, 0 }, new[] { 2, 2 }, new[] { 0, 0 }, new[] { 0, 2 },
        };

        /// <summary>A record's line-up (disciples with a slot, in slot order): the player's side,
        /// or another role's as the opponents.</summary>
        public static List<Fighter> LineUp(PlayerRecord record, ConfigTables tables)
        {
            Dictionary<int, string[]> rows = Rows(tables, "diZi", 14);
            List<Fighter> side = new List<Fighter>();
            foreach (PlayerRecord.DiscipleItem d in record.Disciples.Where(d => d.Loc > 0).OrderBy(d => d.Loc))
            {
                rows.TryGetValue(d.Config.Id, out string[] c);
                side.Add(new Fighter { Id = d.Config.Id, Name = c?[1] ?? "", ShowId = c?[2] ?? "", Hp = d.Config.QiXue, NeiLi = d.Config.NeiLi, Lv = d.Lv });
            }
            return side;
        }

        /// <summary>Monsters of config/guaiWu (or a table of its layout) by id (name, show id, hp
        /// column 7, neiLi column 9); ids the table lacks are left out.</summary>
        public static List<Fighter> Monsters(ConfigTables tables, IEnumerable<int> ids, string table = "guaiWu")
        {
            Dictionary<int, string[]> rows = Rows(tables, table, 28);
            List<Fighter> side = new List<Fighter>();
            foreach (int id in ids)
            {
                if (rows.TryGetValue(id, out string[] c))
                {
                    side.Add(new Fighter { Id = id, Name = c[1], ShowId = c[2], Hp = Num(c[7]), NeiLi = Num(c[9]) });
                }
            }
            return side;
        }

        /// <summary>Whether the player's side wins this fight: true, unless `lose` was typed since
        /// the last fight (which this one then uses up).</summary>
        public static bool PlayerWins(StandInServer server)
        {
            bool lost = server.NextFightLost;
            server.NextFightLost = false;
            return !lost;
        }

        /// <summary>One side: UTF name, u8 count, then each role as StartBattleData.read reads it
        /// (int id, UTF name, UTF showId, u8 type, u8 groupX, u8 groupY, int curHP, int maxHP,
        /// int neili), at full health.</summary>
        public static void Side(ByteWriter w, string name, List<Fighter> side)
        {
            w.Utf(name).Byte(side.Count);
            for (int i = 0; i < side.Count; i++)
            {
                Fighter f = side[i];
                w.Int(f.Id).Utf(f.Name).Utf(f.ShowId).Byte(0).Byte(Slots[i][0]).Byte(Slots[i][1]);
                w.Int(f.Hp).Int(f.Hp).Int(f.NeiLi);
            }
        }

        /// <summary>The turn list: turn 1, in which the winning side's roles, in turn, each strike
        /// one role of the other side for all its health with a normal attack (BattleData: int
        /// source slot, bool false, int skill 0, u8 1, Effetive: int target slot, short 0, int
        /// damage, short 0, int 0), then the end marker -1.</summary>
        public static void Turns(ByteWriter w, List<Fighter> left, List<Fighter> right, bool leftWins)
        {
            List<Fighter> winners = leftWins ? left : right;
            List<Fighter> losers = leftWins ? right : left;
            int winnerBase = leftWins ? 0 : 100;
            int loserBase = leftWins ? 100 : 0;
            w.Byte(1).Byte(losers.Count);
            for (int i = 0; i < losers.Count; i++)
            {
                int[] from = Slots[i % winners.Count];
                w.Int(winnerBase + from[0] * 10 + from[1]).Bool(false).Int(0).Byte(1);
                w.Int(loserBase + Slots[i][0] * 10 + Slots[i][1]).Short(0).Int(losers[i].Hp).Short(0).Int(0);
            }
            w.Byte(-1);
        }

        /// <summary>The result fields that StartBattleResponse and most fight readers read next:
        /// bool isWin, u8 stars, int exp, bool the team levelled up, int disciple exp, int money,
        /// then u8 count and {int id, long level} for each role of the player's side that went up a
        /// level (the result marks them as levelled up): none where the fight gives no disciple exp.</summary>
        public static void Outcome(ByteWriter w, bool won, int stars, int exp, int diZiExp, int money, List<Fighter> levelled, bool teamLevelUp = false)
        {
            w.Bool(won).Byte(stars).Int(exp).Bool(teamLevelUp).Int(diZiExp).Int(money);
            w.Byte(levelled.Count);
            foreach (Fighter f in levelled)
            {
                w.Int(f.Id).Long(f.Lv);
            }
        }

        private static Dictionary<int, string[]> Rows(ConfigTables tables, string name, int minCells)
        {
            Dictionary<int, string[]> rows = new Dictionary<int, string[]>();
            foreach (string[] c in tables.Table(name, minCells))
            {
                if (int.TryParse(c[0], out int id))
                {
                    rows[id] = c;
                }
            }
            return rows;
        }

        private static int Num(string s) => int.TryParse(s.Trim(), out int v) ? v : 0;
    }
}
