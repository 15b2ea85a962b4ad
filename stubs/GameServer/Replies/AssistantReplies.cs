// Stand-in for the game's servers: the helper screen's claim (ZhuShouCommand, 36/1) and its pushes
// (ZhuShouServer, module 36): a claimed achievement makes way for the next of its chain
// (config/chengjiu's next id), which the push [36][2] adds; an entry's progress is pushed as it
// changes ([36][3]), and an entry done leaves the list ([36][4]) and comes back to be claimed
// ([36][2], which the client adds in state 1).
using System.Collections.Generic;
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class AssistantReplies
    {
        public static void Register(Dispatch d)
        {
            d.On(36, 1, "ZhuShou claim", Claim);
        }

        /// <summary>[int id]. ZhuShouRespone reads int id, bool success: a done entry is claimed, its
        /// row's yuanbao given (chengjiu column 9, the number that meirirenwu's column 9 names; pushed, RoleServer 8).</summary>
        private static Reply Claim(Session s, Request r)
        {
            int id = r.Args.Int();
            PlayerRecord record = s.Account.Role.Record;
            bool ok = record.Tasks.TryGetValue(id, out PlayerRecord.Task task) && task.State == PlayerRecord.TaskDone;
            r.Note = id + (ok ? " claimed" : " refused");
            if (ok)
            {
                task.State = PlayerRecord.TaskClaimed;
                string[] row = s.Server.Tables.Table("chengjiu", 14).FirstOrDefault(c => c[0] == id.ToString());
                string[] daily = s.Server.Tables.Table("meirirenwu", 10).FirstOrDefault(c => c[0] == id.ToString());
                record.YuanBao += int.Parse((row ?? daily)[9].Split(' ')[0]);
                s.Push(PlayerRecord.YuanBaoPush(record));
                if (row != null && int.TryParse(row[5], out int next) && next > 0 && !record.Tasks.ContainsKey(next))
                {
                    record.Tasks.Remove(id);
                    PlayerRecord.Task added = record.Tasks[next] = new PlayerRecord.Task { Id = next, State = PlayerRecord.TaskToDo };
                    record.SetRate(s.Server.Tables, added, record.Disciples.Count);
                    s.Push(new ByteWriter().Byte(36).Byte(2).Int(next).Int(added.Rate));
                    r.Note += ", next " + next;
                }
            }
            return Reply.Ok(new ByteWriter().Int(id).Bool(ok));
        }

        /// <summary>An event of the game that the daily tasks of its track count (a world chat
        /// message "chat", the goals opened "ShowMuBiao", a sage recruited "ShowZhaoXian"): each
        /// one more.</summary>
        public static void Count(Session s, string track)
        {
            PlayerRecord record = s.Account.Role.Record;
            Push(s, s.Server.Tables.Table("meirirenwu", 10).Where(c => c[6] == track)
                .Select(c => record.Tasks.TryGetValue(int.Parse(c[0]), out PlayerRecord.Task t) ? t : null)
                .Where(t => t != null && record.SetRate(s.Server.Tables, t, t.Rate + 1)).ToList());
        }

        /// <summary>The disciples held changed: the achievements' progress.</summary>
        public static void CountDisciples(Session s) => Push(s, s.Account.Role.Record.CountDisciples(s.Server.Tables));

        /// <summary>The entries whose progress changed: [36][3] int id, int rate; one done: [36][4]
        /// int id, then [36][2] int id, int rate.</summary>
        private static void Push(Session s, List<PlayerRecord.Task> changed)
        {
            foreach (PlayerRecord.Task t in changed)
            {
                if (t.State == PlayerRecord.TaskDone)
                {
                    s.Push(new ByteWriter().Byte(36).Byte(4).Int(t.Id));
                    s.Push(new ByteWriter().Byte(36).Byte(2).Int(t.Id).Int(t.Rate));
                }
                else
                {
                    s.Push(new ByteWriter().Byte(36).Byte(3).Int(t.Id).Int(t.Rate));
                }
            }
        }
    }
}
