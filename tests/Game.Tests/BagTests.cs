using ServerRole = StandIn.State.Role;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The bag and goods jobs from the main screen against the stand-in server: the bag that the
    /// server sends when it opens; using an item, or buying one and using it at once, from the
    /// school panel's stamina and energy top-ups.
    /// </summary>
    public class BagTests
    {
        private const string Bag = GameRun.UI + "/packageUI(Clone)";
        private const string BagButton = "UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel/packageUI";
        private const string School = GameRun.UI + "/mengpaixinxiUI(Clone)/Info";
        private const string Dialog = GameRun.UI + "/TanChuKuang/NumTips(Clone)";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";
        private const int Noodle = 13000005;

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
    
        /// <summary>
        /// The stamina top-up uses the noodle in the bag, the energy top-up buys a pill: the
        /// server's pushes show what each gives, the noodle leaves the bag, the pill's price is paid.
        /// </summary>
        [Fact]
        public void TopUpsUseTheBagOrBuy()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                TopUp(run, "Button2+");
                run.RunUntil(() => run.Label(School + "/tili") == "50/30");
                Assert.Equal(0, KindUtil.GetBagGoodsNum(Noodle));
                TopUp(run, "Button1+");
                run.RunUntil(() => run.Label(School + "/yuanqi") == "40/30");
                Assert.Equal(90, KindUtil.GetHeroInfo().yuanBao);
            }
        }

        /// <summary>
        /// The server's faults show their messages: the noodle is gone from the record since the
        /// game was entered; the yuanbao are too few for the pill.
        /// </summary>
        [Fact]
        public void TopUpFaultsShowTheServersMessage()
        {
            ServerRole hero = null;
            using (GameRun run = GameRun.InTheGame(role => hero = role))
            {
                hero.Record.Goods.RemoveAll(g => g.Id == Noodle);
                hero.Record.YuanBao = 5;
                TopUp(run, "Button2+");
                run.RunUntil(() => run.Label(Message) == "That item is not in the bag");
                TopUp(run, "Button1+");
                run.RunUntil(() => run.Label(Message) == "Not enough yuanbao");
                Assert.Equal("30/30", run.Label(School + "/tili"));
            }
        }

        /// <summary>
        /// Opens the school panel if needed and confirms one of its top-ups.
        /// </summary>
        private static void TopUp(GameRun run, string button)
        {
            if (!run.Shown(School))
            {
                run.Click(GameRun.Head);
                run.RunUntil(() => run.Shown(School + "/" + button));
            }
            run.Click(School + "/" + button);
            run.RunUntil(() => run.Shown(Dialog + "/ButtonUseing"));
            run.Click(Dialog + "/ButtonUseing");
        }
    }
}
