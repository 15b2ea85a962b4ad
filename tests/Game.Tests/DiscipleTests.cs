using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
    /// <summary>
    /// The disciple jobs: the disciple list and a disciple's screens, advancing, skills,
    /// meridians, transfer and recruiting, driven from the main screen.
    /// </summary>
    public class DiscipleTests
    {
        private const string List = UI + "/diziListUI(Clone)";
        private const string About = UI + "/diziAboutUI(Clone)";
        private const string Info = About + "/Panel/diziInfoUI";

        internal static void OpenDisciple(GameRun run, int showId)
        {
            run.Click("UI Root (2D)/Camera/TopRight/Panel(Clone)/Shiji/diziListUI");
            run.RunUntil(() => run.Shown(List + "/DiZiPanel/DraggablePanel/UIGrid/diziListItem_" + showId));
            run.Click(List + "/DiZiPanel/DraggablePanel/UIGrid/diziListItem_" + showId);
            run.RunUntil(() => run.Shown(About + "/name"));
            // The tab strip takes its tabs at its Start, on the next frame.
            run.Frames(1);
        }

        /// <summary>
        /// R1: the list shows the record's disciples; a row opens that disciple's screen, whose tabs
        /// show its recommended equipment and its bonds.
        /// </summary>
        [Fact]
        public void TheListOpensADisciplesScreen()
        {
            using (GameRun run = InTheGame())
            {
                OpenDisciple(run, 10001);
                Assert.Equal("[238e23]Monk[-]", run.Label(List + "/DiZiPanel/DraggablePanel/UIGrid/diziListItem_10002/name"));
                Assert.Equal("[238e23]Swordsman[-]", run.Label(About + "/name"));
                Assert.Equal("[000000]100", run.Label(Info + "/LabelQixue"));

                // The recommended equipment of the table's row for the shown disciple.
                run.Click(Info + "/Tuijianzhuangbei");
                Assert.Equal("[ffffff]Sword[-]", run.Label(Info + "/RecommendEquip/JiPin/UIGrid/RecommendEquipItem_1100001/LabelName"));

                // The bonds tab lists the disciple's bonds (its diZi row's).
                run.Click(About + "/Panel/DiZiTab/DizhiYuanfenUI");
                Assert.Equal("Sworn bond", run.Label(About + "/Panel/DizhiYuanfenUI/DraggablePanel/UIGrid/yuanfenItem_1/LabelName"));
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

        /// <summary>
        /// F1 and F2: the skills screen lists the record's skills; a skill's upgrade panel feeds a
        /// picked skill to it, and the result shows the level before and after (the skill pushes).
        /// Nothing picked sends nothing.
        /// </summary>
        [Fact]
        public void TheSkillsScreenLevelsUpASkill()
        {
            using (GameRun run = InTheGame())
            {
                const string WuXue = UI + "/wuxueUI(Clone)";
                run.Click("UI Root (2D)/Camera/TopRight/Panel(Clone)/Shiji/wuxueUI");
                string skill = WuXue + "/wuxuePanel/DraggablePanel0/UIGrid/skillGroup_0/TipsSkills_0";
                run.RunUntil(() => run.Shown(skill));
                Assert.Equal("[238e23]Sword Art[-]", run.Label(skill + "/LabelName"));
                run.Click(skill + "/upgrade1Panel");
                run.Click(WuXue + "/upgrade1Panel/1/ButtonShengJi");
                Assert.Equal(FountController.instance.getInfo(FountController.instance.xuanzexiaohaoderenshu), run.Label(UI + "/systeminfo(Clone)/label"));
                run.Click(WuXue + "/upgrade1Panel/Panel/UIGrid/SkillItem_0/Item0/Checkbox");
                run.Click(WuXue + "/upgrade1Panel/1/ButtonShengJi");
                run.RunUntil(() => run.Shown(WuXue + "/upgrade1Panel/2"));
                Assert.Equal("2", run.Label(WuXue + "/upgrade1Panel/2/Label8"));
                Assert.False(run.Shown(WuXue + "/upgrade1Panel/Panel/UIGrid/SkillItem_0/Item1"));
            }
        }

        /// <summary>
        /// R3: a row's transfer button opens the transfer panel; the disciple picked there gives
        /// its level to the row's disciple, and both show it (the level pushes).
        /// </summary>
        [Fact]
        public void TransferGivesThePickedDisciplesLevel()
        {
            using (GameRun run = InTheGame())
            {
                const string ChuanGong = List + "/ChuanGong";
                run.Click("UI Root (2D)/Camera/TopRight/Panel(Clone)/Shiji/diziListUI");
                run.RunUntil(() => run.Shown(List + "/DiZiPanel/DraggablePanel/UIGrid/diziListItem_10001"));
                run.Click(List + "/DiZiPanel/DraggablePanel/UIGrid/diziListItem_10001/dizichuangongUI");
                run.Click(ChuanGong + "/ButtonChuanGong");
                run.Click(ChuanGong + "/DraggablePanel/UIGrid/chuangongItem_10002");
                run.Click(ChuanGong + "/ButtonChuanGong");
                string ji = FountController.instance.getInfo(FountController.instance.Ji);
                Assert.Equal("1" + ji, run.Label(ChuanGong + "/TuDi/info/level"));
                run.RunUntil(() => run.Label(ChuanGong + "/TuDi/info/level") == "2" + ji);
                Assert.Equal("1" + ji, run.Label(ChuanGong + "/ShiFu/info/level"));
                Assert.Equal("2" + ji, run.Label(List + "/DiZiPanel/DraggablePanel/UIGrid/diziListItem_10001/level"));
            }
        }

        /// <summary>
        /// R4 and R5: the souls tab recruits the disciple whose souls are held; it joins the list
        /// (the add push) and its tip shows.
        /// </summary>
        [Fact]
        public void SoulsRecruitTheirDisciple()
        {
            using (GameRun run = InTheGame())
            {
                run.Click("UI Root (2D)/Camera/TopRight/Panel(Clone)/Shiji/diziListUI");
                run.RunUntil(() => run.Shown(List + "/Tab/HunPo"));
                run.Click(List + "/Tab/HunPo");
                string row = List + "/HunPoPanel/DraggablePanel/UIGrid/hunpoListItem_10004";
                Assert.Equal("10/10", run.Label(row + "/num"));
                run.Click(row + "/ButtonZhaoMu");
                run.RunUntil(() => run.Shown(UI + "/TipsDiZi(Clone)/LabelName"));
                Assert.Equal("[238e23]Spearman[-]", run.Label(UI + "/TipsDiZi(Clone)/LabelName"));
                run.Click(List + "/Tab/DiZi");
                Assert.True(run.Shown(List + "/DiZiPanel/DraggablePanel/UIGrid/diziListItem_10004"));
                Assert.False(run.Shown(row));
            }
        }
    }
}
