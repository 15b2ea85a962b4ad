// Stand-in for the game's servers: the player record's relations: the letters of the relations
// screen (a text, and a gift that is claimed once; every record starts with a welcome letter),
// the friend requests that other players sent (pending, rejected or accepted), the friends, and the
// messages with each friend, with the count of those not yet read. Times are kept in seconds since
// 1970; the screens show the seconds since then.
using System;
using System.Collections.Generic;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        /// <summary>FriendsInfo.status: the buttons show while pending.</summary>
        public const int RequestPending = 1;
        public const int RequestRejected = 2;
        public const int RequestAccepted = 3;

        public sealed class Letter
        {
            public int Id;
            public string Text;
            public long Time;
            public bool HasGift;
            public bool Got;
        }

        public sealed class FriendRequest
        {
            public int Id;
            /// <summary>The asking role's id.</summary>
            public int From;
            public string Text;
            public long Time;
            public int Status = RequestPending;
        }

        public sealed class FriendMessage
        {
            public bool Mine;
            public string Text;
            public long Time;
        }

        public readonly List<Letter> Letters = new List<Letter>
        {
            new Letter { Id = 1, Text = "Welcome to the martial world: a gift for your first days", Time = Now(), HasGift = true },
        };
        public readonly List<FriendRequest> FriendRequests = new List<FriendRequest>();
        /// <summary>The friends' role ids.</summary>
        public readonly List<int> Friends = new List<int>();
        /// <summary>The messages with each friend (by role id), oldest first.</summary>
        public readonly Dictionary<int, List<FriendMessage>> FriendMessages = new Dictionary<int, List<FriendMessage>>();
        /// <summary>How many of each friend's messages are not yet read.</summary>
        public readonly Dictionary<int, int> Unread = new Dictionary<int, int>();

        public static long Now() => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        public List<FriendMessage> Messages(int friend)
        {
            if (!FriendMessages.TryGetValue(friend, out List<FriendMessage> list))
            {
                FriendMessages[friend] = list = new List<FriendMessage>();
            }
            return list;
        }
    }
}
