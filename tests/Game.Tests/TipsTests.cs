using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The reward and result tips and the goods pushes (issues 12 and 22), from the main screen
    /// against the stand-in server.
    /// </summary>
    public class TipsTests
    {
        private const string GoodsTips = GameRun.UI + "/GoodsTips";

        /// <summary>
        /// D4: a guild shop purchase asks for the gained-goods tip; the server's goods pushes bring
        /// the item's new count (the tip shows the count in the bag) and the item gained.
        /// </summary>
        [Fact]
        public void GainedGoodsShowInTheTipWithTheBagsCount()
        {
            using (GameRun run = GameRun.InTheGame(role =>
            {
                role.Record.GuildName = "Stand-in";
                role.Record.GongXun = 50;
            }))
            {
                string shop = GameRun.UI + "/JunTuanStoreUI(Clone)";
                string store = GameRun.UI + "/MyJunTuanUI(Clone)/DraggablePanel/UIGrid/select1";
                run.Click("UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel/juntuanUI");
                run.RunUntil(() => run.Shown(store));
                run.Click(store);
                run.RunUntil(() => run.Shown(shop));
                run.Click(shop + "/DraggablePanel/UIGrid/JunTuanStoreList_0/JunTuanStoreItem_0/info/BtnDuihuan");
                run.RunUntil(() => run.Shown(GoodsTips + "/TipsDaoju(Clone)"));
                Assert.Contains("Pill", run.Label(GoodsTips + "/TipsDaoju(Clone)/LabelName"));
                Assert.Equal("2", run.Label(GoodsTips + "/TipsDaoju(Clone)/Label1"));
                run.Click(GoodsTips + "/TipsDaoju(Clone)/ButtonClose");
                run.RunUntil(() => !run.Shown(GoodsTips));
            }
        }
    }
}
