// Stand-in for the game's servers: one client connection to the data or the game server. Frames
// are an int32 big-endian length and the payload; the client codes payload bytes [1, size) with
// its key (the code kit), the server sends plain. A payload of the single byte CODE_KIT_M asks for
// the key; a block request carries a bid after its module byte and gets a reply
// [0][bid][short code][body]; a push is [module][sub][body].
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using StandIn.State;
using StandIn.Wire;

namespace StandIn.Tcp
{
    public sealed class Session : IDisposable
    {
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly StandInServer server;
        private readonly object sendGate = new object();
        private string key = CodeKit.DefaultKey;
        /// <summary>The highest bid seen: the client numbers its blocks from 1000 up on each connection.</summary>
        private int maxBid = 999;

        /// <summary>"data" or "game".</summary>
        public readonly string Kind;
        public readonly int Id;
        /// <summary>The account this connection logged in as (data-server login or JiaruGame).</summary>
        public Account Account;
        /// <summary>The link is lost: nothing more gets through either way, and the socket stays
        /// open, as when a phone's network goes.</summary>
        public volatile bool Lost;

        public StandInServer Server => server;

        internal Session(StandInServer server, TcpClient client, string kind, int id)
        {
            this.server = server;
            this.client = client;
            this.stream = client.GetStream();
            this.Kind = kind;
            this.Id = id;
        }

        internal void Run()
        {
            try
            {
                byte[] head = new byte[4];
                while (true)
                {
                    stream.ReadExactly(head, 0, 4);
                    int size = head[0] << 24 | head[1] << 16 | head[2] << 8 | head[3];
                    byte[] payload = new byte[size];
                    stream.ReadExactly(payload, 0, size);
                    if (size == 0)
                    {
                        continue;
                    }
                    CodeKit.Coding(payload, 1, size - 1, key);
                    Handle(payload);
                }
            }
            catch (Exception e) when (e is IOException || e is EndOfStreamException || e is ObjectDisposedException || e is SocketException)
            {
            }
            catch (Exception e)
            {
                server.Log(Kind + "#" + Id + " " + e);
            }
            finally
            {
                server.Log(Kind + "#" + Id + " closed");
                server.Forget(this);
                client.Close();
            }
        }

        private void Handle(byte[] payload)
        {
            if (Lost)
            {
                return;
            }
            int module = payload[0];
            if (module == 0)
            {
                // HeartBeatCommand's bare int 1: its first byte is 0, no module of its own.
                server.Log(Kind + "#" + Id + " 0 heartbeat (no reply)");
                return;
            }
            if (payload.Length == 1 && module == MonDataInfo.CODE_KIT_M)
            {
                // QueryKeyCommand: push the key. realKey is the default key, so the key never changes.
                server.Log(Kind + "#" + Id + " " + module + " key request -> key push");
                byte[] k = CodeKit.KeyPushBytes(CodeKit.DefaultKey);
                Push(new ByteWriter().Byte(MonDataInfo.CODE_KIT_M).Short(k.Length).Raw(k));
                key = CodeKit.DefaultKey;
                return;
            }
            Request r;
            try
            {
                r = server.Dispatch.Parse(payload, IsBlock(payload));
            }
            catch (FormatException e)
            {
                server.Log(Kind + "#" + Id + " unreadable payload " + Hex(payload) + ": " + e.Message);
                return;
            }
            if (r.IsBlock && r.Bid > maxBid)
            {
                maxBid = r.Bid;
            }
            var entry = server.Dispatch.Find(r);
            string where = Kind + "#" + Id + " " + r.Module + "/" + (r.Cmd == Dispatch.NoCmd ? "-" : r.Cmd.ToString()) + (r.IsBlock ? " bid=" + r.Bid : " send");
            Reply reply = null;
            if (entry == null)
            {
                server.Log(where + " unknown request " + Hex(payload) + (r.IsBlock ? " -> 200 empty" : ""));
            }
            else
            {
                try
                {
                    reply = entry.Value.handler(this, r);
                }
                catch (Exception e)
                {
                    // A short request or a faulty reply: logged, and a block still gets its 200.
                    server.Log(where + " " + entry.Value.name + " failed: " + e);
                }
                if (entry.Value.name != null)
                {
                    server.Log(where + " " + entry.Value.name + (r.Note == null ? "" : " " + r.Note) + (r.IsBlock ? (reply != null && reply.Code != 200 ? " -> fault " + reply.Key : " -> 200") : ""));
                }
            }
            if (r.IsBlock)
            {
                reply = reply ?? Reply.Empty();
                Push(new ByteWriter().Byte(0).Int(r.Bid).Short(reply.Code).Raw(reply.Body));
            }
        }

        /// <summary>A block request has a bid after the module: an int from 1000 up, near the ones
        /// already seen; a plain send has its cmd and fields there.</summary>
        private bool IsBlock(byte[] p)
        {
            if (p.Length < 5)
            {
                return false;
            }
            int v = p[1] << 24 | p[2] << 16 | p[3] << 8 | p[4];
            return v >= 1000 && v <= maxBid + 1000;
        }

        /// <summary>Sends one frame: int32 length, then the payload, plain.</summary>
        public void Push(ByteWriter payload) => Push(payload.ToArray());

        public void Push(byte[] payload)
        {
            if (Lost)
            {
                return;
            }
            byte[] frame = new byte[4 + payload.Length];
            frame[0] = (byte)(payload.Length >> 24);
            frame[1] = (byte)(payload.Length >> 16);
            frame[2] = (byte)(payload.Length >> 8);
            frame[3] = (byte)payload.Length;
            payload.CopyTo(frame, 4);
            lock (sendGate)
            {
                try
                {
                    stream.Write(frame, 0, frame.Length);
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                {
                }
            }
        }

        internal static string Hex(byte[] b)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < b.Length && i < 64; i++)
            {
                sb.Append(b[i].ToString("x2"));
            }
            return b.Length > 64 ? sb + "..." : sb.ToString();
        }

        public void Dispose()
        {
            client.Close();
        }
    }
}
