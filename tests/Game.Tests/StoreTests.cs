using StandIn.Replies;
using StandIn.State;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The shop, recruiting, recharge, VIP and the month card, from the main screen against the
    /// stand-in server.
    /// </summary>
    public class StoreTests
    {
        private const string StoreButton = "UI Root (2D)/Camera/TopRight/Panel(Clone)/StoreUI";
        private const string Store = GameRun.UI + "/StoreUI(Clone)";
        private const string Message = GameRun.UI + "/systeminfo(Clone)/label";
        private const string Vip = GameRun.UI + "/VipUI(Clone)";
        private const string Boxes = Vip + "/VipPrivilegePanel/DraggablePanel/UIGrid";
        private const string Recharge = "UI Root (2D)/Camera/TopRight/Panel(Clone)/ButtonChongzhi";
        private const string OrdersKey = "saveOrderPrefix";

        /// <summary>
        /// C1, C2: the shop's items tab lists the shop's goods; buying one (the count dialog's
        /// confirm) takes its price and shows the count held and the success popup.
        /// </summary>
        [Fact]
        public void ShopListsItemsAndBuyingOneTakesItsPrice()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                OpenTab(run, "StorePanel");
                string row = Store + "/StorePanel/DraggablePanel/UIGrid/1001";
                Assert.Equal("10", run.Label(row + "/jiage2/LabelNumber1"));
                Assert.Equal("1", run.Label(row + "/Label2"));
                run.Click(row + "/ButtonBuy");
                run.Click(Store + "/StorePanel/NumberTips/ButtonQueDing");
                run.RunUntil(() => run.Label(row + "/Label2") == "2");
                Assert.Equal("90", run.Label(Store + "/Label"));
                Assert.Equal("x1", run.Label(Store + "/BuySuccessTips/tipsNumber"));
            }
        }

        /// <summary>
        /// C2: a gift pack may be bought once: bought, its row shows the bought block; too little
        /// gold is the server's fault, shown as its message.
        /// </summary>
        [Fact]
        public void GiftPackIsBoughtOnceAndTooLittleGoldIsRefused()
        {
            using (GameRun run = GameRun.InTheGame(role => role.Record.YuanBao = 60))
            {
                OpenTab(run, "GiftsPanel");
                string row = Store + "/GiftsPanel/DraggablePanel/UIGrid/2001";
                run.Click(row + "/ItemBuy/ButtonBuy");
                run.RunUntil(() => run.Shown(row + "/ItemBuyed"));
                Assert.False(run.Shown(row + "/ItemBuy"));
                Assert.Equal("10", run.Label(Store + "/Label"));

                run.Click(Store + "/Tab/StorePanel");
                run.RunUntil(() => run.Shown(Store + "/StorePanel/DraggablePanel/UIGrid/1002"));
                run.Click(Store + "/StorePanel/DraggablePanel/UIGrid/1002/ButtonBuy");
                run.Click(Store + "/StorePanel/NumberTips/ButtonQueDing");
                run.RunUntil(() => run.Label(Message) == "Not enough yuanbao");
                Assert.Equal(10, run.Server.Accounts.ByName("alice").Role.Record.YuanBao);
            }
        }

        /// <summary>
        /// C3, C4: the recruit hall shows the draws' prices and the day's free draw; the free draw
        /// gives the disciple the player lacks, and then no free draw is left.
        /// </summary>
        [Fact]
        public void RecruitHallGivesTheDaysFreeDraw()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                string hall = Store + "/RecruitPanel";
                run.Click(StoreButton);
                run.RunUntil(() => Says(run, hall + "/Label1", "[238e23]1/1"));
                Assert.Equal("300", run.Label(hall + "/Label6"));
                run.Click(hall + "/ButtonRecruit1");
                run.RunUntil(() => run.Shown(GameRun.UI + "/getGoodsShow/TipsRecruitApprentice(Clone)"));
                Assert.Equal(4, run.Server.Accounts.ByName("alice").Role.Record.Disciples.Count);
                Assert.Equal("[ff0000]No free draws left today", run.Label(hall + "/Label11"));
                Assert.Equal("100", run.Label(Store + "/Label"));
            }
        }

        /// <summary>
        /// C4: a draw whose wait isn't over is paid: it takes its price and gives the disciple the
        /// player lacks; with too little gold it is the server's fault.
        /// </summary>
        [Fact]
        public void PaidDrawTakesItsPrice()
        {
            using (GameRun run = GameRun.InTheGame(role =>
            {
                role.Record.YuanBao = 150;
                role.Record.RecruitWait[2] = 3600;
            }))
            {
                string hall = Store + "/RecruitPanel";
                run.Click(StoreButton);
                run.RunUntil(() => Says(run, hall + "/Label5", "100"));
                run.Click(hall + "/ButtonRecruit2");
                run.RunUntil(() => run.Shown(hall) && Says(run, Store + "/Label", "50"));
                Assert.Equal(4, run.Server.Accounts.ByName("alice").Role.Record.Disciples.Count);
                run.Click(hall + "/ButtonRecruit2");
                run.RunUntil(() => run.Label(Message) == "Not enough yuanbao");
            }
        }

        /// <summary>
        /// C6: the guild's screen (the player's guild from the server) opens the guild shop, which
        /// sells for guild merit; with too little merit the shop refuses.
        /// </summary>
        [Fact]
        public void GuildShopSellsForGuildMerit()
        {
            using (GameRun run = GameRun.InTheGame(role => StandIn.State.Guild.Found(role, "Stand-in")))
            {
                string shop = GameRun.UI + "/JunTuanStoreUI(Clone)";
                string item = shop + "/DraggablePanel/UIGrid/JunTuanStoreList_0/JunTuanStoreItem_0/info";
                string store = GameRun.UI + "/MyJunTuanUI(Clone)/DraggablePanel/UIGrid/select1";
                run.Click("UI Root (2D)/Camera/BottomRight/Panel(Clone)/Button_X/Panel/juntuanUI");
                run.RunUntil(() => run.Shown(store));
                run.Click(store);
                run.RunUntil(() => Says(run, shop + "/gongxun", "50"));
                run.Click(item + "/BtnDuihuan");
                run.RunUntil(() => Says(run, shop + "/gongxun", "20"));
                Assert.Equal(20, run.Server.Accounts.ByName("alice").Role.Record.GongXun);
                run.Click(item + "/BtnDuihuan");
                Assert.Equal("Not enough guild merit", run.Label(Message));
            }
        }

        /// <summary>
        /// AC1, AC2: the VIP panel lists the VIP table's gift boxes; the box of the player's level is
        /// for sale and buying it marks it bought and takes its price (the yuanbao push turns the panel
        /// to its recharge list); the next level's box is not for sale.
        /// </summary>
        [Fact]
        public void VipPanelSellsTheBoxOfThePlayersLevel()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                run.Click(GameRun.Head + "/ButtonVip");
                run.RunUntil(() => run.Shown(Boxes + "/vip_1"));
                Assert.Equal("10", run.Label(Boxes + "/vip_0/Label4"));
                Assert.True(run.Shown(Boxes + "/vip_1/Tab/ButtonBuyed2"));
                run.Click(Boxes + "/vip_0/Tab/ButtonBuy");
                run.RunUntil(() => run.Shown(Boxes + "/vip_0/Tab/ButtonBuyed1"));
                Assert.False(run.Shown(Boxes + "/vip_0/Tab/ButtonBuy"));
                run.RunUntil(() => run.Shown(Vip + "/uiGrid/Item0"));
                run.Click(Vip + "/ButtonClose");
                string gold = "UI Root (2D)/Camera/Bottom/Panel(Clone)/Mount/yuanbao";
                run.RunUntil(() => run.Shown(gold));
                Assert.Equal("Gold：90", run.Label(gold));
            }
        }

        /// <summary>
        /// C7, C11: the recharge panel lists the server's packages; with a month card the month card's
        /// row shows it.
        /// </summary>
        [Fact]
        public void RechargePanelListsPackagesAndTheMonthCard()
        {
            using (GameRun run = GameRun.InTheGame(role => role.Record.MonthCard = true))
            {
                run.Click(Recharge);
                run.RunUntil(() => run.Shown(Vip + "/uiGrid/Item0/Sprite (vip18)"));
                Assert.Equal("60 gold", run.Label(Vip + "/uiGrid/Item1/Label1"));
                Assert.Equal("6", run.Label(Vip + "/uiGrid/Item1/Button/Label"));
            }
        }

        /// <summary>
        /// C8, C9: buying a package creates an order on the server and hands it to the platform,
        /// which doesn't answer it paid: nothing is given. When the platform's SDK reports it paid (the
        /// test's own call), the game keeps the order and reports it, the month card shows and the
        /// VIP progress counts its gold: VIP 1's 10 reached, the level is 1.
        /// </summary>
        [Fact]
        public void AnOrderIsGivenOnlyWhenThePlatformReportsItPaid()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                PlayerRecord record = run.Server.Accounts.ByName("alice").Role.Record;
                PlayerRecord.Order order = BuyPackage(run, 0);
                run.Frames(30);
                Assert.False(order.Paid);
                Assert.Equal(100, record.YuanBao);
                Assert.False(run.Shown(Vip + "/uiGrid/Item0/Sprite (vip18)"));
                Assert.Equal("0/10", run.Label(Vip + "/Progress Bar/Label"));

                YiJieSDKOffLineHelper sdk = new GameObject("sdk").AddComponent<YiJieSDKOffLineHelper>();
                sdk.YiJieSDKPay(new game.model.vo.goods.SC_ChongZhiVO { dingdanNum = order.Number });
                sdk.SendMessage("PayResult", "{\"result\":\"0\",\"customParams\":\"{\\\"originalJson\\\":\\\"{}\\\",\\\"signature\\\":\\\"s\\\"}\"}", SendMessageOptions.RequireReceiver);
                run.RunUntil(() => run.Shown(Vip + "/uiGrid/Item0/Sprite (vip18)"));
                Assert.Equal(400, record.YuanBao);
                Assert.Equal("300/300", run.Label(Vip + "/Progress Bar/Label"));
                Assert.Equal("32", run.Find(Vip + "/CurrentLevel").GetComponent<UISprite>().spriteName);
                Assert.StartsWith(order.Number + "###", PlayerPrefs.GetString(OrdersKey));
            }
        }

        /// <summary>
        /// C12: an app store's signed order (the test's own call, as the store's purchase callback)
        /// gets the server's key; the signed order is reported with SC_TELLSERVER and given. An order
        /// the server didn't make gets its fault.
        /// </summary>
        [Fact]
        public void SignedOrderIsReportedWithTheServersKey()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                PlayerRecord record = run.Server.Accounts.ByName("alice").Role.Record;
                foreach (string number in new[] { "SO9", BuyPackage(run, 1).Number })
                {
                    game.util.Dictionary signed = new game.util.Dictionary();
                    signed["OurOrder"] = number;
                    signed["GooglePlayOrder"] = "GPA.1";
                    signed["PackageName"] = "game";
                    game.facade.net.NetFacade.GetInstance().SendNotification(game.facade.net.NetFacadeCMD.SC_GETTHEKEY, signed);
                }
                run.RunUntil(() => record.YuanBao == 160);
                Assert.Equal("No such order", run.Label(Message));
            }
        }

        /// <summary>
        /// C10: orders kept on the device are validated at login: one the server made is confirmed
        /// and dropped; one it doesn't know gets its fault and stays.
        /// </summary>
        [Fact]
        public void KeptOrdersAreValidatedAtLogin()
        {
            using (GameRun run = GameRun.InTheGame(role =>
            {
                role.Record.Orders["SO1"] = new PlayerRecord.Order { Number = "SO1", PackageId = RechargeReplies.MonthCardId };
                YiJieSDKOffLineHelper.localOrder.saveTheOrder(new YiJieSDKOffLineHelper.localOrder("SO1", "proof"));
                YiJieSDKOffLineHelper.localOrder.saveTheOrder(new YiJieSDKOffLineHelper.localOrder("SO9", "proof"));
            }))
            {
                run.RunUntil(() => run.Label(Message) == "No such order" && PlayerPrefs.GetString(OrdersKey) == "SO9###proof");
                Assert.True(run.Server.Accounts.ByName("alice").Role.Record.MonthCard);
            }
        }

        /// <summary>
        /// C5: the yuanshen exchange shop, opened by the adventures' boss panel's exchange button,
        /// sells for yuanshen and counts down its limit; used up, the row stays closed.
        /// </summary>
        [Fact]
        public void YuanShenShopSellsForYuanShen()
        {
            using (GameRun run = GameRun.InTheGame(role => role.Record.YuanShen = 50))
            {
                string shop = GameRun.UI + "/YuanShenStoreUI(Clone)";
                string item = shop + "/DaoJuPanel/DraggablePanel/UIGrid/YuanShenList_0/YuanShenItem_0/info";
                string boss = GameRun.UI + "/QiyuUI(Clone)/BuBaiShenHuaUI";
                run.Click("UI Root (2D)/Camera/TopRight/Panel(Clone)/Shiji/QiyuUI");
                run.RunUntil(() => run.Shown(GameRun.UI + "/QiyuUI(Clone)/DraggablePanel/UIGrid/BuBaiShenHuaUI"));
                run.Click(GameRun.UI + "/QiyuUI(Clone)/DraggablePanel/UIGrid/BuBaiShenHuaUI");
                run.RunUntil(() => run.Shown(boss + "/Btnduihuan"));
                run.Click(boss + "/Btnduihuan");
                run.RunUntil(() => Says(run, shop + "/Label", "50"));
                Assert.Equal("One scroll", run.Label(item + "/des"));
                run.Click(item + "/BtnDuihuan");
                run.RunUntil(() => Says(run, shop + "/Label", "30"));
                Assert.Equal("Left 1/2 times", run.Label(item + "/buylimit"));
                run.Click(item + "/BtnDuihuan");
                run.RunUntil(() => Says(run, shop + "/Label", "10"));
                run.Frames(90);
                Assert.Equal(FountController.instance.getInfo(FountController.instance.bukeduihuan), run.Label(item + "/buylimit"));
                Assert.False(run.Shown(item + "/BtnDuihuan"));
            }
        }

        /// <summary>
        /// Opens the recharge panel and clicks the buy button of its package at that index: the
        /// order the server made for it.
        /// </summary>
        private static PlayerRecord.Order BuyPackage(GameRun run, int index)
        {
            PlayerRecord record = run.Server.Accounts.ByName("alice").Role.Record;
            string button = Vip + "/uiGrid/Item" + index + "/Button";
            run.Click(Recharge);
            run.RunUntil(() => run.Shown(button));
            run.Click(button);
            run.RunUntil(() => record.Orders.Count == 1);
            return System.Linq.Enumerable.Single(record.Orders.Values);
        }

        private static bool Says(GameRun run, string path, string text)
        {
            return run.Shown(path) && run.Label(path) == text;
        }

        private static void OpenTab(GameRun run, string tab)
        {
            run.Click(StoreButton);
            run.RunUntil(() => run.Shown(Store + "/Tab/" + tab));
            run.Click(Store + "/Tab/" + tab);
            run.RunUntil(() => run.Find(Store + "/" + tab + "/DraggablePanel/UIGrid") != null
                && run.Find(Store + "/" + tab + "/DraggablePanel/UIGrid").transform.childCount > 0);
        }
    }
}
