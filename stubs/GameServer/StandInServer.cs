// Stand-in for the game's servers, which can't be had: on 127.0.0.1, the HTTP login, portal and
// resource host, and the TCP data and game servers with the client's framing, code kit and key
// handshake. It lets the client's code run and holds no game rules: accounts and roles live in
// memory, and every request gets a reply in the layout its reader reads.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using StandIn.Http;
using StandIn.State;
using StandIn.Tcp;

namespace StandIn
{
    public sealed class StandInServer : IDisposable
    {
        /// <summary>The address the server binds and the one its replies point the client at.</summary>
        public const string Host = "127.0.0.1";

        private readonly List<Session> sessions = new List<Session>();
        private TcpListener data;
        private TcpListener game;
        private HttpHost http;
        private Timer regen;
        private int nextSession;
        private volatile bool stopped;

        public Settings Settings { get; private set; }
        public int HttpPort => http.Port;
        public int DataPort => ((IPEndPoint)data.LocalEndpoint).Port;
        public int GamePort => ((IPEndPoint)game.LocalEndpoint).Port;
        public Accounts Accounts { get; } = new Accounts();
        public ConfigTables Tables { get; private set; }
        public Dispatch Dispatch { get; } = new Dispatch();
        /// <summary>The world chat's last messages, each as the chat push writes it.</summary>
        public List<byte[]> WorldChat { get; } = new List<byte[]>();
        /// <summary>Set by the console line `lose`: the next fight (State.Fight) is a loss.</summary>
        public volatile bool NextFightLost;
        /// <summary>Set by the console line `boss`: the adventure hall's boss event is open.</summary>
        public volatile bool BossOpen;
        /// <summary>The name of the player who last killed the boss ("-1": none).</summary>
        public volatile string BossKiller = "-1";

        public static StandInServer Start(Settings s)
        {
            StandInServer server = new StandInServer { Settings = s };
            server.Tables = ConfigTables.Load(s.ResourcesPath);
            // Every class of StandIn.Replies registers its entries: Register(Dispatch).
            foreach (Type t in typeof(StandInServer).Assembly.GetTypes())
            {
                if (t.Namespace == "StandIn.Replies" && t.GetMethod("Register", new[] { typeof(Dispatch) }) is System.Reflection.MethodInfo m && m.IsStatic)
                {
                    m.Invoke(null, new object[] { server.Dispatch });
                }
            }
            for (int i = 1; i <= s.StandInRoles; i++)
            {
                Role rival = server.Accounts.CreateRole(server.Accounts.Register("rival" + i, "pw"), "Rival" + i, 1, 0, 0, 1, PlayerRecord.NewRole(server.Tables, s.StartLevel, s.StartYuanBao));
                if (rival != null && server.Tables.Disciples.Count > 0)
                {
                    rival.Record.TakeFirstDisciple(server.Tables, server.Tables.Disciples[(i - 1) % server.Tables.Disciples.Count].Id);
                    rival.FirstDiscipleChosen = true;
                    Guild.Found(rival, rival.Name + " Guild");
                }
            }
            server.data = server.Listen(s.DataPort, "data");
            server.game = server.Listen(s.GamePort, "game");
            server.http = HttpHost.Start(server, s.HttpPort);
            server.regen = new Timer(_ => server.Regen(), null, 1000, 1000);
            server.Log("listening on " + Host + ": http " + server.HttpPort + ", data " + server.DataPort + ", game " + server.GamePort
                + "; tables: " + server.Tables.Disciples.Count + " disciples, " + server.Tables.Goods.Count + " items, " + server.Tables.Equips.Count + " equipment");
            return server;
        }

        private TcpListener Listen(int port, string kind)
        {
            TcpListener l = new TcpListener(IPAddress.Parse(Host), port);
            l.Start();
            Thread t = new Thread(() => Accept(l, kind)) { IsBackground = true, Name = "stand-in " + kind };
            t.Start();
            return l;
        }

        private void Accept(TcpListener l, string kind)
        {
            while (!stopped)
            {
                TcpClient c;
                try
                {
                    c = l.AcceptTcpClient();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                c.NoDelay = true;
                Session s = new Session(this, c, kind, Interlocked.Increment(ref nextSession));
                lock (sessions)
                {
                    sessions.Add(s);
                }
                Log(kind + "#" + s.Id + " opened");
                new Thread(s.Run) { IsBackground = true, Name = "stand-in " + kind + "#" + s.Id }.Start();
            }
        }

        internal void Forget(Session s)
        {
            lock (sessions)
            {
                sessions.Remove(s);
            }
        }

        /// <summary>The open game-server connections (one a player in the game).</summary>
        public List<Session> GameSessions()
        {
            lock (sessions)
            {
                return sessions.FindAll(x => x.Kind == "game" && x.Account != null);
            }
        }

        /// <summary>Pushes [module][sub] to every open game-server connection, e.g. (39, 1) kick,
        /// (39, 0) or (34, 0) logged in elsewhere. Returns how many got it.</summary>
        public int PushToGame(int module, int sub)
        {
            List<Session> game;
            lock (sessions)
            {
                game = sessions.FindAll(x => x.Kind == "game");
            }
            foreach (Session s in game)
            {
                s.Push(new Wire.ByteWriter().Byte(module).Byte(sub));
            }
            Log("push " + module + "/" + sub + " to " + game.Count + " game connection(s)");
            return game.Count;
        }

        /// <summary>A console line: kick, takeover and dinghao push those messages to the game
        /// connections; drop makes them go silent, as a lost link does (the client's ping then
        /// finds it and reconnects); lose makes the next fight a loss; levelup raises their roles' level
        /// by one (opening the beast slots of that level); beast and beastgone give them a guardian beast
        /// or take their last one; boss opens or closes the boss event (closed, nobody is in the boss's scene); notice sends them the server's announcement. False for any other line.</summary>
        public bool Command(string line)
        {
            switch (line)
            {
                case "kick": PushToGame(39, 1); return true;
                case "takeover": PushToGame(39, 0); return true;
                case "dinghao": PushToGame(34, 0); return true;
                case "drop":
                    lock (sessions)
                    {
                        sessions.FindAll(x => x.Kind == "game").ForEach(x => x.Lost = true);
                    }
                    Log("drop: the game connections go silent");
                    return true;
                case "notice":
                    Replies.ChatReplies.Notice(this);
                    return true;
                case "lose":
                    NextFightLost = true;
                    Log("lose: the next fight is a loss");
                    return true;
                case "levelup":
                case "beast":
                case "beastgone":
                    lock (sessions)
                    {
                        sessions.FindAll(x => x.Kind == "game" && x.Account?.Role != null).ForEach(
                            line == "levelup" ? Replies.SchoolReplies.LevelUp
                            : line == "beast" ? Replies.FormationReplies.GainBeast : Replies.FormationReplies.LoseBeast);
                    }
                    return true;
                case "boss":
                    BossOpen = !BossOpen;
                    if (!BossOpen)
                    {
                        Accounts.Roles().ForEach(r => r.Record.BossIn = false);
                    }
                    else
                    {
                        Accounts.Roles().ForEach(r => r.Record.BossDamage = 0);
                    }
                    Log("boss: the boss event is " + (BossOpen ? "open" : "closed"));
                    return true;
            }
            return false;
        }

        /// <summary>Each second: the roles' stamina and energy come back (PlayerRecord.Regen), each
        /// change pushed to the role's open game connections (RoleServer 3/19, 3/20).</summary>
        private void Regen()
        {
            foreach (Role role in Accounts.Roles())
            {
                (bool tiLi, bool yuanQi) = role.Record.Regen();
                foreach (Session s in GameSessions().FindAll(x => x.Account.Role == role))
                {
                    if (tiLi) Replies.BagReplies.StaminaPush(s);
                    if (yuanQi) Replies.BagReplies.EnergyPush(s);
                }
            }
        }

        internal void Log(string line)
        {
            Console.WriteLine("[stand-in] " + line);
        }

        public void Dispose()
        {
            stopped = true;
            regen?.Dispose();
            data?.Stop();
            game?.Stop();
            http?.Stop();
            List<Session> all;
            lock (sessions)
            {
                all = new List<Session>(sessions);
            }
            foreach (Session s in all)
            {
                s.Dispose();
            }
        }
    }
}
