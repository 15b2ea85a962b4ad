// Stand-in for the game's servers: plunder (lveduo, module 35): the fragments the player collects,
// the players holding a piece (the other roles), the raid's fight, combining a fragment and the
// card flipped after a raid won. Fragments are of equipment (zhuangBei ids, type 0).
using System.Collections.Generic;
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class LveDuoReplies
    {
        /// <summary>SuiPianItem.SuiPianType of an equipment fragment.</summary>
        public const int EquipFragment = 0;

        public static void Register(Dispatch d)
        {
            d.On(35, 1, "LveDuo SuiPian", SuiPian);
            d.On(35, 2, "LveDuo RolesList", RolesList);
            d.On(35, 3, "LveDuo Attack", Attack);
            d.On(35, 4, "LveDuo HeCheng", HeCheng);
            d.On(35, 5, "LveDuo FanPaiZi", FanPaiZi);
        }

        private static Dictionary<int, int[]> Fragments(Session s)
        {
            PlayerRecord rec = s.Account.Role.Record;
            if (rec.Fragments == null)
            {
                rec.Fragments = new Dictionary<int, int[]>();
                if (s.Server.Tables.Equips.Count > 0)
                {
                    int[] pieces = new int[PlayerRecord.FragmentPieces];
                    pieces[0] = 1;
                    rec.Fragments[s.Server.Tables.Equips[0].Id] = pieces;
                }
            }
            return rec.Fragments;
        }

        /// <summary>GetSuiPianInfoCommand (35, 1). LveDuoInfoVO reads the role id, then short n and
        /// n × {byte type, int id, long time left, int how many can be made, byte pieces, pieces ×
        /// int count} for equipment, formations (none) and skills (none).</summary>
        private static Reply SuiPian(Session s, Request r)
        {
            Dictionary<int, int[]> fragments = Fragments(s);
            ByteWriter w = new ByteWriter().Int(s.Account.Role.Id).Short(fragments.Count);
            foreach (KeyValuePair<int, int[]> f in fragments)
            {
                w.Byte(EquipFragment).Int(f.Key).Long(0).Int(f.Value.Min()).Byte(f.Value.Length);
                foreach (int n in f.Value)
                {
                    w.Int(n);
                }
            }
            return Reply.Ok(w.Short(0).Short(0));
        }

        /// <summary>GetLveDuoRoleslistCommand (35, 2, byte type, int id, byte piece). LveDuoRolesVO:
        /// byte n, n × {role id, name, level, byte disciples, their diZi ids}: the other roles.</summary>
        private static Reply RolesList(Session s, Request r)
        {
            List<Role> others = s.Server.Accounts.Roles().Where(o => o != s.Account.Role).ToList();
            ByteWriter w = new ByteWriter().Byte(others.Count);
            foreach (Role o in others)
            {
                List<PlayerRecord.DiscipleItem> lineUp = o.Record.LineUp().ToList();
                w.Int(o.Id).Utf(o.Name).Int(o.Record.Level).Byte(lineUp.Count);
                foreach (PlayerRecord.DiscipleItem d in lineUp)
                {
                    w.Int(d.Config.Id);
                }
            }
            return Reply.Ok(w);
        }

        /// <summary>LveDuoAttackCommand (35, 3, byte type, int id, byte piece, int role id): the
        /// player's line-up against the role's, for one energy (the client sends none without;
        /// pushed, RoleServer 20); won, the piece is one more. LveDuoAttackResponse
        /// reads the award {byte type, int id, byte piece}, the role id, the fight, the shared result
        /// fields, a byte, and when won byte n, n × int item id (the cards to flip).</summary>
        private static Reply Attack(Session s, Request r)
        {
            int type = r.Args.Byte();
            int id = r.Args.Int();
            int piece = r.Args.Byte();
            Role o = s.Server.Accounts.RoleById(r.Args.Int());
            PlayerRecord rec = s.Account.Role.Record;
            rec.YuanQi--;
            BagReplies.EnergyPush(s);
            bool won = Fight.PlayerWins(s.Server);
            if (won && Fragments(s).TryGetValue(id, out int[] pieces) && piece >= 0 && piece < pieces.Length)
            {
                pieces[piece]++;
            }
            ByteWriter w = new ByteWriter().Byte(type).Int(id).Byte(piece).Int(o == null ? 0 : o.Id);
            LunJianReplies.Fights(s, o, won, w);
            Fight.Outcome(w, won, won ? 3 : 0, 0, 0, 0, new List<Fight.Fighter>());
            w.Byte(0);
            rec.PlunderCards.Clear();
            if (won)
            {
                rec.PlunderCards.AddRange(s.Server.Tables.Goods.Take(3));
                w.Byte(rec.PlunderCards.Count);
                foreach (int card in rec.PlunderCards)
                {
                    w.Int(card);
                }
            }
            r.Note = "piece " + piece + " of " + id + " from " + (o == null ? "nobody" : o.Name) + ": " + (won ? "won" : "lost");
            return Reply.Ok(w);
        }

        /// <summary>HeChengSuiPianCommand (35, 4, byte type, int id): with every piece there, one of
        /// each is used and the equipment is the player's, worn by nobody (EquipBagServer's push 1,
        /// ADD_EQUIP). HeChengSuiPianResponse reads bool made.</summary>
        private static Reply HeCheng(Session s, Request r)
        {
            r.Args.Byte();
            int id = r.Args.Int();
            PlayerRecord rec = s.Account.Role.Record;
            ConfigTables.Equip equip = s.Server.Tables.Equips.FirstOrDefault(e => e.Id == id);
            bool made = Fragments(s).TryGetValue(id, out int[] pieces) && pieces.Min() > 0 && equip != null;
            if (made)
            {
                for (int i = 0; i < pieces.Length; i++)
                {
                    pieces[i]--;
                }
                long onlyId = rec.Equips.Count == 0 ? 100001 : rec.Equips.Max(e => e.OnlyId) + 1;
                PlayerRecord.EquipItem piece = new PlayerRecord.EquipItem { OnlyId = onlyId, EquipId = equip.Id, ChengZhang = equip.ChengZhang, Config = equip };
                rec.Equips.Add(piece);
                s.Push(PlayerRecord.WriteEquip(new ByteWriter().Byte(EquipReplies.EquipModule).Byte(1), piece));
            }
            r.Note = made ? "made " + id : "pieces missing";
            return Reply.Ok(new ByteWriter().Bool(made));
        }

        /// <summary>FanPaiZiCommand (35, 5, byte card): the card's item in the bag, as many as the card
        /// shows (TanChuKuangControl: 10 of 13000001, a hundred a team level of 13000002, else one;
        /// pushed, BagReplies.GainGoods); FanPaiZiResponse reads nothing.</summary>
        private static Reply FanPaiZi(Session s, Request r)
        {
            int card = r.Args.Byte();
            PlayerRecord rec = s.Account.Role.Record;
            if (card >= 0 && card < rec.PlunderCards.Count)
            {
                int id = rec.PlunderCards[card];
                BagReplies.GainGoods(s, (id, id == 13000001 ? 10 : id == 13000002 ? rec.Level * 100 : 1));
                rec.PlunderCards.Clear();
            }
            return null;
        }
    }
}
