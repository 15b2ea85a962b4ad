// Stand-in for the game's servers: the request table. Every request the client sends is looked
// up by its (module, cmd) bytes; a reply is built in the layout its reader (the command's
// response onSuccess) reads. Feature replies add their entries the same way.
using System;
using System.Collections.Generic;
using StandIn.Wire;

namespace StandIn.Tcp
{
    /// <summary>One decoded request.</summary>
    public sealed class Request
    {
        /// <summary>First payload byte.</summary>
        public int Module;
        /// <summary>The byte after the module (after the bid for a block), signed as the client's
        /// readByte reads it; Dispatch.NoCmd when the request has none (the ping) or its module's
        /// entry reads its fields from right after the bid.</summary>
        public int Cmd;
        /// <summary>Block id: a block request (sendBlock) waits for a reply carrying it; a plain
        /// send (bid -1) gets none.</summary>
        public int Bid = -1;
        public bool IsBlock => Bid >= 0;
        /// <summary>The request's own fields, after the cmd byte.</summary>
        public ByteReader Args;
        public byte[] Payload;
        /// <summary>Set by a handler to add to the request's log line.</summary>
        public string Note;
    }

    /// <summary>A block reply: 200 with a body, or a fault: a code other than 200, which the
    /// client's LanguageKit reads again, then a UTF language key, a u8 count and that many UTF
    /// parameters.</summary>
    public sealed class Reply
    {
        public short Code = 200;
        public byte[] Body = Array.Empty<byte>();
        /// <summary>A fault's language key.</summary>
        public string Key;

        public static Reply Ok(ByteWriter body) => new Reply { Body = body.ToArray() };

        public static Reply Ok(byte[] body) => new Reply { Body = body };

        public static Reply Empty() => new Reply();

        public static Reply Fault(string languageKey, params string[] args)
        {
            ByteWriter w = new ByteWriter().Utf(languageKey).Byte(args.Length);
            foreach (string a in args)
            {
                w.Utf(a);
            }
            return new Reply { Code = 500, Body = w.ToArray(), Key = languageKey };
        }
    }

    /// <summary>Builds a request's reply; may push to the session. Null means no reply (a plain
    /// send) or, for a block, 200 with an empty body.</summary>
    public delegate Reply Handler(Session session, Request request);

    public sealed class Dispatch
    {
        public const int NoCmd = 256;

        private readonly Dictionary<(int, int), (string name, Handler handler)> table = new Dictionary<(int, int), (string, Handler)>();
        private readonly HashSet<int> noCmdModules = new HashSet<int>();

        /// <summary>A request whose byte after the module (and bid) is its command.</summary>
        public void On(int module, int cmd, string name, Handler handler)
        {
            table[(module, cmd)] = (name, handler);
        }

        /// <summary>A request with no command byte (JoinGame: the module, the bid, then its
        /// fields): every request of that module goes to it.</summary>
        public void OnModule(int module, string name, Handler handler)
        {
            noCmdModules.Add(module);
            table[(module, NoCmd)] = (name, handler);
        }

        /// <summary>Splits a decoded payload into a request: bid (for a block) and cmd.</summary>
        public Request Parse(byte[] payload, bool isBlock)
        {
            Request r = new Request { Payload = payload, Module = payload[0] };
            ByteReader rd = new ByteReader(payload, 1);
            if (isBlock)
            {
                r.Bid = rd.Int();
            }
            r.Cmd = noCmdModules.Contains(r.Module) || rd.Remaining == 0 ? NoCmd : rd.Byte();
            r.Args = rd;
            return r;
        }

        /// <summary>The entry's name and handler, or null.</summary>
        public (string name, Handler handler)? Find(Request r)
        {
            if (table.TryGetValue((r.Module, r.Cmd), out var e))
            {
                return e;
            }
            return null;
        }
    }
}
