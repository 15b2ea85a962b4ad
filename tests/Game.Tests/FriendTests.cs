using System.Linq;
using StandIn.Replies;
using StandIn.State;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Relations and friends, the announcements and the relations badge, from the main screen
    /// against the stand-in server (issue 20). The other player is the stand-in's Rival1; what it
    /// does goes through the stand-in's own paths (FriendReplies.AskFriend, SendMessage).
    /// </summary>
    public class FriendTests
    {
        private const string BottomRight = "UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel";
        private const string Screen = GameRun.UI + "/enyuanUI(Clone)";
        private const string Letters = Screen + "/SystemPanel/DraggablePanel/UIGrid";
        private const string Friends = Screen + "/FriendPanel/DraggablePanel/UIGrid";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";

        /// <summary>
        /// Y1, Y2: the relations screen lists the welcome letter; its gift is claimed once.
        /// </summary>
        [Fact]
        public void LetterGiftIsClaimed()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                run.Click(BottomRight + "/enyuanUI");
                run.RunUntil(() => run.Shown(Letters + "/item0"));
                Assert.Equal("Welcome to the martial world: a gift for your first days", run.Label(Letters + "/item0/GroupS/info/des"));
                run.Click(Letters + "/item0/GroupS/ButtonGet");
                run.RunUntil(() => !run.Shown(Letters + "/item0/GroupS/ButtonGet"));
                Assert.Equal("Claimed", run.Label(Message));
                Assert.True(run.Server.Accounts.ByName("alice").Role.Record.Letters[0].Got);
            }
        }
    }
}
