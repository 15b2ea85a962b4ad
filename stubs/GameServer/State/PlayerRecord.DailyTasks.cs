// Stand-in for the game's servers: the player record's daily tasks (SchoolInfoVO.meiRiRenWuInfoVOs),
// which the helper lists and whose "go" button opens the task's screen (its meirirenwu track type).
using System.Collections.Generic;
using StandIn.Wire;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        /// <summary>The day's tasks: every meirirenwu row, none done yet.</summary>
        public readonly List<int> DailyTasks = new List<int>();

        private void TakeDailyTasks(ConfigTables tables)
        {
            foreach (string[] c in tables.Table("meirirenwu", 10))
            {
                DailyTasks.Add(int.Parse(c[0]));
            }
        }

        /// <summary>u8 n, n × MeiRiRenWuInfoVO: int id, int rate, int state (2: still to do), bool claimed.</summary>
        private void WriteDailyTasks(ByteWriter w)
        {
            w.Byte(DailyTasks.Count);
            foreach (int id in DailyTasks)
            {
                w.Int(id).Int(0).Int(2).Bool(false);
            }
        }
    }
}
