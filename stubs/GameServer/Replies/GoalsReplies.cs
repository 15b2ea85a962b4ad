// Stand-in for the game's servers: the goals (module 40): the goals panel (GetMubiaoDATACommand) and
// a goal's reward (GetMubiaoAwardCommand), each in the layout its response reads, from the player
// record.
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class GoalsReplies
    {
        public static void Register(Dispatch d)
        {
            d.On(40, 1, "GetMubiaoDATA", Goals);
            d.On(40, 2, "GetMubiaoAward", Claim);
        }

        /// <summary>No fields. MuBiaoInfoVO reads int n, n × {int id, bool done, bool open, bool
        /// claimed, int m, m × {int small goal id, bool done}}.</summary>
        private static Reply Goals(Session s, Request r)
        {
            PlayerRecord record = s.Account.Role.Record;
            var goals = s.Server.Tables.Goals();
            ByteWriter w = new ByteWriter().Int(goals.Count);
            foreach (PlayerRecord.Goal g in goals)
            {
                w.Int(g.Id).Bool(record.GoalDone(g)).Bool(true).Bool(record.GoalsClaimed.Contains(g.Id)).Int(g.SmallGoals.Count);
                foreach (int small in g.SmallGoals)
                {
                    w.Int(small).Bool(record.SmallGoalsDone.Contains(small));
                }
            }
            AssistantReplies.Count(s, "ShowMuBiao");
            return Reply.Ok(w);
        }

        /// <summary>[int goal id]. GetMubiaoAwardResponse reads int id, bool success: a goal that
        /// is done and not yet claimed is claimed, its reward's yuanbao given (pushed, RoleServer 8).</summary>
        private static Reply Claim(Session s, Request r)
        {
            int id = r.Args.Int();
            PlayerRecord record = s.Account.Role.Record;
            PlayerRecord.Goal g = s.Server.Tables.Goals().FirstOrDefault(x => x.Id == id);
            bool ok = g != null && record.GoalDone(g) && record.GoalsClaimed.Add(id);
            if (ok)
            {
                record.YuanBao += g.YuanBao;
                s.Push(PlayerRecord.YuanBaoPush(record));
            }
            r.Note = "goal " + id + (ok ? " claimed" : " refused");
            return Reply.Ok(new ByteWriter().Int(id).Bool(ok));
        }
    }
}
