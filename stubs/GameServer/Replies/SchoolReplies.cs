// Stand-in for the game's servers: the school panel's requests (SchoolInfoControl): its times
// (OPENSCHOOLINFOPANEL, 6/5), topping up stamina or energy with an item from the bag or bought at
// once (USE_GOODS_C 16/1, BUY_GOODS_AND_USE_C 16/3) and the team's new name (CHANGE_NAME 16/2),
// with the pushes that refresh the panel (RoleServer 3/19, 3/20, 3/25, 3/8; GoodsBagServer 16/1),
// and the level push of the console line "levelup" (RoleServer 3/6).
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class SchoolReplies
    {
        /// <summary>GoodsConfigData.LAMIAN_ID (stamina) and the energy pill SchoolInfoControl uses.</summary>
        public const int TiLiItem = 13000005;
        public const int YuanQiItem = 13000006;
        public const string GoodsMissing = "tishi.goodsMissing";
        public const string YuanBaoShort = "tishi.notEnoughYuanBao";
        public const string NoUsesLeft = "tishi.noUsesLeft";

        private const int ROLES_M = MonDataInfo.GAME_ROLES_GAMESERVER_M;

        public static void Register(Dispatch d)
        {
            d.On(6, 5, "OpenSchoolInfo", OpenSchoolInfo);
            d.On(16, 1, "UseGoods", UseGoods);
            d.On(16, 3, "BuyAndUseGoods", BuyAndUseGoods);
            d.On(16, 2, "ChangeName", ChangeName);
        }

        /// <summary>OpenSchoolInfoCommand: no fields. OpenSchoolInfoResponse reads int nextTiLi,
        /// allTiLi, nextYuanQi, allYuanQi (as join game sends them).</summary>
        private static Reply OpenSchoolInfo(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            return Reply.Ok(new ByteWriter().Int(0).Int(p.AllTiLi).Int(0).Int(p.AllYuanQi));
        }

        /// <summary>UseGoodsCommand: int id, short loc. UseGoodsResponse reads nothing; the bag
        /// slot's count is pushed first (GoodsBagServer 1), then the stamina or energy.</summary>
        private static Reply UseGoods(Session s, Request r)
        {
            int id = r.Args.Int();
            int loc = r.Args.Short();
            PlayerRecord p = s.Account.Role.Record;
            PlayerRecord.GoodsItem g = p.GoodsAt(loc, id);
            if (g == null)
            {
                return Reply.Fault(GoodsMissing);
            }
            if (!HasUse(p, id))
            {
                return Reply.Fault(NoUsesLeft);
            }
            p.UseOne(g);
            GoodsPush(s, g);
            TopUp(s, p, id);
            r.Note = "item " + id + " at " + loc + ", " + g.Num + " left";
            return null;
        }

        /// <summary>BuyAndUseGoodsCommand: int id. The shop row's price in yuanbao (its UPDATA_YUANBAO
        /// push), then the stamina or energy; BuyAndUseGoodsResponse reads bool done.</summary>
        private static Reply BuyAndUseGoods(Session s, Request r)
        {
            int id = r.Args.Int();
            PlayerRecord p = s.Account.Role.Record;
            string[] row = s.Server.Tables.Table("shop", 13).FirstOrDefault(c => c[5] == id.ToString());
            if (row == null)
            {
                return Reply.Fault(GoodsMissing);
            }
            int price = int.Parse(row[8].Split(';')[0]);
            if (p.YuanBao < price)
            {
                return Reply.Fault(YuanBaoShort);
            }
            if (!HasUse(p, id))
            {
                return Reply.Fault(NoUsesLeft);
            }
            p.YuanBao -= price;
            YuanBaoPush(s, p);
            TopUp(s, p, id);
            r.Note = "item " + id + " for " + price + " yuanbao";
            return Reply.Ok(new ByteWriter().Bool(true));
        }

        /// <summary>ChangeNameCommand: int item id, short loc (the rename card), UTF name.
        /// ChangeNameResponse reads nothing; the card's slot and the name (RoleServer 25) are
        /// pushed first, as BagMediator then shows the record's name.</summary>
        private static Reply ChangeName(Session s, Request r)
        {
            int id = r.Args.Int();
            int loc = r.Args.Short();
            string name = r.Args.Utf();
            Role role = s.Account.Role;
            PlayerRecord.GoodsItem g = role.Record.GoodsAt(loc, id);
            if (g == null)
            {
                return Reply.Fault(GoodsMissing);
            }
            if (s.Server.Accounts.RoleNameTaken(name))
            {
                return Reply.Fault(AccountReplies.RoleNameTaken);
            }
            role.Record.UseOne(g);
            role.Name = name;
            GoodsPush(s, g);
            s.Push(new ByteWriter().Byte(ROLES_M).Byte(25).Utf(name));
            r.Note = "now " + name;
            return null;
        }

        /// <summary>The console line "levelup": the record's level one more, pushed as RoleServer's
        /// UPDATA_SCHOOLINFO (6): long prestige, int campLv, int maxDiZiLv, int maxDiZiStrengthenLv,
        /// as join game sends them.</summary>
        public static void LevelUp(Session s)
        {
            PlayerRecord p = s.Account.Role.Record;
            p.Level++;
            s.Push(new ByteWriter().Byte(ROLES_M).Byte(6).Long(0).Int(p.Level).Int(1).Int(0));
        }

        /// <summary>Stamina and energy items go by the day's uses left; others are not counted.</summary>
        private static bool HasUse(PlayerRecord p, int id)
        {
            if (id == TiLiItem) return p.TiLiUses > 0;
            if (id == YuanQiItem) return p.YuanQiUses > 0;
            return true;
        }

        /// <summary>GoodsBagServer's GOODS_UPDATA (16/1): the slot's GoodsVO, short loc, int id, short
        /// count (none left empties the slot).</summary>
        internal static void GoodsPush(Session s, PlayerRecord.GoodsItem g) => s.Push(new ByteWriter().Byte(16).Byte(1).Short(g.Loc).Int(g.Id).Short(g.Num));

        /// <summary>RoleServer's UPDATA_YUANBAO (3/8): long yuanbao.</summary>
        internal static void YuanBaoPush(Session s, PlayerRecord p) => s.Push(new ByteWriter().Byte(ROLES_M).Byte(8).Long(p.YuanBao));

        /// <summary>The wuPin row of an item, or null.</summary>
        internal static string[] GoodsRow(Session s, int id) => s.Server.Tables.Table("wuPin", 21).FirstOrDefault(c => c[0] == id.ToString());

        /// <summary>How much an item gives: its effect2 (wuPin column 16), which the tips show.</summary>
        internal static int Effect(string[] row) => row != null && int.TryParse(row[16], out int v) ? v : 0;

        /// <summary>The item's effect2 (wuPin column 16) added to stamina or energy, a use fewer,
        /// and RoleServer's TILI_FRUSH (19) or YUANQI_FRUSH (20): u8 uses left, int value, int next,
        /// int all.</summary>
        private static void TopUp(Session s, PlayerRecord p, int id)
        {
            int add = Effect(GoodsRow(s, id));
            if (id == TiLiItem)
            {
                p.TiLi += add;
                p.TiLiUses--;
                s.Push(new ByteWriter().Byte(ROLES_M).Byte(19).Byte(p.TiLiUses).Int(p.TiLi).Int(0).Int(p.AllTiLi));
            }
            else if (id == YuanQiItem)
            {
                p.YuanQi += add;
                p.YuanQiUses--;
                s.Push(new ByteWriter().Byte(ROLES_M).Byte(20).Byte(p.YuanQiUses).Int(p.YuanQi).Int(0).Int(p.AllYuanQi));
            }
        }
    }
}
