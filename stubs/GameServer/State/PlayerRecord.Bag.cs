// Stand-in for the game's servers: the player's bag and equipment as the bag, goods and equipment
// replies change them (BagReplies, EquipReplies), and their layouts in the client's readers.
using System.Collections.Generic;
using System.Linq;
using StandIn.Wire;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        public sealed partial class EquipItem
        {
            /// <summary>The zhuangBei row: the base attribute and the strengthen cost.</summary>
            public ConfigTables.Equip Config;
            /// <summary>Strengthen level.</summary>
            public int Lv = 1;
            public int StarLv;
            /// <summary>The only id of the disciple wearing it, 0 while nobody does.</summary>
            public long WornBy;
            /// <summary>The holes drilled, from hole 1: the gem id in each, 0 while empty.</summary>
            public readonly List<int> Holes = new List<int>();
        }

        /// <summary>Gems held: id and count (baoshimapVO).</summary>
        public readonly Dictionary<int, int> Gems = new Dictionary<int, int>();

        /// <summary>Stamina and energy top-ups left today (hasChickenNum, hasYuanQiDanNum).</summary>
        public int ChickenNum = 3;
        public int YuanQiDanNum = 3;

        /// <summary>A new role's gems: three of the first of config/baoshi.</summary>
        public void TakeFirstGems(ConfigTables tables)
        {
            foreach (string[] c in tables.Table("baoshi", 7).Take(1))
            {
                Gems[int.Parse(c[0])] = 3;
            }
        }

        /// <summary>The goods in that bag slot with that id, or null.</summary>
        public GoodsItem FindGoods(int id, int loc) => Goods.FirstOrDefault(g => g.Id == id && g.Loc == loc);

        /// <summary>One of the slot's items used: one fewer, the slot emptied at none.</summary>
        public void UseOne(GoodsItem g)
        {
            g.Num--;
            if (g.Num <= 0)
            {
                Goods.Remove(g);
            }
        }

        public EquipItem FindEquip(long onlyId) => Equips.FirstOrDefault(e => e.OnlyId == onlyId);

        /// <summary>GoodsVO.bytesRead: loc, id, num.</summary>
        public static ByteWriter WriteGoods(ByteWriter w, GoodsItem g) => w.Short(g.Loc).Int(g.Id).Short(g.Num);

        /// <summary>EquipVO2.bytesRead: onlyId, equipId, lv, smaQuality, chushi, chengzhang, nextLv,
        /// money (the strengthen cost), the basic, next-level and appended attributes (u8 n, n ×
        /// UTF type, UTF value), the wearer's name, starLv, currentAdd, nextAdd, starTaoLv,
        /// starTaoAdd. The basic attribute is the table's, for every level alike.</summary>
        public static ByteWriter WriteEquip(ByteWriter w, EquipItem e)
        {
            string[] attr = (e.Config?.ShuXingDef ?? "1:0").Split(':');
            string value = attr[1].Split('_')[0];
            w.Long(e.OnlyId).Int(e.EquipId).Short(e.Lv).Byte(0).Int(0).Utf(e.ChengZhang).Short(e.Lv + 1).Int(e.Config?.Coins ?? 0);
            w.Byte(1).Utf(attr[0]).Utf(value).Byte(1).Utf(attr[0]).Utf(value).Byte(0);
            return w.Utf(e.Name).Int(e.StarLv).Int(0).Int(0).Int(0).Int(0);
        }
    
        /// <summary>The equipment the disciple wears.</summary>
        public List<EquipItem> Worn(DiscipleItem d) => Equips.Where(e => e.WornBy == d.Id).ToList();

        /// <summary>The equipment of HeroPlayerInfoVO.bytesRead: u8 n, n × (int equipId, long onlyId,
        /// short beishu); forOthers: then short star level 0 (bytesReadForOtherHero).</summary>
        private void WriteWorn(ByteWriter w, DiscipleItem d, bool forOthers = false)
        {
            List<EquipItem> worn = Worn(d);
            w.Byte(worn.Count);
            foreach (EquipItem e in worn)
            {
                w.Int(e.EquipId).Long(e.OnlyId).Short(1);
                if (forOthers)
                {
                    w.Short(0);
                }
            }
        }

        /// <summary>zhuangbeikongmapVO.bytesRead: the equipment's only id, u8 holes, an int a hole
        /// (the gem in it, or 0).</summary>
        public static ByteWriter WriteHoles(ByteWriter w, EquipItem e)
        {
            w.Long(e.OnlyId).Byte(e.Holes.Count);
            foreach (int gem in e.Holes)
            {
                w.Int(gem);
            }
            return w;
        }

        /// <summary>The end of SchoolInfoVO.bytesRead: int n, the hole maps of the equipment with
        /// holes; int n, the gems held (baoshimapVO: int id, int count).</summary>
        public void WriteHolesAndGems(ByteWriter w)
        {
            List<EquipItem> drilled = Equips.Where(e => e.Holes.Count > 0).ToList();
            w.Int(drilled.Count);
            foreach (EquipItem e in drilled)
            {
                WriteHoles(w, e);
            }
            w.Int(Gems.Count);
            foreach (KeyValuePair<int, int> gem in Gems)
            {
                w.Int(gem.Key).Int(gem.Value);
            }
        }
    }
}
