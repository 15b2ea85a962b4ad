// Stand-in for the game's servers: the player record's formation part, as join game sends it
// (SchoolInfoVO.bytesRead) and the formation, guardian-beast and companion replies change it: the
// formations held (zhenFa rows 1..3) and the one in use, the disciples' line-up, the beasts (weishou
// rows 101 and 102) and their seven slots, and the companion slots. No game rules.
using System.Collections.Generic;
using StandIn.Wire;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        public sealed class FormationItem
        {
            public int OrderId;
            public long OnlyId;
            public int Level = 1;
        }

        public sealed class BeastItem
        {
            public int Id;
            public long OnlyId;
            /// <summary>The slot 1..7 it guards, or -1.</summary>
            public int Slot = -1;
            public int Level = 1;
            public string AttType;
            public int AttValue;
            public int ShenJia;
        }

        public sealed class CompanionSlot
        {
            public int Loc;
            public bool IsOpen;
            /// <summary>The disciple's config id, or 0 for an empty slot.</summary>
            public int DiZiId;
            public int ConfigId = 1;
            public int AddValue = 10;
        }

        public readonly List<FormationItem> Formations = new List<FormationItem>
        {
            new FormationItem { OrderId = 1, OnlyId = 300001 },
            new FormationItem { OrderId = 2, OnlyId = 300002 },
            new FormationItem { OrderId = 3, OnlyId = 300003 },
        };
        public long NowFormation = 300001;

        /// <summary>The souls a beast's upgrade takes (config/weishoushengji; beast 110 takes 11000031).</summary>
        public const int BeastSoul = 11000030;

        public readonly List<BeastItem> Beasts = new List<BeastItem>
        {
            new BeastItem { Id = 101, OnlyId = 400001, AttType = "baseWuLi", AttValue = 10, ShenJia = 100 },
            new BeastItem { Id = 102, OnlyId = 400002, AttType = "baseFangYu", AttValue = 10, ShenJia = 100 },
        };
        /// <summary>Slots 1..7: the only id of the beast there, -1 open and empty, -2 locked.</summary>
        public readonly long[] BeastSlots = { -1, -1, -1, -2, -2, -2, -2 };

        public readonly List<CompanionSlot> Companions = new List<CompanionSlot>
        {
            new CompanionSlot { Loc = 1, IsOpen = true },
            new CompanionSlot { Loc = 2, IsOpen = true },
            new CompanionSlot { Loc = 3 },
        };

        /// <summary>The line-up's combat power: the prices of the disciples in it.</summary>
        public int LineUpShenJia()
        {
            int sum = 0;
            foreach (DiscipleItem d in Disciples)
            {
                if (d.Loc > 0) sum += d.Config.ShenJia;
            }
            return sum;
        }

        /// <summary>ZhenFaServer 3 and join game: u8 n, n × {int disciple id, u8 slot}.</summary>
        public ByteWriter WriteLineUp(ByteWriter w)
        {
            List<DiscipleItem> placed = Disciples.FindAll(d => d.Loc > 0);
            w.Byte(placed.Count);
            foreach (DiscipleItem d in placed)
            {
                w.Int(d.Config.Id).Byte(d.Loc);
            }
            return w;
        }

        /// <summary>Join game: short n, n × ZhenFaInfoVO, long nowZhenFaId, int nowChuZhanShenJia,
        /// then the line-up.</summary>
        private void WriteFormations(ByteWriter w)
        {
            w.Short(Formations.Count);
            foreach (FormationItem f in Formations)
            {
                w.Int(f.OrderId).Long(f.OnlyId).Short(f.Level);
            }
            w.Long(NowFormation).Int(LineUpShenJia());
            WriteLineUp(w);
        }

        /// <summary>weishouVO.bytesRead: int id, long only id, u8 slot, int level, UTF attribute,
        /// int value, int price.</summary>
        public static ByteWriter WriteBeast(ByteWriter w, BeastItem b)
        {
            return w.Int(b.Id).Long(b.OnlyId).Byte(b.Slot).Int(b.Level).Utf(b.AttType).Int(b.AttValue).Int(b.ShenJia);
        }

        /// <summary>Join game: u8 7, the slots' longs, then int n, n × weishouVO.</summary>
        private void WriteBeasts(ByteWriter w)
        {
            w.Byte(BeastSlots.Length);
            foreach (long slot in BeastSlots)
            {
                w.Long(slot);
            }
            w.Int(Beasts.Count);
            foreach (BeastItem b in Beasts)
            {
                WriteBeast(w, b);
            }
        }

        /// <summary>xiaohuobanVO.bytesRead: u8 n, n × {bool open, u8 loc, [int disciple, int bonus
        /// row, int value] where open}.</summary>
        public ByteWriter WriteCompanions(ByteWriter w)
        {
            w.Byte(Companions.Count);
            foreach (CompanionSlot c in Companions)
            {
                w.Bool(c.IsOpen).Byte(c.Loc);
                if (c.IsOpen)
                {
                    w.Int(c.DiZiId).Int(c.ConfigId).Int(c.AddValue);
                }
            }
            return w;
        }
    }
}
