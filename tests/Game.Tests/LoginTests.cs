using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using game.model.proxy.roles;
using StandIn.State;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The account jobs up to the data server, from the start against the stand-in server: register,
    /// log in (on the screen and through a channel SDK's callback), the server list with the first-run
    /// CG, and entering a server; with the messages of a refused register, login and data-server login.
    /// </summary>
    public class LoginTests
    {
        private const string Screen = GameRun.UI + "/dengluUI";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";

        /// <summary>
        /// With the login server out of reach, the register says it failed and the loading goes; a
        /// taken name gets the server's reason; a new one is registered and logged in.
        /// </summary>
        [Fact]
        public void RegisterLogsTheNewAccountIn()
        {
            using (GameRun run = Started())
            {
                run.Server.Accounts.Register("taken", "pw");
                run.Click(Screen + "/LoginPanel/ButtonRegister");
                string port = IPConfig.getSelf().loginPort;
                IPConfig.getSelf().loginPort = ClosedPort();
                Register(run, "bob");
                run.RunUntil(() => Shown(run, Message));
                Assert.StartsWith("Registration failed: ", run.Label(Message));
                Assert.False(Loading.Instance.gameObject.activeSelf);
                IPConfig.getSelf().loginPort = port;

                Register(run, "taken");
                run.RunUntil(() => run.Label(Message) == "Registration failed: That account name is taken");

                Register(run, "bob");
                run.RunUntil(() => Shown(run, Screen + "/ServerPanel"));
                Assert.Equal("bob", Login.getInstance().userInfo["realName"]);
                Assert.Equal(run.Server.Accounts.ByName("bob").Sid, Login.getInstance().userInfo["sid"]);
            }
        }

        /// <summary>
        /// With the login server out of reach, the login says it failed and the loading goes; a
        /// wrong password gets the server's reason; the right one, though it holds a character
        /// that a query gives a meaning, gives the session and the list.
        /// </summary>
        [Fact]
        public void LoginWithTheRightPasswordGetsTheServerList()
        {
            using (GameRun run = Started())
            {
                run.Server.Accounts.Register("bob", "p&w");
                string port = IPConfig.getSelf().loginPort;
                IPConfig.getSelf().loginPort = ClosedPort();
                LogIn(run, "bob", "p&w");
                run.RunUntil(() => Shown(run, Message));
                Assert.StartsWith("Login failed: ", run.Label(Message));
                Assert.False(Loading.Instance.gameObject.activeSelf);
                IPConfig.getSelf().loginPort = port;

                LogIn(run, "bob", "nope");
                run.RunUntil(() => run.Label(Message) == "Login failed: Wrong password");

                LogIn(run, "bob", "p&w");
                run.RunUntil(() => Shown(run, Screen + "/ServerPanel"));
                Assert.Equal(run.Server.Accounts.ByName("bob").Sid, Login.getInstance().userInfo["sid"]);
                Assert.Equal("bob", DataManager.PlayerName);
            }
        }

        /// <summary>
        /// A channel SDK's login callback, as the SDK sends it, starts the login with the channel's
        /// session; the stand-in can't confirm a channel session, so the login form comes back.
        /// </summary>
        [Fact]
        public void ChannelLoginCallbackStartsTheLogin()
        {
            using (GameRun run = Started())
            {
                PlatformSelector.Instance.type = PlatformSelector.platformTypes.NEW_A_YXF;
                GameObject sdk = new GameObject("AndroidSDKYXF");
                sdk.AddComponent<AndroidSDKYXF>();
                sdk.SendMessage("HandleAndroidMessage", "loginsuc&42&bob&1700000000&tok");
                Assert.False(run.Find(Screen + "/LoginPanel/ButtonLogin").activeSelf);
                Assert.Equal("0;511;bob;756-tok-1700000000", Login.getInstance().userInfo["sid"]);

                run.RunUntil(() => run.Find(Screen + "/LoginPanel/ButtonLogin").activeSelf);
                Assert.False(Shown(run, Screen + "/ServerPanel"));
            }
        }

        /// <summary>
        /// The first list comes after the intro movie; it shows the server with the account's role.
        /// </summary>
        [Fact]
        public void ServerListComesAfterTheFirstRunCG()
        {
            using (GameRun run = Started())
            {
                Account bob = run.Server.Accounts.Register("bob", "pw");
                run.Server.Accounts.CreateRole(bob, "hero", 1, 0, 0, 1, null);
                LogIn(run, "bob", "pw");
                run.RunUntil(() => run.Find("CGPrefab(Clone)") != null);
                Assert.False(Shown(run, Screen + "/ServerPanel"));
                run.RunUntil(() => Shown(run, Screen + "/ServerPanel"));
                Assert.Null(run.Find("CGPrefab(Clone)"));
                Assert.Equal("True", DataManager.CGPlayed);
                Assert.Equal("Stand-in open hero 1lv", run.Label(Screen + "/ServerPanel/Grid/server0/Label"));
                Assert.Equal("Stand-in open hero 1lv", run.Label(Screen + "/ServerPanel/LabelServer"));
            }
        }

        /// <summary>
        /// Entering the server logs in to its data server: a new account goes on to the create screen.
        /// </summary>
        [Fact]
        public void EnteringTheServerLogsInToItsDataServer()
        {
            using (GameRun run = Started())
            {
                run.Server.Accounts.Register("bob", "pw");
                LogIn(run, "bob", "pw");
                run.RunUntil(() => Shown(run, Screen + "/ServerPanel"));
                run.Click(Screen + "/ServerPanel/ButtonEnter");
                run.RunUntil(() => Shown(run, GameRun.UI + "/createUI"));
                Assert.Equal(run.Server.Accounts.ByName("bob").SessionId, Login.getInstance().sessionId);
                Assert.Equal(1, Login.getInstance().userInfo["serverid"]);
                Assert.Equal("1", DataManager.PlayerServerID);
                Assert.Equal("Stand-in", DataManager.PlayerServerName);
            }
        }

        /// <summary>
        /// A data-server login whose session the server no longer knows (the account logged in
        /// elsewhere since) gets the fault's message and no create screen.
        /// </summary>
        [Fact]
        public void DataServerLoginFaultShowsItsMessage()
        {
            using (GameRun run = Started())
            using (HttpClient elsewhere = new HttpClient())
            {
                run.Server.Accounts.Register("bob", "pw");
                LogIn(run, "bob", "pw");
                run.RunUntil(() => Shown(run, Screen + "/ServerPanel"));
                elsewhere.GetAsync("http://127.0.0.1:" + run.Server.HttpPort + "/erating/simple/login?name=bob&password=pw").Result.Dispose();
                run.Click(Screen + "/ServerPanel/ButtonEnter");
                run.RunUntil(() => Shown(run, Message));
                Assert.Equal("The session has expired, log in again", run.Label(Message));
                run.Frames(10);
                Assert.False(Shown(run, GameRun.UI + "/createUI"));
            }
        }

        private static GameRun Started()
        {
            GameRun run = GameRun.Start();
            run.RunUntil(() => run.Find(Screen + "/LoginPanel") != null);
            return run;
        }

        /// <summary>
        /// A local port that nothing listens on.
        /// </summary>
        private static string ClosedPort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port.ToString();
        }

        private static bool Shown(GameRun run, string path)
        {
            GameObject go = run.Find(path);
            return go != null && go.activeInHierarchy;
        }

        private static void LogIn(GameRun run, string name, string password)
        {
            run.Type(Screen + "/LoginPanel/InputName", name);
            run.Type(Screen + "/LoginPanel/InputPassword", password);
            run.Click(Screen + "/LoginPanel/ButtonLogin");
        }

        private static void Register(GameRun run, string name)
        {
            run.Type(Screen + "/RegisterPanel/InputName", name);
            run.Type(Screen + "/RegisterPanel/InputPassword", "pw1");
            run.Type(Screen + "/RegisterPanel/InputPasswordAgain", "pw1");
            run.Click(Screen + "/RegisterPanel/ButtonRegister");
        }
    }
}
