using System.Linq;
using StandIn.State;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Levels and battle from the main screen's map against the stand-in server: a big level's
    /// stages (B1), their fights and result screens (B3, B4), the next big level's push (B2),
    /// noodles (B5), attempts (B6), the full-star reward (B7) and the tutorial step (P1). The tables
    /// hold big level 1 (stages 101 and 102, 100 money each, 5 stamina each) and big level 2.
    /// </summary>
    public class LevelTests
    {
        private const string Map = "UI Root (2D)/Camera/Anchor/Map/Grid/Item";
        private const string Stages = GameRun.UI + "/xiaoguankaUI(Clone)";
        private const string Cards = Stages + "/DraggablePanel/UIGrid";
        private const string Result = GameRun.UI + "/battleUI/combatResultUI(Clone)";
        private const string Failure = GameRun.UI + "/battleUI/combatFailureUI(Clone)";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";

        /// <summary>
        /// B1-B4, P1: the map's node opens the big level; stage 101 plays its scripted battle
        /// (virtrualBattal), 102 the server's with its in-fight story (zhandouneijuqing), two taps; each won stage shows its money and opens the next; with the line at full stars the noodle card shows, the tutorial step it points
        /// at is saved on the server, and the next big level is on the map, the main screen's controller shown and the
        /// spinner off; the head bar shows the wins' money, and their exp as a team level more; a disciple shows the exp of both wins.
        /// </summary>
        [Fact]
        public void WinningTheStagesOpensTheNextStageAndBigLevel()
        {
            PlayerRecord record = null;
            using (GameRun run = GameRun.InTheGame(role => record = role.Record))
            {
                OpenBigLevel(run);
                Assert.Equal("Bamboo Grove", run.Label(Stages + "/info/LabeName"));
                Assert.False(run.Shown(Cards + "/102"));

                Assert.Equal("Bandits", Fight(run, 101, Result));
                Assert.Equal("+100", run.Label(Result + "/money"));
                run.Click(Result + "/ButtonContinue");
                run.RunUntil(() => run.Shown(Cards + "/102/Button"));
                Assert.True(run.Shown(Cards + "/101/Panel/Checkbox3/Checkmark"));
                Assert.Equal("25/30", run.Label(Stages + "/info/Label4"));

                string story = "UI Root (2D)/Camera/Anchor/juqingduihuaPrefab(Clone)";
                Assert.Equal("Bandit Camp", Fight(run, 102, story));
                Assert.Equal("Halt, bandits!", run.Label(story + "/Left/Label"));
                run.Click(story);
                Assert.Equal("This camp is ours.", run.Label(story + "/Right/Label"));
                run.Click(story);
                run.RunUntil(() => run.Shown(Result), 6000);
                run.Click(Result + "/ButtonContinue");
                run.RunUntil(() => run.Shown(Cards + "/1_1/Button"));
                Assert.Equal("6/6", run.Label(Cards + "/1_1/xingShu"));
                run.RunUntil(() => record.GuideSteps.ElementAtOrDefault(28) == 1);

                run.Click(Stages + "/ButtonClose");
                run.RunUntil(() => run.Shown(Map + "/xiaoguankaUI_2"));
                run.RunUntil(() => run.Shown("UI Root (2D)/Camera/Anchor/Main") && !run.Shown(GameRun.UI + "/Loading(Clone)"));
                Assert.Equal("Silver：10200", run.Label("UI Root (2D)/Camera/Bottom/Panel(Clone)/Mount/money"));
                Assert.Equal("2", run.Label(GameRun.Head + "/Level"));
                Assert.Equal("0/200", run.Label(GameRun.Head + "/Label1"));
                DiscipleTests.OpenDisciple(run, 10003);
                Assert.Equal("Exp 100/100", run.Label(GameRun.UI + "/diziAboutUI(Clone)/exp"));
            }
        }

        /// <summary>
        /// B4: after `lose` the fight ends on the defeat screen, whose close leads back to the
        /// stage, which has no stars and opened nothing.
        /// </summary>
        [Fact]
        public void LostFightShowsTheDefeatScreenAndOpensNothing()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                OpenBigLevel(run);
                run.Server.Command("lose");
                Fight(run, 101, Failure);
                run.Click(Failure + "/ButtonColse");
                run.RunUntil(() => run.Shown(Cards + "/101/Button"));
                Assert.False(run.Shown(Cards + "/101/Panel/Checkbox1/Checkmark"));
                Assert.False(run.Shown(Cards + "/102"));
            }
        }

        /// <summary>
        /// B5: the full-star card's noodles fill stamina again and the card shows them eaten.
        /// </summary>
        [Fact]
        public void NoodlesRestoreStamina()
        {
            using (GameRun run = GameRun.InTheGame(role => { ClearLine(role.Record); role.Record.TiLi = 0; }))
            {
                OpenBigLevel(run);
                run.RunUntil(() => run.Shown(Cards + "/1_1/Button"));
                Assert.Equal("0/30", run.Label(Stages + "/info/Label4"));
                run.Click(Cards + "/1_1/Button");
                run.RunUntil(() => run.Shown(Message) && run.Label(Message) == "Noodles eaten: stamina restored");
                Assert.Equal("30/30", run.Label(Stages + "/info/Label4"));
                Assert.False(run.Shown(Cards + "/1_1/Button"));
            }
        }

        /// <summary>
        /// B6: a stage with no attempts left offers to buy them (20 money, specialLimit 101); the
        /// purchase fills them; with too little money the server's fault text shows.
        /// </summary>
        [Fact]
        public void BuyingAttemptsTakesTheirPrice()
        {
            PlayerRecord record = null;
            using (GameRun run = GameRun.InTheGame(role =>
            {
                record = role.Record;
                ClearLine(record);
                record.BigLevels[0].Lines[0].Stages.ForEach(s => s.Count = 0);
                record.Money = 30;
            }))
            {
                OpenBigLevel(run);
                BuyAttempts(run, 101);
                run.RunUntil(() => run.Label(Cards + "/101/Button/Label") == "(3/3)");
                Assert.Equal(10, record.Money);

                BuyAttempts(run, 102);
                run.RunUntil(() => run.Shown(Message) && run.Label(Message) == "Not enough money");
                Assert.Equal("(0/3)", run.Label(Cards + "/102/Button/Label"));
            }
        }

        /// <summary>
        /// B7: a line at full stars has its reward to claim; the claim puts its items in the bag
        /// and the panel shows it claimed.
        /// </summary>
        [Fact]
        public void FullStarRewardIsClaimedOnce()
        {
            PlayerRecord record = null;
            using (GameRun run = GameRun.InTheGame(role => { record = role.Record; ClearLine(record); record.BigLevels[0].Lines[0].Reward = 1; }))
            {
                OpenBigLevel(run);
                run.RunUntil(() => run.Shown(Cards + "/1_1"));
                run.Click(Stages + "/Tab/ButtonManXingJiangLi");
                string tips = Stages + "/TipsManXingJiangliTips/Buttonputong";
                Assert.True(run.Shown(tips + "/lvse/LabelMiddle"));

                run.Click(tips);
                run.RunUntil(() => run.Shown(tips + "/yilingqu"));
                Assert.Equal("Claimed", run.Label(Message));
                Assert.Equal(3, record.Goods.First(g => g.Id == 13000001).Num);
                Assert.Equal(2, record.BigLevels[0].Lines[0].Reward);
            }
        }

        private static void OpenBigLevel(GameRun run)
        {
            run.RunUntil(() => run.Shown(Map + "/xiaoguankaUI_1"));
            run.Click(Map + "/xiaoguankaUI_1");
            run.RunUntil(() => run.Shown(Stages + "/info/LabeName") && run.Shown(Cards + "/101"));
        }

        /// <summary>Starts the stage's fight and plays it to the screen; the foes' name as the
        /// fight showed it.</summary>
        private static string Fight(GameRun run, int stage, string screen)
        {
            run.Click(Cards + "/" + stage);
            run.Click(Cards + "/" + stage + "/Button");
            string foes = GameRun.UI + "/battleUI/combatUI(Clone)/Label2";
            run.RunUntil(() => run.Shown(foes));
            string name = run.Label(foes);
            run.RunUntil(() => run.Shown(screen), 6000);
            return name;
        }

        private static void BuyAttempts(GameRun run, int stage)
        {
            run.Click(Cards + "/" + stage);
            run.Click(Cards + "/" + stage + "/Button");
            run.Click(GameRun.UI + "/TanChuKuang/xiaoguankaTips(Clone)/ButtonConfirm");
        }

        /// <summary>Both stages of big level 1 won at three stars.</summary>
        private static void ClearLine(PlayerRecord record)
        {
            PlayerRecord.LevelLine line = record.BigLevels[0].Lines[0];
            line.Stages.Add(new PlayerRecord.Stage { Id = 102 });
            line.Stages.ForEach(s => s.Stars = 3);
        }
    }
}
