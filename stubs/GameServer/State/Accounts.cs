// Stand-in for the game's servers: accounts, sessions and roles, kept in memory for the life of
// the process.
using System;
using System.Collections.Generic;
using System.Linq;

namespace StandIn.State
{
    public sealed class Account
    {
        public string Name;
        public string Password;
        /// <summary>The sid that the HTTP login issued; the data-server login names it.</summary>
        public string Sid;
        /// <summary>The session id that the data-server login issued; role creation and the game
        /// server's JiaruGame name it.</summary>
        public string SessionId;
        /// <summary>Null until the role is created.</summary>
        public Role Role;
    }

    public sealed class Role
    {
        public int Id;
        public string Name;
        public int Camp;
        public int Mid;
        public int Sex;
        public int HeadId;
        /// <summary>False until CREATE_FIRST_DIZI: JiaruGame then offers the first disciples.</summary>
        public bool FirstDiscipleChosen;
        public PlayerRecord Record;
    }

    /// <summary>All accounts; every member locks, since the HTTP and TCP servers share it.</summary>
    public sealed class Accounts
    {
        private readonly object gate = new object();
        private readonly Dictionary<string, Account> byName = new Dictionary<string, Account>(StringComparer.Ordinal);
        private int nextRoleId = 10001;
        private int nextToken;

        /// <summary>Null when the name is taken.</summary>
        public Account Register(string name, string password)
        {
            lock (gate)
            {
                if (byName.ContainsKey(name))
                {
                    return null;
                }
                Account a = new Account { Name = name, Password = password };
                byName[name] = a;
                return a;
            }
        }

        public Account ByName(string name)
        {
            lock (gate)
            {
                byName.TryGetValue(name ?? string.Empty, out Account a);
                return a;
            }
        }

        public Account BySid(string sid)
        {
            lock (gate)
            {
                return string.IsNullOrEmpty(sid) ? null : byName.Values.FirstOrDefault(a => a.Sid == sid);
            }
        }

        public Account BySession(string sessionId)
        {
            lock (gate)
            {
                return string.IsNullOrEmpty(sessionId) ? null : byName.Values.FirstOrDefault(a => a.SessionId == sessionId);
            }
        }

        /// <summary>Every role, in the order of their ids: the other players that lists show.</summary>
        public List<Role> Roles()
        {
            lock (gate)
            {
                return byName.Values.Where(a => a.Role != null).Select(a => a.Role).OrderBy(r => r.Id).ToList();
            }
        }

        public Role RoleById(int id)
        {
            lock (gate)
            {
                return byName.Values.Select(a => a.Role).FirstOrDefault(r => r != null && r.Id == id);
            }
        }

        public bool RoleNameTaken(string roleName)
        {
            lock (gate)
            {
                return byName.Values.Any(a => a.Role != null && a.Role.Name == roleName);
            }
        }

        /// <summary>A fresh token such as "sid-3-9f2c41d0".</summary>
        public string NewToken(string kind)
        {
            lock (gate)
            {
                return kind + "-" + (++nextToken) + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            }
        }

        /// <summary>The account's role is gone: its next login creates a new one.</summary>
        public void ResetRole(Account a)
        {
            lock (gate)
            {
                a.Role = null;
            }
        }

        /// <summary>Gives the account its role; null when it has one or the name is taken.</summary>
        public Role CreateRole(Account a, string name, int camp, int mid, int sex, int headId, PlayerRecord record)
        {
            lock (gate)
            {
                if (a.Role != null || byName.Values.Any(o => o.Role != null && o.Role.Name == name))
                {
                    return null;
                }
                a.Role = new Role { Id = nextRoleId++, Name = name, Camp = camp, Mid = mid, Sex = sex, HeadId = headId, Record = record };
                return a.Role;
            }
        }
    }
}
