// Stand-in for the game's servers: the level (guanQia) requests of GAME_SCENE_GAMESERVER_M (7):
// a stage's fight (StartBattleCommand 7/2), in the layout StartBattleResponse reads.
using System.Collections.Generic;
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class LevelReplies
    {
        public static void Register(Dispatch d)
        {
            d.On(MonDataInfo.GAME_SCENE_GAMESERVER_M, 2, "StartBattle", StartBattle);
        }

        /// <summary>StartBattleCommand: int big, int small, u8 difficulty. The player's line-up
        /// against the stage's monsters (xiaoGuanQia columns 8-14, its weiZhi cells); StartBattleResponse
        /// reads both sides, the turns, the outcome (three stars, the stage's exp and money, column
        /// 17 and 18, on a win), no awards, int extra money; no pet block.</summary>
        private static Reply StartBattle(Session s, Request r)
        {
            int big = r.Args.Int();
            int small = r.Args.Int();
            int type = r.Args.Byte();
            string[] stage = s.Server.Tables.Table("xiaoGuanQia", 29).FirstOrDefault(c => c[0] == small.ToString());
            if (stage == null)
            {
                return Reply.Fault("tishi.guanQiaWeiKaiQi");
            }
            PlayerRecord record = s.Account.Role.Record;
            List<Fight.Fighter> left = Fight.LineUp(record, s.Server.Tables);
            List<int> ids = new List<int>();
            for (int i = 8; i <= 14; i++)
            {
                if (int.TryParse(stage[i], out int id) && id > 0)
                {
                    ids.Add(id);
                }
            }
            List<Fight.Fighter> right = Fight.Monsters(s.Server.Tables, ids);
            bool won = Fight.PlayerWins(s.Server);
            ByteWriter w = new ByteWriter();
            Fight.Side(w, s.Account.Role.Name, left);
            Fight.Side(w, stage[1], right);
            Fight.Turns(w, left, right, won);
            int exp = won ? int.Parse(stage[17]) : 0;
            int money = won ? int.Parse(stage[18]) : 0;
            Fight.Outcome(w, won, won ? 3 : 0, exp, exp, money, left);
            w.Byte(0).Int(0);                               // awards, extra money
            r.Note = "stage " + big + "/" + small + " (" + type + "): " + (won ? "won" : "lost");
            return Reply.Ok(w);
        }
    }
}
