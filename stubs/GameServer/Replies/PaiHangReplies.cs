// Stand-in for the game's servers: the leaderboards (paihang, module 52) and a listed player's
// disciples (26/5, which the leaderboards and the tower's ranking share). The boards rank the
// stand-in's roles by what each names: level, VIP, the line-up's worth, the best pet's level and the
// disciples' meridian levels together.
using System.Collections.Generic;
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class PaiHangReplies
    {
        public static void Register(Dispatch d)
        {
            d.On(52, 1, "PaiHang dengji", (s, r) => Board(s, r, rec => rec.Level));
            d.On(52, 2, "PaiHang vip", (s, r) => Board(s, r, rec => rec.VipLevel));
            d.On(52, 3, "PaiHang shenjia", (s, r) => Board(s, r, rec => rec.LineUpShenJia()));
            d.On(52, 4, "PaiHang chongwu", (s, r) => Board(s, r, rec => rec.Pets.Select(p => p.Lv).DefaultIfEmpty().Max()));
            d.On(52, 5, "PaiHang jingmai", (s, r) => Board(s, r, rec => rec.Disciples.Sum(x => x.Meridians.Values.Sum(m => m.Lv))));
            d.On(26, 5, "YongChuang ShowHero", ShowHero);
        }

        /// <summary>GetPaiHangCommand (52, board, int page). PaiHangBangVO reads page, pages, own
        /// index, int n, n × {role id, name, index, the board's value, rank change}.</summary>
        private static Reply Board(Session s, Request r, System.Func<PlayerRecord, int> value)
        {
            int page = r.Args.Int();
            List<Role> board = s.Server.Accounts.Roles().OrderByDescending(o => value(o.Record)).ToList();
            List<Role> rows = LunJianReplies.Page(board, ref page, out int pages);
            ByteWriter w = new ByteWriter().Int(page).Int(pages).Int(board.IndexOf(s.Account.Role)).Int(rows.Count);
            foreach (Role o in rows)
            {
                w.Int(o.Id).Utf(o.Name).Int(board.IndexOf(o)).Int(value(o.Record)).Int(0);
            }
            return Reply.Ok(w);
        }

        /// <summary>YongChuangPaiHangShowHeroCommand (26, 5, int role id): byte n, the role's
        /// disciples (bytesReadForOtherHero).</summary>
        private static Reply ShowHero(Session s, Request r)
        {
            Role o = s.Server.Accounts.RoleById(r.Args.Int());
            ByteWriter w = new ByteWriter();
            PlayerRecord.WriteDisciplesOf(w, o);
            return Reply.Ok(w);
        }
    }
}
