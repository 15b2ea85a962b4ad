using ServerRole = StandIn.State.Role;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The bag and goods jobs from the main screen against the stand-in server: the bag that the
    /// server sends when it opens.
    /// </summary>
    public class BagTests
    {
        private const string Bag = GameRun.UI + "/packageUI(Clone)";
        private const string BagButton = "UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel/packageUI";

        /// <summary>
        /// The bag opens with the record the game was entered with, and the server's reply lists
        /// what the bag holds now: an item's count that changed since shows.
        /// </summary>
        [Fact]
        public void BagShowsWhatTheServerSends()
        {
            ServerRole hero = null;
            using (GameRun run = GameRun.InTheGame(role => hero = role))
            {
                hero.Record.Goods[1].Num = 5;
                run.Click(BagButton);
                run.RunUntil(() => run.Shown(Bag + "/DraggablePanel/UIGrid/PackageItem_2") && run.Label(Bag + "/DraggablePanel/UIGrid/PackageItem_2/LabelNum") == "5");
                Assert.Equal("1", run.Label(Bag + "/DraggablePanel/UIGrid/PackageItem_1/LabelNum"));
            }
        }
    }
}
