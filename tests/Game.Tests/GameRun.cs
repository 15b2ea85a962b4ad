using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using com.game.net;
using game.facade.net;
using game.model.proxy;
using game.model.proxy.app;
using game.net;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using StandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// One run for a test. new GameRun(): the engine fresh, its files in a temporary folder where
    /// Resources is empty (every prefab a placeholder). GameRun.Start(): the program from its start
    /// class, as the player runs it, against a stand-in server on free loopback ports, with a copy of
    /// Resources/ whose settings (IpConfig, version.txt) point at them. The config tables load once
    /// per process (ConfigLoader), as in the game. Click, Type, Frames, RunUntil, Find and Label are
    /// a person's hands and eyes.
    /// </summary>
    public sealed class GameRun : IDisposable
    {
        public const string UI = "UI Root (2D)/Camera/Anchor/UI";
        public const string Login = UI + "/dengluUI";
        /// <summary>The announcement's button that closes it, over the server list.</summary>
        public const string Notice = UI + "/SetUpUI(Clone)/Activity/ButtonLogin";
        /// <summary>The main screen's head bar, which shows once the game is entered.</summary>
        public const string Head = "UI Root (2D)/Camera/TopLeft/Panel(Clone)/mengpaixinxiUI";

        /// <summary>
        /// Real time a frame waits for the world (the server, sockets) in RunUntil.
        /// </summary>
        private const int PaceMs = 5;

        private readonly string dir;

        public StandInServer Server { get; private set; }

        public GameRun()
        {
            EngineHost.Reset();
            dir = Path.Combine(Path.GetTempPath(), "GameRun" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            EngineHost.PersistentDataPath = dir;
            EngineHost.ResourcesPath = Path.Combine(dir, "Resources");
        }

        /// <summary>
        /// edit may change the copied Resources folder before the server reads it.
        /// </summary>
        public static GameRun Start(Action<string> edit = null)
        {
            GameRun run = new GameRun();
            string resources = EngineHost.ResourcesPath;
            string source = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(source, "Resources")))
            {
                source = Path.GetDirectoryName(source);
            }
            source = Path.Combine(source, "Resources");
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(resources, Path.GetRelativePath(source, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            if (edit != null)
            {
                edit(resources);
            }
            run.Server = StandInServer.Start(new Settings { HttpPort = 0, DataPort = 0, GamePort = 0, ResourcesPath = resources });
            foreach (string setting in new[] { "config/IpConfig.txt", "version.txt" })
            {
                string file = Path.Combine(resources, setting);
                File.WriteAllText(file, File.ReadAllText(file).Replace("18080", run.Server.HttpPort.ToString()));
            }
            Facades.Clear();
            // The tables load once per process; the ones that other tests set by hand come back from the copy.
            FountController.GetSelf().init(File.ReadAllText(Path.Combine(resources, "config/FountInfo.txt")).Split(']'));
            ServerStatusConfigData.GetSelf().Init(File.ReadAllText(Path.Combine(resources, "config/serverStatus.txt")).Split('\n'));
            new GameObject("GameStart").AddComponent<GameStart>();
            return run;
        }

        public void Dispose()
        {
            if (Server != null)
            {
                // The program ends as a process would: its connections close, and so their ping
                // timers stop. The server goes silent first: a reply read on the socket's own thread
                // while the socket closes here would fail in that thread (which Unity only logs).
                Server.Command("drop");
                Thread.Sleep(20);
                GameConnectServer connections = (GameConnectServer)NetFacade.GetInstance().RetrieveProxy(ProxyName.GAMESERVER_PROXY);
                connections?.close(1);
                connections?.close(2);
            }
            EngineHost.Reset();
            EngineHost.ResourcesPath = null;
            EngineHost.PersistentDataPath = null;
            if (Server != null)
            {
                Server.Dispose();
            }
            Directory.Delete(dir, true);
        }

        public void Frames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                EngineHost.Frame();
            }
        }

        /// <summary>
        /// Runs frames, each waiting a little for the world, until the condition holds.
        /// </summary>
        public void RunUntil(Func<bool> condition, int maxFrames = 1000)
        {
            for (int i = 0; i < maxFrames && !condition(); i++)
            {
                Thread.Sleep(PaceMs);
                EngineHost.Frame();
            }
            Assert.True(condition(), "not reached in " + maxFrames + " frames");
        }

        /// <summary>
        /// What NGUI's camera sends to the object under a touch.
        /// </summary>
        public void Click(string path)
        {
            GameObject go = Find(path);
            Assert.True(go != null && go.activeInHierarchy, "nothing to click at " + path);
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>
        /// What NGUI's camera sends for a drag and drop from one object to another, as the player's drag.
        /// </summary>
        public void Drag(string path, string target)
        {
            GameObject go = Find(path);
            GameObject to = Find(target);
            Assert.True(go != null && go.activeInHierarchy, "nothing to drag at " + path);
            Assert.True(to != null && to.activeInHierarchy, "nothing to drop on at " + target);
            Vector3 move = to.transform.position - go.transform.position;
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnDrag", new Vector2(move.x, move.y), SendMessageOptions.DontRequireReceiver);
            to.SendMessage("OnDrop", go, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        }

        public void Type(string path, string text)
        {
            Find(path).GetComponent<UIInput>().text = text;
        }

        public string Label(string path)
        {
            return Find(path).GetComponent<UILabel>().text;
        }

        /// <summary>
        /// Whether the object at the path is there and active, as a person would see it.
        /// </summary>
        public bool Shown(string path)
        {
            GameObject go = Find(path);
            return go != null && go.activeInHierarchy;
        }

        /// <summary>
        /// Starts the program, logs the account "alice" (password "pw") in on the login screen and
        /// enters the stand-in's server; setup may give the server state first (else the account is new).
        /// </summary>
        public static GameRun EnterServer(Action<StandInServer> setup)
        {
            GameRun run = Start();
            if (setup == null)
            {
                run.Server.Accounts.Register("alice", "pw");
            }
            else
            {
                setup(run.Server);
            }
            run.RunUntil(() => run.Shown(Login + "/LoginPanel/ButtonLogin"));
            run.Type(Login + "/LoginPanel/InputName", "alice");
            run.Type(Login + "/LoginPanel/InputPassword", "pw");
            run.Click(Login + "/LoginPanel/ButtonLogin");
            run.RunUntil(() => run.Shown(Login + "/ServerPanel/ButtonEnter"));
            if (run.Shown(Notice))
            {
                run.Click(Notice);
            }
            run.Click(Login + "/ServerPanel/ButtonEnter");
            return run;
        }

        /// <summary>
        /// A returning player's role "Hero" (account "alice", its first disciples chosen) on the main
        /// screen; setup may change the role's record on the server first.
        /// </summary>
        public static GameRun InTheGame(Action<StandIn.State.Role> setup = null)
        {
            GameRun run = EnterServer(server =>
            {
                StandIn.State.Role role = NewRole(server, "alice", "Hero");
                role.Record.TakeFirstDisciple(server.Tables, server.Tables.Disciples[0].Id);
                role.FirstDiscipleChosen = true;
                setup?.Invoke(role);
            });
            run.RunUntil(() => run.Shown(Head + "/name1"));
            return run;
        }

        /// <summary>
        /// An account with a new role on the server, as role creation leaves it.
        /// </summary>
        public static StandIn.State.Role NewRole(StandInServer server, string account, string name)
        {
            StandIn.State.Account a = server.Accounts.Register(account, "pw");
            return server.Accounts.CreateRole(a, name, 1, 0, 0, 1, StandIn.State.PlayerRecord.NewRole(server.Tables));
        }

        /// <summary>
        /// The object at a path of names from the roots, an active one where names repeat, or null.
        /// Unlike Transform.Find, this never makes a blank child under a placeholder.
        /// </summary>
        public GameObject Find(string path)
        {
            List<Transform> level = new List<Transform>();
            foreach (GameObject root in EngineHost.Roots())
            {
                level.Add(root.transform);
            }
            string[] names = path.Split('/');
            for (int i = 0; i < names.Length; i++)
            {
                List<Transform> next = new List<Transform>();
                foreach (Transform t in level)
                {
                    if (t.name == names[i])
                    {
                        if (i == names.Length - 1)
                        {
                            next.Add(t);
                        }
                        else
                        {
                            foreach (Transform child in t)
                            {
                                next.Add(child);
                            }
                        }
                    }
                }
                level = next;
            }
            Transform found = level.Find(t => t.gameObject.activeInHierarchy) ?? (level.Count > 0 ? level[0] : null);
            return found == null ? null : found.gameObject;
        }

        /// <summary>
        /// The net layer as the program sets it up (once per process), with a recorder in the game
        /// connection's slot.
        /// </summary>
        public static RecordingConnect RecordGameConnection()
        {
            NetFacade net = NetFacade.GetInstance();
            if (!net.HasProxy(ProxyName.GAMESERVER_PROXY))
            {
                net.SendNotification(NetFacadeCMD.INIT_NET_C, new[] {
                    "<root><server1/><serverId>3</serverId><gameId>4</gameId><errorForward/></root>",
                    "<root><chongZhiId>1</chongZhiId></root>" });
            }
            RecordingConnect connect = new RecordingConnect();
            ((GameConnectServer)net.RetrieveProxy(ProxyName.GAMESERVER_PROXY)).regiestConnect(2, connect);
            return connect;
        }

        /// <summary>
        /// The bytes a request writes, as a command would write them.
        /// </summary>
        public static byte[] Bytes(Action<IByteBuffer> write)
        {
            IByteBuffer buffer = ByteBufferFactory.getNewByteBuffer();
            write(buffer);
            return buffer.getRawBytes().Take(buffer.Length()).ToArray();
        }

        /// <summary>
        /// Stands in the game connection's slot: keeps each request and its response object.
        /// </summary>
        public sealed class RecordingConnect : IConnectListener
        {
            public readonly List<byte[]> Sent = new List<byte[]>();
            public readonly List<IResponse> Responses = new List<IResponse>();

            public void sendBlock(IByteBuffer data, IResponse response)
            {
                Sent.Add(data.getRawBytes().Take(data.Length()).ToArray());
                Responses.Add(response);
            }

            public void send(IByteBuffer data) { sendBlock(data, null); }
            public void connectionOpened(IConnect netconnection) { }
            public void connectionClosed(IConnect netconnection) { }
            public void connectionError(IConnect netconnection, string msg) { }
            public void messageArrived(IConnect netconnection, IByteBuffer data) { }
            public void connectToServer(string host, int port) { }
            public void close() { }
            public void setCodeKit(ICodeKit c) { }
            public void update() { }
            public int setConnectKey() { return 0; }
            public void setConnectKey(int key) { }
        }

        /// <summary>
        /// A new program's PureMVC state: every facade emptied and forgotten, so the typed ones are
        /// made again by their getters.
        /// </summary>
        private sealed class Facades : Facade
        {
            private Facades() : base(null)
            {
            }

            public static void Clear()
            {
                foreach (IFacade facade in new List<IFacade>(m_instanceMap.Values))
                {
                    ((Facade)facade).Dispose();
                }
                m_instanceMap.Clear();
            }
        }
    }
}
