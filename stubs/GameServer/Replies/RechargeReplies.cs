// Stand-in for the game's servers: recharge (module 32) and the month card (44/1). The recharge
// panel's packages (SC_CHOGNZHI_PANEL, 32/1, in SC_GoodsVO's layout), an order for a package
// (SC_GET_ORDERMSG, 32/2, in SC_ChongZhiVO's layout; "-1" for a package it doesn't sell), and a
// paid order reported (SC_TELLSERVER) or re-validated at login (SC_VALIDATEORDER), which share
// 32/3: int 1 for an order it made (the first report of it gives the package: its gold, or the
// month card), a fault for one it didn't; and the signing key for an order it made (SC_GETTHEKEY,
// 32/4: the app store's signed-order check, which the client then reports with SC_TELLSERVER). The
// payment itself is the platform's: no stand-in here answers "paid".
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class RechargeReplies
    {
        public const string UnknownOrder = "tishi.unknownOrder";
        /// <summary>The key SC_GETTHEKEY gives for signing a store's order.</summary>
        public const string SignKey = "stand-in";

        /// <summary>A recharge package: id, name, gold, price.</summary>
        public sealed class Package
        {
            public int Id;
            public string Name;
            public int Gold;
            public string Price;
        }

        /// <summary>The month card is storeCard row 1's goods id.</summary>
        public const int MonthCardId = 30000001;

        public static readonly Package[] Packages =
        {
            new Package { Id = MonthCardId, Name = "Month card", Gold = 300, Price = "25" },
            new Package { Id = 30000002, Name = "60 gold", Gold = 60, Price = "6" },
            new Package { Id = 30000003, Name = "300 gold", Gold = 300, Price = "30" },
        };

        public static void Register(Dispatch d)
        {
            d.On(32, 1, "SCGetChongZhiInit", Panel);
            d.On(32, 2, "SCGetOrderNum", NewOrder);
            d.On(32, 3, "SCTellTheServer/SCValidateTheOrder", Report);
            d.On(32, 4, "SCGettheKey", (s, r) => s.Account.Role.Record.Orders.ContainsKey(r.Args.Utf()) ? Reply.Ok(new ByteWriter().Int(1).Utf(SignKey)) : Reply.Fault(UnknownOrder));
            d.On(44, 1, "YueKa", (s, r) => Reply.Ok(new ByteWriter().Bool(s.Account.Role.Record.MonthCard)));
        }

        /// <summary>No fields. short n, n × {int id, UTF name, int gold, UTF price}.</summary>
        private static Reply Panel(Session s, Request r)
        {
            ByteWriter w = new ByteWriter().Short(Packages.Length);
            foreach (Package p in Packages)
            {
                w.Int(p.Id).Utf(p.Name).Int(p.Gold).Utf(p.Price);
            }
            return Reply.Ok(w);
        }

        /// <summary>int SP_Id, int num. UTF order, UTF goods id, int count, UTF name, UTF price,
        /// UTF custom info (the role id).</summary>
        private static Reply NewOrder(Session s, Request r)
        {
            int id = r.Args.Int();
            int num = r.Args.Int();
            Package p = Packages.FirstOrDefault(x => x.Id == id);
            PlayerRecord rec = s.Account.Role.Record;
            string number = p == null ? "-1" : "SO" + s.Account.Role.Id + "-" + (rec.Orders.Count + 1);
            if (p != null)
            {
                rec.Orders[number] = new PlayerRecord.Order { Number = number, PackageId = id };
            }
            r.Note = "order " + number;
            return Reply.Ok(new ByteWriter().Utf(number).Utf(id.ToString()).Int(num).Utf(p?.Name ?? "").Utf(p?.Price ?? "").Utf(s.Account.Role.Id.ToString()));
        }

        /// <summary>UTF order, UTF the platform's proof. int 1 for a known order; its first report
        /// gives the package and pushes the new gold (RoleServer 3/8), and adds the gold to the
        /// recharged total (the VIP progress, the level up to the last config/vip total reached, pushed
        /// as RoleServer 3/5, and the recharge gift).</summary>
        private static Reply Report(Session s, Request r)
        {
            string number = r.Args.Utf();
            PlayerRecord rec = s.Account.Role.Record;
            if (!rec.Orders.TryGetValue(number, out PlayerRecord.Order order))
            {
                return Reply.Fault(UnknownOrder);
            }
            if (!order.Paid)
            {
                order.Paid = true;
                Package p = Packages.First(x => x.Id == order.PackageId);
                if (p.Id == MonthCardId)
                {
                    rec.MonthCard = true;
                }
                rec.YuanBao += p.Gold;
                rec.Recharged += p.Gold;
                while (rec.VipGold.TryGetValue(rec.VipLevel + 1, out int gold) && gold > 0 && rec.Recharged >= gold)
                {
                    rec.VipLevel++;
                }
                s.Push(PlayerRecord.YuanBaoPush(rec));
                s.Push(rec.VipPush());
            }
            r.Note = "order " + number + " paid";
            return Reply.Ok(new ByteWriter().Int(1));
        }
    }
}
