using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Goals, opening-week gifts and the settings screen, from the main screen against the stand-in
    /// server (issue 22).
    /// </summary>
    public class EventTests
    {
        private const string BottomLeft = "UI Root (2D)/Camera/BottomLeft/Panel(Clone)";
        private const string Goals = GameRun.UI + "/MuBiaoUI(Clone)/DragPanel/Grid";
        private const string Gifts = GameRun.UI + "/KaifulibaoUI(Clone)";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";

        /// <summary>
        /// V3, V1, V2: the goals icon shows while the event runs; the panel lists the record's goals
        /// with their small goals (done ones in green); only a done goal can be claimed, and its
        /// claim is kept on the server and marks it claimed.
        /// </summary>
        [Fact]
        public void GoalsPanelClaimsOnlyADoneGoal()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                run.RunUntil(() => run.Shown(BottomLeft + "/Buttonluntan"));
                run.Click(BottomLeft + "/Buttonluntan");
                run.RunUntil(() => run.Shown(Goals + "/MuBiaoItem_2"));
                Assert.Equal("First steps", run.Label(Goals + "/MuBiaoItem_1/NameLabel"));
                Assert.Equal("[238e23]Reach level 1", run.Label(Goals + "/MuBiaoItem_1/XiaoMuBiao1"));
                Assert.Equal("Reach level 10", run.Label(Goals + "/MuBiaoItem_2/XiaoMuBiao1"));
                Assert.False(run.Find(Goals + "/MuBiaoItem_2/GetButton").GetComponent<BoxCollider>().enabled);

                run.Click(Goals + "/MuBiaoItem_1/GetButton");
                run.RunUntil(() => run.Shown(Goals + "/MuBiaoItem_1/GetButton/HasGetSprite"));
                Assert.Equal("Claimed", run.Label(Message));
                Assert.False(run.Find(Goals + "/MuBiaoItem_1/GetButton").GetComponent<BoxCollider>().enabled);
                Assert.Contains(1, run.Server.Accounts.ByName("alice").Role.Record.GoalsClaimed);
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
    }
}
