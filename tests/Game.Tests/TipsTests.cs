using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The reward and result tips and the goods pushes, from the main screen
    /// against the stand-in server.
    /// </summary>
    public class TipsTests
    {
        private const string GoodsTips = GameRun.UI + "/GoodsTips";

        /// <summary>
        /// D6, D4: in the guild shop a row's find button shows the item (GetGoodsShowInfoControl's
        /// card); buying it asks for the gained-goods tip, and the server's goods pushes bring the
        /// item's new count (the tip shows the count in the bag) and the item gained.
        /// </summary>
        [Fact]
        public void GainedGoodsShowInTheTipWithTheBagsCount()
        {
            using (GameRun run = GameRun.InTheGame(role =>
            {
                StandIn.State.Guild.Found(role, "Stand-in");
                role.Record.GongXun = 50;
            }))
            {
                string row = GameRun.UI + "/JunTuanStoreUI(Clone)/DraggablePanel/UIGrid/JunTuanStoreList_0/JunTuanStoreItem_0/info";
                string guild = GameRun.UI + "/MyJunTuanUI(Clone)/DraggablePanel/UIGrid/select1";
                string card = GameRun.UI + "/getGoodsShow/TipsDaoju(Clone)";
                run.Click("UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel/juntuanUI");
                run.RunUntil(() => run.Shown(guild));
                run.Click(guild);
                run.RunUntil(() => run.Shown(row + "/Cao/ButtonFind"));
                run.Click(row + "/Cao/ButtonFind");
                run.RunUntil(() => run.Shown(card));
                Assert.Contains("Pill", run.Label(card + "/LabelName"));
                Assert.Equal("1", run.Label(card + "/Label1"));
                run.Click(card + "/ButtonClose");
                run.RunUntil(() => !run.Shown(GameRun.UI + "/getGoodsShow"));

                run.Click(row + "/BtnDuihuan");
                run.RunUntil(() => run.Shown(GoodsTips + "/TipsDaoju(Clone)"));
                Assert.Contains("Pill", run.Label(GoodsTips + "/TipsDaoju(Clone)/LabelName"));
                Assert.Equal("2", run.Label(GoodsTips + "/TipsDaoju(Clone)/Label1"));
                run.Click(GoodsTips + "/TipsDaoju(Clone)/ButtonClose");
                run.RunUntil(() => !run.Shown(GoodsTips));
            }
        }

        /// <summary>
        /// NumberTips (the pets' feed): the dialog shows the food held and picks from one up to
        /// that many, however often "more" is clicked.
        /// </summary>
        [Fact]
        public void NumberTipsPicksAtMostTheCountHeld()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                string pets = GameRun.UI + "/ChongWuUI(Clone)";
                run.Click("UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel/chongwuUI");
                run.RunUntil(() => run.Shown(pets + "/Panel/feed"));
                run.Click(pets + "/Panel/feed");
                run.Frames(1);
                Assert.Equal("You have Pet food5", run.Label(pets + "/NumberTips/hasNum"));
                Assert.Equal("1", run.Label(pets + "/NumberTips/goodsNumber"));
                for (int i = 0; i < 6; i++)
                {
                    run.Click(pets + "/NumberTips/add");
                }
                Assert.Equal("5", run.Label(pets + "/NumberTips/goodsNumber"));
            }
        }

        /// <summary>
        /// WuPinBuZu: recruiting a sage for gold with too little gold opens the top-up prompt
        /// instead of sending the recruit.
        /// </summary>
        [Fact]
        public void TooLittleGoldOpensTheTopUpPrompt()
        {
            using (GameRun run = GameRun.InTheGame(role => role.Record.YuanBao = 100))
            {
                string screen = GameRun.UI + "/ZhaoXIanUI(Clone)";
                string prompt = GameRun.UI + "/WuPinBuZu(Clone)";
                run.Click("UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel/ZhushouUI");
                run.Click(GameRun.UI + "/ZhushouUI(Clone)/DragPanel/UIGrid/item_20003/Button");
                run.RunUntil(() => run.Shown(screen + "/DragPanel/UIGrid/ZhaoXianWuPin_0"));
                run.Click(screen + "/DragPanel/UIGrid/ZhaoXianWuPin_0/Button");
                run.RunUntil(() => run.Shown(prompt));
                Assert.Equal("Not enough gold", run.Label(prompt + "/Label0"));
                Assert.Equal("Top up?", run.Label(prompt + "/Label1"));
                Assert.Equal("Top up", run.Label(prompt + "/ButtonOk/Label"));
                Assert.Equal(100, run.Server.Accounts.ByName("alice").Role.Record.YuanBao);
            }
        }
    }
}
