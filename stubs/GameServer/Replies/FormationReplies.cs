// Stand-in for the game's servers: the formation screen's replies and pushes: the line-up (ZHENFA
// 9/3, then RoleServer 22 for each disciple that moves, ZhenFaServer 3 and the combat power,
// ZhenFaBagServer 10), the formation in use
// (ZHENFA_ZHUANGBEI 15/2, then ZhenFaBagServer 4), a formation's level-up (ZHENFA_LEVELUP 15/1, then
// ZhenFaBagServer 2 and 3), the guardian beasts (WEISHOU_K 56/1, 2, 3, 8, with weishouServer 5 for
// each beast that moves and GoodsBagServer 1 for the souls an upgrade takes; 4, 6 and 7 from the
// console lines beast, beastgone and levelup) and the companion slots
// (9/30, 31, 32), each in the layout its reader reads.
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class FormationReplies
    {
        public static void Register(Dispatch d)
        {
            d.On(9, 3, "ZhenFa", LineUp);
            d.On(15, 2, "ZhenFaZhuangBei", UseFormation);
            d.On(15, 1, "ZhenFaLvUp", LevelUp);
            d.On(56, 1, "WeiShou shangzhen", BeastIn);
            d.On(56, 2, "WeiShou xiazhen", BeastOut);
            d.On(56, 3, "WeiShou shengji", BeastUp);
            d.On(56, 8, "WeiShou HuanWei", BeastMove);
            d.On(9, 30, "GetXiaohuobanData", Companions);
            d.On(9, 31, "XiaohuobanShangzhen", CompanionIn);
            d.On(9, 32, "XiaohuobanRefresh", CompanionRefresh);
        }

        private static PlayerRecord Record(Session s) => s.Account.Role.Record;

        /// <summary>ZhenFaCommand: u8 slot, int disciple id. The disciple takes the slot; the one
        /// there takes the mover's old place (out of the line-up if the mover was out). Pushes each
        /// one's place, the new line-up and its combat power; ZhenFaResponse reads nothing.</summary>
        private static Reply LineUp(Session s, Request r)
        {
            int slot = r.Args.Byte();
            int id = r.Args.Int();
            PlayerRecord rec = Record(s);
            PlayerRecord.DiscipleItem mover = rec.Disciples.Find(x => x.Config.Id == id);
            if (mover == null)
            {
                return Reply.Fault("tishi.noDiZi");
            }
            PlayerRecord.DiscipleItem there = rec.Disciples.Find(x => x.Loc == slot);
            if (there != null && there != mover)
            {
                there.Loc = mover.Loc > 0 ? mover.Loc : 0;
                PushLoc(s, there);
            }
            mover.Loc = slot;
            PushLoc(s, mover);
            r.Note = "disciple " + id + " to slot " + slot;
            s.Push(rec.WriteLineUp(new ByteWriter().Byte(9).Byte(3)));
            s.Push(new ByteWriter().Byte(15).Byte(10).Int(rec.LineUpShenJia()));
            return Reply.Empty();
        }

        /// <summary>RoleServer's SHANGZHEN_FRUSH (3/22): long only id, int disciple id, u8 place,
        /// which the candidate lists read.</summary>
        private static void PushLoc(Session s, PlayerRecord.DiscipleItem d) =>
            s.Push(new ByteWriter().Byte(MonDataInfo.GAME_ROLES_GAMESERVER_M).Byte(22).Long(d.Id).Int(d.Config.Id).Byte(d.Loc));

        /// <summary>ZhenFaZhuangBeiCommand: int row, long only id. Pushes ZhenFaBagServer 4 (long
        /// the formation in use); ZhenFaZhuangBeiResponse reads nothing.</summary>
        private static Reply UseFormation(Session s, Request r)
        {
            r.Args.Int();
            long onlyId = r.Args.Long();
            PlayerRecord rec = Record(s);
            if (!rec.Formations.Exists(f => f.OnlyId == onlyId))
            {
                return Reply.Fault("tishi.noZhenFa");
            }
            rec.NowFormation = onlyId;
            r.Note = "formation " + onlyId + " in use";
            s.Push(new ByteWriter().Byte(15).Byte(4).Long(onlyId));
            return Reply.Empty();
        }

        /// <summary>ZhenFaLvUpCommand: int row, long only id, u8 n, n × {int row, long only id}. The
        /// formation goes one level up and the n are used up: pushes ZhenFaBagServer 2 (u8 n, n ×
        /// {int, long}) and 3 (int row, long only id, short level); ZhenFaLvUpResponse reads u8 1.</summary>
        private static Reply LevelUp(Session s, Request r)
        {
            r.Args.Int();
            long onlyId = r.Args.Long();
            PlayerRecord rec = Record(s);
            PlayerRecord.FormationItem f = rec.Formations.Find(x => x.OnlyId == onlyId);
            int n = r.Args.Byte();
            if (f == null || n == 0)
            {
                return Reply.Fault("tishi.noZhenFa");
            }
            ByteWriter removed = new ByteWriter().Byte(15).Byte(2).Byte(n);
            for (int i = 0; i < n; i++)
            {
                int row = r.Args.Int();
                long used = r.Args.Long();
                rec.Formations.RemoveAll(x => x.OnlyId == used);
                removed.Int(row).Long(used);
            }
            f.Level++;
            r.Note = "formation " + onlyId + " to level " + f.Level;
            s.Push(removed);
            s.Push(new ByteWriter().Byte(15).Byte(3).Int(f.OrderId).Long(f.OnlyId).Short(f.Level));
            return Reply.Ok(new ByteWriter().Byte(1));
        }

        /// <summary>weishouVO.bytesReadUpdate: bool true, the seven slots' longs.</summary>
        private static Reply Slots(PlayerRecord rec)
        {
            ByteWriter w = new ByteWriter().Bool(true);
            foreach (long slot in rec.BeastSlots)
            {
                w.Long(slot);
            }
            return Reply.Ok(w);
        }

        /// <summary>Puts the beast in the slot (1..7), pushing weishouServer 5 with its new slot.</summary>
        private static void Place(Session s, PlayerRecord rec, PlayerRecord.BeastItem b, int slot)
        {
            if (b.Slot > 0 && rec.BeastSlots[b.Slot - 1] == b.OnlyId)
            {
                rec.BeastSlots[b.Slot - 1] = -1;
            }
            b.Slot = slot;
            if (slot > 0)
            {
                rec.BeastSlots[slot - 1] = b.OnlyId;
            }
            s.Push(PlayerRecord.WriteBeast(new ByteWriter().Byte(56).Byte(5), b));
        }

        /// <summary>WeiShouCommand shangzhen: u8 slot, long only id, int id. A locked or guarded slot
        /// is a fault.</summary>
        private static Reply BeastIn(Session s, Request r)
        {
            int slot = r.Args.Byte();
            long onlyId = r.Args.Long();
            PlayerRecord rec = Record(s);
            PlayerRecord.BeastItem b = rec.Beasts.Find(x => x.OnlyId == onlyId);
            if (b == null || slot < 1 || slot > 7 || rec.BeastSlots[slot - 1] != -1)
            {
                return Reply.Fault("weishouyishangzhen");
            }
            Place(s, rec, b, slot);
            r.Note = "beast " + onlyId + " to slot " + slot;
            return Slots(rec);
        }

        /// <summary>WeiShouCommand xiazhen: u8 slot. The beast there leaves it.</summary>
        private static Reply BeastOut(Session s, Request r)
        {
            int slot = r.Args.Byte();
            PlayerRecord rec = Record(s);
            PlayerRecord.BeastItem b = rec.Beasts.Find(x => x.Slot == slot && slot > 0);
            if (b == null)
            {
                return Reply.Fault("xuanzeshangzhenweishu");
            }
            Place(s, rec, b, -1);
            r.Note = "beast " + b.OnlyId + " out of slot " + slot;
            return Slots(rec);
        }

        /// <summary>WeiShouCommand weishoushengji: long only id, int id. One level more, its value up by
        /// its weishou row's growth (column 9), for the cost of the weishoushengji row of that level
        /// ("item_count": beast 110 pays the second column), the souls' new count pushed
        /// (GoodsBagServer 1, GoodsVO); too few souls is a fault. Reply: bool true, weishouVO.</summary>
        private static Reply BeastUp(Session s, Request r)
        {
            long onlyId = r.Args.Long();
            PlayerRecord rec = Record(s);
            PlayerRecord.BeastItem b = rec.Beasts.Find(x => x.OnlyId == onlyId);
            string[] cost = null;
            foreach (string[] row in s.Server.Tables.Table("weishoushengji", 3))
            {
                if (b != null && row[0].Trim() == (b.Level + 1).ToString())
                {
                    cost = row[b.Id == 110 ? 2 : 1].Trim().Split('_');
                }
            }
            if (cost == null)
            {
                return Reply.Fault("dengjiyizuida");
            }
            PlayerRecord.GoodsItem soul = rec.Goods.Find(g => g.Id.ToString() == cost[0]);
            int price = int.Parse(cost[1]);
            if (soul == null || soul.Num < price)
            {
                return Reply.Fault("weishouhunpobuzu");
            }
            soul.Num -= price;
            SchoolReplies.GoodsPush(s, soul);
            b.Level++;
            b.AttValue += int.Parse(s.Server.Tables.Table("weishou", 11).First(row => int.Parse(row[0]) == b.Id)[9]);
            r.Note = "beast " + onlyId + " to level " + b.Level;
            return Reply.Ok(PlayerRecord.WriteBeast(new ByteWriter().Bool(true), b));
        }

        /// <summary>WeiShouCommand HuanWei: u8 slot, long only id, int id. The beast moves to the
        /// slot; a beast there takes its old one.</summary>
        private static Reply BeastMove(Session s, Request r)
        {
            int slot = r.Args.Byte();
            long onlyId = r.Args.Long();
            PlayerRecord rec = Record(s);
            PlayerRecord.BeastItem b = rec.Beasts.Find(x => x.OnlyId == onlyId);
            if (b == null || slot < 1 || slot > 7 || rec.BeastSlots[slot - 1] == -2)
            {
                return Reply.Fault("weizhiweikaiqi");
            }
            PlayerRecord.BeastItem there = rec.Beasts.Find(x => x.Slot == slot);
            int from = b.Slot;
            Place(s, rec, b, slot);
            if (there != null && there != b)
            {
                Place(s, rec, there, from);
            }
            r.Note = "beast " + onlyId + " to slot " + slot;
            return Slots(rec);
        }

        /// <summary>The console line "levelup": each locked beast slot whose weishoujiesuo level the
        /// team has reached opens, pushed as weishouServer 7 (u8 slot).</summary>
        internal static void OpenBeastSlots(Session s)
        {
            PlayerRecord rec = Record(s);
            foreach (string[] row in s.Server.Tables.Table("weishoujiesuo", 3))
            {
                int slot = int.Parse(row[0]);
                if (rec.BeastSlots[slot - 1] == -2 && int.Parse(row[2]) <= rec.Level)
                {
                    rec.BeastSlots[slot - 1] = -1;
                    s.Push(new ByteWriter().Byte(56).Byte(7).Byte(slot));
                }
            }
        }

        /// <summary>The console line "beast": a beast of the first weishou row (its attribute, initial
        /// value and first price) joins the record, pushed as weishouServer 4 (weishouVO).</summary>
        internal static void GainBeast(Session s)
        {
            PlayerRecord rec = Record(s);
            string[] row = s.Server.Tables.Table("weishou", 11).First();
            PlayerRecord.BeastItem b = new PlayerRecord.BeastItem
            {
                Id = int.Parse(row[0]), OnlyId = 400001 + rec.Beasts.Count,
                AttType = row[7], AttValue = int.Parse(row[8]), ShenJia = int.Parse(row[10].Split(';')[0]),
            };
            rec.Beasts.Add(b);
            s.Push(PlayerRecord.WriteBeast(new ByteWriter().Byte(56).Byte(4), b));
        }

        /// <summary>The console line "beastgone": the last beast, where it guards no slot, leaves the
        /// record, pushed as weishouServer 6 (long only id).</summary>
        internal static void LoseBeast(Session s)
        {
            PlayerRecord rec = Record(s);
            PlayerRecord.BeastItem b = rec.Beasts.LastOrDefault();
            if (b != null && b.Slot < 1)
            {
                rec.Beasts.Remove(b);
                s.Push(new ByteWriter().Byte(56).Byte(6).Long(b.OnlyId));
            }
        }

        /// <summary>GetXiaohuobanDataCommand: no fields. Reply: xiaohuobanVO.</summary>
        private static Reply Companions(Session s, Request r)
        {
            return Reply.Ok(Record(s).WriteCompanions(new ByteWriter()));
        }

        /// <summary>XiaohuobanShangzhenCommand: u8 slot, int disciple id, long only id. The disciple
        /// takes the open slot, leaving any other it held. Reply: xiaohuobanVO.</summary>
        private static Reply CompanionIn(Session s, Request r)
        {
            int loc = r.Args.Byte();
            int id = r.Args.Int();
            PlayerRecord rec = Record(s);
            PlayerRecord.CompanionSlot c = rec.Companions.Find(x => x.Loc == loc);
            if (c == null || !c.IsOpen)
            {
                return Reply.Fault("weizhiweikaiqi");
            }
            rec.Companions.ForEach(x => x.DiZiId = x.DiZiId == id ? 0 : x.DiZiId);
            c.DiZiId = id;
            r.Note = "disciple " + id + " to companion slot " + loc;
            return Reply.Ok(rec.WriteCompanions(new ByteWriter()));
        }

        /// <summary>XiaohuobanRefreshCommand: int slot, int disciple id. The slot's bonus takes the
        /// next xiaohuobanjiacheng row. Reply: bool true, xiaohuobanVO.</summary>
        private static Reply CompanionRefresh(Session s, Request r)
        {
            int loc = r.Args.Int();
            PlayerRecord rec = Record(s);
            PlayerRecord.CompanionSlot c = rec.Companions.Find(x => x.Loc == loc && x.DiZiId != 0);
            if (c == null)
            {
                return Reply.Fault("weizhiweikaiqi");
            }
            int first = 0;
            int next = 0;
            foreach (string[] row in s.Server.Tables.Table("xiaohuobanjiacheng", 6))
            {
                int id = int.Parse(row[0]);
                if (first == 0) first = id;
                if (next == 0 && id > c.ConfigId) next = id;
            }
            c.ConfigId = next != 0 ? next : first;
            r.Note = "companion slot " + loc + " bonus row " + c.ConfigId;
            return Reply.Ok(rec.WriteCompanions(new ByteWriter().Bool(true)));
        }
    }
}
