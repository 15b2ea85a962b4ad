using System.Linq;
using Xunit;
using ServerRole = StandIn.State.Role;

namespace Game.Tests
{
    /// <summary>
    /// The equipment jobs from the main screen against the stand-in server: the equipment screen
    /// and the forge panel it opens.
    /// </summary>
    public class EquipTests
    {
        private const string Equip = GameRun.UI + "/equipUI(Clone)";
        private const string EquipButton = "UI Root (2D)/Camera/TopRight/Panel(Clone)/Shiji/equipUI";
        private const string Page = Equip + "/equipPanel/DraggablePanel/UIGrid/EquipListitem_0";
        private const string Forge = Equip + "/forgePanel";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";
        private const string Slot = GameRun.UI + "/diziAboutUI(Clone)/Panel/diziInfoUI/slot_1";
        private const string Piece = GameRun.UI + "/returnEquipUI(Clone)/DraggablePanel/UIGrid/EquipGroup_0/ItemEquip_0/forgePanel";

        /// <summary>
        /// The screen lists the record's equipment, best first, nobody wearing it; a piece's tips close.
        /// </summary>
        [Fact]
        public void EquipmentScreenListsTheRecord()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                run.Click(EquipButton);
                run.RunUntil(() => run.Shown(Page + "/EquipAboutUI_2/info"));
                string[] names = run.Server.Tables.Equips.Take(3).Select(e => "[ffffff]" + e.Name + "[-]").Reverse().ToArray();
                Assert.Equal(names, Enumerable.Range(0, 3).Select(i => run.Label(Page + "/EquipAboutUI_" + i + "/info/LabelName")).ToArray());
                Assert.Equal("1lv", run.Label(Page + "/EquipAboutUI_0/info/LabelLevel"));
                Assert.Equal("", run.Label(Page + "/EquipAboutUI_0/info/LabelEquip"));
                run.Click(Page + "/EquipAboutUI_0/info/Box");
                Assert.True(run.Shown(GameRun.UI + "/Tips"));
                run.Click(GameRun.UI + "/Tips/ButtonClose");
                Assert.False(run.Shown(GameRun.UI + "/Tips"));
            }
        }
    
        /// <summary>
        /// Strengthen raises the first piece a level at the cost the record sends; one-click
        /// strengthen as far as the money goes: the panel shows the levels of the server's pushes.
        /// </summary>
        [Fact]
        public void StrengthenShowsTheServersLevels()
        {
            using (GameRun run = OpenForge())
            {
                run.Click(Forge + "/QiangHua/ButtonQiangHua");
                run.RunUntil(() => run.Label(Forge + "/QiangHua/LabelLevel") == "2lv");
                Assert.Equal("3lv", run.Label(Forge + "/QiangHua/LabelNext"));
                run.Click(Forge + "/QiangHua/ButtonYiJian");
                run.RunUntil(() => run.Label(Forge + "/QiangHua/LabelLevel") == "101lv");
                Assert.Equal(0, KindUtil.GetHeroInfo().money);
            }
        }

        /// <summary>
        /// The server's faults show their messages: the money spent since the game was entered, a
        /// piece gone from the record when it is recast.
        /// </summary>
        [Fact]
        public void ForgeFaultsShowTheServersMessage()
        {
            ServerRole hero = null;
            using (GameRun run = OpenForge(role => hero = role))
            {
                hero.Record.Money = 50;
                run.Click(Forge + "/QiangHua/ButtonQiangHua");
                run.RunUntil(() => run.Label(Message) == "Not enough silver");
                Assert.Equal("1lv", run.Label(Forge + "/QiangHua/LabelLevel"));
                hero.Record.Equips.Clear();
                run.Click(Forge + "/Tab/recast1Panel");
                run.Click(Forge + "/recast1Panel/ButtonChongZhu");
                run.RunUntil(() => run.Label(Message) == "No such equipment");
            }
        }

        /// <summary>
        /// A star for the shengXingCost row's item, then the recast piece: the panels show the
        /// server's equipment.
        /// </summary>
        [Fact]
        public void StarAndRecastShowTheServersEquipment()
        {
            using (GameRun run = OpenForge())
            {
                run.Click(Forge + "/Tab/ShengXing");
                Assert.Equal("Pillx1 ", run.Label(Forge + "/ShengXing/LabelCost"));
                run.Click(Forge + "/ShengXing/ButtonShengXing");
                run.RunUntil(() => run.Shown(Forge + "/ShengXing/StarLv") && run.Label(Forge + "/ShengXing/StarLv") == "1");
                Assert.Equal("Herbx1 ", run.Label(Forge + "/ShengXing/LabelCost"));
                Assert.Equal(0, KindUtil.GetBagGoodsNum(13000001));
                run.Click(Forge + "/Tab/recast1Panel");
                run.Click(Forge + "/recast1Panel/ButtonChongZhu");
                run.RunUntil(() => run.Label(Forge + "/recast1Panel/StarLv") == "1");
            }
        }

        /// <summary>
        /// The second star takes a copy: picked on the pick screen, it is counted on the star
        /// panel and gone after the star goes up.
        /// </summary>
        [Fact]
        public void StarTakesTheCopyPicked()
        {
            const string Pick = GameRun.UI + "/equipSelectUI(Clone)/DraggablePanel/UIGrid/EquipListitem_0/EquipAboutUI_0/info";
            using (GameRun run = OpenForge(role =>
            {
                StandIn.State.PlayerRecord.EquipItem boots = role.Record.Equips[2];
                boots.StarLv = 1;
                role.Record.Equips.Add(new StandIn.State.PlayerRecord.EquipItem { OnlyId = 100009, EquipId = boots.EquipId, ChengZhang = boots.ChengZhang, Config = boots.Config, StarLv = 1 });
            }))
            {
                run.Click(Forge + "/Tab/ShengXing");
                Assert.Equal("0/1", run.Label(Forge + "/ShengXing/LabelEquip"));
                run.Click(Forge + "/ShengXing/ButtonSelect");
                run.RunUntil(() => run.Shown(Pick + "/ButtonSelect"));
                run.Click(Pick + "/ButtonSelect");
                Assert.True(run.Shown(Pick + "/ButtonUnSelect"));
                run.RunUntil(() => run.Label(Forge + "/ShengXing/LabelEquip") == "1/1");
                run.Click(Forge + "/ShengXing/ButtonShengXing");
                run.RunUntil(() => run.Label(Forge + "/ShengXing/StarLv") == "2");
                Assert.Equal(3, KindUtil.GetHeroInfo().equipList.Count);
            }
        }

        /// <summary>
        /// A hole drilled at the zhuangbeidakong price, a gem inlaid in it and taken out again:
        /// the holes and the gem count follow the server.
        /// </summary>
        [Fact]
        public void GemsGoInAndOutOfDrilledHoles()
        {
            const string BaoShi = Forge + "/BaoShi";
            const string Gem = Forge + "/DraggablePanel/UIGrid/BaoShiPackageListitem_0/PackageAboutUI_0/info";
            using (GameRun run = OpenForge())
            {
                run.Click(Forge + "/Tab/BaoShi");
                Assert.True(run.Shown(BaoShi + "/Kong1/lock"));
                run.Click(BaoShi + "/ButtonDaKong");
                Assert.Equal("100", run.Label(Forge + "/DaKongTips/LabelSilver"));
                run.Click(Forge + "/DaKongTips/ButtonConfirm");
                run.RunUntil(() => !run.Shown(BaoShi + "/Kong1/lock"));
                Assert.Equal(9900, KindUtil.GetHeroInfo().money);
                run.Click(BaoShi + "/ButtonRangQian");
                Assert.Equal("3", run.Label(Gem + "/LabelNumber2"));
                run.Click(Gem + "/ButtoRangQian");
                run.RunUntil(() => run.Shown(BaoShi + "/Kong1/Texture") && !run.Shown(Forge + "/DraggablePanel"));
                run.Click(BaoShi + "/Kong1");
                run.RunUntil(() => !run.Shown(BaoShi + "/Kong1/Texture"));
                run.Click(BaoShi + "/ButtonRangQian");
                Assert.Equal("3", run.Label(Gem + "/LabelNumber2"));
            }
        }

        /// <summary>
        /// Combining gems, from the gem holes' combine list: two ticked gems make one of the next
        /// grade, and the list shows the counts the server pushes; the combine screen still counts
        /// the gems of the login record, so two more ticked meet the server's fault.
        /// </summary>
        [Fact]
        public void TwoGemsCombineIntoOneOfTheNextGrade()
        {
            const string HeCheng = Equip + "/BaoShiHeCheng";
            const string Cell = HeCheng + "/DraggablePanel/UIGrid/bsLevelItem_0/Item";
            const string Gem = Forge + "/DraggablePanel/UIGrid/BaoShiPackageListitem_0/PackageAboutUI_";
            using (GameRun run = OpenForge())
            {
                run.Click(Forge + "/Tab/BaoShi");
                run.Click(Forge + "/BaoShi/ButtonHeCheng");
                run.Click(Gem + "0/info/ButtoUseing");
                run.RunUntil(() => run.Shown(Cell + "2/Checkbox"));
                run.Click(Cell + "0/Checkbox");
                run.Click(Cell + "1/Checkbox");
                Assert.Equal("100%", run.Label(HeCheng + "/1/Label3"));
                run.Click(HeCheng + "/1/ButtonHeCheng");
                run.RunUntil(() => run.Label(Message) == "Combined");
                run.Click(HeCheng + "/ButtonReturn");
                run.Click(Forge + "/BaoShi/ButtonHeCheng");
                Assert.Equal("1", run.Label(Gem + "0/info/LabelNumber2"));
                Assert.Equal("1", run.Label(Gem + "1/info/LabelNumber2"));

                run.Click(Gem + "0/info/ButtoUseing");
                run.Click(Cell + "0/Checkbox");
                run.Click(Cell + "1/Checkbox");
                run.Click(HeCheng + "/1/ButtonHeCheng");
                run.RunUntil(() => run.Label(Message) == "That item is not in the bag");
            }
        }

        /// <summary>
        /// Selling the first piece (the Sword the Swordsman wears) from its tips: the server's push
        /// takes it off the list, at the price the dialog shows, and off the Swordsman.
        /// </summary>
        [Fact]
        public void SellingTakesThePieceOffTheList()
        {
            using (GameRun run = GameRun.InTheGame(SwordOnSwordsman))
            {
                run.Click(EquipButton);
                run.RunUntil(() => run.Shown(Page + "/EquipAboutUI_2/info"));
                run.Click(Page + "/EquipAboutUI_0/info/Box");
                run.Click(GameRun.UI + "/Tips/twoObj/Button1");
                run.RunUntil(() => run.Shown(GameRun.UI + "/TanChuKuang/sellEquipTips(Clone)/ButtonConfirm"));
                Assert.Equal("100", run.Label(GameRun.UI + "/TanChuKuang/sellEquipTips(Clone)/yinliang"));
                run.Click(GameRun.UI + "/TanChuKuang/sellEquipTips(Clone)/ButtonConfirm");
                run.RunUntil(() => !run.Shown(Page + "/EquipAboutUI_2/info"));
                Assert.Equal(2, KindUtil.GetHeroInfo().equipList.Count);
                Assert.Equal(10100, KindUtil.GetHeroInfo().money);
                run.Click(Equip + "/equipPanel/ButtonClose");
                DiscipleTests.OpenDisciple(run, 10001);
                Assert.Equal("", run.Label(Slot + "/name"));
            }
        }

        /// <summary>
        /// On the disciple screen an empty equipment slot opens the list of what fits it, whose
        /// button puts the piece on; the slot's tips take it off. The slot and the piece's wearer
        /// follow the server; taking off what the record no longer has on the disciple is the
        /// server's fault.
        /// </summary>
        [Fact]
        public void PutOnAndTakeOffFollowTheServer()
        {
            const string TakeOff = GameRun.UI + "/Tips/threeObj/Button3";
            ServerRole hero = null;
            using (GameRun run = GameRun.InTheGame(role => hero = role))
            {
                DiscipleTests.OpenDisciple(run, 10001);
                run.Click(Slot);
                run.RunUntil(() => run.Shown(Piece));
                run.Click(Piece);
                run.RunUntil(() => run.Shown(Slot) && run.Label(Slot + "/name") == "Sword");
                StandIn.State.PlayerRecord.EquipItem sword = hero.Record.Equips.Single(e => e.WornBy != 0);
                Assert.Equal("Swordsman", KindUtil.GetHeroInfo().equipList[sword.OnlyId].name);
                run.Click(Slot);
                run.RunUntil(() => run.Shown(TakeOff));
                run.Click(TakeOff);
                run.RunUntil(() => run.Label(Slot + "/name") == "");
                Assert.Equal("", KindUtil.GetHeroInfo().equipList[sword.OnlyId].name);

                run.Click(Slot);
                run.RunUntil(() => run.Shown(Piece));
                run.Click(Piece);
                run.RunUntil(() => run.Shown(Slot) && run.Label(Slot + "/name") == "Sword");
                sword.WornBy = 0;
                run.Click(Slot);
                run.RunUntil(() => run.Shown(TakeOff));
                run.Click(TakeOff);
                run.RunUntil(() => run.Label(Message) == "No such equipment");
            }
        }

        /// <summary>
        /// The Monk puts on the Sword that the Swordsman wears (listed first, beside a free copy):
        /// the Swordsman's slot is empty.
        /// </summary>
        [Fact]
        public void PuttingOnAnotherDisciplesPieceEmptiesTheirSlot()
        {
            using (GameRun run = GameRun.InTheGame(role =>
            {
                SwordOnSwordsman(role);
                StandIn.State.PlayerRecord.EquipItem sword = role.Record.Equips[0];
                role.Record.Equips.Add(new StandIn.State.PlayerRecord.EquipItem { OnlyId = 100009, EquipId = sword.EquipId, ChengZhang = sword.ChengZhang, Config = sword.Config });
            }))
            {
                DiscipleTests.OpenDisciple(run, 10002);
                run.Click(Slot);
                run.RunUntil(() => run.Shown(Piece));
                run.Click(Piece);
                run.RunUntil(() => run.Shown(Slot) && run.Label(Slot + "/name") == "Sword");
                run.Click(GameRun.UI + "/diziAboutUI(Clone)/ButtonClose");
                DiscipleTests.OpenDisciple(run, 10001);
                Assert.Equal("", run.Label(Slot + "/name"));
            }
        }

        /// <summary>The record's first piece, the Sword, worn by the Swordsman.</summary>
        private static void SwordOnSwordsman(ServerRole role)
        {
            role.Record.Equips[0].WornBy = role.Record.FindDisciple(10001).Id;
            role.Record.Equips[0].Name = "Swordsman";
        }

        /// <summary>
        /// The equipment screen with the forge panel open on its first piece.
        /// </summary>
        private static GameRun OpenForge(System.Action<ServerRole> setup = null)
        {
            GameRun run = GameRun.InTheGame(setup);
            ClearPushedGems();
            run.Click(EquipButton);
            run.RunUntil(() => run.Shown(Page + "/EquipAboutUI_0/info"));
            run.Click(Page + "/EquipAboutUI_0/info/forgePanel");
            run.RunUntil(() => run.Shown(Forge + "/QiangHua/ButtonQiangHua"));
            return run;
        }
    
        /// <summary>
        /// The forge panel keeps the gem and hole pushes since login in statics, which a new
        /// program starts without.
        /// </summary>
        private static void ClearPushedGems()
        {
            ForgeControl.current_baoshimapinfoVOs.Clear();
            ForgeControl.zhuangbeikongmapinfoVOs.Clear();
        }
    }
}
