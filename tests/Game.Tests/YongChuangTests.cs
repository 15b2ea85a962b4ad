using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The challenge tower (O) against the stand-in, from its pane in the adventure hall: the climb
    /// (ButtonContuine) and the ranking (ButtonPaiHang).
    /// </summary>
    public class YongChuangTests
    {
        private const string Tower = GameRun.UI + "/MojiaoUI2(Clone)";
        private const string Ranking = GameRun.UI + "/MojiaopaihangUI(Clone)";

        /// <summary>The player's record with a fourth disciple in the line-up, as the climb needs.</summary>
        private static GameRun WithFourDisciples(System.Action<StandIn.State.Role> setup = null)
        {
            StandIn.State.ConfigTables.Disciple spearman = new StandIn.State.ConfigTables.Disciple { Id = 10004, QiXue = 100, WuLi = 20, NeiLi = 20 };
            return GameRun.InTheGame(role =>
            {
                role.Record.Disciples.Add(new StandIn.State.PlayerRecord.DiscipleItem { Id = 200004, Config = spearman, Loc = 4 });
                setup?.Invoke(role);
            });
        }

        private const string Hall = GameRun.UI + "/QiyuUI(Clone)";

        /// <summary>Opens the hall's tower pane as the player does and clicks one of its buttons.</summary>
        private static void Pane(GameRun run, string button)
        {
            run.Click("UI Root (2D)/Camera/TopRight/Panel(Clone)/Shiji/QiyuUI");
            run.RunUntil(() => run.Shown(Hall + "/DraggablePanel/UIGrid/MojiaoUI"));
            run.Click(Hall + "/DraggablePanel/UIGrid/MojiaoUI");
            run.RunUntil(() => run.Shown(Hall + "/MojiaoUI/RightPanel/" + button));
            run.Click(Hall + "/MojiaoUI/RightPanel/" + button);
        }

        /// <summary>
        /// O1, O3, O7: with fewer than four in the line-up the climb is refused; with four the
        /// floor's opponents show, a fight won is the next floor and its stars (pushed to the
        /// player's record), through the tower's result screen.
        /// </summary>
        [Fact]
        public void TheClimbFightsTheFloorsOpponents()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                Pane(run, "ButtonContuine");
                run.RunUntil(() => run.Shown(GameRun.UI + "/systeminfo(Clone)/label"));
                Assert.Equal(FountController.instance.getInfo(FountController.instance.zhishaoshangzhensiren), run.Label(GameRun.UI + "/systeminfo(Clone)/label"));
            }
            using (GameRun run = WithFourDisciples())
            {
                Pane(run, "ButtonContuine");
                run.RunUntil(() => run.Shown(Tower + "/group/Label12") && KindUtil.GetHeroInfo().chuang.guanQia != null);
                Assert.Equal("0", run.Label(Tower + "/group/Label12"));
                run.Frames(60);
                run.Click(Tower + "/Button2");
                run.RunUntil(() => run.Shown(GameRun.UI + "/battleUI/MojiaoUI3(Clone)/group/BeiShu"), 6000);
                Assert.Equal("X2", run.Label(GameRun.UI + "/battleUI/MojiaoUI3(Clone)/group/BeiShu"));
                Assert.Equal(2, KindUtil.GetHeroInfo().chuang.nowGuanQian);
                Assert.Equal(2, KindUtil.GetHeroInfo().chuang.nowStar);
            }
        }

        /// <summary>
        /// O2: past floor 1 with spare stars the bonuses are offered; the one the stars pay for is
        /// picked and shows on the tower screen.
        /// </summary>
        [Fact]
        public void ABonusIsPickedWithTheStars()
        {
            using (GameRun run = WithFourDisciples(role =>
            {
                role.Record.TowerFloor = 2;
                role.Record.TowerSpareStars = 5;
            }))
            {
                Pane(run, "ButtonContuine");
                run.RunUntil(() => run.Shown(GameRun.UI + "/TanChuKuang/TipsMojiaoAttribute(Clone)/Group/ButtonWuli"));
                run.Click(GameRun.UI + "/TanChuKuang/TipsMojiaoAttribute(Clone)/Group/ButtonShenfa");
                run.Click(GameRun.UI + "/TanChuKuang/TipsMojiaoAttribute(Clone)/Group/ButtonWuli");
                run.RunUntil(() => run.Shown(Tower + "/group/Label6") && run.Label(Tower + "/group/Label6") == "[238e23]+3%");
                Assert.Equal("Attack+", run.Label(Tower + "/group/Label1"));
                Assert.Equal("+0%", run.Label(Tower + "/group/Label7"));
                Assert.Equal(2, run.Server.Accounts.ByName("alice").Role.Record.TowerSpareStars);
            }
        }

        /// <summary>
        /// O4: after a try used, back on floor 1, the sweep takes the climb back up to the best
        /// floor and the screen shows its tips.
        /// </summary>
        [Fact]
        public void TheSweepGoesBackToTheBestFloor()
        {
            using (GameRun run = WithFourDisciples(role =>
            {
                role.Record.TowerTriesUsed = 1;
                role.Record.TowerBestFloor = 3;
            }))
            {
                Pane(run, "ButtonContuine");
                run.RunUntil(() => run.Shown(Tower + "/ButtonSaoDang"));
                run.Click(Tower + "/ButtonSaoDang");
                run.RunUntil(() => run.Shown(Tower + "/Tips"));
                Assert.Equal(3, KindUtil.GetHeroInfo().chuang.nowGuanQian);
            }
        }

        /// <summary>
        /// O5, O6: the ranking lists every role by its best floor; a row's player shows his
        /// disciples.
        /// </summary>
        [Fact]
        public void TheRankingListsTheClimbersAndShowsOne()
        {
            using (GameRun run = GameRun.InTheGame(role => role.Record.TowerBestFloor = 5))
            {
                Pane(run, "ButtonPaiHang");
                run.RunUntil(() => run.Shown(Ranking + "/Panel/UIGrid/3/info/LabelName"));
                Assert.Equal("Hero", run.Label(Ranking + "/Panel/UIGrid/0/info/LabelName"));
                Assert.Equal("5", run.Label(Ranking + "/Panel/UIGrid/0/info/lvNum"));
                run.Click(Ranking + "/Panel/UIGrid/1/ButtonLook");
                run.RunUntil(() => run.Shown(GameRun.UI + "/diziAboutUI(Clone)/name"));
            }
        }
    }
}
