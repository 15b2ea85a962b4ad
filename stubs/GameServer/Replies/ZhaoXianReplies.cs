// Stand-in for the game's servers: recruiting sages (ZhaoXianCommand, module 41; the reply's
// layout follows the sub-command sent): the screen's data (1), its countdowns (2), a new recruit
// list (3) and a recruit paid with one of the screen's costs (4), then ZhaoXianServer's push of the
// whole screen (41/6). The sages are config/ZhaoXianKaChi's disciples; the costs are the yuanbao
// item the screen prices itself (13000001, 132 yuanbao) and config/ZhaoXianXiaoHao's items.
using System.Collections.Generic;
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class ZhaoXianReplies
    {
        /// <summary>ZhaoXianControl's slots of the list, its refresh price and its yuanbao cost item
        /// and price.</summary>
        public const int ListSize = 4;
        public const int RefreshPrice = 15;
        public const int YuanBaoItem = 13000001;
        public const int YuanBaoPrice = 132;
        /// <summary>Seconds until the list and the costs change, and the event's days left.</summary>
        public const int CountDown = 3600;
        public const int EventDays = 3;
        /// <summary>Souls of the sage a recruit gives.</summary>
        public const int Souls = 1;

        private const int ZHAOXIAN_M = 41;

        public static void Register(Dispatch d)
        {
            d.On(ZHAOXIAN_M, 1, "ZhaoXian data", (s, r) => Reply.Ok(Screen(s, new ByteWriter())));
            d.On(ZHAOXIAN_M, 2, "ZhaoXian countdowns", (s, r) => Reply.Ok(new ByteWriter().Int(CountDown).Int(CountDown)));
            d.On(ZHAOXIAN_M, 3, "ZhaoXian refresh", Refresh);
            d.On(ZHAOXIAN_M, 4, "ZhaoXian recruit", Recruit);
        }

        private static List<int> Sages(Session s) => s.Server.Tables.Table("ZhaoXianKaChi", 5).Select(c => int.Parse(c[1])).ToList();

        /// <summary>The recruit list: ListSize sages from the record's start.</summary>
        private static List<int> List(Session s)
        {
            List<int> sages = Sages(s);
            int start = s.Account.Role.Record.SageStart;
            return Enumerable.Range(0, System.Math.Min(ListSize, sages.Count)).Select(i => sages[(start + i) % sages.Count]).ToList();
        }

        /// <summary>The costs, by slot (the client's tag): the yuanbao item, then ZhaoXianXiaoHao's items.</summary>
        private static List<int> Costs(Session s)
        {
            List<int> costs = new List<int> { YuanBaoItem };
            costs.AddRange(s.Server.Tables.Table("ZhaoXianXiaoHao", 5).Select(c => int.Parse(c[0])));
            return costs;
        }

        /// <summary>What sub-command 1 and the 41/6 push read: int n, n × int sage; bool event open,
        /// int days, int n, n × int sage (every sage of the table); int n, n × int cost item; int list
        /// countdown, int costs countdown.</summary>
        private static ByteWriter Screen(Session s, ByteWriter w)
        {
            List<int> list = List(s);
            w.Int(list.Count);
            list.ForEach(id => w.Int(id));
            List<int> sages = Sages(s);
            w.Bool(true).Int(EventDays).Int(sages.Count);
            sages.ForEach(id => w.Int(id));
            List<int> costs = Costs(s);
            w.Int(costs.Count);
            costs.ForEach(id => w.Int(id));
            return w.Int(CountDown).Int(CountDown);
        }

        /// <summary>Sub-command 3: the screen's refresh price in yuanbao (UPDATA_YUANBAO 3/8), and the
        /// list moves on; the reply reads bool done, int n, n × int sage, int countdown.</summary>
        private static Reply Refresh(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            if (p.YuanBao < RefreshPrice)
            {
                return Reply.Fault(SchoolReplies.YuanBaoShort);
            }
            p.YuanBao -= RefreshPrice;
            p.SageStart += ListSize;
            s.Push(PlayerRecord.YuanBaoPush(p));
            List<int> list = List(s);
            ByteWriter w = new ByteWriter().Bool(true).Int(list.Count);
            list.ForEach(id => w.Int(id));
            return Reply.Ok(w.Int(CountDown));
        }

        /// <summary>Sub-command 4: int mode (1 the recruit list, 2 the event's), int tag (the cost's
        /// slot). The cost is taken (yuanbao, 3/8; or ZhaoXianXiaoHao's count of the item, 16/1), the
        /// first sage of the list the mode names gives its souls (3/18), and the screen is pushed whole
        /// (41/6); the reply reads bool done, int sage, int souls, int tag, int the slot's cost item.</summary>
        private static Reply Recruit(Session s, Request r)
        {
            int mode = r.Args.Int();
            int tag = r.Args.Int();
            PlayerRecord p = s.Account.Role.Record;
            List<int> costs = Costs(s);
            List<int> list = mode == 2 ? Sages(s) : List(s);
            if (tag < 0 || tag >= costs.Count || list.Count == 0)
            {
                return Reply.Ok(new ByteWriter().Bool(false));
            }
            int item = costs[tag];
            if (item == YuanBaoItem)
            {
                if (p.YuanBao < YuanBaoPrice)
                {
                    return Reply.Fault(SchoolReplies.YuanBaoShort);
                }
                p.YuanBao -= YuanBaoPrice;
                s.Push(PlayerRecord.YuanBaoPush(p));
            }
            else
            {
                int need = int.Parse(s.Server.Tables.Table("ZhaoXianXiaoHao", 5).First(c => c[0] == item.ToString())[4]);
                PlayerRecord.GoodsItem g = p.Goods.Find(x => x.Id == item && x.Num >= need);
                if (g == null)
                {
                    return Reply.Fault(SchoolReplies.GoodsMissing);
                }
                for (int i = 0; i < need; i++)
                {
                    p.UseOne(g);
                }
                SchoolReplies.GoodsPush(s, g);
            }
            RecruitReplies.GainSouls(s, list[0], Souls);
            s.Push(Screen(s, new ByteWriter().Byte(ZHAOXIAN_M).Byte(6)));
            AssistantReplies.Count(s, "ShowZhaoXian");
            r.Note = "mode " + mode + ", cost " + item + ": sage " + list[0];
            return Reply.Ok(new ByteWriter().Bool(true).Int(list[0]).Int(Souls).Int(tag).Int(item));
        }
    }
}
