// Stand-in for the game's servers: the recruit hall (SC_GET_HERO_C, 18/4, in SC_RecruitVO's
// layout) and a draw (SC_BUY_HERO_C, 18/5, as SCGetBuyHeroResponse reads it). Three kinds of draw,
// each with a price; the first kind has one free draw a day, the other two are free when their wait
// is over and then wait a day. A draw gives the first disciple of the table that the player lacks
// (pushed as RoleServer's new disciple, 3/17), or, when the player has them all, soul pieces of the
// first (pushed, 3/18). A paid draw with too little gold is a fault.
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class RecruitReplies
    {
        /// <summary>The three kinds' prices (index 1..3).</summary>
        public static readonly int[] Prices = { 0, 10, 100, 300 };
        public const int FreeDraws = 1;
        public const int Day = 86400;
        public const int SoulPieces = 10;

        public static void Register(Dispatch d)
        {
            d.On(18, 4, "SCGetHero", Hall);
            d.On(18, 5, "SCBuyHero", Draw);
        }

        /// <summary>No fields. int time1, short price1, [u8 free left, u8 free a day], int time2,
        /// short price2, int time3, short price3, int luck.</summary>
        private static Reply Hall(Session s, Request r)
        {
            PlayerRecord rec = s.Account.Role.Record;
            ByteWriter w = new ByteWriter().Int(0).Short(Prices[1]).Byte(rec.RecruitFreeLeft).Byte(FreeDraws);
            w.Int(rec.RecruitWait[2]).Short(Prices[2]).Int(rec.RecruitWait[3]).Short(Prices[3]).Int(0);
            return Reply.Ok(w);
        }

        /// <summary>u8 kind, bool paid. int disciple id, bool whole, [int pieces got, int pieces held],
        /// int the kind's wait, [u8 free left, u8 free a day for kind 1], int luck.</summary>
        private static Reply Draw(Session s, Request r)
        {
            int kind = r.Args.Byte();
            bool paid = r.Args.Bool();
            PlayerRecord rec = s.Account.Role.Record;
            if (kind < 1 || kind > 3)
            {
                return null;
            }
            bool free = kind == 1 ? rec.RecruitFreeLeft > 0 : rec.RecruitWait[kind] <= 0;
            if (paid || !free)
            {
                if (Prices[kind] > rec.YuanBao)
                {
                    return Reply.Fault(BagReplies.NoYuanBao);
                }
                rec.YuanBao -= Prices[kind];
                s.Push(PlayerRecord.YuanBaoPush(rec));
            }
            else if (kind == 1)
            {
                rec.RecruitFreeLeft--;
            }
            else
            {
                rec.RecruitWait[kind] = Day;
            }
            ConfigTables tables = s.Server.Tables;
            ConfigTables.Disciple got = tables.Disciples.FirstOrDefault(d => rec.FindDisciple(d.Id) == null);
            ByteWriter w = new ByteWriter();
            if (got != null)
            {
                DiscipleReplies.Join(s, got);
                w.Int(got.Id).Bool(true);
            }
            else
            {
                int id = tables.Disciples[0].Id;
                w.Int(id).Bool(false).Int(SoulPieces).Int(GainSouls(s, id, SoulPieces));
            }
            w.Int(kind == 1 ? 0 : rec.RecruitWait[kind]);
            if (kind == 1)
            {
                w.Byte(rec.RecruitFreeLeft).Byte(FreeDraws);
            }
            r.Note = "kind " + kind + (paid ? " paid" : " free");
            return Reply.Ok(w.Int(0));
        }

        /// <summary>Souls of a disciple to the record, the new count pushed (RoleServer 3/18: u8 1,
        /// int disciple id, int count); returns the count.</summary>
        public static int GainSouls(Session s, int id, int souls)
        {
            PlayerRecord rec = s.Account.Role.Record;
            rec.HunPo[id] = (rec.HunPo.TryGetValue(id, out int held) ? held : 0) + souls;
            s.Push(new ByteWriter().Byte(MonDataInfo.GAME_ROLES_GAMESERVER_M).Byte(18).Byte(1).Int(id).Int(rec.HunPo[id]));
            return rec.HunPo[id];
        }
    }
}
