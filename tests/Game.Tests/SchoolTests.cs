using StandIn.State;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The school panel (the main screen's head): its times from the server, topping up stamina
    /// and energy from it, and the team's new name.
    /// </summary>
    public class SchoolTests
    {
        private const string Panel = GameRun.UI + "/mengpaixinxiUI(Clone)";
        private const string Dialog = GameRun.UI + "/TanChuKuang";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";

        /// <summary>
        /// The panel shows the record and asks the server for its times, which replace those of
        /// joining: below the cap, a point of stamina comes back every five minutes.
        /// </summary>
        [Fact]
        public void OpenShowsTheSchoolAndTheServersTimes()
        {
            using (GameRun run = GameRun.InTheGame(role => role.Record.TiLi = 25))
            {
                run.Click(GameRun.Head);
                Assert.Equal("Hero", run.Label(Panel + "/Info/LabelName"));
                Assert.Equal("25/30", run.Label(Panel + "/Info/tili"));
                run.RunUntil(() => run.Label(Panel + "/Info/LabelNB2").StartsWith("00:24:"));
                Assert.StartsWith("00:04:", run.Label(Panel + "/Info/LabelNB1"));
            }
        }

        /// <summary>
        /// The server's level push (the console line "levelup") shows on the open panel.
        /// </summary>
        [Fact]
        public void LevelPushShowsOnThePanel()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                run.Click(GameRun.Head);
                Assert.Equal("1", run.Label(Panel + "/Info/LabelLevel2"));
                run.Server.Command("levelup");
                run.RunUntil(() => run.Label(Panel + "/Info/LabelLevel2") == "2");
            }
        }

        /// <summary>
        /// A locked disciple slot shows the level that opens it; a filled one opens the formation
        /// screen in the panel's place.
        /// </summary>
        [Fact]
        public void DiscipleSlotsHintOrOpenTheFormation()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                run.Click(GameRun.Head);
                Assert.Equal("LV:2", run.Label(Panel + "/DiZiList/item3/lock/Label"));
                run.Click(Panel + "/DiZiList/item3");
                Assert.Equal("2" + FountController.instance.getInfo(FountController.instance.JiKaiQi), run.Label(Message));
                run.Click(Panel + "/DiZiList/item0");
                run.RunUntil(() => run.Shown(GameRun.UI + "/Manoeuver(Clone)/BuZhen/Left/1/Item") && !run.Shown(Panel));
            }
        }

        /// <summary>
        /// Without a rename card only a message shows.
        /// </summary>
        [Fact]
        public void RenameNeedsTheCard()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                run.Click(GameRun.Head);
                run.Click(Panel + "/Info/ButtonRename");
                Assert.Equal("You have no rename card", run.Label(Message));
                Assert.False(run.Shown(Dialog + "/TipsChangeName(Clone)"));
            }
        }

        /// <summary>
        /// A rename card bought in the shop opens the rename dialog, which refuses an empty name and
        /// a listed word, the server one that is taken; a new name takes the card and shows on the
        /// panel.
        /// </summary>
        [Fact]
        public void RenameChecksTheNameThenRenamesTheTeam()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                const string Store = GameRun.UI + "/StoreUI(Clone)";
                const string Card = Store + "/StorePanel/DraggablePanel/UIGrid/1003";
                run.Click("UI Root (2D)/Camera/TopRight/Panel(Clone)/StoreUI");
                run.RunUntil(() => run.Shown(Store + "/Tab/StorePanel"));
                run.Click(Store + "/Tab/StorePanel");
                run.RunUntil(() => run.Shown(Card));
                run.Click(Card + "/ButtonBuy");
                run.Click(Store + "/StorePanel/NumberTips/ButtonQueDing");
                run.RunUntil(() => run.Label(Card + "/Label2") == "1");
                run.Click(Store + "/ButtonClose");
                run.RunUntil(() => run.Shown(GameRun.Head));

                run.Click(GameRun.Head);
                run.Click(Panel + "/Info/ButtonRename");
                run.Frames(1);
                Rename(run, " ");
                Assert.Equal("Enter a team name", run.Label(Message));
                Rename(run, "admin1");
                Assert.Equal("That name has a forbidden word, enter another", run.Label(Message));
                Rename(run, "Rival1");
                run.RunUntil(() => run.Label(Message) == "That name is taken");

                run.Click(Panel + "/Info/ButtonRename");
                run.Frames(1);
                Rename(run, "Wanderers");
                run.RunUntil(() => run.Label(Panel + "/Info/LabelName") == "Wanderers");
                Assert.Equal("The team has a new name", run.Label(Message));
                Assert.DoesNotContain(Record(run).Goods, g => g.Id == 11000021);
            }
        }

        private static void Rename(GameRun run, string name)
        {
            run.Type(Dialog + "/TipsChangeName(Clone)/Input", name);
            run.Click(Dialog + "/TipsChangeName(Clone)/ButtonConfirm");
        }

        private static PlayerRecord Record(GameRun run) => run.Server.Accounts.ByName("alice").Role.Record;
    }
}
