// Stand-in for the game's servers: the bag (ROLEBAG_C on the roles module, answered by RoleServer's
// push 1) and the goods module 16: use an item from the bag, or buy one at the shop table's price
// and use it. The stamina noodle and the energy pill add their wuPin effect (column 16) to the
// record and use up one of the day's top-ups, the mood pill to the arena's challenges left; the
// pushes tell the client the item's new count (GoodsBagServer 1), the stamina or energy (RoleServer
// 19, 20), the challenges (LunJianServer 11) and the yuanbao left (RoleServer 8).
// GainGoods is where every reply that gives goods tells the client (GoodsBagServer 1 and 4).
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class BagReplies
    {
        public const int GoodsModule = 16;
        /// <summary>The client's GoodsConfigData.LAMIAN_ID (stamina) and its energy pill.</summary>
        public const int Noodle = 13000005;
        public const int QiPill = 13000006;
        /// <summary>The item the arena's no-challenges-left dialog offers (LJPlayerInfoControl).</summary>
        public const int MoodPill = 13000007;
        public const string NoGoods = "tishi.noGoods";
        public const string NoYuanBao = "tishi.noYuanBao";

        private const int Roles = MonDataInfo.GAME_ROLES_GAMESERVER_M;

        public static void Register(Dispatch d)
        {
            d.On(Roles, 1, "BagInit", BagInit);
            d.On(GoodsModule, 1, "UseGoods", UseGoods);
            d.On(GoodsModule, 3, "BuyAndUseGoods", BuyAndUseGoods);
        }

        /// <summary>BagInitCommand, a plain send with no fields: RoleServer's push 1 reads u8 n,
        /// n × GoodsVO, and hands the whole bag to the bag screen as "13".</summary>
        private static Reply BagInit(Session s, Request r)
        {
            PlayerRecord rec = s.Account.Role.Record;
            ByteWriter w = new ByteWriter().Byte(Roles).Byte(1).Byte(rec.Goods.Count);
            foreach (PlayerRecord.GoodsItem g in rec.Goods)
            {
                PlayerRecord.WriteGoods(w, g);
            }
            s.Push(w);
            r.Note = rec.Goods.Count + " goods";
            return null;
        }

        /// <summary>UseGoodsCommand: int id, short loc. One fewer in that slot (GoodsBagServer's
        /// push 1; a count of 0 takes it out of the bag), then its effect. UseGoodsResponse reads
        /// nothing. Not in the bag: the fault its onFault shows.</summary>
        private static Reply UseGoods(Session s, Request r)
        {
            int id = r.Args.Int();
            int loc = r.Args.Short();
            PlayerRecord rec = s.Account.Role.Record;
            PlayerRecord.GoodsItem g = rec.FindGoods(id, loc);
            if (g == null || g.Num <= 0)
            {
                return Reply.Fault(NoGoods);
            }
            rec.UseOne(g);
            SchoolReplies.GoodsPush(s, g);
            Use(s, id);
            r.Note = "goods " + id + " in slot " + loc + ": " + g.Num + " left";
            return Reply.Empty();
        }

        /// <summary>BuyAndUseGoodsCommand: int id. The shop row selling it names the price of its
        /// bundle, in yuanbao; too little is the fault its onFault shows. BuyAndUseGoodsResponse
        /// reads bool used.</summary>
        private static Reply BuyAndUseGoods(Session s, Request r)
        {
            int id = r.Args.Int();
            PlayerRecord rec = s.Account.Role.Record;
            string[] shop = s.Server.Tables.Table("shop", 13).FirstOrDefault(c => c[5] == id.ToString());
            int price = shop == null ? 0 : int.Parse(shop[8].Split(';')[0]);
            if (shop == null || rec.YuanBao < price)
            {
                return Reply.Fault(NoYuanBao);
            }
            rec.YuanBao -= price;
            s.Push(PlayerRecord.YuanBaoPush(rec));
            Use(s, id);
            r.Note = "goods " + id + " for " + price + " yuanbao";
            return Reply.Ok(new ByteWriter().Bool(true));
        }

        /// <summary>Goods a reply gives (id, count): each goes to the record, its slot's new count to
        /// the client (GoodsBagServer's push 1, which the bag follows); then push 4, the goods gained,
        /// which GetGoodsTips shows where the screen asked for it: u8 n, n × {u8 type (3, an item),
        /// int id, int num, long only id}.</summary>
        public static void GainGoods(Session s, params (int Id, int Num)[] goods)
        {
            PlayerRecord rec = s.Account.Role.Record;
            ByteWriter gained = new ByteWriter().Byte(GoodsModule).Byte(4).Byte(goods.Length);
            foreach ((int id, int num) in goods)
            {
                rec.AddGoods(id, num);
                SchoolReplies.GoodsPush(s, rec.Goods.First(g => g.Id == id));
                gained.Byte(3).Int(id).Int(num).Long(0);
            }
            s.Push(gained);
        }

        /// <summary>The item's effect: the noodle's stamina (RoleServer's push 19), the pill's
        /// energy (push 20), each u8 top-ups left, int value, int next, int all, or the mood pill's
        /// arena challenges (LunJianServer's push 11).</summary>
        private static void Use(Session s, int id)
        {
            PlayerRecord rec = s.Account.Role.Record;
            int effect = SchoolReplies.Effect(SchoolReplies.GoodsRow(s, id));
            if (id == Noodle)
            {
                rec.TiLi += effect;
                rec.ChickenNum--;
                StaminaPush(s);
            }
            else if (id == QiPill)
            {
                rec.YuanQi += effect;
                rec.YuanQiDanNum--;
                EnergyPush(s);
            }
            else if (id == MoodPill)
            {
                rec.ArenaChallengesLeft += effect;
                LunJianReplies.CountPush(s);
            }
        }

        /// <summary>RoleServer's push 19: u8 top-ups left, int stamina, int next, int all.</summary>
        public static void StaminaPush(Session s)
        {
            PlayerRecord rec = s.Account.Role.Record;
            s.Push(new ByteWriter().Byte(Roles).Byte(19).Byte(rec.ChickenNum).Int(rec.TiLi).Int(rec.NextTiLi).Int(rec.AllTiLi));
        }

        /// <summary>RoleServer's push 20: u8 top-ups left, int energy, int next, int all.</summary>
        public static void EnergyPush(Session s)
        {
            PlayerRecord rec = s.Account.Role.Record;
            s.Push(new ByteWriter().Byte(Roles).Byte(20).Byte(rec.YuanQiDanNum).Int(rec.YuanQi).Int(rec.NextYuanQi).Int(rec.AllYuanQi));
        }
    }
}
