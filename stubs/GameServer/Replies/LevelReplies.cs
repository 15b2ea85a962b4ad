// Stand-in for the game's servers: the level (guanQia) requests of GAME_SCENE_GAMESERVER_M (7): a
// big level's stages (7/1), a stage's fight (7/2; a win gives the stage three stars and opens the
// next stage, line and big level, the last pushed as SceneServer 7/3), eating noodles (7/3), buying
// attempts (7/4) and a line's full-star reward (7/5), each in the layout its response reads.
using System.Collections.Generic;
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class LevelReplies
    {
        /// <summary>The language key BuyAttCountResponse's failure names (GuanQiaUIControl shows
        /// its text).</summary>
        public const string TooLittleMoney = "tishi.moneyNotEnough";

        public static void Register(Dispatch d)
        {
            d.On(MonDataInfo.GAME_SCENE_GAMESERVER_M, 1, "GetBigGuanQia", GetBigLevel);
            d.On(MonDataInfo.GAME_SCENE_GAMESERVER_M, 2, "StartBattle", StartBattle);
            d.On(MonDataInfo.GAME_SCENE_GAMESERVER_M, 3, "EatNoodle", EatNoodle);
            d.On(MonDataInfo.GAME_SCENE_GAMESERVER_M, 4, "BuyAttCount", BuyAttCount);
            d.On(MonDataInfo.GAME_SCENE_GAMESERVER_M, 5, "ManxingLingquJiangli", ClaimReward);
        }

        /// <summary>GetBigGuanQiaInfoCommand: int id. GetBigGuanQiaInfoResponse reads bool (false:
        /// not reached), then BigLevelInfoVO.bytesRead_special.</summary>
        private static Reply GetBigLevel(Session s, Request r)
        {
            int id = r.Args.Int();
            PlayerRecord.BigLevel big = s.Account.Role.Record.BigLevels.FirstOrDefault(b => b.Id == id);
            ByteWriter w = new ByteWriter().Bool(big != null);
            if (big != null)
            {
                PlayerRecord.WriteBigLevelWithRewards(w, big, s.Server.Tables);
            }
            r.Note = "big level " + id + (big == null ? ": not reached" : "");
            return Reply.Ok(w);
        }

        /// <summary>StartBattleCommand: int big, int small, u8 difficulty. The player's line-up
        /// against the stage's monsters (xiaoGuanQia columns 8-14, its weiZhi cells); an attempt
        /// and the stage's stamina (column 6) are used. StartBattleResponse reads both sides, the
        /// turns, the outcome (three stars, the stage's exp and money on a win), no awards, int
        /// extra money; no pet block. A win's money and exp go to the record and are pushed.</summary>
        private static Reply StartBattle(Session s, Request r)
        {
            int big = r.Args.Int();
            int small = r.Args.Int();
            int type = r.Args.Byte();
            ConfigTables tables = s.Server.Tables;
            PlayerRecord record = s.Account.Role.Record;
            string[] row = tables.Table("xiaoGuanQia", 29).First(c => c[0] == small.ToString());
            PlayerRecord.Stage reached = record.Line(big, type)?.Stages.FirstOrDefault(x => x.Id == small);
            PlayerRecord.Stage stage = reached ?? PlayerRecord.NewStage(small, tables);
            List<int> ids = new List<int>();
            for (int i = 8; i <= 14; i++)
            {
                if (int.TryParse(row[i], out int id) && id > 0)
                {
                    ids.Add(id);
                }
            }
            List<Fight.Fighter> right = Fight.Monsters(tables, ids);
            bool won = Fight.PlayerWins(s.Server);
            stage.Count = System.Math.Max(0, stage.Count - 1);
            record.TiLi = System.Math.Max(0, record.TiLi - int.Parse(row[6]));
            BagReplies.StaminaPush(s);
            int level = record.Level;
            List<int> levelled = won ? GainExp(s, stage.Exp) : new List<int>();
            List<Fight.Fighter> left = Fight.LineUp(record, tables);
            ByteWriter w = new ByteWriter();
            Fight.Side(w, s.Account.Role.Name, left);
            Fight.Side(w, row[1], right);
            Fight.Turns(w, left, right, won);
            Fight.Outcome(w, won, won ? 3 : 0, won ? stage.Exp : 0, won ? stage.Exp : 0, won ? stage.Money : 0, left.FindAll(f => levelled.Contains(f.Id)), record.Level > level);
            w.Byte(0).Int(0);                               // awards, extra money
            if (won)
            {
                record.Money += stage.Money;
                EquipReplies.PushMoney(s);
                // RoleServer WEIWANG_FRUSH (3/21): long campWeiWang.
                s.Push(new ByteWriter().Byte(MonDataInfo.GAME_ROLES_GAMESERVER_M).Byte(21).Long(record.WeiWang));
                stage.Stars = 3;
                if (reached != null)
                {
                    OpenNext(s, record, big, type, small);
                }
            }
            r.Note = "stage " + big + "/" + small + " (" + type + "): " + (won ? "won" : "lost");
            return Reply.Ok(w);
        }

        /// <summary>A won stage's exp: the team's, whose level rises (pushed as the console line
        /// "levelup" does) while it reaches config/zhangMen's need, as far as the table has rows, the
        /// rest carried over; and each line-up disciple's (RoleServer 3/7), whose level rises at the
        /// need the record writes (DiscipleNeedExp) while config/diZiShengji has the next row. The ids of the
        /// disciples who rose.</summary>
        private static List<int> GainExp(Session s, int exp)
        {
            PlayerRecord record = s.Account.Role.Record;
            Dictionary<int, long> need = s.Server.Tables.Table("zhangMen", 2).ToDictionary(c => int.Parse(c[0]), c => long.Parse(c[1]));
            record.WeiWang += exp;
            while (need.ContainsKey(record.Level + 1) && record.WeiWang >= need[record.Level])
            {
                record.WeiWang -= need[record.Level];
                SchoolReplies.LevelUp(s);
            }
            List<int> levelled = new List<int>();
            foreach (PlayerRecord.DiscipleItem d in record.Disciples.Where(d => d.Loc > 0))
            {
                d.Exp += exp;
                if (d.Exp >= PlayerRecord.DiscipleNeedExp && s.Server.Tables.Table("diZiShengji", 5).Any(c => c[0] == (d.Lv + 1).ToString()))
                {
                    d.Exp -= PlayerRecord.DiscipleNeedExp;
                    d.Lv++;
                    levelled.Add(d.Config.Id);
                }
                DiscipleReplies.ExpPush(s, d);
            }
            return levelled;
        }

        /// <summary>After a won stage: the next stage of its line; after a line's last stage, the
        /// big level's next line and the big level whose preorder (daGuanQia column 2) it is,
        /// pushed as SceneServer 7/3 {bool true, BigLevelInfoVO}; a line all at three stars has its
        /// full-star reward to claim.</summary>
        private static void OpenNext(Session s, PlayerRecord record, int bigId, int type, int small)
        {
            ConfigTables tables = s.Server.Tables;
            List<string[]> rows = tables.Table("daGuanQia", 14).Where(c => c[7] != "-1").ToList();
            string[] row = rows.First(c => c[0] == bigId.ToString());
            PlayerRecord.BigLevel big = record.BigLevels.First(b => b.Id == bigId);
            PlayerRecord.LevelLine line = record.Line(bigId, type);
            List<int> order = row[3 + type].Split(';').Select(int.Parse).ToList();
            int next = order.IndexOf(small) + 1;
            if (next < order.Count)
            {
                if (!line.Stages.Any(x => x.Id == order[next]))
                {
                    line.Stages.Add(PlayerRecord.NewStage(order[next], tables));
                }
                return;
            }
            if (line.Reward == 0 && line.Stages.All(x => x.Stars == 3))
            {
                line.Reward = 1;
            }
            if (type < 3 && row[4 + type] != "-1" && record.Line(bigId, type + 1) == null)
            {
                PlayerRecord.LevelLine harder = new PlayerRecord.LevelLine { Type = type + 1 };
                harder.Stages.Add(PlayerRecord.NewStage(int.Parse(row[4 + type].Split(';')[0]), tables));
                big.Lines.Add(harder);
            }
            string[] after = rows.FirstOrDefault(c => c[2] == bigId.ToString());
            if (type == 1 && after != null && !record.BigLevels.Any(b => b.Id.ToString() == after[0]))
            {
                ByteWriter push = new ByteWriter().Byte(MonDataInfo.GAME_SCENE_GAMESERVER_M).Byte(3).Bool(true);
                PlayerRecord.WriteBigLevel(push, record.OpenBigLevel(after, tables));
                s.Push(push);
            }
        }

        /// <summary>EatNoodleCommand: int bigId, u8 difficulty. The line's noodles are eaten and
        /// stamina is full again; EatNoodleResponse reads int tiLi.</summary>
        private static Reply EatNoodle(Session s, Request r)
        {
            int big = r.Args.Int();
            int type = r.Args.Byte();
            PlayerRecord record = s.Account.Role.Record;
            PlayerRecord.LevelLine line = record.Line(big, type);
            if (line != null)
            {
                line.NoodlesEaten = true;
            }
            record.TiLi = record.MaxTiLi;
            return Reply.Ok(new ByteWriter().Int(record.TiLi));
        }

        /// <summary>BuyAttCountCommand: int bigId, u8 difficulty, int smallId. The stage's attempts
        /// are full again for its price in money (the count of specialLimit row 101, "id_count",
        /// which the client's offer names); BuyAttCountResponse reads
        /// the three ids back, bool success, then long money, or on failure UTF language key.</summary>
        private static Reply BuyAttCount(Session s, Request r)
        {
            int big = r.Args.Int();
            int type = r.Args.Byte();
            int small = r.Args.Int();
            PlayerRecord record = s.Account.Role.Record;
            PlayerRecord.Stage stage = record.Line(big, type)?.Stages.FirstOrDefault(x => x.Id == small);
            int price = int.Parse(s.Server.Tables.Table("specialLimit", 4).First(c => c[0] == "101")[3].Split('_')[1]);
            ByteWriter w = new ByteWriter().Int(big).Byte(type).Int(small);
            if (stage == null || record.Money < price)
            {
                r.Note = "too little money";
                return Reply.Ok(w.Bool(false).Utf(TooLittleMoney));
            }
            record.Money -= price;
            stage.Count = stage.MaxCount;
            return Reply.Ok(w.Bool(true).Long(record.Money));
        }

        /// <summary>ManxingLingquJiangliCommand: int bigId, u8 difficulty. A line's full-star reward
        /// waiting to be claimed is claimed: its awards (daGuanQia columns 11-13, "id_number" items)
        /// go to the bag; ManxingLingquJiangliResponse reads bool claimed.</summary>
        private static Reply ClaimReward(Session s, Request r)
        {
            int big = r.Args.Int();
            int type = r.Args.Byte();
            PlayerRecord record = s.Account.Role.Record;
            PlayerRecord.LevelLine line = record.Line(big, type);
            if (line == null || line.Reward != 1)
            {
                return Reply.Ok(new ByteWriter().Bool(false));
            }
            line.Reward = 2;
            string cell = s.Server.Tables.Table("daGuanQia", 14).First(c => c[0] == big.ToString())[10 + type];
            string[] awards = cell.StartsWith("-1") ? new string[0] : cell.Split(';');
            BagReplies.GainGoods(s, awards.Select(a => (int.Parse(a.Split('_')[0]), int.Parse(a.Split('_')[1]))).ToArray());
            return Reply.Ok(new ByteWriter().Bool(true));
        }
    }
}
