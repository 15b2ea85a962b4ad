// Stand-in for the game's servers: the arena (lunjian, module 12) and the cross-server arena
// (kuafu lunjian, module 54). The arena's requests are plain sends that LunJianServer answers
// with pushes [12][sub]; the cross-server arena's are blocks that KuaFuLunJianInfoResponse reads.
// The ranking is the stand-in's roles in the order of their ids; the opponents are the others.
using System.Collections.Generic;
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class LunJianReplies
    {
        /// <summary>Rows of a ranking page.</summary>
        public const int PageSize = 10;
        /// <summary>The server list's one server, every role's (KuaFuLunJianInfoVO.ServerList).</summary>
        public const int ServerId = 1;

        public static void Register(Dispatch d)
        {
            d.On(12, 1, "LunJian Info", Info);
            d.On(12, 2, "LunJian PaiMing", PaiMing);
            d.On(12, 3, "LunJian TiaoZhan", TiaoZhan);
            d.On(12, 4, "LunJian UpdatePlayer", UpdatePlayer);
            d.On(12, 5, "LunJian ZhengBa Award", ZhengBaAward);
            d.On(12, 6, "LunJian ViewXiangQing", ViewXiangQing);
            d.On(12, 7, "LunJian ZhengBa List", ZhengBaList);
            d.On(12, 8, "LunJian ZhanBao", (s, r) => ZhanBao(s, r, 12, 8));
            d.On(12, 9, "LunJian Award", Award);
            d.On(54, 1, "KuaFuLunJian Open", (s, r) => Reply.Ok(KuaFuInfo(s)));
            d.On(54, 2, "KuaFuLunJian Refresh", (s, r) =>
            {
                s.Account.Role.Record.ArenaRefreshes++;
                return Reply.Ok(KuaFuPlayers(s, new ByteWriter()));
            });
            d.On(54, 3, "KuaFuLunJian Battle", KuaFuBattle);
            d.On(54, 4, "KuaFuLunJian ViewXiangQing", KuaFuViewXiangQing);
            d.On(54, 5, "KuaFuLunJian PaiHangBang", KuaFuPaiHangBang);
            d.On(54, 7, "KuaFuLunJian ZhanBao", (s, r) => ZhanBao(s, r, -1, -1));
        }

        /// <summary>The ranking: every role, in the order of their ids.</summary>
        private static List<Role> Ranking(Session s) => s.Server.Accounts.Roles();

        /// <summary>Three of the other roles; each refresh starts one further along.</summary>
        private static List<Role> Opponents(Session s)
        {
            List<Role> others = Ranking(s).Where(o => o != s.Account.Role).ToList();
            int start = others.Count == 0 ? 0 : s.Account.Role.Record.ArenaRefreshes % others.Count;
            return others.Skip(start).Concat(others.Take(start)).Take(3).ToList();
        }

        /// <summary>GetLunJianInfoCommand (12, 1). LunJianServer sub 1 reads LunJianInfoVO: index,
        /// honour, matches, wins, level, exp and its bounds, honour an hour, challenges left and a day,
        /// the reward's flag and rank, then the opponents and the first ten (byte counts). Sub 13
        /// lights the cross-server arena's entrance.</summary>
        private static Reply Info(Session s, Request r)
        {
            Role me = s.Account.Role;
            PlayerRecord rec = me.Record;
            List<Role> ranking = Ranking(s);
            int index = ranking.IndexOf(me);
            ByteWriter w = new ByteWriter().Byte(12).Byte(1);
            w.Int(index).Int(rec.ArenaHonor).Int(rec.ArenaMatches).Int(rec.ArenaWins);
            w.Int(rec.Level).Int(0).Int(0).Int(100);
            w.Int(10).Int(rec.ArenaChallengesLeft).Int(PlayerRecord.ArenaChallenges);
            w.Bool(rec.ArenaAwardClaimable).Int(index + 1);
            Players(w, Opponents(s));
            Players(w, ranking.Take(10).ToList());
            s.Push(w);
            s.Push(new ByteWriter().Byte(12).Byte(13).Bool(true));
            return null;
        }

        /// <summary>UpdatePlayerCommand (12, 4): sub 4, the next opponents, then a second list of the
        /// same layout (the first ten).</summary>
        private static Reply UpdatePlayer(Session s, Request r)
        {
            s.Account.Role.Record.ArenaRefreshes++;
            ByteWriter w = new ByteWriter().Byte(12).Byte(4);
            Players(w, Opponents(s));
            Players(w, Ranking(s).Take(10).ToList());
            s.Push(w);
            return null;
        }

        /// <summary>A byte count, then each role as PlayerInfo: id, name, showId (the head), level,
        /// exp and its bounds, matches, wins, formation id (-1: none), its only id and level, worth,
        /// and the line-up as {int disciple id, byte position}.</summary>
        private static void Players(ByteWriter w, List<Role> roles)
        {
            w.Byte(roles.Count);
            foreach (Role o in roles)
            {
                PlayerRecord rec = o.Record;
                w.Int(o.Id).Utf(o.Name).Utf(o.HeadId.ToString()).Int(rec.Level).Int(0).Int(0).Int(100);
                w.Int(rec.ArenaMatches).Int(rec.ArenaWins).Int(-1).Long(0).Short(0).Int(rec.LineUpShenJia());
                List<PlayerRecord.DiscipleItem> lineUp = rec.LineUp().ToList();
                w.Byte(lineUp.Count);
                foreach (PlayerRecord.DiscipleItem d in lineUp)
                {
                    w.Int(d.Config.Id).Byte(d.Loc);
                }
            }
        }

        /// <summary>The rows of a ranking's page (PageSize rows); the page comes back within 1..pages.</summary>
        public static List<T> Page<T>(List<T> all, ref int page, out int pages)
        {
            pages = (all.Count + PageSize - 1) / PageSize;
            page = page < 1 ? 1 : page > pages ? pages : page;
            return all.Skip((page - 1) * PageSize).Take(PageSize).ToList();
        }

        /// <summary>GetPaiMingCommand (12, 2, int page). Sub 2 reads LunJianPaiMingVO: own index,
        /// page, pages, byte n, n × {role id, name, byte vip, index, rank change, level, exp,
        /// its bounds, last report id (the role's id)}.</summary>
        private static Reply PaiMing(Session s, Request r)
        {
            int page = r.Args.Int();
            List<Role> ranking = Ranking(s);
            List<Role> rows = Page(ranking, ref page, out int pages);
            ByteWriter w = new ByteWriter().Byte(12).Byte(2).Int(ranking.IndexOf(s.Account.Role)).Int(page).Int(pages);
            w.Byte(rows.Count);
            foreach (Role o in rows)
            {
                w.Int(o.Id).Utf(o.Name).Byte(o.Record.VipLevel).Int(ranking.IndexOf(o)).Int(0).Int(o.Record.Level).Int(0).Int(0).Int(100).Int(o.Id);
            }
            s.Push(w);
            return null;
        }

        /// <summary>ViewXiangQingCommand (12, 6, int role id). Sub 6 reads a bool, then the role's
        /// disciples (bytesReadForOtherHero).</summary>
        private static Reply ViewXiangQing(Session s, Request r)
        {
            Role o = s.Server.Accounts.RoleById(r.Args.Int());
            ByteWriter w = new ByteWriter().Byte(12).Byte(6).Bool(false);
            PlayerRecord.WriteDisciplesOf(w, o);
            s.Push(w);
            return null;
        }

        /// <summary>The player's line-up against the role's (none for no role): the two sides and
        /// the turns.</summary>
        public static void Fights(Session s, Role o, bool won, ByteWriter w)
        {
            List<Fight.Fighter> left = Fight.LineUp(s.Account.Role.Record, s.Server.Tables);
            List<Fight.Fighter> right = o == null ? new List<Fight.Fighter>() : Fight.LineUp(o.Record, s.Server.Tables);
            Fight.Side(w, s.Account.Role.Name, left);
            Fight.Side(w, o == null ? "" : o.Name, right);
            Fight.Turns(w, left, right, won);
        }

        /// <summary>The player's line-up against the role's: the two sides, the turns, bool won,
        /// u8 stars (LunJianServer.battleData's and KuaFuLunJianInfoResponse's shared head), kept
        /// as the player's last report.</summary>
        private static byte[] Challenge(Session s, Role o, bool won)
        {
            ByteWriter w = new ByteWriter();
            Fights(s, o, won, w);
            w.Bool(won).Byte(won ? 3 : 0);
            PlayerRecord rec = s.Account.Role.Record;
            rec.ArenaReport = w.ToArray();
            rec.ArenaMatches++;
            rec.ArenaWins += won ? 1 : 0;
            return rec.ArenaReport;
        }

        /// <summary>TiaoZhanCommand (12, 3, int level, int role id): a challenge is one fewer.
        /// Sub 3 (battleData, LUN_JIAN_TIAO_ZHAN) reads the fight, then int exp, bool levelled,
        /// int disciple exp, int money, the disciples who went up a level {int id, long} (none: the
        /// arena gives no disciple exp), u8 awards; sub 11
        /// (REFRESH_LUNJIAN_COUNT) the challenges left and a day's.</summary>
        private static Reply TiaoZhan(Session s, Request r)
        {
            r.Args.Int();
            Role o = s.Server.Accounts.RoleById(r.Args.Int());
            PlayerRecord rec = s.Account.Role.Record;
            bool won = Fight.PlayerWins(s.Server);
            ByteWriter w = new ByteWriter().Byte(12).Byte(3).Raw(Challenge(s, o, won));
            w.Int(0).Bool(false).Int(0).Int(0).Byte(0).Byte(0);
            rec.ArenaChallengesLeft = System.Math.Max(0, rec.ArenaChallengesLeft - 1);
            r.Note = (o == null ? "nobody" : o.Name) + ": " + (won ? "won" : "lost");
            s.Push(w);
            CountPush(s);
            return null;
        }

        /// <summary>Sub 11 (REFRESH_LUNJIAN_COUNT): the challenges left and a day's.</summary>
        public static void CountPush(Session s)
        {
            s.Push(new ByteWriter().Byte(12).Byte(11).Int(s.Account.Role.Record.ArenaChallengesLeft).Int(PlayerRecord.ArenaChallenges));
        }

        /// <summary>KuaFuLunJianInfoCommand Battle (54, 3, int id, int server, int role id): the
        /// fight (battleData, KuaFU), no pets (two false flags), the player's index, its change and
        /// the challenges left, then the opponents again (readPlayer); sub 14 pushes the count.</summary>
        private static Reply KuaFuBattle(Session s, Request r)
        {
            r.Args.Int();
            r.Args.Int();
            Role o = s.Server.Accounts.RoleById(r.Args.Int());
            PlayerRecord rec = s.Account.Role.Record;
            bool won = Fight.PlayerWins(s.Server);
            ByteWriter w = new ByteWriter().Raw(Challenge(s, o, won)).Bool(false).Bool(false);
            rec.KuaFuChallengesLeft = System.Math.Max(0, rec.KuaFuChallengesLeft - 1);
            w.Int(Ranking(s).IndexOf(s.Account.Role)).Int(0).Int(rec.KuaFuChallengesLeft);
            r.Note = (o == null ? "nobody" : o.Name) + ": " + (won ? "won" : "lost");
            s.Push(new ByteWriter().Byte(12).Byte(14).Int(rec.KuaFuChallengesLeft));
            return Reply.Ok(KuaFuPlayers(s, w));
        }

        /// <summary>ZhanBaoCommand (12, 8, int report id) and KuaFuLunJianInfoCommand ZhanBao
        /// (54, 7, int report id): a ranked role's last report (its id is the role's), read as bool
        /// there is one, then the fight (LUN_JIAN_ZHAN_BAO); the arena's as push sub 8, the
        /// cross-server arena's as the reply.</summary>
        private static Reply ZhanBao(Session s, Request r, int module, int sub)
        {
            Role o = s.Server.Accounts.RoleById(r.Args.Int());
            byte[] report = o == null ? null : o.Record.ArenaReport;
            ByteWriter w = module < 0 ? new ByteWriter() : new ByteWriter().Byte(module).Byte(sub);
            w.Bool(report != null);
            if (report != null)
            {
                w.Raw(report);
            }
            if (module < 0)
            {
                return Reply.Ok(w);
            }
            s.Push(w);
            return null;
        }

        /// <summary>GetAwardCommand (12, 9): the day's rank reward is taken. Sub 9 reads bool
        /// claimable, int rank; sub 10 (REFRESH_HONOR) the honour it gave and the total.</summary>
        private static Reply Award(Session s, Request r)
        {
            PlayerRecord rec = s.Account.Role.Record;
            int rank = Ranking(s).IndexOf(s.Account.Role) + 1;
            int honor = 0;
            if (rec.ArenaAwardClaimable)
            {
                rec.ArenaAwardClaimable = false;
                honor = AwardHonor(s.Server.Tables, rank);
                rec.ArenaHonor += honor;
            }
            s.Push(new ByteWriter().Byte(12).Byte(9).Bool(rec.ArenaAwardClaimable).Int(rank));
            s.Push(new ByteWriter().Byte(12).Byte(10).Int(honor).Int(rec.ArenaHonor));
            return null;
        }

        /// <summary>The honour column of the lunjianaward row whose ranks hold the rank.</summary>
        private static int AwardHonor(ConfigTables tables, int rank)
        {
            foreach (string[] c in tables.Table("lunjianaward", 11))
            {
                if (int.TryParse(c[1], out int start) && int.TryParse(c[2], out int end) && rank >= start && rank <= end)
                {
                    return int.TryParse(c[9], out int honor) ? honor : 0;
                }
            }
            return 0;
        }

        /// <summary>GetBelvilixBaPaiMing (12, 7). Sub 7 reads byte n, n × {byte type, byte m,
        /// m × {int condition, byte state, int left}}: the belvilixBaAward rows by type (1 rank,
        /// 2 level), state 1 where the player meets the condition and hasn't taken it, 2 taken.</summary>
        private static Reply ZhengBaList(Session s, Request r)
        {
            PlayerRecord rec = s.Account.Role.Record;
            int rank = Ranking(s).IndexOf(s.Account.Role) + 1;
            Dictionary<int, List<string[]>> byType = new Dictionary<int, List<string[]>>();
            foreach (string[] c in s.Server.Tables.Table("belvilixBaAward", 5))
            {
                int type = int.Parse(c[1]) == 1 ? 1 : 2;
                if (!byType.ContainsKey(type))
                {
                    byType[type] = new List<string[]>();
                }
                byType[type].Add(c);
            }
            ByteWriter w = new ByteWriter().Byte(12).Byte(7).Byte(byType.Count);
            foreach (KeyValuePair<int, List<string[]>> t in byType)
            {
                w.Byte(t.Key).Byte(t.Value.Count);
                foreach (string[] c in t.Value)
                {
                    int condition = int.Parse(c[2]);
                    bool taken = rec.ChampionAwardsTaken.Contains(t.Key + "_" + condition);
                    bool met = t.Key == 1 ? rank <= condition : rec.Level >= condition;
                    w.Int(condition).Byte(taken ? 2 : met ? 1 : 0).Int(int.Parse(c[3]) - (taken ? 1 : 0));
                }
            }
            s.Push(w);
            return null;
        }

        /// <summary>GetBelvilixBaPaiMingAwardCommand (12, 5, byte type, int condition): the reward
        /// is taken; the client asks for the list again.</summary>
        private static Reply ZhengBaAward(Session s, Request r)
        {
            int type = r.Args.Byte();
            int condition = r.Args.Int();
            s.Account.Role.Record.ChampionAwardsTaken.Add(type + "_" + condition);
            return null;
        }

        /// <summary>KuaFuLunJianInfoVO.bytesRead: status (0 opens the screen), the server list,
        /// the player as a cross-server player, then the opponents and the first ten.</summary>
        private static byte[] KuaFuInfo(Session s)
        {
            Role me = s.Account.Role;
            ByteWriter w = new ByteWriter().Int(0).Int(1).Int(ServerId).Utf("Stand-in");
            w.Int(me.Id).Int(me.Id).Int(Ranking(s).IndexOf(me)).Int(me.Record.ArenaMatches).Int(me.Record.ArenaWins);
            w.Int(me.Record.KuaFuChallengesLeft).Int(ServerId).Utf(me.Name).Utf(me.HeadId.ToString());
            LineUp(w, me.Record);
            return KuaFuPlayers(s, w).ToArray();
        }

        /// <summary>KuaFuLunJianInfoVO.readPlayer: int n opponents, int n of the first ten, each
        /// {id, id, index, matches, wins, and as the player above}.</summary>
        private static ByteWriter KuaFuPlayers(Session s, ByteWriter w)
        {
            List<Role> ranking = Ranking(s);
            foreach (List<Role> list in new[] { Opponents(s), ranking.Take(10).ToList() })
            {
                w.Int(list.Count);
                foreach (Role o in list)
                {
                    w.Int(o.Id).Int(o.Id).Int(ranking.IndexOf(o)).Int(o.Record.ArenaMatches).Int(o.Record.ArenaWins);
                    w.Int(ServerId).Utf(o.Name).Utf(o.HeadId.ToString());
                    LineUp(w, o.Record);
                }
            }
            return w;
        }

        /// <summary>Formation id (-1: none), its only id and level, worth, byte n, n × {int disciple
        /// id, byte position}.</summary>
        private static void LineUp(ByteWriter w, PlayerRecord rec)
        {
            List<PlayerRecord.DiscipleItem> lineUp = rec.LineUp().ToList();
            w.Int(-1).Long(0).Short(0).Int(rec.LineUpShenJia()).Byte(lineUp.Count);
            foreach (PlayerRecord.DiscipleItem d in lineUp)
            {
                w.Int(d.Config.Id).Byte(d.Loc);
            }
        }

        /// <summary>KuaFuLunJianInfoCommand ViewXiangQing (54, 4, int id, int server, int role id):
        /// byte n, the role's disciples.</summary>
        private static Reply KuaFuViewXiangQing(Session s, Request r)
        {
            r.Args.Int();
            r.Args.Int();
            Role o = s.Server.Accounts.RoleById(r.Args.Int());
            ByteWriter w = new ByteWriter();
            PlayerRecord.WriteDisciplesOf(w, o);
            return Reply.Ok(w);
        }

        /// <summary>KuaFuLunJianInfoCommand ViewPaiHangBang (54, 5, int page; -1 the first).
        /// KuaFuLunJianPaiMingVO: own index, pages, page, int n, n × {id, server, role id, name,
        /// index, vip, rank change}.</summary>
        private static Reply KuaFuPaiHangBang(Session s, Request r)
        {
            int page = r.Args.Int();
            List<Role> ranking = Ranking(s);
            List<Role> rows = Page(ranking, ref page, out int pages);
            ByteWriter w = new ByteWriter().Int(ranking.IndexOf(s.Account.Role)).Int(pages).Int(page).Int(rows.Count);
            foreach (Role o in rows)
            {
                w.Int(o.Id).Int(ServerId).Int(o.Id).Utf(o.Name).Int(ranking.IndexOf(o)).Int(o.Record.VipLevel).Int(0);
            }
            return Reply.Ok(w);
        }
    }
}
