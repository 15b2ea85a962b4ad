using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The leaderboards (AA) from the main screen's button against the stand-in: its roles Rival1..3
    /// and the player "Hero", each board ranking them by its value.
    /// </summary>
    public class PaiHangTests
    {
        private const string Button = "UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel/paihangbangUI";
        private const string Board = GameRun.UI + "/PaiHangBangUI(Clone)";
        private const string Row = Board + "/Panel/UIGrid/paihangbangItem";

        /// <summary>
        /// Below the boards' level (specialLimit 313) the gate's message shows; at it, AA1: the
        /// level board lists every role and the player's place, the VIP board the record's VIP
        /// level, the worth board the line-ups' worth, the pet board the pets' level; AA2: a row's
        /// player shows his disciples. The stand-in's roles are level 1.
        /// </summary>
        [Fact]
        public void TheBoardsListThePlayersAndShowOne()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                run.Click(Button);
                string text = FountController.instance.getInfo(FountController.instance.duiwudengjixu) + 2 + FountController.instance.getInfo(FountController.instance.jikaiqi);
                run.RunUntil(() => run.Shown(GameRun.UI + "/systeminfo(Clone)/label") && run.Label(GameRun.UI + "/systeminfo(Clone)/label") == text);
                Assert.False(run.Shown(Board));
            }
            using (GameRun run = GameRun.InTheGame(role => { role.Record.Level = 2; role.Record.VipLevel = 1; }))
            {
                run.Click(Button);
                run.RunUntil(() => run.Shown(Row + "3"));
                Assert.Equal("Hero", run.Label(Row + "0/LabelName"));
                Assert.Equal("2lv", run.Label(Row + "0/Label"));
                Assert.EndsWith(":1", run.Label(Board + "/LabelPaiMing"));
                run.Click(Board + "/Tab/vip");
                run.RunUntil(() => run.Shown(Row + "0/LabelVIP"));
                Assert.Equal("[fef500]VIP1", run.Label(Row + "0/LabelVIP"));
                run.Click(Board + "/Tab/chongwu");
                run.RunUntil(() => !run.Shown(Row + "0/ButtonFind"));
                Assert.Equal("1lv", run.Label(Row + "0/Label"));
                run.Click(Board + "/Tab/shenjia");
                run.RunUntil(() => run.Shown(Row + "0/yuanbao"));
                Assert.Equal("300", run.Label(Row + "0/Label"));
                run.Click(Row + "1/ButtonFind");
                run.RunUntil(() => run.Shown(GameRun.UI + "/diziAboutUI(Clone)/name"));
            }
        }
    }
}
