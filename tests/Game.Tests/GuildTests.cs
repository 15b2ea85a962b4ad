using System.Linq;
using UnityEngine;
using Guild = StandIn.State.Guild;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The guild, from the main screen's guild button against the stand-in server, whose
    /// other players Rival1..3 lead a guild each.
    /// </summary>
    public class GuildTests
    {
        /// <summary>
        /// A full path from the scene root, unlike the other paths, which all build on GameRun.UI.
        /// </summary>
        private const string Button = "UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel/juntuanUI";
        /// <summary>
        /// Holds both panels of the create flow: SelectTips to choose join or create, and
        /// CreateJuntuanTips for the name.
        /// </summary>
        private const string Tips = GameRun.UI + "/TanChuKuang/JuntuanTips(Clone)";
        private const string List = GameRun.UI + "/JuntuanListUI(Clone)";
        private const string Mine = GameRun.UI + "/MyJunTuanUI(Clone)";
        private const string Members = GameRun.UI + "/ChengYuanListUI(Clone)";
        private const string Manage = GameRun.UI + "/JunTuanManageUI(Clone)";
        /// <summary>
        /// Tests read this label straight after a click where the text is expected at once, and
        /// wait on it with RunUntil where it comes later.
        /// </summary>
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";

        /// <summary>
        /// AB1, AB2: without a guild the button opens the join-or-create dialog; creating takes a
        /// name (an empty one or one with a blocked word is refused, a taken one fails), and the new
        /// guild's screen opens. The VIP level that creating asks is the test's own change to the
        /// record.
        /// </summary>
        [Fact]
        public void WithoutAGuildTheDialogCreatesOne()
        {
            // The setup runs on the role before the game starts; 1000 yuanbao and VIP 4 pass both
            // checks that CreatingAsksYuanBaoAndVip shows come before the name.
            using (GameRun run = GameRun.InTheGame(role =>
            {
                role.Record.YuanBao = 1000;
                role.Record.VipLevel = 4;
            }))
            {
                run.Click(Button);
                run.RunUntil(() => run.Shown(Tips + "/SelectTips/ButtonCreate"));
                run.Click(Tips + "/SelectTips/ButtonCreate");
                // The create panel gets two frames to come up; the empty-name refusal then shows
                // at once, so it is asserted without waiting.
                run.Frames(2);
                run.Click(Tips + "/CreateJuntuanTips/ButtonCreate");
                Assert.Equal("Type something first", run.Label(Message));
                run.Type(Tips + "/CreateJuntuanTips/Input", "admin Guild");
                run.Click(Tips + "/CreateJuntuanTips/ButtonCreate");
                Assert.Equal("That contains a blocked word", run.Label(Message));
                // The name is free of blocked words but belongs to a rival's guild, so only the
                // server refuses it, and the test waits for that message.
                run.Type(Tips + "/CreateJuntuanTips/Input", "Rival1 Guild");
                run.Click(Tips + "/CreateJuntuanTips/ButtonCreate");
                run.RunUntil(() => run.Label(Message) == "The guild could not be created");
                // After the failure the flow is run again from the guild button, starting from
                // SelectTips.
                run.Click(Button);
                run.RunUntil(() => run.Shown(Tips + "/SelectTips/ButtonCreate"));
                run.Click(Tips + "/SelectTips/ButtonCreate");
                run.Frames(2);
                run.Type(Tips + "/CreateJuntuanTips/Input", "Heroes");
                run.Click(Tips + "/CreateJuntuanTips/ButtonCreate");
                run.RunUntil(() => run.Shown(Mine));
                Assert.Equal("Guild created", run.Label(Message));
                Assert.Equal("Lv1", run.Label(Mine + "/LabelNum1"));
                // The server-side check goes through the account "alice", whose role is the player
                // here.
                Assert.Equal("Heroes", run.Server.Accounts.ByName("alice").Role.Record.Guild.Name);
            }
        }

        /// <summary>
        /// AB2: creating asks 1000 yuanbao, then VIP 4, before the name.
        /// </summary>
        [Fact]
        public void CreatingAsksYuanBaoAndVip()
        {
            // Only yuanbao is set and VIP stays at the record's default, so the VIP message shows
            // even though no name is typed and no frames pass.
            using (GameRun run = GameRun.InTheGame(role => role.Record.YuanBao = 1000))
            {
                run.Click(Button);
                run.RunUntil(() => run.Shown(Tips + "/SelectTips/ButtonCreate"));
                run.Click(Tips + "/SelectTips/ButtonCreate");
                run.Click(Tips + "/CreateJuntuanTips/ButtonCreate");
                Assert.Equal("Reach VIP 4 to create a guild", run.Label(Message));
            }
        }

        /// <summary>
        /// AB1, AB3, AB4, AB5: joining lists the guilds a page at a time; a guild is applied to and
        /// the application withdrawn.
        /// </summary>
        [Fact]
        public void TheListPagesAndAnApplicationIsMadeAndWithdrawn()
        {
            // With no setup the player has no guild, and the rivals' three guilds fill the list
            // across two pages.
            using (GameRun run = GameRun.InTheGame())
            {
                run.Click(Button);
                run.RunUntil(() => run.Shown(Tips + "/SelectTips/ButtonJoin"));
                run.Click(Tips + "/SelectTips/ButtonJoin");
                run.RunUntil(() => run.Shown(List));
                // Item names are zero-based: on page 1, juntuanListItem1 is the second row; on
                // page 2, juntuanListItem0 is the first.
                Assert.Equal("1/2", run.Label(List + "/LabelPage"));
                Assert.Equal("Rival2 Guild", run.Label(List + "/DraggablePanel/UIGrid/juntuanListItem1/info/name"));
                run.Click(List + "/ButtonDown");
                run.RunUntil(() => run.Label(List + "/LabelPage") == "2/2");
                Assert.Equal("Rival3 Guild", run.Label(List + "/DraggablePanel/UIGrid/juntuanListItem0/info/name"));
                Assert.Equal("1/10", run.Label(List + "/DraggablePanel/UIGrid/juntuanListItem0/info/duiyuan"));

                // The Guild object is captured before applying so that its Applicants list can be
                // checked after each click; the same ButtonGet toggles between apply and withdraw.
                Guild rival3 = run.Server.Accounts.ByName("rival3").Role.Record.Guild;
                run.Click(List + "/DraggablePanel/UIGrid/juntuanListItem0/ButtonGet");
                run.RunUntil(() => run.Label(Message) == "Application sent");
                Assert.Equal("Applied", run.Label(List + "/DraggablePanel/UIGrid/juntuanListItem0/ButtonGet/Label"));
                Assert.Equal("Hero", rival3.Applicants.Single().Name);
                run.Click(List + "/DraggablePanel/UIGrid/juntuanListItem0/ButtonGet");
                run.RunUntil(() => run.Label(Message) == "Application withdrawn");
                Assert.Equal("Apply", run.Label(List + "/DraggablePanel/UIGrid/juntuanListItem0/ButtonGet/Label"));
                Assert.Empty(rival3.Applicants);
            }
        }

        /// <summary>The player "Hero" leads a guild "Heroes", with Bob a member and Carol applying.</summary>
        private static GameRun Leading(out Guild guild, long jianSheDu = 0)
        {
            // The 1000 yuanbao are only needed by TheLeaderManagesTheGuild, which pays 400 of them
            // for an upgrade.
            GameRun run = GameRun.InTheGame(role => role.Record.YuanBao = 1000);
            // The player founds the guild and so leads it; the object goes out to the caller for
            // assertions on server state.
            guild = Guild.Found(run.Server.Accounts.ByName("alice").Role, "Heroes");
            // The building points default to 0; only TheLeaderManagesTheGuild passes 100, which is
            // the cost of the first upgrade.
            guild.JianSheDu = jianSheDu;
            // Bob joins with grade 3, the grade that the member list shows as "Member:".
            guild.Join(GameRun.NewRole(run.Server, "bob", "Bob"), 3);
            // Carol goes into Applicants only, not Members, so she shows on the check tab and not
            // in the list.
            guild.Applicants.Add(GameRun.NewRole(run.Server, "carol", "Carol"));
            run.Click(Button);
            run.RunUntil(() => run.Shown(Mine));
            return run;
        }

        /// <summary>
        /// AB6, AB7, AB8, AB10: the leader lists the members and the applications, accepts one,
        /// makes a member deputy and hands the guild over, after which the player is a member whose
        /// guild screen opens the guild shop once a click.
        /// </summary>
        [Fact]
        public void TheLeaderAcceptsAppointsAndHandsOver()
        {
            Guild guild;
            // The out guild is the same object the server keeps, so counts and the leader checked
            // on it reflect the clicks.
            using (GameRun run = Leading(out guild))
            {
                // select4 opens the member list, where the leader is row 0 and Bob is row 1.
                run.Click(Mine + "/DraggablePanel/UIGrid/select4");
                run.RunUntil(() => run.Shown(Members));
                Assert.Equal("Hero", run.Label(Members + "/Panel1/UIGrid/chengyuanItem0/info/name"));
                Assert.Equal("Leader:", run.Label(Members + "/Panel1/UIGrid/chengyuanItem0/info/zhiwei"));
                Assert.Equal("Member:", run.Label(Members + "/Panel1/UIGrid/chengyuanItem1/info/zhiwei"));

                run.Click(Members + "/Tab/check");
                run.RunUntil(() => run.Shown(Members + "/Panel2/UIGrid/checkItem0"));
                Assert.Equal("Carol", run.Label(Members + "/Panel2/UIGrid/checkItem0/Name"));
                run.Click(Members + "/Panel2/UIGrid/checkItem0/ButtonAgree");
                run.RunUntil(() => !run.Shown(Members + "/Panel2/UIGrid/checkItem0"));
                // Accepting Carol makes three members: Hero, Bob and Carol.
                Assert.Equal(3, guild.Members.Count);

                run.Click(Members + "/Tab/list");
                // The three members now fill two pages of the list.
                run.RunUntil(() => run.Label(Members + "/LabelPage") == "1/2");
                // Button1 on row 1, which is Bob, makes him deputy.
                Appoint(run, "Button1");
                run.RunUntil(() => run.Label(Members + "/Panel1/UIGrid/chengyuanItem1/info/zhiwei") == "Deputy:");
                Assert.Equal("Bob", run.Label(Members + "/Panel1/UIGrid/chengyuanItem1/info/name"));

                // Button3 on the same row hands the guild to Bob, who then moves to row 0 as
                // leader.
                Appoint(run, "Button3");
                run.RunUntil(() => run.Label(Members + "/Panel1/UIGrid/chengyuanItem0/info/name") == "Bob");
                Assert.Equal("Leader:", run.Label(Members + "/Panel1/UIGrid/chengyuanItem0/info/zhiwei"));
                Assert.Equal("Bob", guild.Leader.Name);
                // The former leader takes grade 3, the member grade Bob joined with.
                Assert.Equal(3, guild.Members.Single(m => m.Name == "Hero").Record.GuildGrade);

                run.Click(Members + "/ButtonClose");
                // The player is now a member, and select1 opens the guild store.
                run.Click(Mine + "/DraggablePanel/UIGrid/select1");
                run.RunUntil(() => run.Shown(GameRun.UI + "/JunTuanStoreUI(Clone)"));
                run.Frames(30);
                // After 30 frames exactly one store sits under UI, so the click opened one copy
                // and no more.
                Assert.Single(run.Find(GameRun.UI).transform.Cast<Transform>(), t => t.name == "JunTuanStoreUI(Clone)");
            }
        }

        /// <summary>The second member's menu, the position's button and the confirmation.</summary>
        private static void Appoint(GameRun run, string position)
        {
            // Assumes the member list is open, and always acts on row 1; the four clicks go
            // without waits, so each panel must be up when the next click comes.
            run.Click(Members + "/Panel1/UIGrid/chengyuanItem1");
            run.Click(Members + "/ButtonTips/ButtonAppoint");
            run.Click(Members + "/PositionTips/" + position);
            run.Click(Members + "/OperateTips/ButtonConfirm");
        }

        /// <summary>
        /// AB8, AB9: a refused applicant stays out; a kicked member leaves the list and the guild.
        /// </summary>
        [Fact]
        public void TheLeaderRefusesAnApplicantAndKicksAMember()
        {
            Guild guild;
            using (GameRun run = Leading(out guild))
            {
                run.Click(Mine + "/DraggablePanel/UIGrid/select4");
                run.RunUntil(() => run.Shown(Members + "/Panel1/UIGrid/chengyuanItem1"));
                run.Click(Members + "/Panel1/UIGrid/chengyuanItem1");
                // Removing takes no confirmation step; the row's disappearance and Bob's cleared
                // Guild show that the kick reached the server.
                run.Click(Members + "/ButtonTips/ButtonRemove");
                run.RunUntil(() => !run.Shown(Members + "/Panel1/UIGrid/chengyuanItem1"));
                Assert.Null(run.Server.Accounts.ByName("bob").Role.Record.Guild);

                run.Click(Members + "/Tab/check");
                run.RunUntil(() => run.Shown(Members + "/Panel2/UIGrid/checkItem0"));
                run.Click(Members + "/Panel2/UIGrid/checkItem0/ButtonRefuse");
                run.RunUntil(() => !run.Shown(Members + "/Panel2/UIGrid/checkItem0"));
                // Only the leader remains: Bob was kicked, and refusing Carol emptied Applicants
                // without adding her.
                Assert.Single(guild.Members);
                Assert.Empty(guild.Applicants);
            }
        }

        /// <summary>
        /// AB12, AB14, AB11: the leader changes the declaration (an empty one is refused), upgrades
        /// the guild with its building points, then with yuanbao for the points missing, and
        /// disbands it.
        /// </summary>
        [Fact]
        public void TheLeaderManagesTheGuild()
        {
            Guild guild;
            using (GameRun run = Leading(out guild, 100))
            {
                run.Click(Mine + "/DraggablePanel/UIGrid/select3");
                run.RunUntil(() => run.Shown(Manage + "/xiugaixuanyanPanel"));
                // One frame lets the declaration panel settle; the empty declaration is then
                // refused at once.
                run.Frames(1);
                run.Click(Manage + "/xiugaixuanyanPanel/ButtonConfirm");
                Assert.Equal("Type something first", run.Label(Message));
                run.Type(Manage + "/xiugaixuanyanPanel/Input", "We win");
                run.Click(Manage + "/xiugaixuanyanPanel/ButtonConfirm");
                run.RunUntil(() => run.Label(Message) == "Declaration changed");
                Assert.Equal("We win", run.Label(Mine + "/xuanyan"));

                run.Click(Manage + "/Tab/UIGrid/shengjijuntuan");
                // The first upgrade costs 100, exactly the building points Leading was given, so
                // confirming spends them all.
                Assert.Equal("100", run.Label(Manage + "/shengjijuntuanPanel/num"));
                run.Click(Manage + "/shengjijuntuanPanel/ButtonConfirm");
                run.RunUntil(() => run.Label(Mine + "/LabelNum1") == "Lv2");
                // At Lv2 the next upgrade costs 200 and no points are left, so confirming raises
                // the Tips offer of 400 yuanbao.
                Assert.Equal("200", run.Label(Manage + "/shengjijuntuanPanel/num"));
                run.Click(Manage + "/shengjijuntuanPanel/ButtonConfirm");
                Assert.Equal("400", run.Label(Manage + "/Tips/money"));
                run.Click(Manage + "/Tips/ButtonConfirm");
                run.RunUntil(() => run.Label(Mine + "/LabelNum1") == "Lv3");
                // 1000 yuanbao minus the 400 paid leaves 600.
                Assert.Equal(600, run.Server.Accounts.ByName("alice").Role.Record.YuanBao);
                Assert.True(run.Shown(Manage + "/shengjijuntuanPanel/Label1"));

                run.Click(Manage + "/Tab/UIGrid/jiesanjuntuan");
                run.Click(Manage + "/jiesanjuntuanPanel/ButtonConfirm");
                run.RunUntil(() => run.Label(Message) == "The guild is disbanded");
                // Disbanding closes the guild screen and also clears the Guild of Bob, who is not
                // the one who clicked.
                Assert.False(run.Shown(Mine));
                Assert.Null(run.Server.Accounts.ByName("bob").Role.Record.Guild);
            }
        }

        /// <summary>
        /// AB13, AB15: a member worships (three times a day) and leaves the guild.
        /// </summary>
        [Fact]
        public void AMemberWorshipsAndLeaves()
        {
            using (GameRun run = GameRun.InTheGame(role => role.Record.YuanBao = 1000))
            {
                StandIn.State.Role hero = run.Server.Accounts.ByName("alice").Role;
                // The player joins rival1's guild directly in server state with grade 3, as a
                // plain member.
                run.Server.Accounts.ByName("rival1").Role.Record.Guild.Join(hero, 3);
                // With two worships done, one of three is left: it brings the count to (3/3), and
                // the next try is refused at once.
                hero.Record.MobaiNum = 2;
                run.Click(Button);
                run.RunUntil(() => run.Shown(Mine));
                // select3 opens the manage screen for a leader, and it is hidden for a member.
                Assert.False(run.Shown(Mine + "/DraggablePanel/UIGrid/select3"));
                run.Click(Mine + "/DraggablePanel/UIGrid/select2");
                run.Click(Mine + "/MoBaiTips/ButtonMoBai");
                run.RunUntil(() => run.Label(Mine + "/DraggablePanel/UIGrid/select2/num") == "(3/3)");
                Assert.Equal("Worshipped: +10 merit", run.Label(Message));
                run.Click(Mine + "/DraggablePanel/UIGrid/select2");
                run.Click(Mine + "/MoBaiTips/ButtonMoBai");
                Assert.Equal("Worship at most 3 times", run.Label(Message));

                run.Click(Mine + "/ButtonQuit");
                run.Click(Mine + "/QuitTips/ButtonConfirm");
                run.RunUntil(() => run.Label(Message) == "You left the guild");
                Assert.False(run.Shown(Mine));
                Assert.Null(hero.Record.Guild);
            }
        }

        /// <summary>
        /// AB16: the leader's reset starts the guild instance anew, once; it opens on its first
        /// stage, and a won fight clears the stage and shows the result; after a fight, won or lost,
        /// the instance is back with its count. Every stage cleared, it opens on the last, with no attack button.
        /// </summary>
        [Fact]
        public void TheGuildInstanceIsResetAndFought()
        {
            Guild guild;
            using (GameRun run = Leading(out guild))
            {
                // The instance state is set in server state before the manage screen loads it;
                // FuBenTimes 3 is the count of resets available.
                guild.FuBenStage = 1;
                guild.FuBenTimes = 3;
                run.Click(Mine + "/DraggablePanel/UIGrid/select3");
                run.RunUntil(() => run.Shown(Manage));
                run.Click(Manage + "/Tab/UIGrid/fubenchongzhi");
                run.Click(Manage + "/fubenchongzhiPanel/ButtonConfirm");
                run.RunUntil(() => run.Label(Message) == "The guild instance is reset");
                // A second confirm on the same panel is refused, as the reset is allowed once.
                run.Click(Manage + "/fubenchongzhiPanel/ButtonConfirm");
                run.RunUntil(() => run.Label(Message) == "No resets left");
                run.Click(Manage + "/ButtonClose");

                run.Click(Mine + "/DraggablePanel/UIGrid/select5");
                // Cards is declared at the end of the class, which a const allows; cards are named
                // by stage number from 1.
                run.RunUntil(() => run.Shown(Cards + "/1/Button/Label"));
                Assert.Equal("(0/3)", run.Label(Cards + "/1/Button/Label"));
                Assert.Equal("Raider Camp", run.Label(Cards + "/1/Label2"));
                run.Click(Cards + "/1/Button");
                run.RunUntil(() => run.Shown(GameRun.UI + "/battleUI/combatUI(Clone)/Label2"));
                Assert.Equal("Raider Camp", run.Label(GameRun.UI + "/battleUI/combatUI(Clone)/Label2"));
                // As for every fight in these tests, RunUntil gets 6000 so that the played-out
                // battle has room to reach its result screen.
                run.RunUntil(() => run.Shown(GameRun.UI + "/battleUI/combatResultUI(Clone)"), 6000);
                Assert.Equal(1, guild.FuBenStage);
                // The win credits 100 GongXun to the guild's leader, who is the player.
                Assert.Equal(100, guild.Leader.Record.GongXun);
                run.Click(GameRun.UI + "/battleUI/combatResultUI(Clone)/ButtonContinue");
                run.RunUntil(() => run.Shown(Cards + "/2/Button/Label") && run.Label(Cards + "/2/Button/Label") == "(1/3)");
                // The "lose" command makes the next fight a defeat; it still counts as an attempt,
                // taking the card from (1/3) to (2/3).
                run.Server.Command("lose");
                run.Click(Cards + "/2/Button");
                run.RunUntil(() => run.Shown(GameRun.UI + "/battleUI/combatFailureUI(Clone)"), 6000);
                run.Click(GameRun.UI + "/battleUI/combatFailureUI(Clone)/ButtonColse");
                run.RunUntil(() => run.Shown(Cards + "/2/Button/Label") && run.Label(Cards + "/2/Button/Label") == "(2/3)");
            }
            // A second run builds a fresh guild through Leading, reusing the guild variable.
            using (GameRun run = Leading(out guild))
            {
                // With FuBenStage 2 set before the screen opens, it shows card 2 with its label
                // but no attack button.
                guild.FuBenStage = 2;
                run.Click(Mine + "/DraggablePanel/UIGrid/select5");
                run.RunUntil(() => run.Shown(Cards + "/2/Label2"));
                Assert.False(run.Shown(Cards + "/2/Button"));
            }
        }

        private const string Cards = GameRun.UI + "/xiaoguankaUI(Clone)/DraggablePanel/UIGrid";
    }
}
