// Stand-in for the game's servers: the opening-week gifts (module 43): the gift panel
// (GetKaifulibaoDataCommand) and the day's gift (GetKaifulibaoAwardCommond), each in the layout its
// response reads. No game rules: seven days, each a gift of one item of config/wuPin (in table
// order); the role is on its first day, so day 1 can be claimed and the later days not yet.
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class OpeningGiftReplies
    {
        public const int Days = 7;
        /// <summary>KaifulibaoVo.LibaoState: NO_GET 0, HAS_GET 1, CAN_GET 2.</summary>
        private const int NotYet = 0, Claimed = 1, CanClaim = 2;

        public static void Register(Dispatch d)
        {
            d.On(43, 1, "GetKaifulibaoData", Gifts);
            d.On(43, 2, "GetKaifulibaoAward", Claim);
        }

        /// <summary>No fields. KaifulibaoInfoVO reads u8 n, n × {int day, u8 state, u8 m, m × {int
        /// item id, int count}}.</summary>
        private static Reply Gifts(Session s, Request r)
        {
            PlayerRecord record = s.Account.Role.Record;
            var goods = s.Server.Tables.Goods;
            ByteWriter w = new ByteWriter().Byte(Days);
            for (int day = 1; day <= Days; day++)
            {
                w.Int(day).Byte(State(record, day)).Byte(goods.Count > 0 ? 1 : 0);
                if (goods.Count > 0)
                {
                    w.Int(goods[(day - 1) % goods.Count]).Int(1);
                }
            }
            return Reply.Ok(w);
        }

        /// <summary>No fields (the day is the one that can be claimed). GetKaifulibaoAwardResponse
        /// reads bool success, int day, u8 award; the day's item goes to the bag.</summary>
        private static Reply Claim(Session s, Request r)
        {
            PlayerRecord record = s.Account.Role.Record;
            for (int day = 1; day <= Days; day++)
            {
                if (State(record, day) == CanClaim)
                {
                    record.GiftDaysClaimed.Add(day);
                    if (s.Server.Tables.Goods.Count > 0)
                    {
                        BagReplies.GainGoods(s, (s.Server.Tables.Goods[(day - 1) % s.Server.Tables.Goods.Count], 1));
                    }
                    r.Note = "day " + day + " claimed";
                    return Reply.Ok(new ByteWriter().Bool(true).Int(day).Byte(0));
                }
            }
            r.Note = "nothing to claim";
            return Reply.Ok(new ByteWriter().Bool(false).Int(0).Byte(0));
        }

        private static int State(PlayerRecord record, int day)
        {
            return record.GiftDaysClaimed.Contains(day) ? Claimed : day <= record.OpeningDay ? CanClaim : NotYet;
        }
    }
}
