using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Plunder (L) from the main screen's button against the stand-in: the player's fragment is the
    /// first equipment of the tables (Sword, three pieces), the targets the stand-in's roles.
    /// </summary>
    public class LveDuoTests
    {
        private const string Button = "UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel/lveduoUI";
        private const string Plunder = GameRun.UI + "/lveduoUI(Clone)";
        private const string Targets = GameRun.UI + "/GetRolesListUI(Clone)/DragPanel/Grid/RolesItem_";
        private const string Result = GameRun.UI + "/battleUI/combatResultUI(Clone)";
        private const string Cards = GameRun.UI + "/TanChuKuang/fanpaiziTips(Clone)";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";

        private static GameRun OpenPlunder(int[] pieces = null, int yuanQi = 30)
        {
            GameRun run = GameRun.InTheGame(role =>
            {
                role.Record.Level = 2;
                role.Record.YuanQi = yuanQi;
                if (pieces != null)
                {
                    role.Record.Fragments = new Dictionary<int, int[]> { { 1100001, pieces } };
                }
            });
            run.Click(Button);
            run.RunUntil(() => run.Shown(Plunder + "/Info/slot2"));
            return run;
        }

        /// <summary>
        /// Below plunder's level (specialLimit 303) the gate's message shows.
        /// </summary>
        [Fact]
        public void PlunderIsShutBelowItsLevel()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                run.Click(Button);
                string text = FountController.instance.getInfo(FountController.instance.xiaoyu) + 2 + FountController.instance.getInfo(FountController.instance.bunengjinru);
                run.RunUntil(() => run.Shown(Message) && run.Label(Message) == text);
                Assert.False(run.Shown(Plunder));
            }
        }

        /// <summary>
        /// L1, L2, L3, L5: the fragment's pieces show with their counts; a piece lists the players
        /// holding it; a raid won fights to the result screen and brings the piece; a card flipped
        /// shows the cards and the screen counts the piece; the raid used the last energy, so no
        /// other raid is sent.
        /// </summary>
        [Fact]
        public void ARaidWonBringsThePieceAndACard()
        {
            using (GameRun run = OpenPlunder(yuanQi: 1))
            {
                Assert.Equal("[ffffff]Sword[-]", run.Label(Plunder + "/Info/Name"));
                Assert.Equal("1", run.Label(Plunder + "/Info/slot0/num"));
                Assert.Equal("0", run.Label(Plunder + "/Info/slot1/num"));
                run.Click(Plunder + "/Info/slot1");
                run.RunUntil(() => run.Shown(Targets + "2"));
                Assert.Equal("Rival1", run.Label(Targets + "0/LabelName"));

                run.Click(Targets + "0/ButtonLveDuo");
                run.RunUntil(() => run.Shown(Result), 6000);
                run.Click(Result + "/ButtonContinue");
                run.RunUntil(() => run.Shown(Cards + "/slot0"));
                run.Click(Cards + "/slot0");
                run.RunUntil(() => run.Shown(Cards + "/slot0/belvilix/Label") && run.Label(Plunder + "/Info/slot1/num") == "1");
                Assert.Equal(11, KindUtil.GetBagGoodsNum(13000001));

                run.Click(Plunder + "/Info/slot1");
                run.RunUntil(() => run.Shown(Targets + "0"));
                run.Click(Targets + "0/ButtonLveDuo");
                Assert.Equal(FountController.instance.getInfo(FountController.instance.yuanqibuzu), run.Label(Message));
            }
        }

        /// <summary>
        /// L4: with a piece missing the combine button sends nothing; with every piece there the
        /// fragment is made, one of each used, and the piece is the player's, worn by nobody.
        /// </summary>
        [Fact]
        public void AFragmentIsCombinedOnlyWhole()
        {
            using (GameRun run = OpenPlunder(new[] { 1, 1, 0 }))
            {
                run.Click(Plunder + "/ButtonPinHe");
                run.Frames(20);
                Assert.Equal(new[] { 1, 1, 0 }, run.Server.Accounts.ByName("alice").Role.Record.Fragments[1100001]);
            }
            using (GameRun run = OpenPlunder(new[] { 1, 2, 1 }))
            {
                run.Click(Plunder + "/ButtonPinHe");
                run.RunUntil(() => run.Label(Plunder + "/Info/slot1/num") == "1");
                Assert.Equal("0", run.Label(Plunder + "/Info/slot0/num"));
                Assert.Equal(FountController.instance.getInfo(FountController.instance.hechengchenggong), run.Label(Message));
                Assert.Equal(2, KindUtil.GetHeroInfo().equipList.Values.Count(e => e.equipId == 1100001 && e.name == ""));
            }
        }
    }
}
