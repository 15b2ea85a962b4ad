// Stand-in for the game's servers: what the disciple jobs keep in the player record:
// the school's skills and which disciple wears each, the disciples' level, rank and meridians,
// and the souls held, written in the layouts SchoolInfoVO.bytesRead and HeroPlayerInfoVO.bytesRead
// read. A new role starts with the first three skills of config/jiNeng, ten souls of the first
// disciple of config/diZi past the three it is offered, and each disciple's first meridian open
// with the first acupoint of config/xueWei. No game rules.
using System.Collections.Generic;
using System.Linq;
using StandIn.Wire;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        public sealed class SkillItem
        {
            /// <summary>The skill's own id (HeroPlayerSkillVO.skillId).</summary>
            public long Id;
            /// <summary>Its jiNeng row (orderId).</summary>
            public int ConfigId;
            public int Lv = 1;
            /// <summary>The disciple wearing it, or null.</summary>
            public DiscipleItem Wearer;
            /// <summary>The wearer's name, as the skills screen shows it.</summary>
            public string WearerName;
            public int Loc;
        }

        public sealed class Meridian
        {
            public int Id;
            public int Lv;
            public int Exp;
        }

        /// <summary>The exp a disciple needs for a level (needExp, as the record and pushes write it).</summary>
        public const int DiscipleNeedExp = 100;

        public sealed partial class DiscipleItem
        {
            public int Lv = 1;
            public int BreakLv;
            public long Exp;
            /// <summary>Meridian slot to its acupoint; the open ones only.</summary>
            public readonly SortedDictionary<int, Meridian> Meridians = new SortedDictionary<int, Meridian>();
        }

        public readonly List<SkillItem> Skills = new List<SkillItem>();
        /// <summary>Soul id (its disciple's id) to the number held.</summary>
        public readonly SortedDictionary<int, int> HunPo = new SortedDictionary<int, int>();
        /// <summary>The acupoint of a disciple's first meridian (0: the table has none).</summary>
        public int FirstXueWei;

        private void TakeFirstSkillsAndSouls(ConfigTables tables)
        {
            foreach (string[] c in tables.Table("jiNeng", 40).Take(3))
            {
                Skills.Add(new SkillItem { Id = 300001 + Skills.Count, ConfigId = int.Parse(c[0]) });
            }
            if (tables.Disciples.Count > 3)
            {
                HunPo[tables.Disciples[3].Id] = 10;
            }
            FirstXueWei = tables.Table("xueWei", 9).Select(c => int.Parse(c[0])).FirstOrDefault();
        }

        public DiscipleItem FindDisciple(int showId) => Disciples.FirstOrDefault(d => d.Config.Id == showId);

        public SkillItem FindSkill(long id) => Skills.FirstOrDefault(k => k.Id == id);

        /// <summary>The disciple's open meridians; the first is open from the start.</summary>
        public SortedDictionary<int, Meridian> Meridians(DiscipleItem d)
        {
            if (d.Meridians.Count == 0 && FirstXueWei != 0)
            {
                d.Meridians[0] = new Meridian { Id = FirstXueWei };
            }
            return d.Meridians;
        }

        /// <summary>HeroPlayerSkillVO.bytesRead: orderId, skillId, lv, shenjia, the wearer's name.</summary>
        public static ByteWriter WriteSkill(ByteWriter w, SkillItem k)
        {
            return w.Int(k.ConfigId).Long(k.Id).Short(k.Lv).Int(0).Utf(k.Wearer == null ? "" : k.WearerName);
        }

        private void WriteSkills(ByteWriter w)
        {
            w.Short(Skills.Count);
            foreach (SkillItem k in Skills)
            {
                WriteSkill(w, k);
            }
        }

        /// <summary>u8 n, n × HeroPlayerSkillVO.bytesReadForDiZi: orderId, skillId, loc, lv, isTianFu.</summary>
        public void WriteDiscipleSkills(ByteWriter w, DiscipleItem d)
        {
            List<SkillItem> worn = Skills.Where(k => k.Wearer == d).ToList();
            w.Byte(worn.Count);
            foreach (SkillItem k in worn)
            {
                w.Int(k.ConfigId).Long(k.Id).Byte(k.Loc).Short(k.Lv).Bool(false);
            }
        }

        /// <summary>u8 n, n × JingMaiInfoVO.bytesRead: loc, id, lv, exp.</summary>
        private void WriteMeridians(ByteWriter w, DiscipleItem d)
        {
            w.Byte(Meridians(d).Count);
            foreach (KeyValuePair<int, Meridian> m in Meridians(d))
            {
                w.Byte(m.Key).Int(m.Value.Id).Short(m.Value.Lv).Int(m.Value.Exp);
            }
        }

        private void WriteHunPo(ByteWriter w)
        {
            w.Byte(HunPo.Count);
            foreach (KeyValuePair<int, int> h in HunPo)
            {
                w.Int(h.Key).Int(h.Value);
            }
        }

        /// <summary>HeroPlayerInfoVO.bytesRead for one disciple (TuPo's reply, the add push).</summary>
        public byte[] Disciple(DiscipleItem d)
        {
            ByteWriter w = new ByteWriter();
            WriteDisciple(w, d);
            return w.ToArray();
        }
    }
}
