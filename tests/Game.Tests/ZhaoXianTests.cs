using StandIn.State;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Recruiting sages (ZhaoXianControl), opened from the helper's daily task (its track type
    /// MainUICtroler.ShowZhaoXian): the event list and the recruit list, a new list, and a
    /// recruit paid in yuanbao or with an item, whose souls TipsAward shows.
    /// </summary>
    public class ZhaoXianTests
    {
        private const string Screen = GameRun.UI + "/ZhaoXIanUI(Clone)";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";
        private const string Sage = GameRun.UI + "/TipsDiZi(Clone)";
        private const string Helper = "UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel/ZhushouUI";

        /// <summary>
        /// The screen opens on the event's list, whose sage's tips show his level-1 health (the
        /// table's base); the recruit list is refreshed for yuanbao there and not on the event's.
        /// A tab clicked again stays on, so the other tab switches back.
        /// </summary>
        [Fact]
        public void ListsShowTheSagesAndTheRecruitListIsRefreshed()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                Open(run);
                Assert.Equal("01:00:00", run.Label(Screen + "/Fond/LabelTimeValue"));
                Assert.False(run.Shown(Screen + "/ZhaoXianUI/TipsDiziHuoInfo_3"));
                Assert.Equal("[238e23]Swordsman[-]", SageAt(run, 0));
                run.Click(Screen + "/ZhaoXianUI/TipsDiziHuoInfo_0");
                Assert.Equal("[696969]100", run.Label(Sage + "/Label5"));
                run.Click(Sage + "/ButtonClose");

                run.Click(Screen + "/ButtonShuaXin");
                Assert.Equal("The event list can't be refreshed", run.Label(Message));
                run.Click(Screen + "/Tab/ZhaoXian");
                run.Click(Screen + "/ButtonShuaXin");
                run.RunUntil(() => SageAt(run, 0) == "[238e23]Monk[-]");
                Assert.Equal(85, Record(run).YuanBao);
                run.Click(Screen + "/Tab/ZhaoXian");
                run.Click(Screen + "/Tab/HuoDan");
                Assert.Equal("[238e23]Swordsman[-]", SageAt(run, 0));
            }
        }

        /// <summary>
        /// A recruit takes the cost of the slot clicked and shows the sage's souls; the server
        /// refuses one the record can't pay.
        /// </summary>
        [Fact]
        public void RecruitTakesTheCostAndShowsTheSouls()
        {
            using (GameRun run = GameRun.InTheGame(role => role.Record.YuanBao = 200))
            {
                Open(run);
                run.Click(Screen + "/DragPanel/UIGrid/ZhaoXianWuPin_1/Button");
                run.RunUntil(() => run.Shown(GameRun.UI + "/TipsAwakeHunPo(Clone)"));
                Assert.Equal("[238e23]Swordsman[-]", run.Label(GameRun.UI + "/TipsAwakeHunPo(Clone)/LabelName"));
                Assert.DoesNotContain(Record(run).Goods, g => g.Id == 13000002);

                Record(run).YuanBao = 100;
                run.Click(Screen + "/DragPanel/UIGrid/ZhaoXianWuPin_0/Button");
                run.RunUntil(() => run.Shown(Message) && run.Label(Message) == "Not enough gold");
            }
        }

        /// <summary>
        /// The helper's daily task "go" button opens the screen, which takes the helper away.
        /// </summary>
        private static void Open(GameRun run)
        {
            run.Click(Helper);
            run.Click(GameRun.UI + "/ZhushouUI(Clone)/DragPanel/UIGrid/item_20003/Button");
            run.RunUntil(() => run.Shown(Screen + "/DragPanel/UIGrid/ZhaoXianWuPin_1"));
            Assert.False(run.Shown(GameRun.UI + "/ZhushouUI(Clone)"));
        }

        /// <summary>
        /// The sage of a list slot, as its tips show it; the tips are closed again.
        /// </summary>
        private static string SageAt(GameRun run, int slot)
        {
            run.Click(Screen + "/ZhaoXianUI/TipsDiziHuoInfo_" + slot);
            string name = run.Label(Sage + "/LabelName");
            run.Click(Sage + "/ButtonClose");
            run.Frames(1);
            return name;
        }

        private static PlayerRecord Record(GameRun run) => run.Server.Accounts.ByName("alice").Role.Record;
    }
}
