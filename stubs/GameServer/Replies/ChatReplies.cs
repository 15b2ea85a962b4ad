// Stand-in for the game's servers: the world chat (module 28): the history (ChatInitCommand, a plain
// send answered by the push 28/2) and a message (ChatSendCommand, answered by the push 28/1 to every
// player in the game). The last 30 messages are kept for the history, as the client's window holds.
// The console line `notice` sends every player the server's announcement (the push 28/100).
using System.Collections.Generic;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class ChatReplies
    {
        public const int Kept = 30;
        public const string NoticeKey = "tishi.notice";

        public static void Register(Dispatch d)
        {
            d.On(28, 2, "ChatInit", History);
            d.On(28, 1, "ChatSend", Send);
        }

        /// <summary>No fields. The push [28][2] that ChatModeService reads: u8 n, n × a message.</summary>
        private static Reply History(Session s, Request r)
        {
            List<byte[]> messages = s.Server.WorldChat;
            ByteWriter w = new ByteWriter().Byte(28).Byte(2);
            lock (messages)
            {
                w.Byte(messages.Count);
                messages.ForEach(m => w.Raw(m));
            }
            s.Push(w);
            return null;
        }

        /// <summary>[UTF text]. Every player in the game gets the push [28][1] and the message:
        /// int role id, UTF name, u8 the role's VIP level, UTF text.</summary>
        private static Reply Send(Session s, Request r)
        {
            Role role = s.Account.Role;
            byte[] message = new ByteWriter().Int(role.Id).Utf(role.Name).Byte(role.Record.VipLevel).Utf(r.Args.Utf()).ToArray();
            List<byte[]> messages = s.Server.WorldChat;
            lock (messages)
            {
                messages.Add(message);
                if (messages.Count > Kept)
                {
                    messages.RemoveAt(0);
                }
            }
            foreach (Session other in s.Server.GameSessions())
            {
                other.Push(new ByteWriter().Byte(28).Byte(1).Raw(message));
            }
            AssistantReplies.Count(s, "chat");
            return null;
        }

        /// <summary>The push [28][100] to every player in the game, which ChatModeService shows as a
        /// system message: short 0, the language key tishi.notice, u8 0 parameters.</summary>
        public static void Notice(StandInServer server)
        {
            foreach (Session s in server.GameSessions())
            {
                s.Push(new ByteWriter().Byte(28).Byte(100).Short(0).Utf(NoticeKey).Byte(0));
            }
        }
    }
}
