// Stand-in for the game's servers: the player record's achievements (config/chengjiu, ids from
// 10000) and daily tasks (config/meirirenwu, ids from 20000), as the helper screen lists them. No
// game rules: an entry is done when the record says so; a new role has the first of each done.
using System.Collections.Generic;
using System.Linq;
using StandIn.Wire;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        /// <summary>ZhuShouController's states: 1 may be claimed, 2 still to be done, 3 claimed.</summary>
        public const int TaskDone = 1, TaskToDo = 2, TaskClaimed = 3;

        public sealed class Task
        {
            public int Id;
            public int Rate;
            public int State;
        }

        /// <summary>Achievements and daily tasks by id.</summary>
        public readonly SortedDictionary<int, Task> Tasks = new SortedDictionary<int, Task>();

        /// <summary>A new role's entries: the first achievement of its chain and every daily task,
        /// the first of each done.</summary>
        public void NewTasks(ConfigTables tables)
        {
            // The target is column 6 of an achievement, column 7 of a daily task.
            foreach (var (rows, target) in new[] { (tables.Table("chengjiu", 14).Take(1), 6), (tables.Table("meirirenwu", 10), 7) })
            {
                bool first = true;
                foreach (string[] c in rows)
                {
                    Tasks[int.Parse(c[0])] = new Task { Id = int.Parse(c[0]), State = first ? TaskDone : TaskToDo, Rate = first ? int.Parse(c[target]) : 0 };
                    first = false;
                }
            }
        }

        /// <summary>What SchoolInfoVO reads: u8 n achievements, u8 m daily tasks, each {int id, int
        /// rate, int state, bool claimed}.</summary>
        private void WriteTasks(ByteWriter w)
        {
            foreach (bool daily in new[] { false, true })
            {
                List<Task> list = Tasks.Values.Where(t => (t.Id >= 20000) == daily).ToList();
                w.Byte(list.Count);
                foreach (Task t in list)
                {
                    w.Int(t.Id).Int(t.Rate).Int(t.State).Bool(t.State == TaskClaimed);
                }
            }
        }
    }
}
