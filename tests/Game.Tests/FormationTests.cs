/*
 * Drives the formation screen end to end through GameRun. Screen builds a game through
 * GameRun.InTheGame with an optional change to the role record, clicks the Open path and waits
 * until the line-up count label under M is shown. Each test then clicks or drags by path and reads
 * labels, shown flags and found objects. RunUntil is used where a result comes some frames after
 * the action, and a plain Assert where it must hold as soon as the click returns. Every run is
 * disposed by its using block.
 */
using System;
using System.Linq;
using StandIn.State;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The formation screen (TopRight Shiji/Manoeuver): the line-up (G1, G4), the formations (G2,
    /// G3), the recommended line-up (G5), the guardian beasts (H1-H4) and the companions (I1-I3).
    /// </summary>
    public class FormationTests
    {
        /// <summary>
        /// Path of the button that opens the screen; the opened screen is then looked up at M,
        /// under GameRun.UI.
        /// </summary>
        private const string Open = "UI Root (2D)/Camera/TopRight/Panel(Clone)/Shiji/Manoeuver";
        private const string M = GameRun.UI + "/Manoeuver(Clone)";
        /// <summary>
        /// The info of the _0 entry in the DiZiList, whose diziShangZhenUI and diziHuanRenUI
        /// buttons place the disciple it shows; which disciple that is depends on the slot clicked
        /// and the record.
        /// </summary>
        private const string Cell = GameRun.UI + "/DiZiHuanrenUI(Clone)/Panel/DiZiList/dizihuanrenListitem_0/dizihuanrenAboutUI_0/info";
        /// <summary>
        /// The system message label; several tests read it right after a click to see a refusal.
        /// </summary>
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";

        private static GameRun Screen(Action<StandIn.State.Role> setup = null)
        {
            GameRun run = GameRun.InTheGame(setup);
            run.Click(Open);
            run.RunUntil(() => run.Shown(M + "/BuZhen/DiZiNumLabel"));
            run.Frames(2);
            return run;
        }

        /// <summary>The third disciple out of the line-up.</summary>
        private static void ThirdOut(StandIn.State.Role role)
        {
            // With Disciples[2] out, the line-up holds two and slot 3 is free. The one out is
            // Archer, since with the full line-up the drag test finds Archer in slot 3.
            role.Record.Disciples[2].Loc = 0;
        }

        /// <summary>The first beast guards slot 1.</summary>
        private static void BeastInSlot1(StandIn.State.Role role)
        {
            // Slot counts from 1 while BeastSlots counts from 0, so slot 1 is BeastSlots[0]. The
            // beast's Slot and the slot's OnlyId are set together so both sides agree.
            role.Record.Beasts[0].Slot = 1;
            role.Record.BeastSlots[0] = role.Record.Beasts[0].OnlyId;
        }

        /// <summary>The beast icons in a beast slot.</summary>
        private static int Icons(GameRun run, int slot)
        {
            Transform t = run.Find(M + "/Weishou/Left/" + slot).transform;
            // Counts only children named Item2, so a count of 1 after a move or swap shows no icon
            // was left behind or doubled.
            return Enumerable.Range(0, t.childCount).Count(i => t.GetChild(i).name == "Item2");
        }

        private static void OpenTab(GameRun run, string tab)
        {
            run.Click(M + "/Tab/" + tab);
            run.Frames(10);
        }

        /// <summary>The one placed in a taken slot sends its holder out: the next list offers the one
        /// who left, not the one placed (the places pushed as RoleServer 3/22).</summary>
        [Fact]
        public void PlacingADiscipleFillsTheSlotAndRaisesThePower()
        {
            using (GameRun run = Screen(ThirdOut))
            {
                // Two in the line-up give 200; filling the free third slot brings it to 300 and
                // the count to 3/3.
                Assert.Equal("200", run.Label(M + "/BuZhen/shenjia"));
                // Slot 1 holds Swordsman, so placing Archer there pushes Swordsman out, and slot
                // 3's list then shows Swordsman at Cell.
                run.Click(M + "/BuZhen/Left/1");
                run.Click(Cell + "/diziShangZhenUI");
                run.RunUntil(() => run.Label(M + "/BuZhen/Left/1/Label").Contains("Archer"));
                run.Click(M + "/BuZhen/Left/3");
                Assert.Contains("Swordsman", run.Label(Cell + "/name"));
                run.Click(Cell + "/diziShangZhenUI");
                run.RunUntil(() => run.Label(M + "/BuZhen/shenjia") == "300");
                Assert.Contains("Swordsman", run.Label(M + "/BuZhen/Left/3/Label"));
                Assert.Equal("In the line-up: 3/3", run.Label(M + "/BuZhen/DiZiNumLabel"));
            }
        }

        /// <summary>
        /// A placed disciple's tips show him; their swap button's list puts another in his slot.
        /// </summary>
        [Fact]
        public void TheTipsOfAPlacedDiscipleSwapAnotherIn()
        {
            using (GameRun run = Screen(ThirdOut))
            {
                run.Click(M + "/BuZhen/Left/1/Item");
                // The name label keeps its colour markup, so the whole tagged string is compared.
                Assert.Equal("[238e23]Swordsman[-]", run.Label(M + "/tipsGameObj/LabelName"));
                run.Click(M + "/tipsGameObj/ButtonHuanRen");
                // The list opened from the tips is pressed through diziHuanRenUI, and Archer, the
                // one out of the line-up, ends up in slot 1.
                run.Click(Cell + "/diziHuanRenUI");
                run.RunUntil(() => run.Label(M + "/BuZhen/Left/1/Label").Contains("Archer"));
            }
        }

        [Fact]
        public void DraggingADiscipleOntoAnotherSlotSwapsThemAndAFullLineUpTakesNoMore()
        {
            using (GameRun run = Screen())
            {
                // With the full line-up, slot 1 holds Swordsman and slot 3 Archer; the drag trades
                // them.
                run.Drag(M + "/BuZhen/Left/1/Item", M + "/BuZhen/Left/3");
                run.RunUntil(() => run.Label(M + "/BuZhen/Left/3/Label").Contains("Swordsman"));
                Assert.Contains("Archer", run.Label(M + "/BuZhen/Left/1/Label"));

                // No ThirdOut here, so every place is taken and a click on slot 4 gives the
                // message at once.
                run.Click(M + "/BuZhen/Left/4");
                Assert.Equal("The line-up is full", run.Label(Message));
            }
        }

        [Fact]
        public void UsingAFormationMarksIt()
        {
            using (GameRun run = Screen())
            {
                OpenTab(run, "ZhenFa");
                string rows = M + "/ZhenFa/DraggablePanel/UIGrid/";
                // 300001 starts marked; once 300002 is used only it carries shiyong, so one
                // formation is marked at a time.
                Assert.True(run.Shown(rows + "ZhenFaItem_300001/shiyong"));
                run.Click(rows + "ZhenFaItem_300002/ButtonZhuangBei");
                run.RunUntil(() => run.Shown(rows + "ZhenFaItem_300002/shiyong"));
                Assert.False(run.Shown(rows + "ZhenFaItem_300001/shiyong"));
            }
        }

        [Fact]
        public void LevellingAFormationUsesUpTheTickedOnesAndWantsOne()
        {
            using (GameRun run = Screen())
            {
                OpenTab(run, "ZhenFa");
                run.Click(M + "/ZhenFa/DraggablePanel/UIGrid/ZhenFaItem_300002/ButtonLvUp");
                string lvUp = M + "/ZhenFaLvUp";
                // Level 1 of 5; pressing the button with nothing ticked gives the message and, as
                // the later 2/5 shows, no level.
                Assert.Equal("1/5", run.Label(lvUp + "/LabelLevel"));
                run.Click(lvUp + "/1/ButtonLvUp");
                Assert.Equal("Tick a formation to use up", run.Label(Message));

                // Ticking 300003 and then pressing raises the level to 2/5 and removes 300003 from
                // the list, as it is used up.
                run.Click(lvUp + "/1/DraggablePanel/UIGrid/ZhenFaLvUpItem_300003");
                run.Click(lvUp + "/1/ButtonLvUp");
                run.RunUntil(() => run.Shown(lvUp + "/2"));
                Assert.Equal("2/5", run.Label(lvUp + "/LabelLevel"));
                Assert.Null(run.Find(lvUp + "/1/DraggablePanel/UIGrid/ZhenFaLvUpItem_300003"));
            }
        }

        [Fact]
        public void TheRecommendationsLeaveOutTheLineUp()
        {
            using (GameRun run = Screen(ThirdOut))
            {
                // Archer, out of the line-up through ThirdOut, is listed under item2, and no item0
                // is found.
                run.Click(M + "/BuZhen/Left/Tuijian0");
                string tuijian = M + "/BuZhen/Tuijian";
                Assert.Equal("Front", run.Label(tuijian + "/TitleLabel"));
                Assert.Contains("Archer", run.Label(tuijian + "/DragPanel/UIGrid/item2/Label"));
                Assert.Null(run.Find(tuijian + "/DragPanel/UIGrid/item0"));
            }
        }

        [Fact]
        public void PuttingABeastInASlotShowsItThere()
        {
            using (GameRun run = Screen())
            {
                OpenTab(run, "Weishou");
                run.Click(M + "/Weishou/Left/2");
                string card = GameRun.UI + "/weishouListUI(Clone)/Panel/WeiShouList/WeiShouListitem_0/diziAboutUI_0/info";
                run.RunUntil(() => run.Shown(card + "/dizichuangongUI"));
                // No beast is in a slot by default; the first card, Fox, is placed in slot 2 and
                // shows there as a single Item2 icon.
                Assert.Equal("Fox", run.Label(card + "/name"));
                run.Click(card + "/dizichuangongUI");
                run.RunUntil(() => run.Shown(M + "/Weishou/Left/2/Item2"));
                Assert.Equal("Fox", run.Label(M + "/Weishou/Left/2/Label"));
                Assert.Equal(1, Icons(run, 2));
            }
        }

        /// <summary>The one dragged onto another's slot swaps with it: each slot shows one icon.</summary>
        [Fact]
        public void DraggingABeastMovesItAndTakingItOutEmptiesTheSlot()
        {
            using (GameRun run = Screen(role =>
            {
                BeastInSlot1(role);
                // Beasts[1] goes in slot 3 at BeastSlots[2], the same pairing as BeastInSlot1; the
                // drag then shows Beasts[0] is Fox and Beasts[1] Turtle.
                role.Record.Beasts[1].Slot = 3;
                role.Record.BeastSlots[2] = role.Record.Beasts[1].OnlyId;
            }))
            {
                OpenTab(run, "Weishou");
                run.RunUntil(() => run.Shown(M + "/Weishou/Left/1/Item2"));
                run.Drag(M + "/Weishou/Left/1/Item2", M + "/Weishou/Left/3");
                run.RunUntil(() => run.Label(M + "/Weishou/Left/3/Label") == "Fox");
                Assert.Equal("Turtle", run.Label(M + "/Weishou/Left/1/Label"));
                Assert.Equal(1, Icons(run, 1));
                Assert.Equal(1, Icons(run, 3));

                // Taking Fox out needs the ButtonQR in shouhuitips after shouhui; only then does
                // Item2 go and the label read Empty.
                run.Click(M + "/Weishou/Left/3/Item2");
                run.Click(M + "/Weishou/Right/shouhui");
                run.Click(M + "/Weishou/shouhuitips/ButtonQR");
                run.RunUntil(() => run.Find(M + "/Weishou/Left/3/Item2") == null);
                Assert.Equal("Empty", run.Label(M + "/Weishou/Left/3/Label"));
            }
        }

        [Fact]
        public void UpgradingABeastTakesItsSouls()
        {
            using (GameRun run = Screen(BeastInSlot1))
            {
                OpenTab(run, "Weishou");
                run.RunUntil(() => run.Shown(M + "/Weishou/Left/1/Item2"));
                run.Click(M + "/Weishou/Left/1/Item2");
                run.Click(M + "/Weishou/Right/tisheng");
                // The tips ask for 2 souls for this upgrade, and LV2 then reads 2.
                Assert.Equal("2", run.Label(M + "/Weishou/jinjieTips/hunpo/hunpoLabel"));
                run.Click(M + "/Weishou/jinjieTips/ButtonUsed");
                run.RunUntil(() => run.Label(Message) == "Upgraded");
                Assert.Equal("2", run.Label(M + "/Weishou/Right/LV2"));

                // One soul is left, fewer than the next level's two; the preview shows the value grown.
                run.Click(M + "/Weishou/Right/tisheng");
                // The refusal leaves the tips readable: Label1 is checked right after the message.
                Assert.Equal("Too few beast souls", run.Label(Message));
                Assert.Equal("Attack+15", run.Label(M + "/Weishou/jinjieTips/dangqianjie/Label1"));
            }
        }

        [Fact]
        public void TheSlotOpenedBeastGainedAndBeastRemovedPushesReachTheScreen()
        {
            using (GameRun run = Screen())
            {
                OpenTab(run, "Weishou");
                // Slot 4 starts with its suo shown; the levelup push hides it.
                run.RunUntil(() => run.Shown(M + "/Weishou/Left/4/suo"));
                run.Server.Command("levelup");
                run.RunUntil(() => !run.Shown(M + "/Weishou/Left/4/suo"));

                run.Server.Command("beast");
                // The message is waited for before its text is compared, as it appears only after
                // the push is handled.
                run.RunUntil(() => run.Shown(Message));
                Assert.Equal("A guardian beast joins you", run.Label(Message));
                run.Server.Command("beast");
                run.Server.Command("beastgone");
                run.Frames(10);
                run.Click(M + "/Weishou/Left/1");
                string cards = GameRun.UI + "/weishouListUI(Clone)/Panel/WeiShouList/WeiShouListitem_0/diziAboutUI_";
                // A Fox card at index 2 and none at index 3 show that beastgone took one away
                // after the second beast push added one.
                run.RunUntil(() => run.Shown(cards + "2/info/name"));
                Assert.Equal("Fox", run.Label(cards + "2/info/name"));
                Assert.False(run.Shown(cards + "3/info/name"));
            }
        }

        [Fact]
        public void ACompanionSlotTakesADiscipleAndRollsItsBonus()
        {
            using (GameRun run = Screen(ThirdOut))
            {
                string slots = M + "/XiaoHuoBan/Slots/";
                OpenTab(run, "XiaoHuoBan");
                // Slot_1 starts with add and Slot_3 with lock; Cell offers Archer, the one
                // ThirdOut took out of the line-up.
                run.RunUntil(() => run.Shown(slots + "Slot_1/add"));
                Assert.True(run.Shown(slots + "Slot_3/lock"));

                run.Click(slots + "Slot_1");
                run.Click(Cell + "/diziShangZhenUI");
                run.RunUntil(() => run.Shown(slots + "Slot_1/info"));
                Assert.Contains("Archer", run.Label(slots + "Slot_1/info/name"));
                // The bonus is rolled on placing: Attack+10 at first, then Defence+10 after the
                // reroll is confirmed through NiZhuanTips.
                Assert.Contains("Attack+10", run.Label(slots + "Slot_1/info/jiacheng"));

                run.Click(slots + "Slot_1/info/ButtonRefresh");
                run.Click(GameRun.UI + "/TanChuKuang/NiZhuanTips(Clone)/ButtonConfirm");
                run.RunUntil(() => run.Label(slots + "Slot_1/info/jiacheng").Contains("Defence+10"));

                // One disciple stands in one slot: placed in another, it leaves the first.
                run.Click(slots + "Slot_2");
                // Cell again gives Archer, so Slot_1 falls back to add once he stands in Slot_2.
                run.Click(Cell + "/diziShangZhenUI");
                run.RunUntil(() => run.Shown(slots + "Slot_2/info"));
                Assert.True(run.Shown(slots + "Slot_1/add"));
            }
        }
    }
}
