// Stand-in for the game's servers: the levels (guanQia) the player has reached, kept in the player
// record and written as the client's BigLevelInfoVO reads them. A big level (daGuanQia row) has a
// line of stages per difficulty (its columns 4-6); a line holds the stages reached, each with its
// stars and attempts left. A new role has reached the first stage of the first big level.
using System.Collections.Generic;
using System.Linq;
using StandIn.Wire;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        public sealed class Stage
        {
            public int Id;
            public int Stars;
            /// <summary>Attempts left of MaxCount.</summary>
            public int Count = 3;
            public int MaxCount = 3;
            /// <summary>What the stage gives (xiaoGuanQia columns 16-18).</summary>
            public int WeiWang, Exp, Money;
        }

        public sealed class LevelLine
        {
            /// <summary>The difficulty: 1 normal, 2 hard, 3 hell.</summary>
            public int Type;
            public bool NoodlesEaten;
            public readonly List<Stage> Stages = new List<Stage>();
            /// <summary>The full-star reward: 0 not earned, 1 to claim, 2 claimed.</summary>
            public int Reward;
        }

        public sealed class BigLevel
        {
            public int Id;
            public readonly List<LevelLine> Lines = new List<LevelLine>();
        }

        public readonly List<BigLevel> BigLevels = new List<BigLevel>();

        /// <summary>A new role: the first stage of the normal line of the table's first big level.</summary>
        public void OpenFirstLevel(ConfigTables tables)
        {
            string[] first = tables.Table("daGuanQia", 14).FirstOrDefault(c => c[7] != "-1");
            if (first != null)
            {
                OpenBigLevel(first, tables);
            }
        }

        /// <summary>Reaches a big level (a daGuanQia row): the first stage of its normal line.</summary>
        public BigLevel OpenBigLevel(string[] row, ConfigTables tables)
        {
            BigLevel big = new BigLevel { Id = int.Parse(row[0]) };
            LevelLine line = new LevelLine { Type = 1 };
            line.Stages.Add(NewStage(int.Parse(row[4].Split(';')[0]), tables));
            big.Lines.Add(line);
            BigLevels.Add(big);
            return big;
        }

        public static Stage NewStage(int id, ConfigTables tables)
        {
            string[] c = tables.Table("xiaoGuanQia", 29).FirstOrDefault(r => r[0] == id.ToString());
            return c == null ? new Stage { Id = id } : new Stage { Id = id, WeiWang = int.Parse(c[16]), Exp = int.Parse(c[17]), Money = int.Parse(c[18]) };
        }

        public LevelLine Line(int bigId, int type) => BigLevels.FirstOrDefault(b => b.Id == bigId)?.Lines.FirstOrDefault(l => l.Type == type);

        /// <summary>BigLevelInfoVO.bytesRead: int id, u8 lines, each {u8 type, bool noodles eaten,
        /// u8 stages, each SmallLevelInfoVO: int id, u8 difficulty, u8 count, u8 maxCount, u8 stars,
        /// u8 0 awards, int weiWang, int exp, int money}.</summary>
        public static void WriteBigLevel(ByteWriter w, BigLevel big)
        {
            w.Int(big.Id).Byte(big.Lines.Count);
            foreach (LevelLine line in big.Lines)
            {
                w.Byte(line.Type).Bool(line.NoodlesEaten).Byte(line.Stages.Count);
                foreach (Stage s in line.Stages)
                {
                    w.Int(s.Id).Byte(line.Type).Byte(s.Count).Byte(s.MaxCount).Byte(s.Stars).Byte(0);
                    w.Int(s.WeiWang).Int(s.Exp).Int(s.Money);
                }
            }
        }

        /// <summary>BigLevelInfoVO.bytesRead_special: the big level, then u8 n and each line's
        /// full-star record {u8 difficulty, u8 stars, u8 most stars, u8 reward flag}.</summary>
        public static void WriteBigLevelWithRewards(ByteWriter w, BigLevel big, ConfigTables tables)
        {
            WriteBigLevel(w, big);
            string[] row = tables.Table("daGuanQia", 14).First(c => c[0] == big.Id.ToString());
            w.Byte(big.Lines.Count);
            foreach (LevelLine line in big.Lines)
            {
                int most = row[3 + line.Type] == "-1" ? 0 : row[3 + line.Type].Split(';').Length * 3;
                w.Byte(line.Type).Byte(line.Stages.Sum(s => s.Stars)).Byte(most).Byte(line.Reward);
            }
        }
    }
}
