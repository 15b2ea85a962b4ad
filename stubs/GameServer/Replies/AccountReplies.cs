// Stand-in for the game's servers: replies to the account jobs' requests (data-server login and
// register, random name, role creation, JiaruGame, the first disciple, join game, ping, the debug
// sends), each in the layout its response's onSuccess reads.
using System;
using System.Collections.Generic;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class AccountReplies
    {
        /// <summary>Language keys of the fault replies (the client's LanguageKit looks them up).</summary>
        public const string SessionInvalid = "tishi.sessionInvalid";
        public const string RoleExists = "tishi.roleExists";
        public const string RoleNameTaken = "tishi.roleNameTaken";

        public static void Register(Dispatch d)
        {
            const int LOGIN_M = MonDataInfo.GAME_LOGIN_DATASERVER_M;
            // GameClientConnect's ping [1][bid], both connections: 200, nothing read.
            d.On(LOGIN_M, Dispatch.NoCmd, null, (s, r) => null);
            d.On(LOGIN_M, MonTypeDataInfo.login, "LoginDC", LoginDC);
            d.On(LOGIN_M, MonTypeDataInfo.REGISTER, "RegistDC", RegistDC);
            d.On(LOGIN_M, MonTypeDataInfo.loginDataServer, "JiaruGame", JiaruGame);
            // HeroInfoCommand: a plain send of (1, 18) with no fields; nothing answers it.
            d.On(LOGIN_M, 18, "HeroInfo", (s, r) => null);
            d.On(MonDataInfo.CREATE_ROLE_SERVER_M, 2, "RequestName", RequestName);
            d.On(MonDataInfo.CREATE_ROLE_SERVER_M, 1, "CreateRole", CreateRole);
            d.On(MonDataInfo.ROLE_INFO_GAMESERVER_M, 1, "CreateFirstDiZi", CreateFirstDiZi);
            d.OnModule(MonDataInfo.GAME_LOGIN_GAMESERVER_M, "JoinGame", JoinGame);
            d.On(MonDataInfo.RENREN_GAME_LOGIN_DATASERVER_M, MonTypeDataInfo.login, "RenRenLoginDC", (s, r) => Reply.Fault(SessionInvalid));
            // SendManualCommand (/send: plain) and SendDCCommand (/sendDC: block) write byte 10 and
            // the typed fields; SendDebugDCResponse reads nothing. Fields that are one UTF naming a
            // console command (/send utf kick, takeover, dinghao, drop or lose) run it, so a developer
            // in the game can have the server push.
            d.OnModule(10, "Debug", (s, r) =>
            {
                byte[] fields = r.Args.Rest();
                r.Note = "fields " + Session.Hex(fields);
                if (fields.Length > 2 && (fields[0] << 8 | fields[1]) == fields.Length - 2 && s.Server.Command(new ByteReader(fields).Utf()))
                {
                    r.Note += ": console command";
                }
                return null;
            });
        }

        /// <summary>LoginDCCommand: [UTF sid][UTF ""][int serverid]. LoginDCResponse reads u8 roles,
        /// that many HeroPlayerVO, UTF sessionId, UTF realName, u8 lines, lines × {u8, u8 camp,
        /// u8 line, UTF ip, int port}.</summary>
        private static Reply LoginDC(Session s, Request r)
        {
            string sid = r.Args.Utf();
            r.Args.Utf();
            r.Args.Int();
            Account a = s.Server.Accounts.BySid(sid);
            if (a == null)
            {
                return Reply.Fault(SessionInvalid);
            }
            r.Note = a.Name + (a.Role == null ? ", no role" : ", role " + a.Role.Id);
            return Reply.Ok(RoleList(s, a));
        }

        /// <summary>RegistDCCommand (block) and ZhuceCommand (plain send): [UTF name][UTF password];
        /// RegistDCResponse reads what LoginDCResponse reads.</summary>
        private static Reply RegistDC(Session s, Request r)
        {
            string name = r.Args.Utf();
            string password = r.Args.Utf();
            Account a = s.Server.Accounts.Register(name, password);
            if (a == null)
            {
                return Reply.Fault(Http.HttpHost.AccountExists);
            }
            return Reply.Ok(RoleList(s, a));
        }

        private static ByteWriter RoleList(Session s, Account a)
        {
            a.SessionId = s.Server.Accounts.NewToken("session");
            s.Account = a;
            ByteWriter w = new ByteWriter();
            Role role = a.Role;
            w.Byte(role == null ? 0 : 1);
            if (role != null)
            {
                HeroPlayer(w, role);
            }
            w.Utf(a.SessionId).Utf(a.Name);
            // The client joins camp:line "1:1" after creating a role, and role.camp:1 when it has
            // one (LoginDCResponse, ConnectServerCommand); both point at this game server.
            List<int> camps = new List<int> { 1 };
            if (role != null && role.Camp != 1)
            {
                camps.Add(role.Camp);
            }
            w.Byte(camps.Count);
            foreach (int camp in camps)
            {
                w.Byte(0).Byte(camp).Byte(1).Utf(StandInServer.Host).Int(s.Server.GamePort);
            }
            return w;
        }

        /// <summary>HeroPlayerVO.bytesRead: UTF roleName, int roleId, u8 sex, camp, grade, selected,
        /// mid, liveState, then the UTF "1:1" the reader takes when it is there.</summary>
        private static void HeroPlayer(ByteWriter w, Role role)
        {
            w.Utf(role.Name).Int(role.Id).Byte(role.Sex).Byte(role.Camp).Byte(1).Byte(1).Byte(role.Mid).Byte(0).Utf("1:1");
        }

        /// <summary>RequestPlayerNameFromServerCommand: no fields; the response reads one UTF name:
        /// a surname and a given name from the menPaiQuMing table that no role has, else "Player N".</summary>
        private static Reply RequestName(Session s, Request r)
        {
            ConfigTables t = s.Server.Tables;
            Random rnd = new Random();
            for (int i = 0; i < 50 && t.Surnames.Count > 0 && t.GivenNames.Count > 0; i++)
            {
                string name = t.Surnames[rnd.Next(t.Surnames.Count)] + t.GivenNames[rnd.Next(t.GivenNames.Count)];
                if (!s.Server.Accounts.RoleNameTaken(name))
                {
                    return Reply.Ok(new ByteWriter().Utf(name));
                }
            }
            for (int n = rnd.Next(1000, 9000); ; n++)
            {
                if (!s.Server.Accounts.RoleNameTaken("Player" + n))
                {
                    return Reply.Ok(new ByteWriter().Utf("Player" + n));
                }
            }
        }

        /// <summary>CreateRCommand: [UTF realName][UTF sessionId][UTF roleName][u8 campId][u8 mid]
        /// [u8 sex][u8 headId]; CreateRoleDCResponse reads one HeroPlayerVO.</summary>
        private static Reply CreateRole(Session s, Request r)
        {
            string realName = r.Args.Utf();
            string sessionId = r.Args.Utf();
            string roleName = r.Args.Utf();
            int camp = r.Args.Byte();
            int mid = r.Args.Byte();
            int sex = r.Args.Byte();
            int headId = r.Args.Byte();
            Account a = s.Server.Accounts.BySession(sessionId);
            if (a == null || a.Name != realName)
            {
                return Reply.Fault(SessionInvalid);
            }
            if (a.Role != null)
            {
                return Reply.Fault(RoleExists);
            }
            Role role = s.Server.Accounts.CreateRole(a, roleName, camp, mid, sex, headId, PlayerRecord.NewRole(s.Server.Tables, s.Server.Settings.StartLevel, s.Server.Settings.StartYuanBao));
            if (role == null)
            {
                return Reply.Fault(RoleNameTaken);
            }
            r.Note = "role " + role.Id + " " + role.Name;
            ByteWriter w = new ByteWriter();
            HeroPlayer(w, role);
            return Reply.Ok(w);
        }

        /// <summary>JiaruGameCommand: [UTF realName][UTF roleName][int roleId][UTF sessionId]
        /// [int serverId][int gameId] and, on a reconnect, [UTF sid]. JionGameDCResponse reads
        /// u8 campId, u8 line (the role's camp and line 1, which the client compares with what it
        /// joined), bool "choose a first disciple", and then u8 n, n × int diZi id.</summary>
        private static Reply JiaruGame(Session s, Request r)
        {
            string realName = r.Args.Utf();
            r.Args.Utf();
            int roleId = r.Args.Int();
            string sessionId = r.Args.Utf();
            r.Args.Int();
            r.Args.Int();
            string sid = r.Args.Remaining > 0 ? r.Args.Utf() : null;
            Account a = s.Server.Accounts.BySession(sessionId) ?? s.Server.Accounts.BySid(sid);
            if (a == null || a.Name != realName || a.Role == null || a.Role.Id != roleId)
            {
                return Reply.Fault(SessionInvalid);
            }
            s.Account = a;
            List<int> offer = a.Role.FirstDiscipleChosen ? new List<int>() : PlayerRecord.FirstDiscipleOffer(s.Server.Tables);
            r.Note = "role " + a.Role.Id + (offer.Count > 0 ? ", first disciple from " + string.Join(",", offer) : "");
            ByteWriter w = new ByteWriter().Byte(a.Role.Camp).Byte(1).Bool(offer.Count > 0);
            if (offer.Count > 0)
            {
                w.Byte(offer.Count);
                foreach (int id in offer)
                {
                    w.Int(id);
                }
            }
            return Reply.Ok(w);
        }

        /// <summary>CreateFirstDiZiCommand: [int diZi id]. CreateFirstDiZiDCResponse reads nothing.</summary>
        private static Reply CreateFirstDiZi(Session s, Request r)
        {
            int id = r.Args.Int();
            if (s.Account?.Role == null)
            {
                return Reply.Fault(SessionInvalid);
            }
            Role role = s.Account.Role;
            lock (role)
            {
                role.Record.TakeFirstDisciple(s.Server.Tables, id);
                role.FirstDiscipleChosen = true;
            }
            r.Note = "disciple " + id;
            return Reply.Empty();
        }

        /// <summary>JionGameCommand: [int versionid], no cmd byte. JoinGameBackDCResponse reads the
        /// rest as a zip whose entry holds the SchoolInfoVO record.</summary>
        private static Reply JoinGame(Session s, Request r)
        {
            r.Args.Int();
            if (s.Account?.Role == null)
            {
                return Reply.Fault(SessionInvalid);
            }
            Role role = s.Account.Role;
            byte[] record;
            lock (role)
            {
                record = role.Record.SchoolInfo(role);
            }
            r.Note = "record " + record.Length + " bytes";
            return Reply.Ok(PlayerRecord.Zip(record));
        }
    }
}
