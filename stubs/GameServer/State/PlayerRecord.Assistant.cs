// Stand-in for the game's servers: the player record's achievements (config/chengjiu, ids from
// 10000) and daily tasks (config/meirirenwu, ids from 20000), as the helper screen lists them. No
// game rules: an entry's progress follows the record (an achievement: the disciples held, which
// each of the table's rows asks for) or the events the replies count (a daily task: those of its
// track, column 6), and it is done at its target.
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

        /// <summary>A new role's entries: the first achievement of its chain and every daily task.</summary>
        public void NewTasks(ConfigTables tables)
        {
            foreach (string[] c in tables.Table("chengjiu", 14).Take(1).Concat(tables.Table("meirirenwu", 10)))
            {
                Tasks[int.Parse(c[0])] = new Task { Id = int.Parse(c[0]), State = TaskToDo };
            }
        }

        /// <summary>An entry's target: column 6 of its achievement row, column 7 of its daily task row.</summary>
        private static int Target(ConfigTables tables, int id)
        {
            bool daily = id >= 20000;
            string[] row = tables.Table(daily ? "meirirenwu" : "chengjiu", daily ? 10 : 14).FirstOrDefault(c => c[0] == id.ToString());
            return row == null ? 0 : int.Parse(row[daily ? 7 : 6]);
        }

        /// <summary>An entry still to be done at that progress, up to its target, and done at it;
        /// false when that changes nothing.</summary>
        public bool SetRate(ConfigTables tables, Task t, int rate)
        {
            int target = Target(tables, t.Id);
            rate = System.Math.Min(rate, target);
            if (t.State != TaskToDo || rate == t.Rate)
            {
                return false;
            }
            t.Rate = rate;
            t.State = rate == target ? TaskDone : TaskToDo;
            return true;
        }

        /// <summary>The achievements' progress at the disciples held: the entries it changed.</summary>
        public List<Task> CountDisciples(ConfigTables tables) => Tasks.Values.Where(t => t.Id < 20000 && SetRate(tables, t, Disciples.Count)).ToList();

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
