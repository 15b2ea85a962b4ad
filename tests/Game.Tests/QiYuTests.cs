using System;
using ServerRole = StandIn.State.Role;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The adventure hall's jobs (Q1-Q12) from the main screen against the stand-in server: the
    /// hall opens on its heaviest event, each tab asks for its pane, and each pane's buttons send
    /// their requests and show the replies.
    /// </summary>
    public class QiYuTests
    {
        private const string Hall = GameRun.UI + "/QiyuUI(Clone)";
        private const string Tabs = Hall + "/DraggablePanel/UIGrid/";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";

        /// <summary>
        /// The main screen's adventure button opens the hall, which shows the money and opens its
        /// heaviest tab.
        /// </summary>
        private static GameRun OpenHall(Action<ServerRole> setup = null)
        {
            GameRun run = GameRun.InTheGame(setup);
            run.Click("UI Root (2D)/Camera/TopRight/Panel(Clone)/Shiji/QiyuUI");
            run.RunUntil(() => run.Shown(Hall + "/UpgradeAwardUI/DragPanel/UIGrid/1"));
            return run;
        }

        private static void Tab(GameRun run, string pane, string shown)
        {
            run.Click(Tabs + pane);
            run.RunUntil(() => run.Shown(Hall + "/" + pane + "/" + shown));
        }

        private static StandIn.State.PlayerRecord Hero(GameRun run) => run.Server.Accounts.Roles().Find(r => r.Name == "Hero").Record;

        private static string Text(string key) => FountController.instance.getInfo(key);

        /// <summary>
        /// Q1, Q2: the level-up gift of a level reached is taken once; one not reached only gets
        /// the screen's message.
        /// </summary>
        [Fact]
        public void LevelUpGiftIsTakenOnceAndOnlyWhenReached()
        {
            using (GameRun run = OpenHall())
            {
                string rows = Hall + "/UpgradeAwardUI/DragPanel/UIGrid/";
                Assert.Equal("100", run.Label(Hall + "/LabelNum2"));
                Assert.Equal("10", run.Label(rows + "1/Label2"));
                Assert.True(run.Shown(Tabs + "ZhaoXianUI"));

                run.Click(rows + "5/Button");
                Assert.Equal(Text(FountController.instance.TianJiaoBuZong), run.Label(Message));

                run.Click(rows + "1/Button");
                run.RunUntil(() => run.Shown(rows + "1/GameObjectGray") && !run.Shown(rows + "1/Button"));
                run.RunUntil(() => run.Label(Hall + "/LabelNum2") == "110");
                Assert.Contains(1, Hero(run).LevelGiftsTaken);
            }
        }

        /// <summary>
        /// Q3: the served meal is eaten for stamina (pushed); with none served the button sends nothing.
        /// </summary>
        [Fact]
        public void ServedMealIsEatenOnce()
        {
            using (GameRun run = OpenHall())
            {
                Tab(run, "MeishiUI", "Label1");
                run.Click(Hall + "/MeishiUI/Button");
                run.RunUntil(() => run.Label(Message) == Text(FountController.instance.gongxitilizengjia) + "20");
                Assert.Contains(Text(FountController.instance.yijingchile), run.Label(Hall + "/MeishiUI/Label1"));
                Assert.Contains(Text(FountController.instance.meidaoshijian), run.Label(Hall + "/MeishiUI/Label2"));

                run.Click(Hall + "/MeishiUI/Button");
                run.Frames(20);
                Assert.Equal(50, Hero(run).TiLi);
                Assert.Equal(50, KindUtil.GetHeroInfo().tiLi);
            }
        }

        /// <summary>
        /// Q5: signing in picks a text in the dialog and counts the day; signed in, the button only
        /// says so.
        /// </summary>
        [Fact]
        public void SignInCountsTheDayOnce()
        {
            using (GameRun run = OpenHall())
            {
                Tab(run, "QiandaoUI", "RightPanel/Button/weiFaBu");
                Assert.Equal("0", run.Label(Hall + "/QiandaoUI/RightPanel/yiFaBu"));
                run.Click(Hall + "/QiandaoUI/RightPanel/Button");
                run.RunUntil(() => run.Shown(GameRun.UI + "/TanChuKuang/TipsQiandaoRelease(Clone)/ButtonRelease"));
                run.Click(GameRun.UI + "/TanChuKuang/TipsQiandaoRelease(Clone)/ButtonRelease");
                run.RunUntil(() => run.Label(Hall + "/QiandaoUI/RightPanel/yiFaBu") == "1");
                Assert.True(run.Shown(Hall + "/QiandaoUI/RightPanel/Button/yiFaBu"));
                Assert.Equal(Text(FountController.instance.LingQuChengGong), run.Label(Message));

                run.Click(Hall + "/QiandaoUI/RightPanel/Button");
                Assert.Equal(Text(FountController.instance.YingJingQianDao), run.Label(Message));
            }
        }

        /// <summary>
        /// Q6: a tier the recharge total reaches is taken, and the ranking lists the player.
        /// </summary>
        [Fact]
        public void RechargeGiftTierIsTakenAndRanked()
        {
            using (GameRun run = OpenHall(role => role.Record.Recharged = 10))
            {
                Tab(run, "ChongZhiGiftUI", "uiGrid/slot3");
                Assert.Equal("10", run.Label(Hall + "/ChongZhiGiftUI/money"));
                run.Click(Hall + "/ChongZhiGiftUI/uiGrid/slot2/Button");
                run.Click(Hall + "/ChongZhiGiftUI/uiGrid/slot1/Button");
                run.RunUntil(() => run.Label(Message) == Text(FountController.instance.LingQuChengGong));
                Assert.Equal(new[] { "qy_chongzhi:1" }, Hero(run).GiftTiersTaken);

                run.Click(Hall + "/ChongZhiGiftUI/paihangbang");
                string ranking = GameRun.UI + "/TanChuKuang/PaihangbangTips(Clone)/Panel/UIGrid/paihangAwardItem(Clone)/info/name";
                run.RunUntil(() => run.Shown(ranking));
                Assert.Equal("Hero", run.Label(ranking));
            }
        }

        /// <summary>
        /// Q10, Q7: the free draw and a single draw win, ten draws fail for too little yuanbao; what
        /// the draws spent makes the spending gift's first tier takeable.
        /// </summary>
        [Fact]
        public void DrawsSpendYuanbaoForTheSpendingGift()
        {
            using (GameRun run = OpenHall())
            {
                Tab(run, "ChoujiangUI", "Items/item1");
                Assert.Equal("10", run.Label(Hall + "/ChoujiangUI/ButtonOne/cost"));
                run.Click(Hall + "/ChoujiangUI/ButtonFree");
                run.RunUntil(() => !run.Shown(Hall + "/ChoujiangUI/ButtonFree"));
                run.Click(Hall + "/ChoujiangUI/ButtonOne");
                run.Click(Hall + "/ChoujiangUI/ButtonTen");
                run.RunUntil(() => run.Label(Message) == Text(FountController.instance.ChoujiangPanel_choujiangshibai));
                Assert.Equal("90", run.Label(Hall + "/LabelNum2"));
                Assert.Equal(2, Hero(run).DrawWins.Count);

                Tab(run, "XiaoFeiGiftUI", "uiGrid/slot1");
                Assert.Equal("10", run.Label(Hall + "/XiaoFeiGiftUI/money"));
                run.Click(Hall + "/XiaoFeiGiftUI/uiGrid/slot1/Button");
                run.RunUntil(() => Hero(run).GiftTiersTaken.Contains("qy_xiaofei2:1"));
            }
        }

        /// <summary>
        /// Q8: the hunt lists its fights; a free refresh, then a paid one after the pane's
        /// confirmation.
        /// </summary>
        [Fact]
        public void HuntRefreshesFreeThenForYuanbao()
        {
            using (GameRun run = OpenHall())
            {
                run.Click(Tabs + "DasheUI");
                run.RunUntil(() => run.Label(Hall + "/DasheUI/Slot1/Labeltitle") == "[ffffff]Bandit Camp[-]");
                run.Click(Hall + "/DasheUI/Slot1");
                Assert.Equal("Drive the bandits from the pass.", run.Label(Hall + "/DasheUI/Tips/fubenmiaoshu"));

                run.Click(Hall + "/DasheUI/buttonShuaxin");
                run.RunUntil(() => Hero(run).HuntFreeRefreshes == 0 && run.Label(Hall + "/DasheUI/shuaxinDescribe").Contains("[ffa500]10[-]"));
                run.Click(Hall + "/DasheUI/buttonShuaxin");
                string confirm = GameRun.UI + "/TanChuKuang/TipsJingmaiRemove(Clone)/ButtonConfirm";
                run.RunUntil(() => run.Shown(confirm));
                run.Click(confirm);
                run.RunUntil(() => run.Label(Hall + "/LabelNum2") == "90");
            }
        }

        /// <summary>
        /// Q9: the main screen's boss opens the hall on the boss pane, which, closed, counts down to
        /// the opening and shows the ranking; open, the
        /// player enters the boss's screen for five tokens, cheers, and a lost attack's wait offers the
        /// relive (10 yuanbao); the next attack's fight kills the boss: the fight's result and the
        /// result screen show the damage and the rank. Closed, the pane names the killer; the next
        /// event's boss is whole, and its challenge asks for the tokens again.
        /// </summary>
        [Fact]
        public void BossPaneCountsDownThenEntersTheBoss()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                string pane = Hall + "/BuBaiShenHuaUI/";
                string icon = "UI Root (2D)/Camera/TopLeft/Panel(Clone)/bubaishenhua";
                run.RunUntil(() => run.Shown(icon + "/time"));
                run.Click(icon);
                run.RunUntil(() => run.Shown(pane + "close/time") && run.Label(pane + "close/time") == "01:00:00");
                run.Click(pane + "close/BtnView");
                run.RunUntil(() => run.Shown(GameRun.UI + "/TanChuKuang/BubaiPaihangTips(Clone)"));
                run.Click(GameRun.UI + "/TanChuKuang/BubaiPaihangTips(Clone)/ButtonClose");

                run.Server.BossOpen = true;
                Tab(run, "MeishiUI", "Label1");
                Tab(run, "BuBaiShenHuaUI", "open/BtnTiaozhan");
                Assert.Equal("5000/5000", run.Label(pane + "open/xueliang"));
                run.Click(pane + "open/BtnTiaozhan");
                string fight = GameRun.UI + "/BubaiBattleUI(Clone)/";
                run.RunUntil(() => run.Shown(fight + "BtnFuhuo") == false && run.Shown(fight + "xueliang"));
                Assert.Equal("5000/5000", run.Label(fight + "xueliang"));
                Assert.True(Hero(run).BossIn);
                run.Click(fight + "BtnGuwu");
                run.RunUntil(() => run.Label(Message) == Text(FountController.instance.guwuyici));
                run.Server.Command("lose");
                run.Click(fight + "BtnGongji");
                run.RunUntil(() => run.Shown(Battle + "combatBubaiUI(Clone)"), 6000);
                run.Click(Battle + "combatBubaiUI(Clone)/ButtonContinue");
                run.RunUntil(() => run.Shown(fight + "BtnFuhuo"));
                run.Click(fight + "BtnFuhuo");
                run.RunUntil(() => !run.Shown(fight + "BtnFuhuo") && Hero(run).YuanBao == 90);

                run.Click(fight + "BtnGongji");
                run.RunUntil(() => run.Shown(Battle + "combatBubaiUI(Clone)"), 6000);
                Assert.Equal("+5000", run.Label(Battle + "combatBubaiUI(Clone)/shanghai"));
                Assert.Equal("1", run.Label(Battle + "combatBubaiUI(Clone)/paiming"));
                run.Click(Battle + "combatBubaiUI(Clone)/ButtonContinue");
                string result = GameRun.UI + "/BubaiResultUI(Clone)/";
                run.RunUntil(() => run.Shown(result + "shanghai"));
                Assert.Equal("5000", run.Label(result + "shanghai"));
                Assert.Equal("1", run.Label(result + "paiming"));
                run.Click(result + "ButtonClose");
                run.RunUntil(() => run.Label(pane + "open/xueliang") == "0/5000");
                Assert.Equal("0", run.Label(pane + "xueshur/Num"));

                run.Server.Command("boss");
                Tab(run, "MeishiUI", "Label1");
                Tab(run, "BuBaiShenHuaUI", "close/jisha/name");
                Assert.Equal("Hero", run.Label(pane + "close/jisha/name"));
                run.Server.Command("boss");
                Tab(run, "MeishiUI", "Label1");
                Tab(run, "BuBaiShenHuaUI", "open/BtnTiaozhan");
                Assert.Equal("5000/5000", run.Label(pane + "open/xueliang"));
                run.Click(pane + "open/BtnTiaozhan");
                Assert.Equal(Text(FountController.instance.BubaiShenhuaPanel_shaoyuwu), run.Label(Message));
            }
        }

        private const string Battle = GameRun.UI + "/battleUI/";

        /// <summary>
        /// Q4: a drive lost after `lose` leaves the robbers; a drive won plays to the result screen,
        /// back in the hall the reward is collected and the next drive offered.
        /// </summary>
        [Fact]
        public void ProtectGrandmaDriveThenCollect()
        {
            using (GameRun run = OpenHall())
            {
                string pane = Hall + "/BaohuUI/RightPanel/";
                Tab(run, "BaohuUI", "RightPanel/Qugan/Button");
                run.Server.Command("lose");
                run.Click(pane + "Qugan/Button");
                run.RunUntil(() => run.Shown(Battle + "combatFailureUI(Clone)"), 6000);
                Assert.Equal(1, Hero(run).ProtectState);

                run.Click(Battle + "combatFailureUI(Clone)/ButtonContinue");
                run.RunUntil(() => run.Shown(pane + "Qugan/Button"));
                run.Click(pane + "Qugan/Button");
                run.RunUntil(() => run.Shown(Battle + "combatResultUI(Clone)/ButtonContinue"), 6000);
                run.Click(Battle + "combatResultUI(Clone)/ButtonContinue");
                run.RunUntil(() => run.Shown(pane + "Linqu/Button"));
                Assert.Contains("1/3", run.Label(Hall + "/BaohuUI/Label1"));
                run.Click(pane + "Linqu/Button");
                run.RunUntil(() => run.Shown(pane + "Qugan/Button"));
                Assert.Equal(2, Hero(run).Goods.Find(g => g.Id == run.Server.Tables.Goods[0]).Num);
            }
        }

        /// <summary>
        /// Q8: the camp's fight plays to the result screen and uses one of the day's fights.
        /// </summary>
        [Fact]
        public void HuntFightUsesAFight()
        {
            using (GameRun run = OpenHall())
            {
                run.Click(Tabs + "DasheUI");
                run.RunUntil(() => run.Label(Hall + "/DasheUI/Slot1/Labeltitle") != "");
                run.Click(Hall + "/DasheUI/Slot1");
                run.Click(Hall + "/DasheUI/Tips/ButtonJinRu");
                run.RunUntil(() => run.Shown(Battle + "combatResultUI(Clone)/ButtonContinue"), 6000);
                Assert.Contains("[ffa500]2[-]", run.Label(Hall + "/DasheUI/shuaxinCishu"));
                run.Click(Battle + "combatResultUI(Clone)/ButtonContinue");
                run.RunUntil(() => run.Shown(Hall + "/DasheUI/Slot1"));
            }
        }

        /// <summary>
        /// Q12: the tower and sage tabs open their panes in the hall; the sage pane recruits.
        /// </summary>
        [Fact]
        public void TowerAndSagePanesOpen()
        {
            using (GameRun run = OpenHall())
            {
                run.Click(Tabs + "MojiaoUI");
                run.RunUntil(() => run.Shown(Hall + "/MojiaoUI") && !run.Shown(Hall + "/UpgradeAwardUI"));
                run.Click(Tabs + "ZhaoXianUI");
                run.RunUntil(() => run.Shown(Hall + "/ZhaoXianUI") && !run.Shown(Hall + "/MojiaoUI"));
                run.RunUntil(() => run.Shown(Hall + "/ZhaoXianUI/DragPanel/UIGrid/ZhaoXianWuPin_1"));
                run.Click(Hall + "/ZhaoXianUI/DragPanel/UIGrid/ZhaoXianWuPin_1/Button");
                run.RunUntil(() => run.Shown(GameRun.UI + "/TipsAwakeHunPo(Clone)"));
            }
        }
    }
}
