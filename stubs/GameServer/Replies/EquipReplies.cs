// Stand-in for the game's servers: the equipment module 23 (strengthen, one-click strengthen,
// sell, recast, raise stars), the gem module 58 (drill a hole, combine gems, inlay, remove), as
// the forge panel and the equipment screen send them, and putting equipment on a disciple and
// taking it off (module 9). Each answers from the record, changed
// as the request names: a level or star more at the zhuangBei or shengXingCost price, a hole at
// the zhuangbeidakong price, a gem moved between the bag and a hole, n gems made one of the next
// grade; the pushes give the client the new equipment (EquipBagServer 3), the holes (BaoShiServer
// 6), a gem's count (BaoShiServer 5), the equipment gone (EquipBagServer 2), what a disciple
// wears (ZhenFaServer 9), the money (RoleServer 9) and yuanbao (RoleServer 8). No odds: every
// drill and combine succeeds.
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class EquipReplies
    {
        public const int EquipModule = 23;
        public const int GemModule = 58;
        /// <summary>The disciples' module (ZhuangBei_EquipCommand, EquipUnloadCommand).</summary>
        public const int DiZiModule = 9;
        public const string NoEquip = "tishi.noEquip";
        public const string NoMoney = "tishi.noMoney";

        private const int Roles = MonDataInfo.GAME_ROLES_GAMESERVER_M;

        public static void Register(Dispatch d)
        {
            d.On(EquipModule, 2, "EquipSell", Sell);
            d.On(EquipModule, 3, "EquipLevel", (s, r) => Strengthen(s, r, false));
            d.On(EquipModule, 4, "EquipChongZhu", ChongZhu);
            d.On(EquipModule, 6, "EquipForge", (s, r) => Strengthen(s, r, true));
            d.On(EquipModule, 7, "EquipShengXing", ShengXing);
            d.On(EquipModule, 8, "EquipShengXing", ShengXing);
            d.On(DiZiModule, 8, "ZhuangBeiEquip", (s, r) => Wear(s, r, true));
            d.On(DiZiModule, 9, "EquipUnload", (s, r) => Wear(s, r, false));
            d.On(GemModule, 1, "DaKong", DaKong);
            d.On(GemModule, 2, "BaoShiHeCheng", HeCheng);
            d.On(GemModule, 3, "BaoShiRangQian", RangQian);
            d.On(GemModule, 4, "BaoShiZhaiChu", ZhaiChu);
        }

        /// <summary>EquipLevelCommand / EquipForgeCommand: int equipId, long onlyId. One level at
        /// the strengthen cost the record sends (EquipVO2.money), or as many as the money pays
        /// for; neither response reads anything, EquipBagServer's push 3 carries the
        /// equipment.</summary>
        private static Reply Strengthen(Session s, Request r, bool asFarAsMoneyGoes)
        {
            r.Args.Int();
            PlayerRecord rec = s.Account.Role.Record;
            PlayerRecord.EquipItem e = rec.FindEquip(r.Args.Long());
            if (e == null)
            {
                return Reply.Fault(NoEquip);
            }
            int cost = e.Config?.Coins ?? 0;
            if (rec.Money < cost)
            {
                return Reply.Fault(NoMoney);
            }
            do
            {
                rec.Money -= cost;
                e.Lv++;
            }
            while (asFarAsMoneyGoes && cost > 0 && rec.Money >= cost);
            PushMoney(s);
            PushEquip(s, e);
            r.Note = e.OnlyId + " to level " + e.Lv;
            return Reply.Empty();
        }

        /// <summary>EquipSellCommand: int equipId, long onlyId. The equipment goes for the price
        /// the sell dialog shows (zhuangBei's shenJia at its level, times 10); EquipBagServer's push
        /// 2 (int equipId, long onlyId) takes it off the client's list; a worn piece leaves its
        /// disciple too (ZhenFaServer 9).</summary>
        private static Reply Sell(Session s, Request r)
        {
            int equipId = r.Args.Int();
            PlayerRecord rec = s.Account.Role.Record;
            PlayerRecord.EquipItem e = rec.FindEquip(r.Args.Long());
            if (e == null)
            {
                return Reply.Fault(NoEquip);
            }
            string[] row = EquipRow(s, e);
            string[] shenJia = row == null ? new[] { "0" } : row[15].Split(';');
            int price = (int.Parse(shenJia[0]) + (shenJia.Length > 1 ? int.Parse(shenJia[1]) * (e.Lv - 1) : 0)) * 10;
            PlayerRecord.DiscipleItem wearer = rec.Disciples.FirstOrDefault(x => x.Id == e.WornBy);
            rec.Equips.Remove(e);
            rec.Money += price;
            PushMoney(s);
            s.Push(new ByteWriter().Byte(EquipModule).Byte(2).Int(equipId).Long(e.OnlyId));
            if (wearer != null)
            {
                s.Push(WriteWorn(new ByteWriter().Byte(DiZiModule).Byte(9), rec, wearer));
            }
            r.Note = e.OnlyId + " for " + price;
            return Reply.Empty();
        }

        /// <summary>EquipChongZhuCommand: long onlyId. EquipChongZhuResponse reads the recast
        /// EquipVO2: the stand-in has no odds, so the piece comes back as it was.</summary>
        private static Reply ChongZhu(Session s, Request r)
        {
            PlayerRecord.EquipItem e = s.Account.Role.Record.FindEquip(r.Args.Long());
            return e == null ? Reply.Fault(NoEquip) : Reply.Ok(PlayerRecord.WriteEquip(new ByteWriter(), e));
        }

        /// <summary>EquipShengXingCommand, cmd 7 (with copies) or 8: int equipId, long onlyId, u8 n,
        /// n × long copies. The next star's shengXingCost row names the items ("id:count|...") and
        /// the copies it takes; EquipShengXingResponse reads bool, push 3 the equipment.</summary>
        private static Reply ShengXing(Session s, Request r)
        {
            r.Args.Int();
            PlayerRecord rec = s.Account.Role.Record;
            PlayerRecord.EquipItem e = rec.FindEquip(r.Args.Long());
            int n = r.Args.Byte();
            long[] copies = Enumerable.Range(0, n).Select(i => r.Args.Long()).ToArray();
            if (e == null || copies.Any(id => rec.FindEquip(id) == null))
            {
                return Reply.Fault(NoEquip);
            }
            string[] row = s.Server.Tables.Table("shengXingCost", 3).FirstOrDefault(c => c[0] == (e.StarLv + 1).ToString());
            var items = row == null ? new (int id, int num)[0] : row[1].Split('|').Select(p => p.Split(':')).Select(p => (id: int.Parse(p[0]), num: int.Parse(p[1]))).ToArray();
            if (row == null || items.Any(i => rec.Goods.Where(g => g.Id == i.id).Sum(g => g.Num) < i.num))
            {
                return Reply.Fault(BagReplies.NoGoods);
            }
            foreach (var (id, num) in items)
            {
                for (int left = num; left > 0;)
                {
                    PlayerRecord.GoodsItem g = rec.Goods.First(x => x.Id == id && x.Num > 0);
                    int take = System.Math.Min(left, g.Num);
                    g.Num -= take;
                    left -= take;
                    if (g.Num == 0)
                    {
                        rec.Goods.Remove(g);
                    }
                    SchoolReplies.GoodsPush(s, g);
                }
            }
            foreach (long id in copies)
            {
                PlayerRecord.EquipItem copy = rec.FindEquip(id);
                rec.Equips.Remove(copy);
                s.Push(new ByteWriter().Byte(EquipModule).Byte(2).Int(copy.EquipId).Long(id));
            }
            e.StarLv++;
            PushEquip(s, e);
            r.Note = e.OnlyId + " to star " + e.StarLv;
            return Reply.Ok(new ByteWriter().Bool(true));
        }

        /// <summary>ZhuangBei_EquipCommand (put on) and EquipUnloadCommand (take off): long
        /// diziOnlyId, int diziId, long equipOnlyId, int equipId. Put on, the piece is on that
        /// disciple, in place of the one of its zhuangBei type (column 6) that the disciple wore,
        /// with the disciple's diZi name as its wearer's; taken off, on nobody. Both responses read
        /// long diziOnlyId, int diziId, u8 n, n × (int equipId, long onlyId): what the disciple
        /// wears now; EquipBagServer's push 3 gives the client each changed piece's wearer, and
        /// ZhenFaServer's push 9, in the reply's layout, what its former wearer wears now.</summary>
        private static Reply Wear(Session s, Request r, bool on)
        {
            long diziOnlyId = r.Args.Long();
            r.Args.Int();
            PlayerRecord rec = s.Account.Role.Record;
            PlayerRecord.DiscipleItem dizi = rec.Disciples.FirstOrDefault(x => x.Id == diziOnlyId);
            PlayerRecord.EquipItem e = rec.FindEquip(r.Args.Long());
            if (dizi == null || e == null || (!on && e.WornBy != diziOnlyId))
            {
                return Reply.Fault(NoEquip);
            }
            if (on)
            {
                string type = EquipRow(s, e)?[6];
                foreach (PlayerRecord.EquipItem old in rec.Worn(dizi).Where(x => x != e && EquipRow(s, x)?[6] == type))
                {
                    Wear(s, old, 0, null);
                }
                string[] row = s.Server.Tables.Table("diZi", 2).FirstOrDefault(c => c[0] == dizi.Config.Id.ToString());
                PlayerRecord.DiscipleItem former = rec.Disciples.FirstOrDefault(x => x.Id == e.WornBy && x != dizi);
                Wear(s, e, diziOnlyId, row?[1]);
                if (former != null)
                {
                    s.Push(WriteWorn(new ByteWriter().Byte(DiZiModule).Byte(9), rec, former));
                }
            }
            else
            {
                Wear(s, e, 0, null);
            }
            r.Note = e.OnlyId + (on ? " on " : " off ") + diziOnlyId;
            return Reply.Ok(WriteWorn(new ByteWriter(), rec, dizi));
        }

        /// <summary>What the disciple wears, as Wear's reply and ZhenFaServer's push 9 read it.</summary>
        private static ByteWriter WriteWorn(ByteWriter w, PlayerRecord rec, PlayerRecord.DiscipleItem dizi)
        {
            w.Long(dizi.Id).Int(dizi.Config.Id).Byte(rec.Worn(dizi).Count);
            foreach (PlayerRecord.EquipItem x in rec.Worn(dizi))
            {
                w.Int(x.EquipId).Long(x.OnlyId);
            }
            return w;
        }

        private static void Wear(Session s, PlayerRecord.EquipItem e, long diziOnlyId, string name)
        {
            e.WornBy = diziOnlyId;
            e.Name = name;
            PushEquip(s, e);
        }

        private static string[] EquipRow(Session s, PlayerRecord.EquipItem e) =>
            s.Server.Tables.Table("zhuangBei", 21).FirstOrDefault(c => c[0] == e.EquipId.ToString());

        /// <summary>DaKongCommand: int equipId, long onlyId. The next hole's zhuangbeidakong row
        /// (number, grade, gold, silver) names its price; DaKongResponse reads bool, then the
        /// equipment's holes.</summary>
        private static Reply DaKong(Session s, Request r)
        {
            r.Args.Int();
            PlayerRecord rec = s.Account.Role.Record;
            PlayerRecord.EquipItem e = rec.FindEquip(r.Args.Long());
            if (e == null)
            {
                return Reply.Fault(NoEquip);
            }
            string[] row = s.Server.Tables.Table("zhuangbeidakong", 6).FirstOrDefault(c => c[0] == (e.Holes.Count + 1).ToString());
            if (row == null || rec.YuanBao < int.Parse(row[2]) || rec.Money < int.Parse(row[3]))
            {
                return Reply.Fault(NoMoney);
            }
            rec.YuanBao -= int.Parse(row[2]);
            rec.Money -= int.Parse(row[3]);
            e.Holes.Add(0);
            PushMoney(s);
            s.Push(PlayerRecord.YuanBaoPush(rec));
            r.Note = e.OnlyId + " has " + e.Holes.Count + " holes";
            return Reply.Ok(PlayerRecord.WriteHoles(new ByteWriter().Bool(true), e));
        }

        /// <summary>BaoShiHeChengCommand: int gemId, u8 n. n gems make one of the next grade (the
        /// next id, as the combine screen looks it up); BaoShiHeChengResponse reads bool, push 5
        /// each gem's new count.</summary>
        private static Reply HeCheng(Session s, Request r)
        {
            int gem = r.Args.Int();
            int n = r.Args.Byte();
            PlayerRecord rec = s.Account.Role.Record;
            if (n < 2 || GemCount(rec, gem) < n)
            {
                return Reply.Fault(BagReplies.NoGoods);
            }
            AddGem(s, gem, -n);
            AddGem(s, gem + 1, 1);
            r.Note = n + " × " + gem + " into " + (gem + 1);
            return Reply.Ok(new ByteWriter().Bool(true));
        }

        /// <summary>BaoShiRangQianCommand: int equipId, long onlyId, int gemId. The gem goes into
        /// the first empty hole; BaoShiRangQianResponse reads bool, the pushes the holes (6) and
        /// the gem's count (5).</summary>
        private static Reply RangQian(Session s, Request r)
        {
            r.Args.Int();
            PlayerRecord rec = s.Account.Role.Record;
            PlayerRecord.EquipItem e = rec.FindEquip(r.Args.Long());
            int gem = r.Args.Int();
            if (e == null)
            {
                return Reply.Fault(NoEquip);
            }
            int hole = e.Holes.IndexOf(0);
            if (hole < 0 || GemCount(rec, gem) < 1)
            {
                return Reply.Ok(new ByteWriter().Bool(false));
            }
            e.Holes[hole] = gem;
            PushHoles(s, e);
            AddGem(s, gem, -1);
            r.Note = gem + " into hole " + (hole + 1) + " of " + e.OnlyId;
            return Reply.Ok(new ByteWriter().Bool(true));
        }

        /// <summary>BaoShiZHAICHUCommand: int equipId, long onlyId, u8 hole (from 1). The hole's gem
        /// goes back to the bag; BaoShiZHAICHUResponse reads bool.</summary>
        private static Reply ZhaiChu(Session s, Request r)
        {
            r.Args.Int();
            PlayerRecord.EquipItem e = s.Account.Role.Record.FindEquip(r.Args.Long());
            int hole = r.Args.Byte() - 1;
            if (e == null || hole < 0 || hole >= e.Holes.Count || e.Holes[hole] == 0)
            {
                return Reply.Ok(new ByteWriter().Bool(false));
            }
            int gem = e.Holes[hole];
            e.Holes[hole] = 0;
            PushHoles(s, e);
            AddGem(s, gem, 1);
            r.Note = gem + " out of hole " + (hole + 1) + " of " + e.OnlyId;
            return Reply.Ok(new ByteWriter().Bool(true));
        }

        private static int GemCount(PlayerRecord rec, int gem) => rec.Gems.TryGetValue(gem, out int n) ? n : 0;

        /// <summary>BaoShiServer's push 5: int gemId, int count.</summary>
        private static void AddGem(Session s, int gem, int n)
        {
            PlayerRecord rec = s.Account.Role.Record;
            rec.Gems[gem] = GemCount(rec, gem) + n;
            s.Push(new ByteWriter().Byte(GemModule).Byte(5).Int(gem).Int(rec.Gems[gem]));
        }

        /// <summary>BaoShiServer's push 6: the equipment's holes.</summary>
        private static void PushHoles(Session s, PlayerRecord.EquipItem e) =>
            s.Push(PlayerRecord.WriteHoles(new ByteWriter().Byte(GemModule).Byte(6), e));

        /// <summary>EquipBagServer's push 3: the equipment (EquipVO2).</summary>
        private static void PushEquip(Session s, PlayerRecord.EquipItem e) =>
            s.Push(PlayerRecord.WriteEquip(new ByteWriter().Byte(EquipModule).Byte(3), e));

        /// <summary>RoleServer's push 9: long money.</summary>
        internal static void PushMoney(Session s) =>
            s.Push(new ByteWriter().Byte(Roles).Byte(9).Long(s.Account.Role.Record.Money));
    }
}
