// Stand-in for the game's servers: the adventure hall's panes that lead to a fight: protect
// grandma (31/1..3, the push 31/1), the hunt (45/1..3) and the boss (46/2..13, the pushes 46/7,
// 46/8, 46/12), each in the layout its response's onSuccess reads, answered from the player record.
using System.Collections.Generic;
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class QiYuFightReplies
    {
        /// <summary>The hunt's price of a refresh once the free ones are used.</summary>
        public const int HuntRefreshCost = 10;

        /// <summary>The boss's price of reliving at once.</summary>
        public const int ReliveCost = 10;

        /// <summary>The seconds after an attack before the next (no table gives it).</summary>
        public const int AttackWait = 60;

        public static void Register(Dispatch d)
        {
            d.On(31, 1, "QyProtect open", ProtectOpen);
            d.On(31, 2, "QyProtect drive", ProtectDrive);
            d.On(31, 3, "QyProtect get award", ProtectGetAward);
            d.On(45, 1, "QyDashe open", HuntOpen);
            d.On(45, 2, "QyDashe fight", HuntFight);
            d.On(45, 3, "QyDashe refresh", HuntRefresh);
            d.On(46, 2, "QyBuBai open", BossOpen);
            d.On(46, 3, "QyBuBai attack", BossAttack);
            d.On(46, 4, "QyBuBai relive", BossRelive);
            d.On(46, 5, "QyBuBai cheer", BossCheer);
            d.On(46, 9, "QyBuBai ranking", BossRanking);
            d.On(46, 13, "QyBuBai ranking", BossRanking);
            d.On(46, 10, "QyBuBai enter", BossEnter);
        }

        /// <summary>QyProtectInfo: u8 state, u8 drives, int goods, int num, int goods, int num:
        /// the reward, the tables' first two items.</summary>
        private static ByteWriter ProtectInfo(Session s, ByteWriter w)
        {
            PlayerRecord p = s.Account.Role.Record;
            List<int> goods = s.Server.Tables.Goods;
            w.Byte(p.ProtectState).Byte(p.ProtectDrives);
            for (int i = 0; i < 2; i++)
            {
                w.Int(i < goods.Count ? goods[i] : 0).Int(1);
            }
            return w;
        }

        private static Reply ProtectOpen(Session s, Request r) => Reply.Ok(ProtectInfo(s, new ByteWriter()));

        /// <summary>A fight's reply as the QiYu fight readers read it (Fight: both sides, the
        /// turns, the outcome with its exp and money: none but the boss's), no awards, int extra money.</summary>
        private static ByteWriter FightReply(Session s, string rightName, List<Fight.Fighter> right, bool won, int extra, int exp = 0, int money = 0)
        {
            List<Fight.Fighter> left = Fight.LineUp(s.Account.Role.Record, s.Server.Tables);
            ByteWriter w = new ByteWriter();
            Fight.Side(w, s.Account.Role.Name, left);
            Fight.Side(w, rightName, right);
            Fight.Turns(w, left, right, won);
            Fight.Outcome(w, won, won ? 3 : 0, exp, 0, money, new List<Fight.Fighter>());
            return w.Byte(0).Int(extra);
        }

        /// <summary>Driving the robbers off: a fight with the tables' monsters after the boss
        /// (QyProtectBattleResponse reads one byte more after the extra money); won, the reward
        /// can be collected (the push 31/1).</summary>
        private static Reply ProtectDrive(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            if (p.ProtectState != 1)
            {
                return Reply.Fault("tishi.cannotDrive");
            }
            bool won = Fight.PlayerWins(s.Server);
            ByteWriter w = FightReply(s, "Robbers", Fight.Monsters(s.Server.Tables, s.Server.Tables.Monsters.Skip(1)), won, 0).Byte(0);
            if (won)
            {
                p.ProtectDrives++;
                p.ProtectState = 2;
            }
            s.Push(ProtectInfo(s, new ByteWriter().Byte(31).Byte(1)));
            r.Note = won ? "won" : "lost";
            return Reply.Ok(w);
        }

        /// <summary>QyProtectGetAwardResponse reads nothing: the reward goes to the record, and the
        /// push 31/1 (QiYuProtectServer) brings the pane its next state: drive again, or done
        /// after three drives.</summary>
        private static Reply ProtectGetAward(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            if (p.ProtectState != 2)
            {
                return Reply.Fault("tishi.cannotTake");
            }
            BagReplies.GainGoods(s, s.Server.Tables.Goods.Take(2).Select(g => (g, 1)).ToArray());
            p.ProtectState = p.ProtectDrives < 3 ? 1 : 3;
            s.Push(ProtectInfo(s, new ByteWriter().Byte(31).Byte(1)));
            return null;
        }

        /// <summary>QyDasheInfo: u8 fights left, u8 free refreshes, int refresh price, u8 n, n ×
        /// {int config/dasheqiantai id, bool open, [u8 n, n × int goods]}: each row of the table,
        /// open while fights are left, its reward the tables' first item.</summary>
        private static ByteWriter HuntInfo(Session s, ByteWriter w)
        {
            PlayerRecord p = s.Account.Role.Record;
            List<string[]> rows = s.Server.Tables.Table("dasheqiantai", 6).ToList();
            w.Byte(p.HuntFights).Byte(p.HuntFreeRefreshes).Int(HuntRefreshCost).Byte(rows.Count);
            foreach (string[] c in rows)
            {
                w.Int(int.Parse(c[0])).Bool(p.HuntFights > 0);
                if (p.HuntFights > 0)
                {
                    w.Byte(1).Int(s.Server.Tables.Goods[0]);
                }
            }
            return w;
        }

        private static Reply HuntOpen(Session s, Request r) => Reply.Ok(HuntInfo(s, new ByteWriter()));

        /// <summary>QyDasheCommand JoinTheBattle: no fields. A fight with the first camp's monster
        /// (its dasheqiantai id); a fight is used up, won or lost, and the push 45/4
        /// (qiyuDasheServer) brings the pane the fights left. None left: a fault.</summary>
        private static Reply HuntFight(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            string[] camp = s.Server.Tables.Table("dasheqiantai", 6).FirstOrDefault();
            if (camp == null || p.HuntFights <= 0)
            {
                return Reply.Fault("tishi.noFightsLeft");
            }
            p.HuntFights--;
            bool won = Fight.PlayerWins(s.Server);
            if (won)
            {
                BagReplies.GainGoods(s, (s.Server.Tables.Goods[0], 1));
            }
            s.Push(HuntInfo(s, new ByteWriter().Byte(45).Byte(4)));
            r.Note = won ? "won" : "lost";
            return Reply.Ok(FightReply(s, camp[1], Fight.Monsters(s.Server.Tables, new[] { int.Parse(camp[0]) }), won, 0));
        }

        /// <summary>A free refresh, else its price in yuanbao; too little: a fault.</summary>
        private static Reply HuntRefresh(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            if (p.HuntFreeRefreshes > 0)
            {
                p.HuntFreeRefreshes--;
            }
            else if (p.YuanBao >= HuntRefreshCost)
            {
                p.YuanBao -= HuntRefreshCost;
                s.Push(PlayerRecord.YuanBaoPush(p));
            }
            else
            {
                return Reply.Fault("tishi.notEnoughGold");
            }
            return Reply.Ok(HuntInfo(s, new ByteWriter()));
        }

        /// <summary>The boss: the first guaiWu row, its health column 7.</summary>
        private static int BossId(Session s) => s.Server.Tables.Monsters.FirstOrDefault();

        private static long BossMaxHp(Session s) =>
            s.Server.Tables.Table("guaiWu", 28).Where(c => c[0] == BossId(s).ToString()).Select(c => long.Parse(c[7])).FirstOrDefault();

        /// <summary>The players who hit the boss, most damage first.</summary>
        private static List<Role> Hitters(Session s) =>
            s.Server.Accounts.Roles().Where(x => x.Record != null && x.Record.BossDamage > 0).OrderByDescending(x => x.Record.BossDamage).ToList();

        private static long BossHp(Session s) => System.Math.Max(0, BossMaxHp(s) - Hitters(s).Sum(x => x.Record.BossDamage));

        /// <summary>QyBuBaiInfo: int boss, int its yuanshen (0), bool open; closed: UTF last
        /// killer ("-1": none), int yuanshen, int seconds to the opening; open: long hp, long most
        /// hp, int seconds left, int players in, bool in.</summary>
        private static Reply BossOpen(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            ByteWriter w = new ByteWriter().Int(BossId(s)).Int(0).Bool(s.Server.BossOpen);
            if (s.Server.BossOpen)
            {
                int inScene = s.Server.Accounts.Roles().Count(x => x.Record != null && x.Record.BossIn);
                w.Long(BossHp(s)).Long(BossMaxHp(s)).Int(MainScreenReplies.BossOpensIn).Int(inScene).Bool(p.BossIn);
            }
            else
            {
                w.Utf(s.Server.BossKiller).Int(0).Int(MainScreenReplies.BossOpensIn);
            }
            return Reply.Ok(w);
        }

        /// <summary>u8 n, n × QyBubaiPaihang: u8 rank, UTF name, long damage, int share of the
        /// boss's health in hundredths of a percent, int yuanshen (0).</summary>
        private static ByteWriter Ranking(Session s, ByteWriter w)
        {
            List<Role> hitters = Hitters(s);
            long max = System.Math.Max(1, BossMaxHp(s));
            w.Byte(hitters.Count);
            for (int i = 0; i < hitters.Count; i++)
            {
                long damage = hitters[i].Record.BossDamage;
                w.Byte(i + 1).Utf(hitters[i].Name).Long(damage).Int((int)(damage * 10000 / max)).Int(0);
            }
            return w;
        }

        private static Reply BossRanking(Session s, Request r) => Reply.Ok(Ranking(s, new ByteWriter()));

        /// <summary>An attack on the boss, in the event: a fight with the boss at the health it
        /// has left; won, all of it is the player's damage (the extra money, which BattleManager
        /// takes as the damage so far; the result's exp and money, which BattleResultControl shows
        /// as this attack's damage and the player's rank, -1 for none). Then the pushes the boss screen waits for: its buttons (46/7),
        /// the ranking (46/8) and, the boss killed, the end (46/12: QyBuBaiEnd).</summary>
        private static Reply BossAttack(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            if (!s.Server.BossOpen || !p.BossIn)
            {
                return Reply.Fault("tishi.bossClosed");
            }
            List<Fight.Fighter> boss = Fight.Monsters(s.Server.Tables, new[] { BossId(s) });
            long hp = BossHp(s);
            boss.ForEach(b => b.Hp = (int)hp);
            bool won = hp > 0 && Fight.PlayerWins(s.Server);
            long damage = won ? hp : 0;
            p.BossDamage += damage;
            p.BossAttacks++;
            p.BossNextAttack = System.DateTime.Now.AddSeconds(AttackWait);
            if (won)
            {
                s.Server.BossKiller = s.Account.Role.Name;
            }
            int rank = Hitters(s).IndexOf(s.Account.Role);
            Reply reply = Reply.Ok(FightReply(s, boss.Select(b => b.Name).FirstOrDefault() ?? "", boss, won, (int)p.BossDamage, (int)damage, rank < 0 ? -1 : rank + 1));
            s.Push(BossState(p, new ByteWriter().Byte(46).Byte(7)));
            s.Push(Ranking(s, new ByteWriter().Byte(46).Byte(8)));
            if (BossHp(s) == 0)
            {
                long share = p.BossDamage * 10000 / System.Math.Max(1, BossMaxHp(s));
                s.Push(Ranking(s, new ByteWriter().Byte(46).Byte(12).Bool(true).Int(0).Int((int)p.BossDamage).Int(0).Int(0).Int((int)share)));
            }
            r.Note = "damage " + damage;
            return reply;
        }

        /// <summary>QyStateChanged: int seconds to the next attack, int cheer (1: can), int
        /// ten cheers (1), int relive price, int reputation gained (0), int attacks made.</summary>
        private static ByteWriter BossState(PlayerRecord p, ByteWriter w) =>
            w.Int((int)System.Math.Max(0, (p.BossNextAttack - System.DateTime.Now).TotalSeconds)).Int(1).Int(1).Int(ReliveCost).Int(0).Int(p.BossAttacks);

        /// <summary>Entering the boss's scene, while the event is open: bool, int damage so far,
        /// QyStateChanged; the challenge (not yet in) takes its tokens, their count pushed; closed,
        /// or too few tokens: a fault.</summary>
        private static Reply BossEnter(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            if (!s.Server.BossOpen)
            {
                return Reply.Fault("tishi.bossClosed");
            }
            if (!p.BossIn)
            {
                PlayerRecord.GoodsItem tokens = p.Goods.FirstOrDefault(g => g.Id == PlayerRecord.BossToken);
                if (tokens == null || tokens.Num < PlayerRecord.BossTokens)
                {
                    return Reply.Fault(BagReplies.NoGoods);
                }
                for (int i = 0; i < PlayerRecord.BossTokens; i++)
                {
                    p.UseOne(tokens);
                }
                SchoolReplies.GoodsPush(s, tokens);
            }
            p.BossIn = true;
            return Reply.Ok(BossState(p, new ByteWriter().Bool(true).Int((int)p.BossDamage)));
        }

        /// <summary>QyBuBaiCommand GuWu: u8 cheers. bool done.</summary>
        private static Reply BossCheer(Session s, Request r)
        {
            r.Note = r.Args.Byte() + " cheer(s)";
            return Reply.Ok(new ByteWriter().Bool(true));
        }

        /// <summary>Reliving at once takes its price and the wait (pushed 46/7): bool done; too little yuanbao: false.</summary>
        private static Reply BossRelive(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            if (p.YuanBao < ReliveCost)
            {
                return Reply.Ok(new ByteWriter().Bool(false));
            }
            p.YuanBao -= ReliveCost;
            p.BossNextAttack = System.DateTime.Now;
            s.Push(PlayerRecord.YuanBaoPush(p));
            s.Push(BossState(p, new ByteWriter().Byte(46).Byte(7)));
            return Reply.Ok(new ByteWriter().Bool(true));
        }
    }
}
