using System.Linq;
using StandIn.Replies;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Relations and friends, the announcements and the relations badge, from the main screen
    /// against the stand-in server. The other player is the stand-in's Rival1; what it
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
        /// request to one goes into that player's record, once; the search finds a player by name
        /// (one asked already shows as asked), says when there is none and wants a name.
        /// </summary>
        [Fact]
        public void RequestGoesToTheOtherPlayer()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                const string Add = Screen + "/AddFriednTips";
                OpenFriends(run);
                Assert.Null(run.Find(Friends + "/FriendItem_0"));
                run.Click(Screen + "/FriendPanel/Sprite (enyuanDriection)");
                run.RunUntil(() => run.Shown(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem2"));
                Assert.Equal("Rival1", run.Label(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0/info/LabelName"));
                run.Click(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0/ButtonJiejiao");
                run.RunUntil(() => run.Shown(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0/Label"));
                Assert.Equal("Friend request sent", run.Label(Message));
                StandIn.State.Role rival = run.Server.Accounts.ByName("rival1").Role;
                Assert.Equal("Hero asks to be your friend", rival.Record.FriendRequests.Single().Text);
                run.Click(Add + "/ButtonReturn");
                run.Click(Screen + "/FriendPanel/Sprite (enyuanDriection)");
                run.RunUntil(() => run.Shown(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0/ButtonJiejiao"));
                run.Click(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0/ButtonJiejiao");
                run.RunUntil(() => run.Label(Message) == "The request could not be sent");
                Assert.Single(rival.Record.FriendRequests);

                run.Type(Add + "/Input", "Rival1");
                run.Click(Add + "/ButtonSearch");
                run.RunUntil(() => run.Find(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem1") == null);
                Assert.Equal("Rival1", run.Label(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0/info/LabelName"));
                Assert.True(run.Shown(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0/Label"));
                Assert.False(run.Shown(Add + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0/ButtonJiejiao"));
                Assert.Equal("The request could not be sent", run.Label(Message));
                run.Type(Add + "/Input", "Nobody");
                run.Click(Add + "/ButtonSearch");
                run.RunUntil(() => run.Label(Message) == "No such player");
                run.Type(Add + "/Input", "");
                run.Click(Add + "/ButtonSearch");
                Assert.Equal("Enter a player's name", run.Label(Message));
            }
        }

        /// <summary>
        /// S3 (the badge), Y7, Y3, Y8: other players' requests raise the relations badge and show
        /// in the letters; accepting one makes the two friends, rejecting one doesn't; the friend is
        /// listed, then deleted; the letters' tab, chosen again, lists its letters anew, and the
        /// friends' tab, chosen again, the other friend alone.
        /// </summary>
        [Fact]
        public void AcceptedRequestMakesAFriend()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                StandIn.State.Role hero = run.Server.Accounts.ByName("alice").Role, rival = run.Server.Accounts.ByName("rival1").Role;
                StandIn.State.Role rival2 = run.Server.Accounts.ByName("rival2").Role;
                Assert.True(FriendReplies.AskFriend(run.Server, rival, hero));
                Assert.True(FriendReplies.AskFriend(run.Server, rival2, hero));
                run.RunUntil(() => run.Shown(BottomRight + "/enyuanUI/tishiLabel") && run.Label(BottomRight + "/enyuanUI/tishiLabel") == "2");

                run.Click(BottomRight + "/enyuanUI");
                run.RunUntil(() => run.Shown(Letters + "/Frienditem0"));
                Assert.Equal("Rival1 asks to be your friend", run.Label(Letters + "/Frienditem0/GroupF/info/Label1"));
                run.Click(Letters + "/Frienditem0/GroupF/ButtonAgree");
                run.RunUntil(() => run.Shown(Letters + "/Frienditem0/GroupF/Label4"));
                Assert.Equal("Accepted", run.Label(Letters + "/Frienditem0/GroupF/Label4"));
                Assert.False(run.Shown(Letters + "/Frienditem0/GroupF/ButtonAgree"));
                Assert.Contains(hero.Id, rival.Record.Friends);
                run.Click(Letters + "/Frienditem1/GroupF/ButtonRepulse");
                run.RunUntil(() => run.Shown(Letters + "/Frienditem1/GroupF/Label4"));
                Assert.Equal("Rejected", run.Label(Letters + "/Frienditem1/GroupF/Label4"));
                Assert.Empty(rival2.Record.Friends);
                run.RunUntil(() => !run.Find(BottomRight + "/enyuanUI/tishiLabel").activeSelf);
                hero.Record.Friends.Add(rival2.Id);
                rival2.Record.Friends.Add(hero.Id);

                run.Click(Screen + "/Tab/FriendPanel");
                run.RunUntil(() => run.Shown(Friends + "/FriendItem_0"));
                Assert.Equal("Rival1", run.Label(Friends + "/FriendItem_0/info/LabelName"));
                run.Click(Friends + "/FriendItem_0/ButtonDelete");
                run.Click(Screen + "/DeleFriednTips/Buttondele");
                run.RunUntil(() => run.Label(Message) == "Friend deleted");
                Assert.Null(run.Find(Friends + "/FriendItem_0"));
                Assert.Empty(rival.Record.Friends);
                Assert.Equal(new[] { rival2.Id }, hero.Record.Friends);

                run.Click(Screen + "/Tab/SystemPanel");
                run.RunUntil(() => run.Shown(Letters + "/item0"));
                run.Click(Screen + "/Tab/FriendPanel");
                run.RunUntil(() => run.Shown(Friends + "/FriendItem_0"));
                Assert.Equal("Rival2", run.Label(Friends + "/FriendItem_0/info/LabelName"));
                Assert.Equal(1, run.Find(Friends).transform.childCount);
            }
        }

        /// <summary>
        /// Y11-Y13: a friend's message waits unread in the list, and the tab's badge shows it
        /// whatever friend comes after; the history shows it; an empty message is refused; a message
        /// sent goes into the friend's record, and the friend's answer is pushed into the open talk,
        /// which, closed and opened again, lists each message once.
        /// </summary>
        [Fact]
        public void MessagesPassBetweenFriends()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                const string Talk = Screen + "/enyuanLiuyanTips";
                StandIn.State.Role hero = run.Server.Accounts.ByName("alice").Role, rival = run.Server.Accounts.ByName("rival1").Role;
                hero.Record.Friends.Add(rival.Id);
                rival.Record.Friends.Add(hero.Id);
                hero.Record.Friends.Add(run.Server.Accounts.ByName("rival2").Role.Id);
                Assert.True(FriendReplies.SendMessage(run.Server, rival, hero, "Good day"));
                OpenFriends(run);
                run.RunUntil(() => run.Shown(Friends + "/FriendItem_0/ButtonLiuyan/Label_num"));
                Assert.Equal("1", run.Label(Friends + "/FriendItem_0/ButtonLiuyan/Label_num"));
                Assert.True(run.Shown(Screen + "/Tab/FriendPanel/Jiaobiao"));

                run.Click(Friends + "/FriendItem_0/ButtonLiuyan");
                run.RunUntil(() => run.Shown(Talk + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0"));
                Assert.Equal("Rival1", run.Label(Talk + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0/info/LabelName"));
                Assert.Equal("Good day", run.Label(Talk + "/DraggablePanel/UIGrid/enyuanFayanTipsItem0/info/Label1"));
                Assert.Empty(hero.Record.Unread);

                run.Click(Talk + "/ButtonFasong");
                Assert.Equal("Type a message first", run.Label(Message));
                Assert.Null(run.Find(Talk + "/DraggablePanel/UIGrid/enyuanFayanTipsItem1"));
                run.Type(Talk + "/Input", "Hello");
                run.Click(Talk + "/ButtonFasong");
                run.RunUntil(() => rival.Record.Messages(hero.Id).Count == 2);
                Assert.Equal("Me", run.Label(Talk + "/DraggablePanel/UIGrid/enyuanFayanTipsItem1/info/LabelName"));
                Assert.Equal("Hello", rival.Record.Messages(hero.Id)[1].Text);
                Assert.Equal(1, rival.Record.Unread[hero.Id]);

                Assert.True(FriendReplies.SendMessage(run.Server, rival, hero, "Farewell"));
                run.RunUntil(() => run.Shown(Talk + "/DraggablePanel/UIGrid/enyuanFayanTipsItem2"));
                Assert.Equal("Farewell", run.Label(Talk + "/DraggablePanel/UIGrid/enyuanFayanTipsItem2/info/Label1"));
                run.Click(Talk + "/ButtonReturn");
                run.Click(Friends + "/FriendItem_0/ButtonLiuyan");
                run.RunUntil(() => run.Shown(Talk + "/DraggablePanel/UIGrid/enyuanFayanTipsItem2"));
                Assert.Equal(3, run.Find(Talk + "/DraggablePanel/UIGrid").transform.childCount);
            }
        }

        /// <summary>
        /// Y9, Y10: a spar with the friend is fought and won, and the relations screen comes back;
        /// a lost one (the console line lose) ends on the defeat screen, which leads back; the
        /// friend's line-up opens on the disciple screen.
        /// </summary>
        [Fact]
        public void FriendIsViewedAndSparred()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                StandIn.State.Role hero = run.Server.Accounts.ByName("alice").Role, rival = run.Server.Accounts.ByName("rival1").Role;
                hero.Record.Friends.Add(rival.Id);
                rival.Record.Friends.Add(hero.Id);
                OpenFriends(run);
                run.RunUntil(() => run.Shown(Friends + "/FriendItem_0"));
                run.Click(Friends + "/FriendItem_0/ButtonQiecuo");
                run.RunUntil(() => run.Shown(Message) && run.Label(Message) == "You won the spar", 3000);
                run.RunUntil(() => run.Shown(Friends + "/FriendItem_0"));
                run.Server.Command("lose");
                run.Click(Friends + "/FriendItem_0/ButtonQiecuo");
                run.RunUntil(() => run.Shown(GameRun.UI + "/battleUI/combatFailureUI(Clone)/ButtonColse"), 3000);
                run.Click(GameRun.UI + "/battleUI/combatFailureUI(Clone)/ButtonColse");
                run.RunUntil(() => run.Shown(Friends + "/FriendItem_0"));
                run.Click(Friends + "/FriendItem_0/ButtonFind");
                run.RunUntil(() => run.Shown(GameRun.UI + "/diziAboutUI(Clone)/name"));
                Assert.Equal("[238e23]Swordsman[-]", run.Label(GameRun.UI + "/diziAboutUI(Clone)/name"));
            }
        }

        /// <summary>
        /// S3: the server's announcement (the console line notice, here typed as the debug
        /// command in the main screen's chat input) shows as a system message.
        /// </summary>
        [Fact]
        public void AnnouncementShows()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                const string Input = "UI Root (2D)/Camera/BottomLeft/Panel(Clone)/Input";
                run.Type(Input, "/send utf notice");
                run.Click(Input + "/ButtonSend");
                run.RunUntil(() => run.Shown(Message));
                Assert.Equal("Announcement: the server restarts for maintenance at midnight", run.Label(Message));
            }
        }

        /// <summary>
        /// Opens the relations screen (its letters come first) and its friends' tab.
        /// </summary>
        private static void OpenFriends(GameRun run)
        {
            run.Click(BottomRight + "/enyuanUI");
            run.RunUntil(() => run.Shown(Letters + "/item0"));
            run.Click(Screen + "/Tab/FriendPanel");
            run.RunUntil(() => run.Shown(Screen + "/FriendPanel/DraggablePanel"));
        }
    }
}
