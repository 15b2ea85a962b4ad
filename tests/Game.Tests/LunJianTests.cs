using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The arena (J) and the cross-server arena (K), from the main screen's arena button against the
    /// stand-in: the player "Hero" ranks fourth, after the stand-in's roles Rival1..3.
    /// </summary>
    public class LunJianTests
    {
        private const string Button = "UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel/lujianUI";
        private const string Arena = GameRun.UI + "/lujianUI(Clone)";
        private const string Rival = Arena + "/RivalPlayer/back0/labelPlayer1/Labelname";
        private const string KuaFu = GameRun.UI + "/KuaFuLunJianUI(Clone)";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";
        private const string Result = GameRun.UI + "/battleUI/combatResultUI(Clone)";

        /// <summary>The arena's level (specialLimit 302).</summary>
        private const int ArenaLevel = 2;

        private static GameRun OpenArena(int matches = 0)
        {
            GameRun run = GameRun.InTheGame(role =>
            {
                role.Record.Level = ArenaLevel;
                role.Record.ArenaMatches = matches;
            });
            run.Click(Button);
            run.RunUntil(() => run.Shown(Rival));
            return run;
        }

        /// <summary>
        /// Below the arena's level the gate's message shows and nothing is asked for.
        /// </summary>
        [Fact]
        public void TheArenaIsShutBelowItsLevel()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                run.Click(Button);
                string text = FountController.instance.getInfo(FountController.instance.duiwudengjixu) + ArenaLevel + FountController.instance.getInfo(FountController.instance.jikaiqi);
                run.RunUntil(() => run.Shown(Message) && run.Label(Message) == text);
                Assert.False(run.Shown(Arena));
            }
        }

        /// <summary>
        /// J1, J2, J4, J6: the arena shows the player's rank and the opponents; a refresh brings
        /// the next ones; an opponent's card shows his disciples; the ranking lists every role.
        /// </summary>
        [Fact]
        public void TheArenaShowsOpponentsAndTheRanking()
        {
            using (GameRun run = OpenArena())
            {
                Assert.Equal("4", run.Label(Arena + "/zhujiao/Labelnumber1"));
                Assert.Equal("Rival1", run.Label(Rival));
                run.Click(Arena + "/ButtonUpdate");
                run.RunUntil(() => run.Label(Rival) == "Rival2");

                run.Click(Arena + "/RivalPlayer/back0/1_model(Clone)");
                Assert.Equal("Rival2", run.Label(Arena + "/luanjianPopup(Clone)/Info/LabelName"));
                run.Click(Arena + "/luanjianPopup(Clone)/tiaozhan/Button");
                run.RunUntil(() => run.Shown(GameRun.UI + "/diziAboutUI(Clone)/name"));
                Assert.EndsWith("[-]", run.Label(GameRun.UI + "/diziAboutUI(Clone)/name"));
            }
            using (GameRun run = OpenArena())
            {
                run.Click(Arena + "/ButtonPaiMing");
                string ranking = GameRun.UI + "/lunjianpaihangUI(Clone)";
                run.RunUntil(() => run.Shown(ranking + "/Panel/UIGrid/LunJianitem3"));
                Assert.Equal("Hero", run.Label(ranking + "/Panel/UIGrid/LunJianitem3/LabelName"));
                Assert.Equal("1/1", run.Label(ranking + "/LabelPage"));
                Assert.False(run.Shown(Arena));
            }
        }

        /// <summary>
        /// J5, J10: the day's reward can't be claimed before a match; after one, unticking it claims
        /// it, and the honour it gives is pushed to the screen.
        /// </summary>
        [Fact]
        public void TheRewardIsClaimedOnceAfterAMatch()
        {
            using (GameRun run = OpenArena())
            {
                run.Click(Arena + "/left/Buttonreaward");
                run.Click(Arena + "/luanjianAward(Clone)/Panel/UIGrid/12/Checkbox");
                run.Frames(20);
                Assert.True(run.Server.Accounts.ByName("alice").Role.Record.ArenaAwardClaimable);
            }
            using (GameRun run = OpenArena(matches: 1))
            {
                run.Click(Arena + "/left/Buttonreaward");
                run.Click(Arena + "/luanjianAward(Clone)/Panel/UIGrid/12/Checkbox");
                run.RunUntil(() => run.Label(Arena + "/zhujiao/Labelnumber2") == "10");
                Assert.False(run.Server.Accounts.ByName("alice").Role.Record.ArenaAwardClaimable);
            }
        }

        /// <summary>
        /// J8, J9: the champion rewards show what is left; one the player has reached is taken, one
        /// he hasn't can't be. Closed, they leave the arena, whose close reaches the main screen.
        /// </summary>
        [Fact]
        public void ChampionRewardsAreTakenWhenReached()
        {
            using (GameRun run = OpenArena())
            {
                string list = GameRun.UI + "/LunjianPaimingUI(Clone)";
                run.Click(Arena + "/zhujiao/ButtonHead");
                run.RunUntil(() => run.Shown(list + "/Level/DragPanel/Grid/BelvilixBaItem_1"));
                Assert.False(run.Shown(Arena));
                run.Click(list + "/PaiMing/DragPanel/Grid/BelvilixBaItem_1/GetButton");
                run.Click(list + "/Level/DragPanel/Grid/BelvilixBaItem_1/GetButton");
                run.RunUntil(() => run.Label(list + "/Level/DragPanel/Grid/BelvilixBaItem_1/LabelLeft") == "9/10");
                Assert.Equal("1/1", run.Label(list + "/PaiMing/DragPanel/Grid/BelvilixBaItem_1/LabelLeft"));
                run.Click(list + "/ButtonClose");
                run.Click(Arena + "/ButtonClose");
                run.RunUntil(() => run.Shown(Button));
                Assert.False(run.Shown(list));
            }
        }

        /// <summary>
        /// K1, K2, K4, K5: the cross-server arena opens from the arena with the player's rank; a
        /// refresh brings the next opponents, whose disciples can be seen; the ranking lists every
        /// role with its server.
        /// </summary>
        [Fact]
        public void TheCrossServerArenaShowsOpponentsAndTheRanking()
        {
            using (GameRun run = OpenArena())
            {
                string rival = KuaFu + "/RivalPlayer/back0/labelPlayer1/Labelname";
                run.Click(Arena + "/zhujiao/ButtonKuaFu");
                run.RunUntil(() => run.Shown(rival));
                Assert.Equal(":4", run.Label(KuaFu + "/zhujiao/Label"));
                Assert.Equal("Rival1", run.Label(rival));
                run.Click(KuaFu + "/ButtonUpdate");
                run.RunUntil(() => run.Label(rival) == "Rival2");

                run.Click(KuaFu + "/RivalPlayer/back0/1_model(Clone)");
                run.Click(KuaFu + "/luanjianPopup/tiaozhan/Button");
                run.RunUntil(() => run.Shown(GameRun.UI + "/diziAboutUI(Clone)/name"));
            }
            using (GameRun run = OpenArena())
            {
                string ranking = GameRun.UI + "/KuaFuPaiHangUI(Clone)";
                run.Click(Arena + "/zhujiao/ButtonKuaFu");
                run.RunUntil(() => run.Shown(KuaFu + "/ButtonPaiMing"));
                run.Click(KuaFu + "/ButtonPaiMing");
                run.RunUntil(() => run.Shown(ranking + "/Panel/UIGrid/LunJianitem3"));
                Assert.Equal("Hero", run.Label(ranking + "/Panel/UIGrid/LunJianitem3/LabelName"));
                Assert.Equal("Stand-in", run.Label(ranking + "/Panel/UIGrid/LunJianitem3/Server"));
            }
        }

        /// <summary>
        /// J3, J7, J10: a challenge fights the opponent to the result screen and back, one
        /// challenge fewer; the player's row in the ranking then replays that fight, while a role
        /// that hasn't fought has no report.
        /// </summary>
        [Fact]
        public void AChallengeFightsAndLeavesAReport()
        {
            using (GameRun run = OpenArena())
            {
                run.Click(Arena + "/RivalPlayer/back0/1_model(Clone)");
                run.Frames(1);
                run.Click(Arena + "/luanjianPopup(Clone)/tiaozhan/Checkbox");
                run.RunUntil(() => run.Shown(Result + "/slot/Slot1(Clone)/name"), 6000);
                Assert.False(run.Shown(Result + "/slot/Slot1(Clone)/hasLvUp"));
                run.Click(Result + "/ButtonContinue");
                run.RunUntil(() => run.Shown(Rival));
                Assert.Equal("4", run.Label(Arena + "/BottomRight/LabelLeft"));

                string ranking = GameRun.UI + "/lunjianpaihangUI(Clone)/Panel/UIGrid/";
                run.Click(Arena + "/ButtonPaiMing");
                run.RunUntil(() => run.Shown(ranking + "LunJianitem3"));
                run.Click(ranking + "LunJianitem0/ButtonDetailed");
                run.Frames(30);
                Assert.False(run.Shown(Rival));
                run.Click(ranking + "LunJianitem3/ButtonDetailed");
                run.RunUntil(() => run.Shown(Rival), 6000);
            }
        }

        /// <summary>
        /// J10: with no challenges left a challenge offers the arena's restore item; bought and used
        /// at once, it gives the day's challenges back and the next challenge fights.
        /// </summary>
        [Fact]
        public void TheRestoreItemGivesChallengesBack()
        {
            using (GameRun run = GameRun.InTheGame(role =>
            {
                role.Record.Level = ArenaLevel;
                role.Record.ArenaChallengesLeft = 0;
            }))
            {
                string tips = GameRun.UI + "/TanChuKuang/NumTips(Clone)";
                run.Click(Button);
                run.RunUntil(() => run.Shown(Rival));
                run.Click(Arena + "/RivalPlayer/back0/1_model(Clone)");
                run.Frames(1);
                run.Click(Arena + "/luanjianPopup(Clone)/tiaozhan/Checkbox");
                run.RunUntil(() => run.Shown(tips + "/ButtonUseing"));
                run.Click(tips + "/ButtonUseing");
                run.RunUntil(() => run.Label(Arena + "/BottomRight/LabelLeft") == "5");
                Assert.Equal(90, run.Server.Accounts.ByName("alice").Role.Record.YuanBao);
                run.Click(Arena + "/RivalPlayer/back0/1_model(Clone)");
                run.Frames(1);
                run.Click(Arena + "/luanjianPopup(Clone)/tiaozhan/Checkbox");
                run.RunUntil(() => run.Shown(Result), 6000);
            }
        }

        /// <summary>
        /// K3, K6: a cross-server challenge fights to its result screen and back, one challenge
        /// fewer; the player's row in its ranking replays the fight.
        /// </summary>
        [Fact]
        public void ACrossServerChallengeFightsAndLeavesAReport()
        {
            using (GameRun run = OpenArena())
            {
                run.Click(Arena + "/zhujiao/ButtonKuaFu");
                run.RunUntil(() => run.Shown(KuaFu + "/RivalPlayer/back0/1_model(Clone)"));
                run.Click(KuaFu + "/RivalPlayer/back0/1_model(Clone)");
                run.Frames(1);
                run.Click(KuaFu + "/luanjianPopup/tiaozhan/Checkbox");
                run.RunUntil(() => run.Shown(Result), 6000);
                run.Click(Result + "/ButtonColse");
                run.RunUntil(() => run.Shown(KuaFu + "/BottomRight/LabelLeft"));
                Assert.Equal("4", run.Label(KuaFu + "/BottomRight/LabelLeft"));

                string ranking = GameRun.UI + "/KuaFuPaiHangUI(Clone)/Panel/UIGrid/";
                run.Click(KuaFu + "/ButtonPaiMing");
                run.RunUntil(() => run.Shown(ranking + "LunJianitem3"));
                run.Click(ranking + "LunJianitem3/ButtonDetailed");
                run.RunUntil(() => run.Shown(KuaFu + "/BottomRight/LabelLeft"), 6000);
            }
        }
    }
}
