// Stand-in for the game's servers: the guild requests (JunTuanManageCommand, module 53, sub = the
// JunTuanType), each in the layout JunTuanManageResponse reads for it, from the guilds of the roles
// the stand-in holds (State/PlayerRecord.Guild.cs). Lists come PageSize rows a page.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class GuildReplies
    {
        public const int Module = 53;
        /// <summary>Rows a page, few, so that the stand-in's own guilds fill more than one.</summary>
        public const int PageSize = 2;
        /// <summary>What a worship adds to the guild's building points and the worshipper's merit.</summary>
        public const int Worship = 10;
        /// <summary>Fights a day in the guild instance.</summary>
        public const int MaxFights = 3;
        public const string NoGuild = "tishi.noGuild";
        private static readonly object Gate = new object();

        public static void Register(Dispatch d)
        {
            On(d, 0, "OpenJuntuan", (s, r) => Reply.Ok(Info(s, s.Account.Role)));
            On(d, 1, "CreateJuntuan", Create);
            On(d, 2, "JuntuanList", List);
            On(d, 3, "ChengYuanList", (s, r) => Members(s, r.Args.Int()));
            On(d, 4, "RequstJoin", Apply);
            On(d, 5, "ShowRequstList", (s, r) => Applicants(s, r.Args.Int()));
            On(d, 6, "ResponseRequst", Respond);
            On(d, 7, "CancelRequst", Cancel);
            On(d, 8, "RemovePlayer", Kick);
            On(d, 9, "DismissJuTuan", Dismiss);
            On(d, 10, "ModifyDeclaration", Declare);
            On(d, 11, "AppointPosition", Appoint);
            On(d, 12, "AppointLeader", HandOver);
            On(d, 13, "MoBai", MoBai);
            On(d, 14, "Upgrate", Upgrade);
            On(d, 15, "Quit", Quit);
            On(d, 16, "UpgrateUseYB", UpgradeWithYuanBao);
            On(d, 17, "OpenJunTuanFuBen", (s, r) => Instance(s));
            On(d, 18, "GongDaJunTuanFuBenGuanKa", Fight);
            On(d, 19, "RefreshNewJunTuanFuBen", Reset);
            On(d, 20, "TuiSongJunTuanFuBenXinXi", (s, r) => Instance(s));
        }

        /// <summary>The guilds are shared by the players' connections: one request at a time.</summary>
        private static void On(Dispatch d, int sub, string name, Handler h)
        {
            d.On(Module, sub, name, (s, r) => { lock (Gate) { return h(s, r); } });
        }

        private static List<Guild> Guilds(Session s) =>
            s.Server.Accounts.Roles().Select(x => x.Record.Guild).Where(g => g != null).Distinct().OrderBy(g => g.Id).ToList();

        private static long Worth(Role r) => r.Record.Disciples.Sum(d => (long)d.Config.ShenJia);

        /// <summary>The guild level's member limit (config/grade), 0 without a row.</summary>
        private static int Limit(Session s, Guild g) => int.Parse(Guild.LevelRow(s.Server.Tables, g.Level)?[1] ?? "0");

        /// <summary>JunTuanInfoVo.bytesRead: int roleId (-1: no guild, nothing follows), the member,
        /// then bytesReadJunTuanInfo's guild.</summary>
        private static ByteWriter Info(Session s, Role role)
        {
            PlayerRecord rec = role.Record;
            ByteWriter w = new ByteWriter();
            if (rec.Guild == null)
            {
                return w.Int(-1);
            }
            w.Int(role.Id).Utf(role.Name).Int(rec.Level).Long(Worth(role)).Int(0).Int(rec.GuildGrade).Long(rec.GongXun).Int(rec.MobaiNum);
            return GuildInfo(w, rec.Guild, Limit(s, rec.Guild));
        }

        /// <summary>bytesReadJunTuanInfo: id, level, name, members, limit, worth, leader, declaration,
        /// building points.</summary>
        private static ByteWriter GuildInfo(ByteWriter w, Guild g, int limit)
        {
            return w.Int(g.Id).Int(g.Level).Utf(g.Name).Int(g.Members.Count).Int(limit).Long(g.Members.Sum(Worth))
                .Utf(g.Leader.Name).Utf(g.Declaration).Long(g.JianSheDu);
        }

        /// <summary>int page, int pages, int n, n rows written by row (the page asked for, kept
        /// within 1..pages).</summary>
        private static ByteWriter Page<T>(List<T> all, int page, Action<ByteWriter, T> row)
        {
            int pages = Math.Max(1, (all.Count + PageSize - 1) / PageSize);
            page = Math.Min(Math.Max(page, 1), pages);
            List<T> rows = all.Skip((page - 1) * PageSize).Take(PageSize).ToList();
            ByteWriter w = new ByteWriter().Int(page).Int(pages).Int(rows.Count);
            rows.ForEach(x => row(w, x));
            return w;
        }

        /// <summary>[UTF name]: the player leads a new guild of that name and gets JunTuanInfoVo;
        /// already in a guild or the name taken: roleId -1 (createfail).</summary>
        private static Reply Create(Session s, Request r)
        {
            string name = r.Args.Utf();
            Role role = s.Account.Role;
            if (role.Record.Guild != null || Guilds(s).Any(g => g.Name == name))
            {
                r.Note = "not created: " + name;
                return Reply.Ok(new ByteWriter().Int(-1));
            }
            Guilds(s).ForEach(g => g.Applicants.Remove(role));
            Guild made = Guild.Found(role, name);
            r.Note = "guild " + made.Id + " " + name;
            return Reply.Ok(Info(s, role));
        }

        /// <summary>[int page]: bytesReadJunTuanList's rows {id, level, name, members, limit, worth,
        /// int applied (1: this player applied), leader, declaration}.</summary>
        private static Reply List(Session s, Request r)
        {
            Role role = s.Account.Role;
            return Reply.Ok(Page(Guilds(s), r.Args.Int(), (w, g) => w.Int(g.Id).Int(g.Level).Utf(g.Name).Int(g.Members.Count).Int(Limit(s, g))
                .Long(g.Members.Sum(Worth)).Int(g.Applicants.Contains(role) ? 1 : 0).Utf(g.Leader.Name).Utf(g.Declaration)));
        }

        /// <summary>bytesReadMemberList's rows {roleId, name, level, worth, leave time (0: online, -1:
        /// not shown), grade, merit}, by grade.</summary>
        private static Reply Members(Session s, int page)
        {
            Guild g = s.Account.Role.Record.Guild;
            List<Role> members = g == null ? new List<Role>() : g.Members.OrderBy(m => m.Record.GuildGrade).ThenBy(m => m.Id).ToList();
            List<Role> online = s.Server.GameSessions().Select(x => x.Account.Role).ToList();
            return Reply.Ok(Page(members, page, (w, m) => w.Int(m.Id).Utf(m.Name).Int(m.Record.Level).Long(Worth(m))
                .Int(online.Contains(m) ? 0 : -1).Int(m.Record.GuildGrade).Long(m.Record.GongXun)));
        }

        /// <summary>bytesReadRequstList's rows {roleId, name, level, worth}.</summary>
        private static Reply Applicants(Session s, int page)
        {
            Guild g = s.Account.Role.Record.Guild;
            return Reply.Ok(Page(g == null ? new List<Role>() : g.Applicants.ToList(), page, (w, a) => w.Int(a.Id).Utf(a.Name).Int(a.Record.Level).Long(Worth(a))));
        }

        /// <summary>[int guild]: int 1, the application is kept; 0 (tijiaoshibai) when the player is
        /// in a guild, the guild is full or unknown.</summary>
        private static Reply Apply(Session s, Request r)
        {
            int id = r.Args.Int();
            Role role = s.Account.Role;
            Guild g = Guilds(s).FirstOrDefault(x => x.Id == id);
            bool ok = g != null && role.Record.Guild == null && g.Members.Count < Limit(s, g);
            if (ok && !g.Applicants.Contains(role))
            {
                g.Applicants.Add(role);
            }
            r.Note = ok ? "applied to " + id : "not applied";
            return Reply.Ok(new ByteWriter().Int(ok ? 1 : 0));
        }

        /// <summary>[int guild]: int 1, the application is withdrawn; 0 when there was none.</summary>
        private static Reply Cancel(Session s, Request r)
        {
            int id = r.Args.Int();
            Guild g = Guilds(s).FirstOrDefault(x => x.Id == id);
            return Reply.Ok(new ByteWriter().Int(g != null && g.Applicants.Remove(s.Account.Role) ? 1 : 0));
        }

        /// <summary>[u8 agree (1 yes, 2 no)][int role][int page], from the leader or a deputy: the
        /// application is answered (a yes makes the role a member, while it is in no guild and there
        /// is room); the applications' page again.</summary>
        private static Reply Respond(Session s, Request r)
        {
            int agree = r.Args.Byte(), id = r.Args.Int(), page = r.Args.Int();
            Guild g = s.Account.Role.Record.Guild;
            Role applicant = g?.Applicants.FirstOrDefault(a => a.Id == id);
            if (applicant != null && s.Account.Role.Record.GuildGrade <= 2)
            {
                g.Applicants.Remove(applicant);
                if (agree == 1 && applicant.Record.Guild == null && g.Members.Count < Limit(s, g))
                {
                    Guilds(s).ForEach(x => x.Applicants.Remove(applicant));
                    g.Join(applicant, 3);
                }
                r.Note = applicant.Name + (agree == 1 ? " accepted" : " refused");
            }
            return Applicants(s, page);
        }

        /// <summary>The role of that id among the player's guild's other members, where the player's
        /// grade is above the member's (a lower number).</summary>
        private static Role Below(Session s, int id)
        {
            PlayerRecord rec = s.Account.Role.Record;
            return rec.Guild?.Members.FirstOrDefault(m => m.Id == id && m.Record.GuildGrade > rec.GuildGrade);
        }

        /// <summary>[int role][int page]: the member leaves the guild; the members' page again.</summary>
        private static Reply Kick(Session s, Request r)
        {
            Role m = Below(s, r.Args.Int());
            m?.Record.Guild.Leave(m);
            r.Note = m == null ? "nobody kicked" : m.Name + " kicked";
            return Members(s, r.Args.Int());
        }

        /// <summary>[int role][int page][int position]: from the leader, position 1 makes the member a
        /// deputy (grade 2), 2 a member (grade 3); the members' page again.</summary>
        private static Reply Appoint(Session s, Request r)
        {
            int id = r.Args.Int(), page = r.Args.Int(), position = r.Args.Int();
            Role m = s.Account.Role.Record.GuildGrade == 1 ? Below(s, id) : null;
            if (m != null && (position == 1 || position == 2))
            {
                m.Record.GuildGrade = position + 1;
            }
            return Members(s, page);
        }

        /// <summary>[int role][int page]: the leader hands the guild to the member and becomes a
        /// member (grade 3), as the client's AppointLeaderCallBack sets; the members' page again.</summary>
        private static Reply HandOver(Session s, Request r)
        {
            PlayerRecord rec = s.Account.Role.Record;
            int id = r.Args.Int();
            Role m = rec.GuildGrade == 1 ? Below(s, id) : null;
            if (m != null)
            {
                m.Record.GuildGrade = 1;
                rec.GuildGrade = 3;
            }
            return Members(s, r.Args.Int());
        }

        /// <summary>The leader's request: every member leaves, int 1; else 0.</summary>
        private static Reply Dismiss(Session s, Request r)
        {
            Guild g = s.Account.Role.Record.Guild;
            bool ok = g != null && s.Account.Role.Record.GuildGrade == 1;
            if (ok)
            {
                g.Members.ToList().ForEach(g.Leave);
                g.Applicants.Clear();
            }
            return Reply.Ok(new ByteWriter().Int(ok ? 1 : 0));
        }

        /// <summary>[UTF text]: the leader's or a deputy's: the guild's declaration, int 1; else 0.</summary>
        private static Reply Declare(Session s, Request r)
        {
            string text = r.Args.Utf();
            PlayerRecord rec = s.Account.Role.Record;
            bool ok = rec.Guild != null && rec.GuildGrade <= 2;
            if (ok)
            {
                rec.Guild.Declaration = text;
            }
            return Reply.Ok(new ByteWriter().Int(ok ? 1 : 0));
        }

        /// <summary>A worship a day more (three at most) adds Worship to the building points and the
        /// merit: int worships, long building points, long merit.</summary>
        private static Reply MoBai(Session s, Request r)
        {
            PlayerRecord rec = s.Account.Role.Record;
            if (rec.Guild != null && rec.MobaiNum < 3)
            {
                rec.MobaiNum++;
                rec.Guild.JianSheDu += Worship;
                rec.GongXun += Worship;
            }
            return Reply.Ok(new ByteWriter().Int(rec.MobaiNum).Long(rec.Guild?.JianSheDu ?? 0).Long(rec.GongXun));
        }

        /// <summary>A level up for the level's building points (config/grade), where the next level
        /// has a row: bytesReadJunTuanInfo.</summary>
        private static Reply Upgrade(Session s, Request r)
        {
            Guild g = s.Account.Role.Record.Guild;
            if (g == null)
            {
                return Reply.Fault(NoGuild);
            }
            string[] row = Guild.LevelRow(s.Server.Tables, g.Level);
            if (row != null && g.JianSheDu >= long.Parse(row[2]) && Guild.LevelRow(s.Server.Tables, g.Level + 1) != null)
            {
                g.JianSheDu -= long.Parse(row[2]);
                g.Level++;
            }
            return Reply.Ok(GuildInfo(new ByteWriter(), g, Limit(s, g)));
        }

        /// <summary>[int yuanbao]: the building points that the yuanbao buys (the client asks two for
        /// a point) and the level up: long merit, bytesReadJunTuanInfo; too little yuanbao: the fault
        /// tishi.noYuanBao.</summary>
        private static Reply UpgradeWithYuanBao(Session s, Request r)
        {
            int price = r.Args.Int();
            PlayerRecord rec = s.Account.Role.Record;
            if (rec.Guild == null || price < 0 || rec.YuanBao < price)
            {
                return Reply.Fault(BagReplies.NoYuanBao);
            }
            rec.YuanBao -= price;
            s.Push(PlayerRecord.YuanBaoPush(rec));
            rec.Guild.JianSheDu += price / 2;
            Reply reply = Upgrade(s, r);
            return Reply.Ok(new ByteWriter().Long(rec.GongXun).Raw(reply.Body));
        }

        /// <summary>A member (not the leader) leaves: int 1; else 0.</summary>
        private static Reply Quit(Session s, Request r)
        {
            Role role = s.Account.Role;
            bool ok = role.Record.Guild != null && role.Record.GuildGrade != 1;
            if (ok)
            {
                role.Record.Guild.Leave(role);
            }
            return Reply.Ok(new ByteWriter().Int(ok ? 1 : 0));
        }

        /// <summary>The guild instance's stages (config/juntuanfuben, in order: the client takes a
        /// stage by its index).</summary>
        private static List<string[]> Stages(Session s) => s.Server.Tables.Table("juntuanfuben", 26).ToList();

        /// <summary>JunTuanFuBenVo: short fights made, short fights a day, short stage (index; the
        /// last once every stage is cleared, as the screen looks its scene up), short the stage's
        /// share left in hundredths of a percent (0 once every stage is cleared), u8 resets left.</summary>
        private static Reply Instance(Session s)
        {
            Guild g = s.Account.Role.Record.Guild;
            if (g == null)
            {
                return Reply.Fault(NoGuild);
            }
            int stages = Stages(s).Count;
            return Reply.Ok(new ByteWriter().Short(g.FuBenTimes).Short(MaxFights).Short(System.Math.Min(g.FuBenStage, stages - 1))
                .Short(g.FuBenStage < stages ? 10000 : 0).Byte(g.FuBenResets));
        }

        /// <summary>A fight against the current stage's monsters (columns 5-11, ids of
        /// config/juntuanfubenguaiwu), a fight of the day used; a win clears the stage and gives its
        /// merit (column 13). JunTuanManageResponse.battleData reads the two sides, the turns, bool
        /// win, u8 stars, short the share left, and after a win int exp, bool levelled up, int
        /// disciple exp, int extra money, u8 n {int id, long}, u8 awards. Faults: no guild, the day's
        /// fights used up, every stage cleared.</summary>
        private static Reply Fight(Session s, Request r)
        {
            PlayerRecord rec = s.Account.Role.Record;
            Guild g = rec.Guild;
            List<string[]> stages = Stages(s);
            if (g == null)
            {
                return Reply.Fault(NoGuild);
            }
            if (g.FuBenTimes >= MaxFights)
            {
                return Reply.Fault("tishi.noFightsLeft");
            }
            if (g.FuBenStage >= stages.Count)
            {
                return Reply.Fault("tishi.allStagesCleared");
            }
            string[] stage = stages[g.FuBenStage];
            List<State.Fight.Fighter> left = State.Fight.LineUp(rec, s.Server.Tables);
            List<State.Fight.Fighter> right = State.Fight.Monsters(s.Server.Tables, stage.Skip(5).Take(7).Where(c => c.Length > 0 && c != "-1").Select(int.Parse), "juntuanfubenguaiwu");
            bool won = State.Fight.PlayerWins(s.Server);
            g.FuBenTimes++;
            if (won)
            {
                g.FuBenStage++;
                rec.GongXun += int.Parse(stage[13]);
            }
            ByteWriter w = new ByteWriter();
            State.Fight.Side(w, s.Account.Role.Name, left);
            State.Fight.Side(w, stage[1], right);
            State.Fight.Turns(w, left, right, won);
            w.Bool(won).Byte(won ? 3 : 0).Short(won ? 0 : 10000);
            if (won)
            {
                w.Int(0).Bool(false).Int(0).Int(0).Byte(0).Byte(0);
            }
            r.Note = stage[1] + (won ? " cleared" : " lost");
            return Reply.Ok(w);
        }

        /// <summary>A reset of the instance (fights and stages anew), while the guild has one left:
        /// bool.</summary>
        private static Reply Reset(Session s, Request r)
        {
            Guild g = s.Account.Role.Record.Guild;
            bool ok = g != null && g.FuBenResets > 0;
            if (ok)
            {
                g.FuBenResets--;
                g.FuBenTimes = 0;
                g.FuBenStage = 0;
            }
            return Reply.Ok(new ByteWriter().Bool(ok));
        }
    }
}
