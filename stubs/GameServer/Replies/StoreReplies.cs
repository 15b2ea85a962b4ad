// Stand-in for the game's servers: the shop (module 18): a shop's goods (SC_GET_GOODS, whose cmd
// byte is the shop: 1 items, 2 gift packs, 6 yuanshen exchange, 7 guild shop) in the layout of
// SC_LBGoodsVO.bytesRead (1, 2) or bytesDuiHuanRead (6, 7), and a purchase (SC_BUY_GOODS, 18/3) as
// SCBuyGoodsResponse reads it. A purchase takes the row's price from the record (yuanbao; yuanshen
// in the exchange shop, guild merit in the guild shop) and gives its goods; too little money or a
// used-up limit is a fault.
using System.Collections.Generic;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class StoreReplies
    {
        public const string NotEnoughYuanShen = "tishi.notEnoughYuanShen";
        public const string NotEnoughGongXun = "tishi.notEnoughGongXun";
        public const string LimitReached = "tishi.buyLimitReached";

        public const int Items = 1, GiftPacks = 2, YuanShenShop = 6, GuildShop = 7;

        public static void Register(Dispatch d)
        {
            foreach (int shop in new[] { Items, GiftPacks, YuanShenShop, GuildShop })
            {
                d.On(18, shop, "SCGetGoods " + shop, Goods);
            }
            d.On(18, 3, "SCBuyGoods", Buy);
        }

        /// <summary>SCGetGoodsCommand: no fields. The reply: u8 n, n goods of the shop.</summary>
        private static Reply Goods(Session s, Request r)
        {
            PlayerRecord rec = s.Account.Role.Record;
            List<ConfigTables.ShopRow> rows = s.Server.Tables.ShopRows(r.Cmd);
            ByteWriter w = new ByteWriter().Byte(rows.Count);
            foreach (ConfigTables.ShopRow row in rows)
            {
                int left = row.Limit < 0 ? -1 : row.Limit - rec.TimesBought(row.Id);
                // SP_Type, SP_Id, goods id, count held, count sold, label 0, price type 1
                w.Byte(row.Shop).Int(row.Id).Int(row.GoodsId).Int(rec.GoodsCount(row.GoodsId)).Byte(row.Num).Byte(0).Byte(1);
                if (row.Shop == Items || row.Shop == GiftPacks)
                {
                    // price, no discount, limit, buy type (3: bought up, 0: none)
                    w.Short(row.Price).Bool(false).Byte(row.Limit).Byte(left == 0 ? 3 : 0);
                }
                else
                {
                    // price, no discount, limit, left, limit type (1: the role's, used up for good), buy type 0
                    w.Int(row.Price).Bool(false).Byte(row.Limit).Byte(left).Byte(row.Limit < 0 ? 0 : 1).Byte(0);
                }
            }
            r.Note = rows.Count + " goods";
            return Reply.Ok(w);
        }

        /// <summary>SCBuyGoodsCommand: int SP_Id, int num. The reply: int SP_Id, int count now held,
        /// and for the exchange shops u8 buys left (with an int wait of 0 when none are).</summary>
        private static Reply Buy(Session s, Request r)
        {
            int id = r.Args.Int();
            int num = r.Args.Int();
            PlayerRecord rec = s.Account.Role.Record;
            ConfigTables.ShopRow row = s.Server.Tables.FindShopRow(id);
            if (row == null)
            {
                return null;
            }
            int cost = row.Price * num;
            if (row.Limit >= 0 && rec.TimesBought(id) + num > row.Limit)
            {
                return Reply.Fault(LimitReached);
            }
            long money = row.Shop == YuanShenShop ? rec.YuanShen : row.Shop == GuildShop ? rec.GongXun : rec.YuanBao;
            if (cost > money)
            {
                return Reply.Fault(row.Shop == YuanShenShop ? NotEnoughYuanShen : row.Shop == GuildShop ? NotEnoughGongXun : BagReplies.NoYuanBao);
            }
            rec.Bought[id] = rec.TimesBought(id) + num;
            BagReplies.GainGoods(s, (row.GoodsId, row.Num * num));
            ByteWriter w = new ByteWriter().Int(id).Int(rec.GoodsCount(row.GoodsId));
            if (row.Shop == YuanShenShop)
            {
                rec.YuanShen -= cost;
                s.Push(new ByteWriter().Byte(MonDataInfo.GAME_ROLES_GAMESERVER_M).Byte(27).Long(rec.YuanShen));
            }
            else if (row.Shop == GuildShop)
            {
                rec.GongXun -= cost;
            }
            else
            {
                rec.YuanBao -= cost;
                s.Push(PlayerRecord.YuanBaoPush(rec));
            }
            if (row.Shop == YuanShenShop || row.Shop == GuildShop)
            {
                int left = row.Limit < 0 ? -1 : row.Limit - rec.TimesBought(id);
                w.Byte(left);
                if (left == 0)
                {
                    w.Int(0);
                }
            }
            r.Note = num + " x " + id + " for " + cost;
            return Reply.Ok(w);
        }
    }
}
