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

        /// <summary>
        /// Y3-Y6: the friends' tab is empty; the add-friend panel lists the other players, and a
        /// request to one goes into that player's record; the search finds a player by name (one
        /// asked already shows as asked) and says when there is none.
        /// </summary>
        [Fact]
        public void RequestGoesToTheOtherPlayer()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                const string Add = Screen + "/AddFriednTips";
                run.Click(BottomRight + "/enyuanUI");
                run.RunUntil(() => run.Shown(Letters + "/item0"));
                run.Click(Screen + "/Tab/FriendPanel");
                run.RunUntil(() => run.Shown(Screen + "/FriendPanel/DraggablePanel"));
                Assert.Null(run.Find(Friends + "/FriendItem_0"));
                run.Click(Screen + "/FriendPanel/Sprite (enyuanDriection)");
                run.RunUntil(() => run.Shown(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem2"));
                Assert.Equal("Rival1", run.Label(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0/info/LabelName"));
                run.Click(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0/ButtonJiejiao");
                run.RunUntil(() => run.Shown(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0/Label"));
                Assert.Equal("Friend request sent", run.Label(Message));
                StandIn.State.Role rival = run.Server.Accounts.ByName("rival1").Role;
                Assert.Equal("Hero asks to be your friend", rival.Record.FriendRequests.Single().Text);

                run.Type(Add + "/Input", "Nobody");
                run.Click(Add + "/ButtonSearch");
                run.RunUntil(() => run.Label(Message) == "No such player");
                run.Type(Add + "/Input", "Rival1");
                run.Click(Add + "/ButtonSearch");
                run.RunUntil(() => run.Find(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem1") == null);
                Assert.Equal("Rival1", run.Label(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0/info/LabelName"));
                Assert.True(run.Shown(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0/Label"));
                Assert.False(run.Shown(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0/ButtonJiejiao"));
            }
        }
    }
}
