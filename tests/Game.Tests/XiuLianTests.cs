using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Cultivation, the disciple screen's training tab (XiuLianControl): the technique list and a
    /// new one, a mood item used on the disciple, and cultivating a technique.
    /// </summary>
    public class XiuLianTests
    {
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";
        private const string Tab = GameRun.UI + "/diziAboutUI(Clone)/Panel/DiZiXiuLianUI";
        private const string Grid = Tab + "/DraggablePanel/UIGrid/XiuLianItem_";

        /// <summary>
        /// The tab asks for the list; a refresh gets the server's next techniques as a push.
        /// </summary>
        [Fact]
        public void ListComesFromTheServerAndIsRefreshed()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                OpenTab(run);
                run.RunUntil(() => run.Shown(Grid + "80002"));
                Assert.Equal("[ffffff]Iron body[-]", run.Label(Grid + "80001/LabelName"));
                run.Click(Tab + "/ButtonShuaXin");
                run.RunUntil(() => run.Shown(Grid + "80003"));
                Assert.False(run.Shown(Grid + "80002"));
                Assert.Equal("New techniques", run.Label(Message));
            }
        }

        /// <summary>
        /// Cultivating needs a chosen technique, the mood and the reputation it costs; a mood
        /// item, bought from the item list where none is held, raises the disciple's mood, and
        /// cultivating takes it and grows the attribute.
        /// </summary>
        [Fact]
        public void MoodItemThenCultivate()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                OpenTab(run);
                run.RunUntil(() => run.Shown(Grid + "80001"));
                run.Click(Tab + "/ButtonXiuLian");
                Assert.Equal("Choose a technique", run.Label(Message));
                run.Click(Grid + "80001");
                run.Click(Tab + "/ButtonXiuLian");
                Assert.Equal("Not enough mood", run.Label(Message));

                string item = GameRun.UI + "/TipsDaoJuYong(Clone)/DraggablePanel/Grid/XiuLianDaoJuItem_1/Button";
                run.Click(Tab + "/ButtonXinQing");
                run.Click(item + "/ShopButton");
                run.RunUntil(() => KindUtil.GetBagGoodsNum(13000007) == 1);
                run.Click(Tab + "/ButtonXinQing");
                run.Click(item + "/UserButton");
                run.RunUntil(() => run.Label(Tab + "/LabelXinQing") == "Mood: 5");
                Assert.Equal("Used", run.Label(Message));

                run.Click(Tab + "/ButtonXiuLian");
                run.RunUntil(() => run.Label(Tab + "/LabelXinQing") == "Mood: 3");
                Assert.Equal("Cultivated", run.Label(Message));
                Assert.Equal("Attack+5\n", run.Label(Tab + "/LabelShuXing"));

                run.Click(Grid + "80002");
                run.Click(Tab + "/ButtonXiuLian");
                Assert.Equal("Not enough reputation", run.Label(Message));
            }
        }

        /// <summary>
        /// With too little gold, the item list's buy button shows the list's shortfall prompt.
        /// </summary>
        [Fact]
        public void BuyWithTooLittleGoldShowsThePrompt()
        {
            using (GameRun run = GameRun.InTheGame(role => role.Record.YuanBao = 0))
            {
                OpenTab(run);
                run.Click(Tab + "/ButtonXinQing");
                run.Click(GameRun.UI + "/TipsDaoJuYong(Clone)/DraggablePanel/Grid/XiuLianDaoJuItem_1/Button/ShopButton");
                Assert.Equal(FountController.instance.getInfo(FountController.instance.DaoJuYongControl_yuanbaobuzu), run.Label(GameRun.UI + "/WuPinBuZu(Clone)/Label0"));
            }
        }

        /// <summary>
        /// The disciple list, the first disciple's screen, its training tab.
        /// </summary>
        private static void OpenTab(GameRun run)
        {
            run.Click("UI Root (2D)/Camera/TopRight/Panel(Clone)/Shiji/diziListUI");
            run.RunUntil(() => run.Shown(GameRun.UI + "/diziListUI(Clone)/DiZiPanel/DraggablePanel/UIGrid/diziListItem_" + run.Server.Tables.Disciples[0].Id));
            run.Click(GameRun.UI + "/diziListUI(Clone)/DiZiPanel/DraggablePanel/UIGrid/diziListItem_" + run.Server.Tables.Disciples[0].Id);
            run.RunUntil(() => run.Shown(GameRun.UI + "/diziAboutUI(Clone)/Panel/DiZiTab/DiZiXiuLianUI"));
            run.Frames(1);
            run.Click(GameRun.UI + "/diziAboutUI(Clone)/Panel/DiZiTab/DiZiXiuLianUI");
        }
    }
}
