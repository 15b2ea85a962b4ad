using System;
using System.IO;
using StandIn.State;
using ServerRole = StandIn.State.Role;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The account jobs from the data server on, from the start against the stand-in server: the
    /// random name and the role's creation on the create screen, the first disciple, entering the
    /// game to the main screen, the reconnect after a lost link, being put offline, the raw
    /// debug command in the chat input, and the way back from each screen to the main screen.
    /// </summary>
    public class EnterGameTests
    {
        private const string Login = GameRun.Login;
        private const string Create = GameRun.UI + "/createUI";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";
        private const string Head = GameRun.Head;
        private const string Boss = "UI Root (2D)/Camera/TopLeft/Panel(Clone)/bubaishenhua/time";
        private const string Chat = "UI Root (2D)/Camera/BottomLeft/Panel(Clone)/Input";
        private const string Spinner = "UI Root (2D)/Camera/Anchor/ConnectionAgainParent(Clone)/ZhuanquanGameObject";

        /// <summary>
        /// The create screen opens with a name from the server; the random button asks for another.
        /// </summary>
        [Fact]
        public void RandomNameComesFromTheServer()
        {
            using (GameRun run = EnterServer(null))
            {
                run.RunUntil(() => Shown(run, Create + "/create") && Name(run).Length > 0);
                run.Type(Create + "/campName", "");
                run.Click(Create + "/create/ButtonRandom");
                run.RunUntil(() => Name(run).Length > 0);
                Assert.Contains(run.Server.Tables.Surnames, s => Name(run).StartsWith(s));
                Assert.False(run.Server.Accounts.RoleNameTaken(Name(run)));
            }
        }

        /// <summary>
        /// An empty name gets the screen's message and a taken one the server's; a name with a
        /// sensitive word is created masked, and the first disciple is offered.
        /// </summary>
        [Fact]
        public void CreateRoleChecksTheNameAndCreatesTheRole()
        {
            using (GameRun run = EnterServer(null))
            {
                NewRole(run.Server, "taken", "Hero");
                run.RunUntil(() => Shown(run, Create + "/create"));
                run.Type(Create + "/campName", "  ");
                run.Click(Create + "/create/ButtonCreate");
                Assert.Equal("Enter a name", run.Label(Message));

                run.Type(Create + "/campName", "Hero");
                run.Click(Create + "/create/ButtonCreate");
                run.RunUntil(() => run.Label(Message) == "That name is taken");

                run.Type(Create + "/campName", "admin7");
                run.Click(Create + "/create/ButtonCreate");
                run.RunUntil(() => Shown(run, Create + "/select/diZiItem2"));
                Assert.Equal("*****7", run.Server.Accounts.ByName("alice").Role.Name);
                Assert.Equal("[238e23]Monk[-]", run.Label(Create + "/select/diZiItem1/name"));
            }
        }

        /// <summary>
        /// A returning player's role joins the game: the main screen's head bar and purse show the
        /// player record, and the main screen's own requests (the boss countdown) are answered.
        /// </summary>
        [Fact]
        public void EnterTheGameShowsThePlayerRecord()
        {
            using (GameRun run = EnterServer(server =>
            {
                ServerRole role = NewRole(server, "alice", "Hero");
                role.Record.TakeFirstDisciple(server.Tables, server.Tables.Disciples[0].Id);
                role.FirstDiscipleChosen = true;
                role.Record.Money = 2500;
            }))
            {
                run.RunUntil(() => Shown(run, Head + "/name1"));
                Assert.Equal("Hero", run.Label(Head + "/name1"));
                Assert.Equal("1", run.Label(Head + "/Level"));
                Assert.Equal("VIP0", run.Label(Head + "/ButtonVip/Label"));
                Assert.Equal("Silver：2500", run.Label("UI Root (2D)/Camera/Bottom/Panel(Clone)/Mount/money"));
                run.RunUntil(() => Shown(run, Boss) && run.Label(Boss).Length > 0);
                Assert.Equal("01:00:00", run.Label(Boss));
                Assert.False(Shown(run, Create));
            }
        }

        /// <summary>
        /// A new role picks its first disciple on the create screen; the pick reaches the server,
        /// the game is joined as a first-time creation, and the main screen opens.
        /// </summary>
        [Fact]
        public void FirstDiscipleIsPickedThenTheGameOpens()
        {
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try
            {
                using (GameRun run = EnterServer(null))
                {
                    run.RunUntil(() => Shown(run, Create + "/create") && Name(run).Length > 0);
                    run.Click(Create + "/create/ButtonCreate");
                    run.RunUntil(() => Shown(run, Create + "/select/diZiItem2"));
                    run.Click(Create + "/select/diZiItem2");
                    run.Click(Create + "/select/ButtonEnter");
                    run.RunUntil(() => Shown(run, Head + "/name1"));
                    ServerRole role = run.Server.Accounts.ByName("alice").Role;
                    Assert.Equal(run.Server.Tables.Disciples[2].Id, role.Record.Disciples[0].Config.Id);
                    Assert.Equal(role.Name, run.Label(Head + "/name1"));
                    Assert.Equal(role.Record.Disciples.Count, KindUtil.GetHeroInfo().diZiList.Count);
                    Assert.Contains("HandleNotification->FIRST_TIME_CREATE", log.ToString());
                }
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        /// <summary>
        /// When the game server stops answering, the ping finds the lost link: the spinner shows, a
        /// new connection joins the game again, and the spinner goes.
        /// </summary>
        [Fact]
        public void LostLinkReconnects()
        {
            using (GameRun run = InTheGame())
            {
                run.Server.Command("drop");
                run.RunUntil(() => Shown(run, Spinner), 4000);
                run.RunUntil(() => !Shown(run, Spinner), 1000);
                Assert.Equal("Hero", run.Label(Head + "/name1"));
            }
        }

        /// <summary>
        /// The server's kick shows its message and returns to the login screen.
        /// </summary>
        [Fact]
        public void KickReturnsToTheLoginScreen()
        {
            using (GameRun run = InTheGame())
            {
                run.Server.PushToGame(39, 1);
                run.RunUntil(() => Shown(run, Message) && run.Label(Message) == "The server has put you offline");
                run.RunUntil(() => Shown(run, Login + "/LoginPanel/ButtonLogin"));
                Assert.False(Shown(run, Head));
            }
        }

        /// <summary>
        /// A raw command typed in the chat input reaches the game server with its typed fields, as a
        /// plain send or a block with one field: the stand-in runs "takeover", which puts the
        /// player offline.
        /// </summary>
        [Theory]
        [InlineData("/send")]
        [InlineData("/sendDC")]
        public void DebugCommandFromTheChatInputReachesTheServer(string command)
        {
            using (GameRun run = InTheGame())
            {
                run.Type(Chat, command + " utf takeover");
                run.Click(Chat + "/ButtonSend");
                run.RunUntil(() => Shown(run, Message) && run.Label(Message) == "Your account has logged in elsewhere");
            }
        }

        /// <summary>
        /// A way back: each screen that the main screen's buttons open, and those opened from them,
        /// closes by its close or return button to the screen below and to the main screen, whose
        /// buttons answer again and whose head bar reads the record anew (a level gained meanwhile).
        /// </summary>
        [Fact]
        public void EachScreenClosesBackToTheMainScreen()
        {
            const string U = GameRun.UI + "/";
            const string TR = "UI Root (2D)/Camera/TopRight/Panel(Clone)/";
            const string BR = "UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel/";
            const string BL = "UI Root (2D)/Camera/BottomLeft/Panel(Clone)/";
            string[][] ways =
            {
                new[] { BR + "packageUI", U + "packageUI(Clone)/ButtonClose" },
                new[] { Head, U + "mengpaixinxiUI(Clone)/ButtonClose" },
                new[] { Head + "/ButtonVip", U + "VipUI(Clone)/ButtonClose" },
                new[] { TR + "ButtonChongzhi", U + "VipUI(Clone)/ButtonClose" },
                new[] { TR + "Shiji/diziListUI", U + "diziListUI(Clone)/DiZiPanel/DraggablePanel/UIGrid/diziListItem_10001",
                    U + "diziAboutUI(Clone)/ButtonReturn", U + "diziListUI(Clone)/ButtonClose" },
                new[] { TR + "Shiji/equipUI", U + "equipUI(Clone)/equipPanel/DraggablePanel/UIGrid/EquipListitem_0/EquipAboutUI_0/info/forgePanel",
                    U + "equipUI(Clone)/forgePanel/equipPanel", U + "equipUI(Clone)/equipPanel/ButtonClose" },
                new[] { TR + "Shiji/Manoeuver", U + "Manoeuver(Clone)/Tab/Weishou", U + "Manoeuver(Clone)/Weishou/Left/1",
                    U + "weishouListUI(Clone)/ButtonClose", U + "Manoeuver(Clone)/ButtonClose" },
                new[] { TR + "Shiji/QiyuUI", U + "QiyuUI(Clone)/DraggablePanel/UIGrid/MojiaoUI", U + "QiyuUI(Clone)/MojiaoUI/RightPanel/ButtonPaiHang",
                    U + "MojiaopaihangUI(Clone)/ButtonClose", U + "QiyuUI(Clone)/ButtonClose" },
                new[] { TR + "Shiji/wuxueUI", U + "wuxueUI(Clone)/wuxuePanel/ButtonClose" },
                new[] { TR + "StoreUI", U + "StoreUI(Clone)/ButtonClose" },
                new[] { BR + "Buttonset", U + "SetUpUI(Clone)/SetUpMain/ButtonClose" },
                new[] { BR + "lujianUI", U + "lujianUI(Clone)/zhujiao/ButtonKuaFu", U + "KuaFuLunJianUI(Clone)/ButtonPaiMing",
                    U + "KuaFuPaiHangUI(Clone)/ButtonClose", U + "KuaFuLunJianUI(Clone)/ButtonClose", U + "lujianUI(Clone)/ButtonClose" },
                new[] { BR + "lveduoUI", U + "lveduoUI(Clone)/Info/slot1", U + "GetRolesListUI(Clone)/ButtonClose", U + "lveduoUI(Clone)/ButtonClose" },
                new[] { BR + "ZhushouUI", U + "ZhushouUI(Clone)/ButtonClose" },
                new[] { BR + "enyuanUI", U + "enyuanUI(Clone)/ButtonClose" },
                new[] { BR + "chongwuUI", U + "ChongWuUI(Clone)/ButtonClose" },
                new[] { BR + "paihangbangUI", U + "PaiHangBangUI(Clone)/ButtonClose" },
                new[] { BL + "Buttonchat", U + "ChatUI(Clone)/ButtonClose" },
                new[] { BL + "Buttonluntan", U + "MuBiaoUI(Clone)/ButtonClose" },
                new[] { BL + "Kaifulibao", U + "KaifulibaoUI(Clone)/ButtonClose" },
            };
            using (GameRun run = GameRun.InTheGame(role => role.Record.Level = 2))
            {
                run.Server.Command("levelup");
                run.RunUntil(() => KindUtil.GetHeroInfo().campLv == 3);
                Assert.Equal("2", run.Label(Head + "/Level"));
                foreach (string[] way in ways)
                {
                    foreach (string click in way)
                    {
                        run.RunUntil(() => Shown(run, click));
                        run.Click(click);
                        run.Frames(1);
                    }
                    run.RunUntil(() => Shown(run, way[0]));
                    Assert.Equal("3", run.Label(Head + "/Level"));
                }
            }
        }

        private static GameRun EnterServer(Action<StandIn.StandInServer> setup) => GameRun.EnterServer(setup);

        private static GameRun InTheGame() => GameRun.InTheGame();

        private static ServerRole NewRole(StandIn.StandInServer server, string account, string name) => GameRun.NewRole(server, account, name);

        private static string Name(GameRun run)
        {
            return run.Find(Create + "/campName").GetComponent<UIInput>().text;
        }

        private static bool Shown(GameRun run, string path) => run.Shown(path);
    }
}
