using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using game.util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The engine rules the jobs rest on, through the project's own behaviours: timers (Invoke,
    /// InvokeRepeating), OnEnable and OnDisable on SetActive, and a coroutine waiting on a download.
    /// (Find on a placeholder screen and clicks reaching UIEventListener.onClick are driven by the
    /// login screen in ScreenTests.)
    /// </summary>
    public class EngineTests : IDisposable
    {
        private readonly GameRun run = new GameRun();

        public void Dispose()
        {
            run.Dispose();
        }

        /// <summary>
        /// Delay hides its object on Start and shows it again through Invoke after delayTime; the
        /// spending panel's countdown ticks once a second through InvokeRepeating.
        /// </summary>
        [Fact]
        public void InvokeAndInvokeRepeatingFireOnGameTime()
        {
            GameObject effect = new GameObject("effect");
            effect.AddComponent<Delay>().delayTime = 0.5f;
            run.Frames(1);
            Assert.False(effect.activeSelf);
            run.Frames(14);
            Assert.False(effect.activeSelf);
            run.Frames(1);
            Assert.True(effect.activeSelf);

            XiaoFeiGiftPanel panel = Placeholder("UI/QiYu/XiaoFeiGiftPanel").GetComponent<XiaoFeiGiftPanel>();
            panel.InitData(new Dictionary { { "data", new QyGiftInfo { time = 2, size = 0 } } });
            UILabel time = panel.transform.Find("time").GetComponent<UILabel>();
            run.Frames(1);
            Assert.Equal("00小时00分02秒", time.text);
            run.Frames(29);
            Assert.Equal("00小时00分02秒", time.text);
            run.Frames(1);
            Assert.Equal("00小时00分01秒", time.text);
            run.Frames(30);
            Assert.Equal("00小时00分00秒", time.text);
        }

        /// <summary>
        /// The menu notes on OnDisable that its group was hidden; on OnEnable it hides the group again
        /// if something showed it meanwhile.
        /// </summary>
        [Fact]
        public void SetActiveRunsOnDisableAndOnEnable()
        {
            MenuComponent menu = Placeholder("UI/MainUICtroler/Menu").GetComponent<MenuComponent>();
            run.Frames(1);
            GameObject group = menu.menuGroup.gameObject;
            Assert.False(group.activeSelf);

            menu.gameObject.SetActive(false);
            group.SetActive(true);
            menu.gameObject.SetActive(true);
            Assert.False(group.activeSelf);
        }

        /// <summary>
        /// Registration's coroutine yields its request and resumes with the reply's bytes: a
        /// refusal shows the server's reason.
        /// </summary>
        [Fact]
        public void ACoroutineWaitingOnAWWWResumesWithTheReply()
        {
            FountController.GetSelf().init(new[] { "ZhuCeFailXinXi[register failed: " });
            GameObject start = new GameObject("Start");
            PlatformSelector platform = start.AddComponent<PlatformSelector>();
            Placeholder("UI/Loading").GetComponent<Loading>();
            SystemInfoControl info = Placeholder("UI/systeminfo").GetComponent<SystemInfoControl>();

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (HttpListener http = new HttpListener())
            {
                http.Prefixes.Add("http://127.0.0.1:" + port + "/");
                http.Start();
                string asked = null;
                http.GetContextAsync().ContinueWith(t =>
                {
                    asked = t.Result.Request.Url.PathAndQuery;
                    byte[] reason = Encoding.UTF8.GetBytes("name taken");
                    byte[] reply = new byte[6 + reason.Length];
                    reply[3] = 1;
                    reply[5] = (byte)reason.Length;
                    reason.CopyTo(reply, 6);
                    t.Result.Response.OutputStream.Write(reply, 0, reply.Length);
                    t.Result.Response.Close();
                });
                IPConfig.getSelf().loginIp = "127.0.0.1";
                IPConfig.getSelf().loginPort = port.ToString();

                platform.StartCoroutine(RegisterController.ExecuteRegister("bob", "pw"));
                for (int i = 0; i < 300 && !info.label.gameObject.activeSelf; i++)
                {
                    Thread.Sleep(20);
                    run.Frames(1);
                }
                Assert.StartsWith("/erating/simple/regist?name=bob&password=pw", asked);
                Assert.Equal("register failed: name taken", info.label.text);
            }
        }

        private static GameObject Placeholder(string path)
        {
            return (GameObject)UnityEngine.Object.Instantiate(Resources.Load(path));
        }
    }
}
