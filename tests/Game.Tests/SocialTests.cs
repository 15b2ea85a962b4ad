using System.Reflection;
using StandIn.Wire;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Chat, the helper, pets, relations and friends, from the main screen against the stand-in
    /// server.
    /// </summary>
    public class SocialTests
    {
        private const string BottomRight = "UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel";
        private const string Chat = GameRun.UI + "/ChatUI(Clone)";
        private const string Helper = GameRun.UI + "/ZhushouUI(Clone)";
        private const string Pets = GameRun.UI + "/ChongWuUI(Clone)";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";

        /// <summary>
        /// S1, S2: the chat window shows the world's history; an empty message is refused; a
        /// message goes out with its sensitive words masked and comes back in the player's colour,
        /// below the ones before it, also while the reader has scrolled up.
        /// </summary>
        [Fact]
        public void ChatShowsTheHistoryAndSendsAMaskedMessage()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                for (int i = 1; i <= 7; i++)
                {
                    run.Server.WorldChat.Add(new ByteWriter().Int(10001).Utf("Rival1").Byte(0).Utf("Line " + i).ToArray());
                }
                run.Server.WorldChat.Add(new ByteWriter().Int(10001).Utf("Rival1").Byte(0).Utf("Good day").ToArray());
                // A new program: the window asks for the history on its first opening.
                typeof(ChatControl).GetField("HadInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
                run.Click("UI Root (2D)/Camera/BottomLeft/Panel(Clone)/Buttonchat");
                run.RunUntil(() => run.Shown(Chat + "/DraggablePanel/UIGrid/ChatItem_29"));
                Assert.Equal("Rival1 : Good day", run.Label(Chat + "/DraggablePanel/UIGrid/ChatItem_29/LabelName"));

                run.Click(Chat + "/ButtonSend");
                Assert.Equal("Type a message first", run.Label(Message));
                run.Type(Chat + "/input", "Hello admin");
                run.Click(Chat + "/ButtonSend");
                run.RunUntil(() => run.Label(Chat + "/DraggablePanel/UIGrid/ChatItem_29/LabelName") != "Rival1 : Good day");
                Assert.Equal("Hero : [02d705]Hello *****[-]", run.Label(Chat + "/DraggablePanel/UIGrid/ChatItem_29/LabelName"));
                Assert.Equal("Rival1 : Good day", run.Label(Chat + "/DraggablePanel/UIGrid/ChatItem_28/LabelName"));

                ChatControl.instance.scrollbar.scrollValue = 0.5f;
                run.Type(Chat + "/input", "Hello");
                run.Click(Chat + "/ButtonSend");
                run.RunUntil(() => run.Label(Chat + "/DraggablePanel/UIGrid/ChatItem_29/LabelName") == "Hero : [02d705]Hello[-]");
                Assert.Equal("Hero : [02d705]Hello *****[-]", run.Label(Chat + "/DraggablePanel/UIGrid/ChatItem_28/LabelName"));
            }
        }

        /// <summary>
        /// S5, S6: the helper lists the daily tasks and achievements with the record's progress; a
        /// task's go button opens its screen, and the chat message sent there is pushed as the task
        /// done; a done one is claimed, and a claimed achievement gives way to the next of its
        /// chain, which the server pushes; each claim gives its row's yuanbao (5 and 10).
        /// </summary>
        [Fact]
        public void HelperClaimsADoneEntryAndTheNextAchievementComes()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                run.Click(BottomRight + "/ZhushouUI");
                Assert.Equal("0/1", run.Label(Helper + "/DragPanel/UIGrid/item_20001/LabelRate"));
                run.Click(Helper + "/DragPanel/UIGrid/item_20001/Button");
                run.RunUntil(() => run.Shown(Chat + "/input"));
                run.Frames(2);
                run.Type(Chat + "/input", "Hello");
                run.Click(Chat + "/ButtonSend");
                run.Click(Chat + "/ButtonClose");
                run.Click(BottomRight + "/ZhushouUI");
                run.RunUntil(() => run.Shown(Helper + "/DragPanel/UIGrid/item_20001") && run.Label(Helper + "/DragPanel/UIGrid/item_20001/LabelRate") == "1/1");
                run.Click(Helper + "/DragPanel/UIGrid/item_20001/Button");
                run.RunUntil(() => run.Shown(Helper + "/DragPanel/UIGrid/item_20001") && run.Label(Helper + "/DragPanel/UIGrid/item_20001/LabelRate") == "Claimed");
                Assert.Equal("Claimed: keep it up", run.Label(Message));

                run.Click(Helper + "/Tab/ChengJiu");
                run.Click(Helper + "/DragPanel/UIGrid/item_10001/Button");
                run.RunUntil(() => run.Shown(Helper + "/DragPanel/UIGrid/item_10002") && !run.Shown(Helper + "/DragPanel/UIGrid/item_10001"));
                Assert.Equal("3/3", run.Label(Helper + "/DragPanel/UIGrid/item_10002/LabelRate"));
                run.RunUntil(() => run.Label("UI Root (2D)/Camera/Bottom/Panel(Clone)/Mount/yuanbao") == "Gold：115");
            }
        }

        /// <summary>
        /// Z1, Z2: the pet screen shows the record's pet; feeding two of the food grows it by the
        /// food's growth each and uses the food up: the picker then counts two fewer; the row dragged
        /// to the second pet shows that one.
        /// </summary>
        [Fact]
        public void PetGrowsWhenFed()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                run.Click(BottomRight + "/chongwuUI");
                run.RunUntil(() => run.Shown(Pets + "/Panel/feed"));
                Assert.Equal("Crane LV1", run.Label(Pets + "/Panel/tips"));
                run.Click(Pets + "/Panel/feed");
                run.Frames(1);
                run.Click(Pets + "/NumberTips/add");
                run.Click(Pets + "/NumberTips/confirm");
                run.RunUntil(() => run.Label(Pets + "/Panel/exp") == "20/100");
                Assert.Equal("Fed Crane: it gained 20 growth", run.Label(Message));
                run.Click(Pets + "/Panel/feed");
                Assert.Equal("You have Pet food3", run.Label(Pets + "/NumberTips/hasNum"));
                run.Drag(Pets + "/Select/UIGrid/2", Pets + "/Select/UIGrid/1");
                Assert.Equal("Opens at team level 20", run.Label(Pets + "/Panel/tips"));
            }
        }
    }
}
