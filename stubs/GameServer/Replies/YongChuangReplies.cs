// Stand-in for the game's servers: the challenge tower (yongchuang, module 26): its panel with the
// floor's three opponents (the other roles' teams), the floor's fight, the bonus pick, the sweep
// and the ranking; each change is pushed as [26][7] (YongChuangServer: the
// whole YongChuangInfo). A listed player's disciples (26/5) are PaiHangReplies'.
using System.Collections.Generic;
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class YongChuangReplies
    {
        public static void Register(Dispatch d)
        {
            d.On(26, 1, "YongChuang Panel", Panel);
            d.On(26, 2, "YongChuang Attack", Attack);
            d.On(26, 3, "YongChuang SelectAttr", SelectAttr);
            d.On(26, 4, "YongChuang PaiHang", PaiHang);
            d.On(26, 8, "YongChuang SaoDang", SaoDang);
        }

        /// <summary>The floor's three opponents: the other roles in turn (option i is the i-th).</summary>
        private static List<Role> Opponents(Session s)
        {
            List<Role> others = s.Server.Accounts.Roles().Where(o => o != s.Account.Role && o.Record.LineUp().Any()).ToList();
            return others.Count == 0 ? others : Enumerable.Range(0, 3).Select(i => others[i % others.Count]).ToList();
        }

        private static void PushTower(Session s)
        {
            s.Push(s.Account.Role.Record.WriteTower(new ByteWriter().Byte(26).Byte(7)));
        }

        /// <summary>YongChuangPanelOpenCommand (26, 1). YongChuangInfo.bytesReadForChuang: the
        /// offered bonuses, byte n, n × {byte index, short id (index + 1), int the disciple
        /// shown}.</summary>
        private static Reply Panel(Session s, Request r)
        {
            PushTower(s);
            List<Role> opponents = Opponents(s);
            ByteWriter w = s.Account.Role.Record.WriteTowerOffers(new ByteWriter()).Byte(opponents.Count);
            for (int i = 0; i < opponents.Count; i++)
            {
                w.Byte(i).Short(i + 1).Int(opponents[i].Record.LineUp().First().Config.Id);
            }
            return Reply.Ok(w);
        }

        /// <summary>YongChuangAttackCommand (26, 2, short id): the player's line-up against option
        /// id's role. Won, the next floor and id stars; lost, a try used and the climb begun again.
        /// YongChuangAttackResponse reads the fight, the shared result fields, byte awards, int
        /// yuanbao, byte stars, int extra money.</summary>
        private static Reply Attack(Session s, Request r)
        {
            int id = r.Args.Short();
            List<Role> opponents = Opponents(s);
            Role o = id >= 1 && id <= opponents.Count ? opponents[id - 1] : null;
            PlayerRecord rec = s.Account.Role.Record;
            bool won = Fight.PlayerWins(s.Server);
            ByteWriter w = new ByteWriter();
            LunJianReplies.Fights(s, o, won, w);
            int stars = won ? id : 0;
            Fight.Outcome(w, won, stars, 0, 0, 0, new List<Fight.Fighter>());
            w.Byte(0).Int(0).Byte(stars).Int(0);
            if (won)
            {
                rec.TowerBestFloor = System.Math.Max(rec.TowerBestFloor, rec.TowerFloor);
                rec.TowerFloor++;
                rec.TowerStars += stars;
                rec.TowerSpareStars += stars;
                rec.TowerBestStars = System.Math.Max(rec.TowerBestStars, rec.TowerStars);
            }
            else
            {
                rec.TowerTriesUsed++;
                rec.TowerFloor = 1;
                rec.TowerStars = 0;
                rec.TowerSpareStars = 0;
            }
            PushTower(s);
            r.Note = "option " + id + ": " + (won ? "won" : "lost");
            return Reply.Ok(w);
        }

        /// <summary>YongChuangGetAttrCommand (26, 3, byte offer): with the stars it costs, the offer
        /// is added to its bonus and no other is offered on this floor; pushed as [26][6] (the
        /// offers) and [26][4] (the bonuses). YongChuangGetAttrResponse reads nothing.</summary>
        private static Reply SelectAttr(Session s, Request r)
        {
            int i = r.Args.Byte();
            PlayerRecord rec = s.Account.Role.Record;
            if (rec.TowerOffers && i >= 0 && i < PlayerRecord.TowerOfferCosts.Length && rec.TowerSpareStars >= PlayerRecord.TowerOfferCosts[i])
            {
                rec.TowerSpareStars -= PlayerRecord.TowerOfferCosts[i];
                rec.TowerBonus[i] += PlayerRecord.TowerOfferValues[i];
                rec.TowerPickFloor = rec.TowerFloor;
            }
            s.Push(rec.WriteTowerOffers(new ByteWriter().Byte(26).Byte(6)));
            s.Push(rec.WriteTowerBonus(new ByteWriter().Byte(26).Byte(4)));
            PushTower(s);
            return null;
        }

        /// <summary>YongChuangSaoDangCommand (26, 8): after a try used, on floor 1, the climb goes
        /// back up to the best floor. YongChuangSaoDangResponse reads bool swept.</summary>
        private static Reply SaoDang(Session s, Request r)
        {
            PlayerRecord rec = s.Account.Role.Record;
            bool swept = rec.TowerTriesUsed > 0 && rec.TowerFloor == 1 && rec.TowerBestFloor > 0;
            if (swept)
            {
                rec.TowerFloor = rec.TowerBestFloor;
                PushTower(s);
            }
            return Reply.Ok(new ByteWriter().Bool(swept));
        }

        /// <summary>YongChuangPaiHangGetCommand (26, 4, byte team size). YongChuangPaiHangGetResponse
        /// reads byte yesterday's rank (-1: none), byte today's, byte n, n × {byte rank, int id, name,
        /// short level, byte vip, short best floor, short best stars}: every role by best floor, then
        /// stars.</summary>
        private static Reply PaiHang(Session s, Request r)
        {
            List<Role> ranking = s.Server.Accounts.Roles().OrderByDescending(o => o.Record.TowerBestFloor).ThenByDescending(o => o.Record.TowerBestStars).ToList();
            ByteWriter w = new ByteWriter().Byte(-1).Byte(ranking.IndexOf(s.Account.Role) + 1).Byte(ranking.Count);
            for (int i = 0; i < ranking.Count; i++)
            {
                PlayerRecord rec = ranking[i].Record;
                w.Byte(i + 1).Int(ranking[i].Id).Utf(ranking[i].Name).Short(rec.Level).Byte(rec.VipLevel).Short(rec.TowerBestFloor).Short(rec.TowerBestStars);
            }
            return Reply.Ok(w);
        }
    }
}
