using System.Linq;
using StandIn.State;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The guild (issue 21), from the main screen's guild button against the stand-in server, whose
    /// other players Rival1..3 lead a guild each.
    /// </summary>
    public class GuildTests
    {
        private const string Button = "UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel/juntuanUI";
        private const string Tips = GameRun.UI + "/TanChuKuang/JuntuanTips(Clone)";
        private const string List = GameRun.UI + "/JuntuanListUI(Clone)";
        private const string Mine = GameRun.UI + "/MyJunTuanUI(Clone)";
        private const string Members = GameRun.UI + "/ChengYuanListUI(Clone)";
        private const string Manage = GameRun.UI + "/JunTuanManageUI(Clone)";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";

        /// <summary>
        /// AB1, AB2: without a guild the button opens the join-or-create dialog; creating takes a
        /// name (an empty one is refused), and the new guild's screen opens.
        /// </summary>
        [Fact]
        public void WithoutAGuildTheDialogCreatesOne()
        {
            using (GameRun run = GameRun.InTheGame(role =>
            {
                role.Record.YuanBao = 1000;
                role.Record.VipLvl = 4;
            }))
            {
                run.Click(Button);
                run.RunUntil(() => run.Shown(Tips + "/SelectTips/ButtonCreate"));
                run.Click(Tips + "/SelectTips/ButtonCreate");
                run.Frames(2);
                run.Click(Tips + "/CreateJuntuanTips/ButtonCreate");
                Assert.Equal("Type something first", run.Label(Message));
                run.Type(Tips + "/CreateJuntuanTips/Input", "Heroes");
                run.Click(Tips + "/CreateJuntuanTips/ButtonCreate");
                run.RunUntil(() => run.Shown(Mine));
                Assert.Equal("Guild created", run.Label(Message));
                Assert.Equal("Lv1", run.Label(Mine + "/LabelNum1"));
                Assert.Equal("Heroes", run.Server.Accounts.ByName("alice").Role.Record.Guild.Name);
            }
        }
    }
}
