// Stand-in for the game's servers: the guilds (JunTuan). A guild's members and applicants are roles,
// and each member's record points at its guild, so the guilds are those of the roles the stand-in
// holds. Grades as the client reads them: 1 the leader, 2 a deputy, 3 a member. config/grade holds a
// row a guild level: level, member limit, building points to the next level.
using System.Collections.Generic;
using System.Linq;

namespace StandIn.State
{
    public sealed class Guild
    {
        public int Id;
        public string Name;
        public int Level = 1;
        public long JianSheDu;
        public string Declaration = "";
        public readonly List<Role> Members = new List<Role>();
        public readonly List<Role> Applicants = new List<Role>();
        /// <summary>The guild instance: fights made today, the stage reached, resets left.</summary>
        public int FuBenTimes;
        public int FuBenStage;
        public int FuBenResets = 1;

        public Role Leader => Members.First(m => m.Record.GuildGrade == 1);

        private static int lastId;

        /// <summary>A new guild led by the role, under the next id.</summary>
        public static Guild Found(Role leader, string name)
        {
            Guild g = new Guild { Id = System.Threading.Interlocked.Increment(ref lastId), Name = name };
            g.Join(leader, 1);
            return g;
        }

        /// <summary>The role is a member of the grade.</summary>
        public void Join(Role r, int grade)
        {
            Members.Add(r);
            r.Record.Guild = this;
            r.Record.GuildGrade = grade;
        }

        public void Leave(Role r)
        {
            Members.Remove(r);
            r.Record.Guild = null;
            r.Record.GuildGrade = 0;
        }

        /// <summary>The guild level's row of config/grade: limit, building points.</summary>
        public static string[] LevelRow(ConfigTables tables, int level) => tables.Table("grade", 3).FirstOrDefault(c => c[0] == level.ToString());
    }

    public sealed partial class PlayerRecord
    {
        public Guild Guild;
        public int GuildGrade;
        public int MobaiNum;
    }
}
