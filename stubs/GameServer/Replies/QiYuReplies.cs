// Stand-in for the game's servers: the adventure hall (QiYuControl) and its panes: the event list
// (25/1), the level-up gift (25/9, 25/7), the meals (25/8, 25/3), the sign-in (25/10, 25/4), the
// recharge and spending gifts and their rankings (44/2..4) and the lucky draw (47/1..4), each in
// the layout its response's onSuccess reads, answered from the player record.
using System.Collections.Generic;
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class QiYuReplies
    {
        /// <summary>The hall's events (QiYuControl's keys) with their weights: the highest is the
        /// pane that opens first.</summary>
        private static readonly string[] Events =
        {
            "qy_upLevel", "qy_food", "qy_protect", "qy_signUp", "qy_chongzhi", "qy_xiaofei2",
            "qy_dashe", "qy_bubai", "qy_choujiang", "qy_bloodWar", "qy_zhaoxian"
        };

        /// <summary>The gift events' tiers: the yuanbao total each needs.</summary>
        private static readonly int[] GiftTiers = { 10, 100, 1000 };

        /// <summary>A single draw's price in yuanbao.</summary>
        public const int DrawCost = 10;

        public static void Register(Dispatch d)
        {
            d.On(25, 1, "QiYu open", Open);
            d.On(25, 9, "QyLevelUp open", LevelUpOpen);
            d.On(25, 7, "QyLevelUp get", LevelUpGet);
            d.On(25, 8, "QyEatNoodle open", NoodleOpen);
            d.On(25, 3, "QyEatNoodle eat", NoodleEat);
            d.On(25, 10, "QySignIn open", SignInOpen);
            d.On(25, 4, "QySignIn sign", SignInSign);
            d.On(44, 2, "QyGift open", GiftOpen);
            d.On(44, 3, "QyGift get award", GiftGetAward);
            d.On(44, 4, "QyGift ranking", GiftRanking);
            d.On(47, 1, "QiYuChouJiang open", DrawOpen);
            d.On(47, 2, "QiYuChouJiang free", DrawFree);
            d.On(47, 3, "QiYuChouJiang one", DrawOne);
            d.On(47, 4, "QiYuChouJiang ten", DrawTen);
        }

        /// <summary>QiYuCommand: no fields. QiYuResponse reads u8 n, n × {UTF id, int time, bool
        /// active, int weight}.</summary>
        private static Reply Open(Session s, Request r)
        {
            ByteWriter w = new ByteWriter().Byte(Events.Length);
            for (int i = 0; i < Events.Length; i++)
            {
                w.Utf(Events[i]).Int(0).Bool(true).Int(Events.Length - i);
            }
            return Reply.Ok(w);
        }

        /// <summary>The rows of config/levelaward: level, yuanbao, vip.</summary>
        private static List<int[]> LevelGifts(Session s) =>
            s.Server.Tables.Table("levelaward", 3).Select(c => new[] { int.Parse(c[0]), int.Parse(c[1]) }).ToList();

        /// <summary>0 not reached, 1 to take, 2 taken.</summary>
        private static int LevelGiftState(PlayerRecord p, int level) =>
            p.LevelGiftsTaken.Contains(level) ? 2 : p.Level >= level ? 1 : 0;

        /// <summary>QyLevelUpOpenResponse reads u8 n, n × {u8 level, u8 state}, one for every row
        /// of config/levelaward (UpLvlAward looks each one up).</summary>
        private static Reply LevelUpOpen(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            List<int[]> gifts = LevelGifts(s);
            ByteWriter w = new ByteWriter().Byte(gifts.Count);
            foreach (int[] g in gifts)
            {
                w.Byte(g[0]).Byte(LevelGiftState(p, g[0]));
            }
            return Reply.Ok(w);
        }

        /// <summary>QyLevelUpOpenCommand Get: u8 level. QyLevelUpGetResponse reads short (the
        /// yuanbao given), u8 state. The gift's yuanbao goes to the record.</summary>
        private static Reply LevelUpGet(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            int level = r.Args.Byte();
            int[] gift = LevelGifts(s).FirstOrDefault(g => g[0] == level);
            if (gift == null || LevelGiftState(p, level) != 1)
            {
                return Reply.Fault("tishi.cannotTake");
            }
            p.LevelGiftsTaken.Add(level);
            p.YuanBao += gift[1];
            s.Push(PlayerRecord.YuanBaoPush(p));
            r.Note = "level " + level + ", +" + gift[1] + " yuanbao";
            return Reply.Ok(new ByteWriter().Short(gift[1]).Byte(2));
        }

        /// <summary>QyEatNoodleOpenResponse reads u8 n, n × {u8 meal, u8 state}.</summary>
        private static Reply NoodleOpen(Session s, Request r)
        {
            Dictionary<int, int> meals = s.Account.Role.Record.Meals;
            ByteWriter w = new ByteWriter().Byte(meals.Count);
            foreach (KeyValuePair<int, int> m in meals)
            {
                w.Byte(m.Key).Byte(m.Value);
            }
            return Reply.Ok(w);
        }

        /// <summary>QyEatNoodleOpenCommand Eat: u8 meal. QyEatNoodleEatResponse reads u8 state, int
        /// stamina gained: the meal's effect in config/meiShi.</summary>
        private static Reply NoodleEat(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            int meal = r.Args.Byte();
            string[] row = s.Server.Tables.Table("meiShi", 3).FirstOrDefault(c => c[0] == meal.ToString());
            if (row == null || !p.Meals.TryGetValue(meal, out int state) || state != 1)
            {
                return Reply.Fault("tishi.cannotEat");
            }
            int tiLi = int.Parse(row[2]);
            p.Meals[meal] = 2;
            p.TiLi += tiLi;
            BagReplies.StaminaPush(s);
            r.Note = "meal " + meal + ", +" + tiLi + " stamina";
            return Reply.Ok(new ByteWriter().Byte(2).Int(tiLi));
        }

        /// <summary>SignInInfo.bytesRead (with the players who signed) or bytesRead2: bool signed,
        /// short days, short days to go (7 a round), the three cheer counts (the players signed),
        /// short yuanbao, [u8 n, n × {UTF name, u8 vip, u8 text}], int n, n × {int goods, int num}:
        /// the first item of the tables.</summary>
        private static ByteWriter SignInInfo(Session s, bool players)
        {
            PlayerRecord p = s.Account.Role.Record;
            List<Role> signed = s.Server.Accounts.Roles().Where(x => x.Record != null && x.Record.SignedIn).ToList();
            ByteWriter w = new ByteWriter().Bool(p.SignedIn).Short(p.SignDays).Short(7 - p.SignDays % 7);
            w.Short(signed.Count).Short(0).Short(0).Short(0);
            if (players)
            {
                w.Byte(signed.Count);
                foreach (Role x in signed)
                {
                    w.Utf(x.Name).Byte(x.Record.VipLevel).Byte(x.Record.SignText);
                }
            }
            List<int> goods = s.Server.Tables.Goods.Take(1).ToList();
            w.Int(goods.Count);
            foreach (int g in goods)
            {
                w.Int(g).Int(1);
            }
            return w;
        }

        private static Reply SignInOpen(Session s, Request r) => Reply.Ok(SignInInfo(s, true));

        /// <summary>QySignInCommand Sign: u8 the picked text. Once a day: signed again is a
        /// fault. The award item goes to the record.</summary>
        private static Reply SignInSign(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            if (p.SignedIn)
            {
                return Reply.Fault("tishi.signedIn");
            }
            p.SignedIn = true;
            p.SignDays++;
            p.SignText = r.Args.Remaining > 0 ? r.Args.Byte() : 0;
            BagReplies.GainGoods(s, s.Server.Tables.Goods.Take(1).Select(g => (g, 1)).ToArray());
            return Reply.Ok(SignInInfo(s, false));
        }

        private static long GiftTotal(PlayerRecord p, string id) => id == "qy_chongzhi" ? p.Recharged : p.Spent;

        /// <summary>0 not reached, 1 to take, 2 taken.</summary>
        private static int GiftState(PlayerRecord p, string id, int tier) =>
            p.GiftTiersTaken.Contains(id + ":" + tier) ? 2 : GiftTotal(p, id) >= GiftTiers[tier - 1] ? 1 : 0;

        /// <summary>QyGiftCommand Open / OpenXiaoFei: UTF event id. QyGiftOpenResponse reads bool,
        /// QyGiftInfo: UTF id, long seconds left, long total, u8 n, n × {u8 tier, int goods, int
        /// yuanbao needed, u8 state}; the tiers' items are the tables' first items.</summary>
        private static Reply GiftOpen(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            string id = r.Args.Utf();
            List<int> goods = s.Server.Tables.Goods;
            int n = System.Math.Min(GiftTiers.Length, goods.Count);
            ByteWriter w = new ByteWriter().Bool(true).Utf(id).Long(86400).Long(GiftTotal(p, id)).Byte(n);
            for (int i = 1; i <= n; i++)
            {
                w.Byte(i).Int(goods[i - 1]).Int(GiftTiers[i - 1]).Byte(GiftState(p, id, i));
            }
            return Reply.Ok(w);
        }

        /// <summary>QyGiftCommand GetAward / GetAwardXiaoFei: UTF event id, u8 tier.
        /// QyGiftGetAwardResponse reads bool taken, [u8 tier, u8 state]; the tier's item goes to
        /// the record.</summary>
        private static Reply GiftGetAward(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            string id = r.Args.Utf();
            int tier = r.Args.Byte();
            if (tier < 1 || tier > GiftTiers.Length || tier > s.Server.Tables.Goods.Count || GiftState(p, id, tier) != 1)
            {
                return Reply.Ok(new ByteWriter().Bool(false));
            }
            p.GiftTiersTaken.Add(id + ":" + tier);
            BagReplies.GainGoods(s, (s.Server.Tables.Goods[tier - 1], 1));
            return Reply.Ok(new ByteWriter().Bool(true).Byte(tier).Byte(2));
        }

        /// <summary>QyGiftCommand GetPaiHangBang(XiaoFei): UTF event id. QyGetPaihangbangResponse
        /// reads u8 n, n × {u8 rank, int role id, UTF name, u8 vip, long total} (the players with a
        /// total, highest first, three at most), then u8 n, n × {int rank, int yuanbao needed, int
        /// gift item}: three ranks that need nothing, each with the first gift bag of
        /// config/wuPin (a row whose effect names its contents).</summary>
        private static Reply GiftRanking(Session s, Request r)
        {
            string id = r.Args.Utf();
            List<Role> ranked = s.Server.Accounts.Roles().Where(x => x.Record != null && GiftTotal(x.Record, id) > 0)
                .OrderByDescending(x => GiftTotal(x.Record, id)).Take(3).ToList();
            ByteWriter w = new ByteWriter().Byte(ranked.Count);
            for (int i = 0; i < ranked.Count; i++)
            {
                w.Byte(i + 1).Int(ranked[i].Id).Utf(ranked[i].Name).Byte(ranked[i].Record.VipLevel).Long(GiftTotal(ranked[i].Record, id));
            }
            string[] bag = s.Server.Tables.Table("wuPin", 16).FirstOrDefault(c => c[15].Contains("_"));
            w.Byte(bag == null ? 0 : 3);
            for (int i = 1; bag != null && i <= 3; i++)
            {
                w.Int(i).Int(0).Int(int.Parse(bag[0]));
            }
            return Reply.Ok(w);
        }

        /// <summary>QiYuChouJiangResponse Open reads u8 free draws, u8 most, int price, u8 n, n ×
        /// {int slot, int goods, int num} (the tables' first three items), u8 n, n × {UTF name, int goods,
        /// int num}: every player's wins.</summary>
        private static Reply DrawOpen(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            List<int> goods = s.Server.Tables.Goods.Take(3).ToList();
            ByteWriter w = new ByteWriter().Byte(p.FreeDraws).Byte(1).Int(DrawCost).Byte(goods.Count);
            for (int i = 0; i < goods.Count; i++)
            {
                w.Int(i + 1).Int(goods[i]).Int(1);
            }
            var wins = s.Server.Accounts.Roles().Where(x => x.Record != null)
                .SelectMany(x => x.Record.DrawWins.Select(g => (x.Name, g))).ToList();
            w.Byte(wins.Count);
            foreach (var (name, g) in wins)
            {
                w.Utf(name).Int(g[0]).Int(g[1]);
            }
            return Reply.Ok(w);
        }

        /// <summary>Every draw wins slot 1, the tables' first item, which goes to the record.</summary>
        private static void Win(Session s, PlayerRecord p)
        {
            int g = s.Server.Tables.Goods[0];
            BagReplies.GainGoods(s, (g, 1));
            p.DrawWins.Add(new[] { g, 1 });
        }

        /// <summary>QiYuChouJiangResponse Free reads bool, [u8 free draws left, int slot]; none
        /// left: false.</summary>
        private static Reply DrawFree(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            if (p.FreeDraws <= 0)
            {
                return Reply.Ok(new ByteWriter().Bool(false));
            }
            p.FreeDraws--;
            Win(s, p);
            return Reply.Ok(new ByteWriter().Bool(true).Byte(p.FreeDraws).Int(1));
        }

        /// <summary>Takes the price of that many draws, if the record holds it, and pushes the yuanbao.</summary>
        private static bool Pay(Session s, PlayerRecord p, int draws)
        {
            if (p.YuanBao < DrawCost * draws)
            {
                return false;
            }
            p.YuanBao -= DrawCost * draws;
            p.Spent += DrawCost * draws;
            s.Push(PlayerRecord.YuanBaoPush(p));
            return true;
        }

        /// <summary>QiYuChouJiangResponse One reads bool, [int slot]; too little yuanbao: false.</summary>
        private static Reply DrawOne(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            if (!Pay(s, p, 1))
            {
                return Reply.Ok(new ByteWriter().Bool(false));
            }
            Win(s, p);
            return Reply.Ok(new ByteWriter().Bool(true).Int(1));
        }

        /// <summary>QiYuChouJiangResponse Ten reads bool, [u8 n, n × int slot]; the price of ten
        /// draws; too little yuanbao: false.</summary>
        private static Reply DrawTen(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            if (!Pay(s, p, 10))
            {
                return Reply.Ok(new ByteWriter().Bool(false));
            }
            ByteWriter w = new ByteWriter().Bool(true).Byte(10);
            for (int i = 0; i < 10; i++)
            {
                Win(s, p);
                w.Int(1);
            }
            return Reply.Ok(w);
        }
    }
}
