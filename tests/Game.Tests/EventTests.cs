using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Goals, opening-week gifts and the settings screen, from the main screen against the stand-in
    /// server.
    /// </summary>
    public class EventTests
    {
        private const string BottomLeft = "UI Root (2D)/Camera/BottomLeft/Panel(Clone)";
        private const string Goals = GameRun.UI + "/MuBiaoUI(Clone)/DragPanel/Grid";
        private const string Gifts = GameRun.UI + "/KaifulibaoUI(Clone)";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";
        private const string Settings = GameRun.UI + "/SetUpUI(Clone)";

        /// <summary>
        /// V3, V1, V2, AE2: the goals icon shows while the event runs; the panel lists the record's goals
        /// with their small goals (done ones in green); only a done goal can be claimed, and its
        /// claim is kept on the server, marks it claimed and gives its reward's yuanbao.
        /// </summary>
        [Fact]
        public void GoalsPanelClaimsOnlyADoneGoal()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                run.RunUntil(() => run.Shown(BottomLeft + "/Buttonluntan"));
                run.Click(BottomLeft + "/Buttonluntan");
                // AE2: the spinner covers the screen until the reply comes.
                Assert.True(run.Shown(GameRun.UI + "/Loading(Clone)"));
                run.RunUntil(() => run.Shown(Goals + "/MuBiaoItem_2"));
                Assert.False(run.Shown(GameRun.UI + "/Loading(Clone)"));
                Assert.Equal("First steps", run.Label(Goals + "/MuBiaoItem_1/NameLabel"));
                Assert.Equal("[238e23]Reach level 1", run.Label(Goals + "/MuBiaoItem_1/XiaoMuBiao1"));
                Assert.Equal("Reach level 10", run.Label(Goals + "/MuBiaoItem_2/XiaoMuBiao1"));
                Assert.False(run.Find(Goals + "/MuBiaoItem_2/GetButton").GetComponent<BoxCollider>().enabled);

                run.Click(Goals + "/MuBiaoItem_1/GetButton");
                run.RunUntil(() => run.Shown(Goals + "/MuBiaoItem_1/GetButton/HasGetSprite"));
                Assert.Equal("Claimed", run.Label(Message));
                Assert.False(run.Find(Goals + "/MuBiaoItem_1/GetButton").GetComponent<BoxCollider>().enabled);
                Assert.Contains(1, run.Server.Accounts.ByName("alice").Role.Record.GoalsClaimed);
                Assert.Equal(200, KindUtil.GetHeroInfo().yuanBao);
            }
        }

        /// <summary>
        /// W1, W2: the opening-week panel lists the seven days' gifts; the day reached is claimed
        /// (its items shown in the tips), the later days stay shut.
        /// </summary>
        [Fact]
        public void OpeningGiftOfTheDayReachedIsClaimed()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                run.RunUntil(() => run.Shown(BottomLeft + "/Kaifulibao"));
                run.Click(BottomLeft + "/Kaifulibao");
                run.RunUntil(() => run.Shown(Gifts + "/DragPanel/Grid/DailyLibao(Clone)"));
                Transform grid = run.Find(Gifts + "/DragPanel/Grid").transform;
                Transform[] days = Enumerable.Range(0, grid.childCount).Select(grid.GetChild).Where(t => t.name == "DailyLibao(Clone)").ToArray();
                Assert.Equal(7, days.Length);
                Assert.Equal("Day 2 gift", days[1].Find("TitleLabel").GetComponent<UILabel>().text);
                Assert.False(days[1].Find("GetButton").GetComponent<BoxCollider>().enabled);

                days[0].Find("GetButton").gameObject.SendMessage("OnClick");
                run.RunUntil(() => run.Shown(Gifts + "/Tips"));
                Assert.Equal("[ffffff]Pill[-]", run.Label(Gifts + "/Tips/Slot1/NameLabel"));
                run.Click(Gifts + "/Tips/CloseButton");
                Assert.True(days[0].Find("GetButton/HasGetSprite").GetComponent<UISprite>().enabled);
                Assert.Contains(1, run.Server.Accounts.ByName("alice").Role.Record.GiftDaysClaimed);
            }
        }

        /// <summary>
        /// T1, T2, T4: the music switch silences the music and brings it back; this platform has no
        /// user centre; a bug report goes to the server with the typed text and is thanked for, and
        /// a second one within three seconds is refused.
        /// </summary>
        [Fact]
        public void SettingsSwitchTheMusicAndSendABugReport()
        {
            using (GameRun run = OpenSettings())
            {
                Assert.False(run.Shown(Settings + "/SetUpMain/userCenter"));
                run.Click(Settings + "/SetUpMain/button0/checkBox");
                Assert.True(DataManager.isYinYueShutdown());
                run.Click(Settings + "/SetUpMain/button0/checkBox");
                Assert.False(DataManager.isYinYueShutdown());

                run.Click(Settings + "/SetUpMain/button4");
                // The report waits for three seconds since the last one (the game's start at first).
                run.Frames(120);
                run.Type(Settings + "/BugCallBack/input", "The map is blank");
                run.Click(Settings + "/BugCallBack/ButtonSend");
                Assert.Equal("Thank you for your report", run.Label(Message));
                run.Click(Settings + "/BugCallBack/ButtonSend");
                Assert.Equal("Wait a moment before sending again", run.Label(Message));
            }
        }

        /// <summary>
        /// T5: an unknown key is refused; a key of the server's is redeemed once, its gift shown;
        /// the same key again is refused as used.
        /// </summary>
        [Fact]
        public void CdKeyIsRedeemedOnce()
        {
            using (GameRun run = OpenSettings())
            {
                run.Click(Settings + "/SetUpMain/button5");
                run.Type(Settings + "/CDKey/input", "nokey");
                run.Click(Settings + "/CDKey/ButtonOK");
                run.RunUntil(() => run.Label(Message) == "Check the key and try again");
                run.Type(Settings + "/CDKey/input", "welcome");
                run.Click(Settings + "/CDKey/ButtonOK");
                run.RunUntil(() => run.Shown(GameRun.UI + "/GiftBag/TipsGiftBag(Clone)/Grid/slot0"));
                Assert.Equal("[ffffff]Pill[-]", run.Label(GameRun.UI + "/GiftBag/TipsGiftBag(Clone)/Grid/slot0/name"));
                run.Click(Settings + "/CDKey/ButtonOK");
                run.RunUntil(() => run.Label(Message) == "That key has been used");
            }
        }

        /// <summary>
        /// T3: the typed code must be the one shown, and only a role below level 8 is reset; the
        /// reset role is gone from the server and the login screen comes back.
        /// </summary>
        [Fact]
        public void ResetAccountChecksTheCodeAndTheLevel()
        {
            using (GameRun run = OpenSettings(role => role.Record.Level = 8))
            {
                run.Click(Settings + "/SetUpMain/button6");
                run.Type(Settings + "/resetAccountWarming/input", "wrong!");
                run.Click(Settings + "/resetAccountWarming/ButtonOK");
                Assert.Equal("The code differs", run.Label(Message));
                run.Type(Settings + "/resetAccountWarming/input", ResetCode(run));
                run.Click(Settings + "/resetAccountWarming/ButtonOK");
                Assert.Equal("Only a role below level 8 can be reset", run.Label(Message));
            }
            using (GameRun run = OpenSettings())
            {
                run.Click(Settings + "/SetUpMain/button6");
                run.Type(Settings + "/resetAccountWarming/input", ResetCode(run));
                run.Click(Settings + "/resetAccountWarming/ButtonOK");
                run.RunUntil(() => run.Shown(GameRun.Login + "/LoginPanel/ButtonLogin"));
                Assert.Equal("Your role is reset", run.Label(Message));
                Assert.Null(run.Server.Accounts.ByName("alice").Role);
            }
        }

        /// <summary>
        /// T6: logging out closes the game connection and shows the login screen.
        /// </summary>
        [Fact]
        public void LogOutReturnsToTheLoginScreen()
        {
            using (GameRun run = OpenSettings())
            {
                run.Click(Settings + "/SetUpMain/button7");
                run.RunUntil(() => run.Shown(GameRun.Login + "/LoginPanel/ButtonLogin"));
                Assert.False(run.Shown(GameRun.Head));
            }
        }

        /// <summary>
        /// T7: the activity and help pages list their tables' entries and show the first one.
        /// </summary>
        [Fact]
        public void ActivityAndHelpPagesShowTheirEntries()
        {
            using (GameRun run = OpenSettings())
            {
                run.Click(Settings + "/SetUpMain/button2");
                Assert.Equal("Opening week", run.Label(Settings + "/Activity/Title"));
                Assert.Equal("Goals", run.Find(Settings + "/Activity/Back/DragPanel/Grid").transform.GetChild(1).Find("Label").GetComponent<UILabel>().text);
                run.Click(Settings + "/Activity/ButtonBack");
                run.Click(Settings + "/SetUpMain/button3");
                Assert.Equal("Levels", run.Label(Settings + "/Helper/Title"));
            }
        }

        private static GameRun OpenSettings(System.Action<StandIn.State.Role> setup = null)
        {
            GameRun run = GameRun.InTheGame(setup);
            run.Click("UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel/Buttonset");
            run.Frames(1);
            Assert.True(run.Shown(Settings + "/SetUpMain"));
            return run;
        }

        /// <summary>
        /// The code the reset page shows, as a person reads it.
        /// </summary>
        private static string ResetCode(GameRun run)
        {
            return System.Text.RegularExpressions.Regex.Match(run.Label(Settings + "/resetAccountWarming/LabelUP"), @"\]([0-9a-z]{6})\[").Groups[1].Value;
        }
    }
}
