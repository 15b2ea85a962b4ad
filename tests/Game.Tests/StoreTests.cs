using StandIn.State;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The shop, recruiting, recharge, VIP and the month card, from the main screen against the
    /// stand-in server.
    /// </summary>
    public class StoreTests
    {
        private const string StoreButton = "UI Root (2D)/Camera/TopRight/Panel(Clone)/StoreUI";
        private const string Store = GameRun.UI + "/StoreUI(Clone)";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";

        /// <summary>
        /// C1, C2: the shop's items tab lists the shop's goods; buying one (the count dialog's
        /// confirm) takes its price and shows the count held and the success popup.
        /// </summary>
        [Fact]
        public void ShopListsItemsAndBuyingOneTakesItsPrice()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                OpenTab(run, "StorePanel");
                string row = Store + "/StorePanel/DraggablePanel/UIGrid/1001";
                Assert.Equal("10", run.Label(row + "/jiage2/LabelNumber1"));
                Assert.Equal("1", run.Label(row + "/Label2"));
                run.Click(row + "/ButtonBuy");
                run.Click(Store + "/StorePanel/NumberTips/ButtonQueDing");
                run.RunUntil(() => run.Label(row + "/Label2") == "2");
                Assert.Equal("90", run.Label(Store + "/Label"));
                Assert.Equal("x1", run.Label(Store + "/BuySuccessTips/tipsNumber"));
            }
        }

        /// <summary>
        /// C2: a gift pack may be bought once: bought, its row shows the bought block; too little
        /// gold is the server's fault, shown as its message.
        /// </summary>
        [Fact]
        public void GiftPackIsBoughtOnceAndTooLittleGoldIsRefused()
        {
            using (GameRun run = GameRun.InTheGame(role => role.Record.YuanBao = 60))
            {
                OpenTab(run, "GiftsPanel");
                string row = Store + "/GiftsPanel/DraggablePanel/UIGrid/2001";
                run.Click(row + "/ItemBuy/ButtonBuy");
                run.RunUntil(() => run.Shown(row + "/ItemBuyed"));
                Assert.False(run.Shown(row + "/ItemBuy"));
                Assert.Equal("10", run.Label(Store + "/Label"));

                run.Click(Store + "/Tab/StorePanel");
                run.RunUntil(() => run.Shown(Store + "/StorePanel/DraggablePanel/UIGrid/1002"));
                run.Click(Store + "/StorePanel/DraggablePanel/UIGrid/1002/ButtonBuy");
                run.Click(Store + "/StorePanel/NumberTips/ButtonQueDing");
                run.RunUntil(() => run.Label(Message) == "Not enough gold");
                Assert.Equal(10, run.Server.Accounts.ByName("alice").Role.Record.YuanBao);
            }
        }

        private static void OpenTab(GameRun run, string tab)
        {
            run.Click(StoreButton);
            run.RunUntil(() => run.Shown(Store + "/Tab/" + tab));
            run.Click(Store + "/Tab/" + tab);
            run.RunUntil(() => run.Find(Store + "/" + tab + "/DraggablePanel/UIGrid") != null
                && run.Find(Store + "/" + tab + "/DraggablePanel/UIGrid").transform.childCount > 2);
        }
    }
}
