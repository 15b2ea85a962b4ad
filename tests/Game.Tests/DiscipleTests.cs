using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
    /// <summary>
    /// The disciple jobs (issue 13): the disciple list and a disciple's screens, advancing, skills,
    /// meridians, transfer and recruiting, driven from the main screen.
    /// </summary>
    public class DiscipleTests
    {
        private const string List = UI + "/diziListUI(Clone)";
        private const string About = UI + "/diziAboutUI(Clone)";
        private const string Info = About + "/Panel/diziInfoUI";

        private static void OpenDisciple(GameRun run, int showId)
        {
            run.Click("UI Root (2D)/Camera/TopRight/Panel(Clone)/Shiji/diziListUI");
            run.RunUntil(() => run.Shown(List + "/DiZiPanel/DraggablePanel/UIGrid/diziListItem_" + showId));
            run.Click(List + "/DiZiPanel/DraggablePanel/UIGrid/diziListItem_" + showId);
            run.RunUntil(() => run.Shown(About + "/name"));
            // The tab strip takes its tabs at its Start, on the next frame.
            run.Frames(1);
        }

        /// <summary>
        /// R1: the list shows the record's disciples; a row opens that disciple's screen.
        /// </summary>
        [Fact]
        public void TheListOpensADisciplesScreen()
        {
            using (GameRun run = InTheGame())
            {
                OpenDisciple(run, 10002);
                Assert.Equal("[238e23]Monk[-]", run.Label(List + "/DiZiPanel/DraggablePanel/UIGrid/diziListItem_10002/name"));
                Assert.Equal("[238e23]Monk[-]", run.Label(About + "/name"));
                Assert.Equal("[000000]100", run.Label(Info + "/LabelQixue"));
            }
        }

        /// <summary>
        /// F3 and F4: an empty skill slot opens the skill list, whose equip button puts the skill on
        /// that slot; the slot's tip takes it off again.
        /// </summary>
        [Fact]
        public void ASkillGoesOnASlotAndComesOff()
        {
            using (GameRun run = InTheGame())
            {
                OpenDisciple(run, 10001);
                run.Click(Info + "/wuxue_2");
                string item = UI + "/returnSkillUI(Clone)/DraggablePanel1/UIGrid/skillGroup_0/Item_0";
                run.RunUntil(() => run.Shown(item + "/ButtonEquip"));
                run.Click(item + "/ButtonEquip");
                run.RunUntil(() => run.Label(Info + "/wuxue_2/name") != "");
                Assert.Equal("Sword Art", run.Label(Info + "/wuxue_2/name"));

                run.Click(Info + "/wuxue_2");
                run.Click(About + "/tipsObj/ButtonThree/ButtonUnload");
                run.RunUntil(() => run.Label(Info + "/wuxue_2/name") == "");
            }
        }

        /// <summary>
        /// R2: the advance tab's button raises the disciple's rank, which the name shows.
        /// </summary>
        [Fact]
        public void AdvancingRaisesTheRank()
        {
            using (GameRun run = InTheGame())
            {
                OpenDisciple(run, 10002);
                run.Click(About + "/Panel/DiZiTab/DiZiJinJie");
                run.Click(About + "/Panel/DiZiJinJie/JinJiePanel/jinjie");
                run.RunUntil(() => run.Label(About + "/name") == "[238e23]Monk+1[-]");
            }
        }

        /// <summary>
        /// N1 to N3: feeding souls to the open meridian raises it a level (the meridian push), the
        /// souls left show; nothing picked sends nothing; the reset, once confirmed, takes it back.
        /// </summary>
        [Fact]
        public void AMeridianLevelsUpAndResets()
        {
            using (GameRun run = InTheGame())
            {
                const string JingMai = About + "/Panel/DizhiJingmeiqianghuaUI";
                OpenDisciple(run, 10001);
                run.Click(About + "/Panel/DiZiTab/DizhiJingmeiqianghuaUI");
                run.Click(JingMai + "/ButtonShengJi");
                Assert.Equal(FountController.instance.getInfo(FountController.instance.xuanzexiaohaoderenshu), run.Label(UI + "/systeminfo(Clone)/label"));
                run.Click(JingMai + "/DraggablePanel/UIGrid/hunpo_10004");
                run.Click(JingMai + "/ButtonShengJi");
                run.RunUntil(() => run.Label(JingMai + "/XueWei/0/level") == "1lv");
                Assert.Equal("0/9", run.Label(JingMai + "/DraggablePanel/UIGrid/hunpo_10004/num"));

                run.Click(JingMai + "/ButtonChongZhi");
                run.Click(UI + "/TanChuKuang/TipsJingmaiRemove(Clone)/ButtonConfirm");
                run.RunUntil(() => run.Label(JingMai + "/XueWei/0/level") == "0lv");
            }
        }
    }
}
