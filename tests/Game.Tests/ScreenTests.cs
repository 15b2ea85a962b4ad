using System;
using System.Collections.Generic;
using com.game.common.game.model.vo.system;
using game.facade.net;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

// The engine stand-in, the facades and PlayerPrefs are one program's state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// The screen helpers' rules and the login screen, on the engine stand-in with every prefab
    /// missing (so every screen object is a placeholder, as the start meets them without art).
    /// </summary>
    public class ScreenTests : IDisposable
    {
        private const string UIPath = "UI Root (2D)/Camera/Anchor/UI";

        private readonly GameRun run = new GameRun();

        private class RecordingMediator : Mediator
        {
            public readonly List<INotification> Received = new List<INotification>();

            public RecordingMediator() : base("ScreenTests.LOGIN_C")
            {
            }

            public override List<string> ListNotificationInterests
            {
                get { return new List<string> { NetFacadeCMD.LOGIN_C }; }
            }

            public override void HandleNotification(INotification notification)
            {
                Received.Add(notification);
            }
        }

        public void Dispose()
        {
            run.Dispose();
        }

        /// <summary>
        /// Numbers in words come from the text table; a "base;perLevel" value at level lv is
        /// base + perLevel * (lv - 1), times the scale, rounded.
        /// </summary>
        [Fact]
        public void NumbersInWordsAndLevelValues()
        {
            FountController.GetSelf().init(new[] { "Two[二", "Three[三", "Five[五", "Ten[十" });

            Assert.Equal("三", UITools.GetBigInt(3));
            Assert.Equal("十二", UITools.GetBigInt(12));
            Assert.Equal("二十五", UITools.GetBigInt(25));
            Assert.Equal("三十", UITools.GetBigInt(30));
            Assert.Equal(160, UITools.GetShenJia("100;20", 4, 1));
            Assert.Equal(7, UITools.GetShenJia("0.05;0.01", 3, 100));
        }

        /// <summary>
        /// The server list (through ServerListController and the main screen) chooses the server
        /// entered last; a closed server only shows its state's message. (LoginTests take the login
        /// and the entry into an open server from the start.)
        /// </summary>
        [Fact]
        public void LoginScreenChoosesTheServerEnteredLast()
        {
            FountController.GetSelf().init(new[] { "Ji[lv" });
            ServerStatusConfigData.GetSelf().Init(new[] { "id\tname\tjoin\ttips\tcolor", "-\t-\t-\t-\t-",
                "1\tnew\t1\topen\t1", "2\tfull\t0\tserver closed\t3" });
            GameObject start = new GameObject("Start");
            start.AddComponent<PlatformSelector>();
            start.AddComponent<ResourceLoader>();
            start.AddComponent<ScreenlockControler>();
            start.AddComponent<MainUICtroler>();
            Loading loading = Placeholder("UI/Loading").GetComponent<Loading>();
            loading.gameObject.SetActive(false);
            SystemInfoControl info = Placeholder("UI/systeminfo").GetComponent<SystemInfoControl>();
            GameObject ui = new GameObject("UI Root (2D)");
            foreach (string level in new[] { "Camera", "Anchor", "UI" })
            {
                GameObject child = new GameObject(level);
                child.transform.parent = ui.transform;
                ui = child;
            }
            GameObject denglu = Placeholder("UI/dengluUI");
            denglu.name = "dengluUI";
            denglu.transform.parent = ui.transform;
            denglu.GetComponent<LoginAboutControl>();

            DataManager.CGPlayed = "played";
            DataManager.PlayerServerID = "z2";
            ArryList<ServerList> servers = new ArryList<ServerList>();
            servers.Add(new ServerList { serverIp = "127.0.0.1", zoneId = "z1", serverId = 1, serverName = "One", serverStatus = 1 });
            servers.Add(new ServerList { serverIp = "127.0.0.1", zoneId = "z2", serverId = 2, serverName = "Two", serverStatus = 1, isRole = true, roleName = "hero", roleLevel = 5 });
            servers.Add(new ServerList { serverIp = "127.0.0.1", zoneId = "z3", serverId = 3, serverName = "Three", serverStatus = 2 });
            NetFacade net = NetFacade.GetInstance();
            RecordingMediator sent = new RecordingMediator();
            net.RegisterMediator(sent);
            try
            {
                new ServerListController().Execute(new Notification("SERVERLIST", servers));
                Assert.Equal("Two new hero 5lv", Label("ServerPanel/LabelServer"));

                Click("ServerPanel/Grid/server2");
                Click("ServerPanel/ButtonEnter");
                Assert.Equal("server closed", info.label.text);
                Assert.Empty(sent.Received);
                Assert.Equal("z2", DataManager.PlayerServerID);
            }
            finally
            {
                net.RemoveMediator(sent.MediatorName);
            }
        }

        private static GameObject Placeholder(string path)
        {
            return (GameObject)UnityEngine.Object.Instantiate(Resources.Load(path));
        }

        /// <summary>
        /// A person's click on the login screen, as NGUI's camera sends it.
        /// </summary>
        private static void Click(string path)
        {
            GameObject.Find(UIPath + "/dengluUI/" + path).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }

        private static string Label(string path)
        {
            return GameObject.Find(UIPath + "/dengluUI/" + path).GetComponent<UILabel>().text;
        }
    }
}
