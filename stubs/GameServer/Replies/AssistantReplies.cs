// Stand-in for the game's servers: the helper screen's claim (ZhuShouCommand, 36/1) and its push
// (ZhuShouServer, module 36): a claimed achievement makes way for the next of its chain
// (config/chengjiu's next id), which the push [36][2] adds.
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

        /// <summary>[int id]. ZhuShouRespone reads int id, bool success: a done entry is claimed.</summary>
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
                if (row != null && int.TryParse(row[5], out int next) && next > 0 && !record.Tasks.ContainsKey(next))
                {
                    record.Tasks.Remove(id);
                    record.Tasks[next] = new PlayerRecord.Task { Id = next, State = PlayerRecord.TaskToDo };
                    s.Push(new ByteWriter().Byte(36).Byte(2).Int(next).Int(0));
                    r.Note += ", next " + next;
                }
            }
            return Reply.Ok(new ByteWriter().Int(id).Bool(ok));
        }
    }
}
