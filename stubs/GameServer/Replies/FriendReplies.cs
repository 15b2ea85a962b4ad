// Stand-in for the game's servers: relations and friends. The letters (EnYuanCommand, plain sends
// answered by the pushes EnYuanServer reads: 48/1 the letters and friend requests, 48/4 a gift
// claimed) and the friends (FriendCommand, 57/10-19, in the layouts FriendResponse reads), between
// the roles of this server: a request goes into the other player's record, an accepted one makes
// both friends, a message goes into both and is pushed to the other player (FriendServer 57/20).
// The other player's pending requests are pushed as the relations badge (ChatModeService 28/20,
// badge 1003) when they change.
using System.Collections.Generic;
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class FriendReplies
    {
        public const string NotFriend = "tishi.notFriend";
        /// <summary>MainUICtroler.FrushJiaoBiao: the relations screen's count.</summary>
        public const int Badge = 1003;

        /// <summary>Two records change together; the players' sessions run on their own threads.</summary>
        private static readonly object Gate = new object();

        public static void Register(Dispatch d)
        {
            d.On(48, 1, "EnYuan letters", Letters);
            d.On(48, 4, "EnYuan gift", Gift);
            d.On(57, 10, "Friend list", List);
            d.On(57, 11, "Friend add list", Others);
            d.On(57, 12, "Friend search", Search);
            d.On(57, 13, "Friend request", Ask);
            d.On(57, 14, "Friend answer", Answer);
            d.On(57, 15, "Friend delete", Delete);
            d.On(57, 16, "Friend view", View);
            d.On(57, 17, "Friend spar", Spar);
            d.On(57, 18, "Friend messages", History);
            d.On(57, 19, "Friend message", Send);
        }

        /// <summary>No fields. The push [48][1]: u8 n, n × EnYuanSystemInfo {int id, UTF text, long
        /// seconds ago, bool gift, bool claimed}, u8 m, m × FriendsInfo {int id, UTF text, long seconds
        /// ago, u8 type, u8 status}.</summary>
        private static Reply Letters(Session s, Request r)
        {
            PlayerRecord record = s.Account.Role.Record;
            long now = PlayerRecord.Now();
            ByteWriter w = new ByteWriter().Byte(48).Byte(1);
            lock (Gate)
            {
                w.Byte(record.Letters.Count);
                record.Letters.ForEach(l => w.Int(l.Id).Utf(l.Text).Long(now - l.Time).Bool(l.HasGift).Bool(l.Got));
                w.Byte(record.FriendRequests.Count);
                record.FriendRequests.ForEach(q => w.Int(q.Id).Utf(q.Text).Long(now - q.Time).Byte(1).Byte(q.Status));
            }
            s.Push(w);
            return null;
        }

        /// <summary>[int letter]. The push [48][4] bool: the letter's gift was there and is claimed now.</summary>
        private static Reply Gift(Session s, Request r)
        {
            int id = r.Args.Int();
            PlayerRecord.Letter letter = s.Account.Role.Record.Letters.FirstOrDefault(l => l.Id == id);
            bool ok = letter != null && letter.HasGift && !letter.Got;
            if (ok)
            {
                letter.Got = true;
            }
            r.Note = "letter " + id + (ok ? " claimed" : " refused");
            s.Push(new ByteWriter().Byte(48).Byte(4).Bool(ok));
            return null;
        }

        /// <summary>No fields. int n, n × FriendsInfoItem: the friends, each with its unread messages.</summary>
        private static Reply List(Session s, Request r)
        {
            PlayerRecord record = s.Account.Role.Record;
            List<Role> friends;
            lock (Gate)
            {
                friends = record.Friends.Select(s.Server.Accounts.RoleById).Where(f => f != null).ToList();
            }
            ByteWriter w = new ByteWriter().Int(friends.Count);
            friends.ForEach(f => Item(w, f, record.Unread.TryGetValue(f.Id, out int n) ? n : 0));
            return Reply.Ok(w);
        }

        /// <summary>No fields. The add-friend panel: u8 n, n × FriendsInfoItem, the other players who
        /// are not friends yet.</summary>
        private static Reply Others(Session s, Request r)
        {
            Role me = s.Account.Role;
            List<Role> others = s.Server.Accounts.Roles().Where(o => o != me && !me.Record.Friends.Contains(o.Id)).ToList();
            ByteWriter w = new ByteWriter().Byte(others.Count);
            others.ForEach(o => Item(w, o, 0));
            return Reply.Ok(w);
        }

        /// <summary>[UTF name]. bool found, [FriendsInfoItem, u8 flag: 1 may be asked, 2 asked
        /// already, 0 a friend]. Nobody else has that name: false.</summary>
        private static Reply Search(Session s, Request r)
        {
            string name = r.Args.Utf();
            Role me = s.Account.Role;
            Role found = s.Server.Accounts.Roles().FirstOrDefault(o => o.Name == name && o != me);
            ByteWriter w = new ByteWriter().Bool(found != null);
            if (found != null)
            {
                lock (Gate)
                {
                    Item(w, found, 0).Byte(me.Record.Friends.Contains(found.Id) ? 0 : Pending(found, me) != null ? 2 : 1);
                }
            }
            r.Note = name + (found == null ? " not found" : " found");
            return Reply.Ok(w);
        }

        /// <summary>[int role]. u8 result: 1 the request is in the other player's record, 0 the player
        /// is unknown, a friend, or asked already.</summary>
        private static Reply Ask(Session s, Request r)
        {
            int id = r.Args.Int();
            bool ok = AskFriend(s.Server, s.Account.Role, s.Server.Accounts.RoleById(id));
            r.Note = "to " + id + (ok ? " sent" : " refused");
            return Reply.Ok(new ByteWriter().Byte(ok ? 1 : 0));
        }

        /// <summary>from asks to; the request goes into to's record and to's badge is pushed. False
        /// when to is unknown, from itself, a friend, or asked already.</summary>
        public static bool AskFriend(StandInServer server, Role from, Role to)
        {
            lock (Gate)
            {
                if (to == null || to == from || to.Record.Friends.Contains(from.Id) || Pending(to, from) != null)
                {
                    return false;
                }
                List<PlayerRecord.FriendRequest> requests = to.Record.FriendRequests;
                requests.Add(new PlayerRecord.FriendRequest { Id = requests.Count + 1, From = from.Id, Text = from.Name + " asks to be your friend", Time = PlayerRecord.Now() });
            }
            PushBadge(server, to);
            return true;
        }

        /// <summary>[int request][bool accept]. u8 result: 1 answered (accepted: both are friends), 0 no
        /// such pending request. The badge follows.</summary>
        private static Reply Answer(Session s, Request r)
        {
            int id = r.Args.Int();
            bool accept = r.Args.Bool();
            Role me = s.Account.Role;
            bool ok;
            lock (Gate)
            {
                PlayerRecord.FriendRequest q = me.Record.FriendRequests.FirstOrDefault(x => x.Id == id && x.Status == PlayerRecord.RequestPending);
                Role from = q == null ? null : s.Server.Accounts.RoleById(q.From);
                ok = from != null;
                if (ok)
                {
                    q.Status = accept ? PlayerRecord.RequestAccepted : PlayerRecord.RequestRejected;
                    if (accept && !me.Record.Friends.Contains(from.Id))
                    {
                        me.Record.Friends.Add(from.Id);
                        from.Record.Friends.Add(me.Id);
                    }
                }
            }
            r.Note = "request " + id + (ok ? (accept ? " accepted" : " rejected") : " not pending");
            PushBadge(s.Server, me);
            return Reply.Ok(new ByteWriter().Byte(ok ? 1 : 0));
        }

        /// <summary>[int role]. u8 result: 1 the two are friends no more, 0 they were not.</summary>
        private static Reply Delete(Session s, Request r)
        {
            int id = r.Args.Int();
            Role me = s.Account.Role;
            Role friend = s.Server.Accounts.RoleById(id);
            bool ok;
            lock (Gate)
            {
                ok = friend != null && me.Record.Friends.Remove(id);
                friend?.Record.Friends.Remove(me.Id);
            }
            r.Note = id + (ok ? " deleted" : " not a friend");
            return Reply.Ok(new ByteWriter().Byte(ok ? 1 : 0));
        }

        /// <summary>[int role]. u8 n, n × HeroPlayerInfoVO.bytesReadForOtherHero: the friend's disciples.
        /// Not a friend: the fault tishi.notFriend (FriendResponse shows no fault).</summary>
        private static Reply View(Session s, Request r)
        {
            Role friend = Friend(s, r.Args.Int());
            if (friend == null)
            {
                return Reply.Fault(NotFriend);
            }
            ByteWriter w = new ByteWriter();
            PlayerRecord.WriteDisciplesOf(w, friend);
            return Reply.Ok(w);
        }

        /// <summary>[int role]. The fight (FriendResponse.battleData): the player's line-up against the
        /// friend's (State.Fight), then bool won, u8 stars. Not a friend: the fault tishi.notFriend.</summary>
        private static Reply Spar(Session s, Request r)
        {
            Role me = s.Account.Role;
            Role friend = Friend(s, r.Args.Int());
            if (friend == null)
            {
                return Reply.Fault(NotFriend);
            }
            List<Fight.Fighter> left = Fight.LineUp(me.Record, s.Server.Tables);
            List<Fight.Fighter> right = Fight.LineUp(friend.Record, s.Server.Tables);
            bool won = Fight.PlayerWins(s.Server);
            ByteWriter w = new ByteWriter();
            Fight.Side(w, me.Name, left);
            Fight.Side(w, friend.Name, right);
            Fight.Turns(w, left, right, won);
            r.Note = "with " + friend.Name + (won ? ": won" : ": lost");
            return Reply.Ok(w.Bool(won).Byte(won ? 3 : 0));
        }

        /// <summary>[int role]. u8 n, n × FriendsMsgInfo {bool mine, UTF text, long seconds ago}: the
        /// messages with that friend, which are read now.</summary>
        private static Reply History(Session s, Request r)
        {
            int id = r.Args.Int();
            PlayerRecord record = s.Account.Role.Record;
            long now = PlayerRecord.Now();
            ByteWriter w = new ByteWriter();
            lock (Gate)
            {
                List<PlayerRecord.FriendMessage> messages = record.Messages(id);
                w.Byte(messages.Count);
                messages.ForEach(m => w.Bool(m.Mine).Utf(m.Text).Long(now - m.Time));
                record.Unread.Remove(id);
            }
            return Reply.Ok(w);
        }

        /// <summary>[int role][UTF text]. u8 result: 1 sent, 0 not a friend.</summary>
        private static Reply Send(Session s, Request r)
        {
            int id = r.Args.Int();
            string text = r.Args.Utf();
            bool ok = SendMessage(s.Server, s.Account.Role, s.Server.Accounts.RoleById(id), text);
            r.Note = "to " + id + (ok ? " sent" : " refused");
            return Reply.Ok(new ByteWriter().Byte(ok ? 1 : 0));
        }

        /// <summary>from writes to a friend: the message goes into both records, unread in to's, and
        /// to's open game connections get the push [57][20] {int from, bool true (the friend's),
        /// UTF text, long 0 seconds ago}. False when to is not from's friend.</summary>
        public static bool SendMessage(StandInServer server, Role from, Role to, string text)
        {
            long now = PlayerRecord.Now();
            lock (Gate)
            {
                if (to == null || !from.Record.Friends.Contains(to.Id))
                {
                    return false;
                }
                from.Record.Messages(to.Id).Add(new PlayerRecord.FriendMessage { Mine = true, Text = text, Time = now });
                to.Record.Messages(from.Id).Add(new PlayerRecord.FriendMessage { Text = text, Time = now });
                to.Record.Unread[from.Id] = (to.Record.Unread.TryGetValue(from.Id, out int n) ? n : 0) + 1;
            }
            foreach (Session other in Sessions(server, to))
            {
                other.Push(new ByteWriter().Byte(57).Byte(20).Int(from.Id).Bool(true).Utf(text).Long(0));
            }
            return true;
        }

        /// <summary>FriendsInfoItem.bytesRead: int role id, UTF name, int level, int vip, int unread.</summary>
        private static ByteWriter Item(ByteWriter w, Role role, int unread)
        {
            return w.Int(role.Id).Utf(role.Name).Int(role.Record.Level).Int(role.Record.VipLevel).Int(unread);
        }

        /// <summary>from's pending request in to's record, or null.</summary>
        private static PlayerRecord.FriendRequest Pending(Role to, Role from)
        {
            return to.Record.FriendRequests.FirstOrDefault(q => q.From == from.Id && q.Status == PlayerRecord.RequestPending);
        }

        /// <summary>The friend of the session's role with that id, or null.</summary>
        private static Role Friend(Session s, int id)
        {
            lock (Gate)
            {
                return s.Account.Role.Record.Friends.Contains(id) ? s.Server.Accounts.RoleById(id) : null;
            }
        }

        /// <summary>The push [28][20] that ChatModeService reads: u8 1, {int 1003, u8 the role's
        /// pending friend requests}, to the role's open game connections.</summary>
        private static void PushBadge(StandInServer server, Role role)
        {
            int pending;
            lock (Gate)
            {
                pending = role.Record.FriendRequests.Count(q => q.Status == PlayerRecord.RequestPending);
            }
            foreach (Session s in Sessions(server, role))
            {
                s.Push(new ByteWriter().Byte(28).Byte(20).Byte(1).Int(Badge).Byte(pending));
            }
        }

        private static IEnumerable<Session> Sessions(StandInServer server, Role role)
        {
            return server.GameSessions().Where(x => x.Account.Role == role);
        }
    }
}
