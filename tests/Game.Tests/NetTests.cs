/*
 * Checks the client's byte-level protocol: the byte buffer's encoding, NetClient's framing, keyed
 * coding and reply dispatch, and the login sequence across two servers. A Peer listens on loopback
 * and plays the server. The client moves data only when pumped, so Peer.Next runs its update, or
 * the engine frame, while waiting. Int, Utf and Bytes build the big-endian fields the replies are
 * made of. KeyPush builds the handshake frame that sets a connection's key, and later requests on
 * that connection are decoded with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using com.game.net;
using game.controller.net;
using game.facade.net;
using game.model.proxy;
using game.model.proxy.app;
using game.model.proxy.roles;
using game.util;
using PureMVC.Patterns;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The wire protocol as the client speaks it, against a loopback peer standing in for a server.
    /// </summary>
    public class NetTests
    {
        /// <summary>
        /// A server end: reads frames (int32 big-endian length, payload) and writes them.
        /// </summary>
        private sealed class Peer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, which Port reads back.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Started in the constructor, so the client's connect is accepted whenever it comes.
            /// Next and Send use the socket from this task's result.
            /// </summary>
            private readonly System.Threading.Tasks.Task<TcpClient> accepted;
            /// <summary>
            /// Bytes read but not yet returned. A partial frame waits here for the rest, and a
            /// later frame read in the same chunk stays for the next call.
            /// </summary>
            private readonly List<byte> received = new List<byte>();

            public Peer()
            {
                listener.Start();
                accepted = listener.AcceptTcpClientAsync();
            }

            public int Port
            {
                get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
            }

            /// <summary>
            /// The next frame's payload, bytes 1.. decoded with key (XOR, key index from 0), skipping
            /// pings ([01][bid]); pump runs the client meanwhile.
            /// </summary>
            public byte[] Next(string key, Action pump)
            {
                // Gives up after ten seconds with a TimeoutException rather than hanging the test.
                DateTime until = DateTime.Now.AddSeconds(10);
                while (DateTime.Now < until)
                {
                    pump();
                    System.Threading.Thread.Sleep(1);
                    // Until the client has connected there is no stream, so only the buffered
                    // bytes are checked.
                    if (accepted.IsCompleted)
                    {
                        NetworkStream stream = accepted.Result.GetStream();
                        byte[] chunk = new byte[4096];
                        // Reads only what has arrived, so the loop never blocks on the socket.
                        while (stream.DataAvailable)
                        {
                            received.AddRange(chunk.Take(stream.Read(chunk, 0, chunk.Length)));
                        }
                    }
                    if (received.Count < 4)
                    {
                        continue;
                    }
                    // Big-endian length: 00 00 00 06 gives 6. Any bytes past that length belong to
                    // the next frame.
                    int length = (received[0] << 24) | (received[1] << 16) | (received[2] << 8) | received[3];
                    if (received.Count < 4 + length)
                    {
                        continue;
                    }
                    byte[] payload = received.Skip(4).Take(length).ToArray();
                    received.RemoveRange(0, 4 + length);
                    byte[] keyBytes = Encoding.UTF8.GetBytes(key);
                    // Byte 0, the code, is left as sent. Byte i is XORed with key byte (i - 1) mod
                    // the key length, so byte 1 meets key byte 0. An empty key leaves the payload
                    // raw.
                    for (int i = 1; i < payload.Length && keyBytes.Length > 0; i++)
                    {
                        payload[i] ^= keyBytes[(i - 1) % keyBytes.Length];
                    }
                    // A five-byte frame led by 1 is a ping and is dropped, and the loop goes on to
                    // the next frame.
                    if (payload.Length != 5 || payload[0] != 1)
                    {
                        return payload;
                    }
                }
                throw new TimeoutException("no frame from the client");
            }

            public void Send(params byte[][] parts)
            {
                byte[] payload = parts.SelectMany(p => p).ToArray();
                // Blocks on accepted.Result until a client has connected, then writes the parts as
                // one frame behind their four-byte length.
                accepted.Result.GetStream().Write(Int(payload.Length).Concat(payload).ToArray());
            }

            public void Dispose()
            {
                // The accept never completes if no client connected, and then there is no socket
                // to close.
                if (accepted.IsCompleted)
                {
                    accepted.Result.Close();
                }
                listener.Stop();
            }
        }

        private class Response : IResponse
        {
            public string Result;

            public void onSuccess(IByteBuffer data)
            {
                // Reads one signed byte, so 42 gives "success 42".
                Result = "success " + data.readByte();
            }

            public void onFault(IByteBuffer data)
            {
                // Reads a big-endian short, so 1, 0xF4 gives "fault 500".
                Result = "fault " + data.readShort();
            }
        }

        private static byte[] Int(int value)
        {
            // Most significant byte first: 1001 becomes 0, 0, 3, 0xE9.
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        private static byte[] Utf(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            // A two-byte big-endian length of the UTF-8 bytes, then the bytes: "hero" becomes 0, 4
            // and its four letters.
            return new[] { (byte)(bytes.Length >> 8), (byte)bytes.Length }.Concat(bytes).ToArray();
        }

        private static byte[] Bytes(params int[] values)
        {
            return values.Select(v => (byte)v).ToArray();
        }

        /// <summary>
        /// The handshake push: the key XOR the default key, as a UTF string.
        /// </summary>
        private static byte[] KeyPush(string key)
        {
            // The key is XORed with NetClient.DEFAULT_CODEKEY, cycling it, so that the client,
            // undoing this, gets the key. The frame leads with CODE_KIT_M.
            byte[] bytes = Encoding.UTF8.GetBytes(key);
            byte[] defaultKey = Encoding.UTF8.GetBytes(NetClient.DEFAULT_CODEKEY);
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] ^= defaultKey[i % defaultKey.Length];
            }
            return Bytes(MonDataInfo.CODE_KIT_M).Concat(Utf(Encoding.UTF8.GetString(bytes))).ToArray();
        }

        [Fact]
        public void ByteBufferUsesJavaUtfAndBigEndianNumbers()
        {
            IByteBuffer buffer = ByteBufferFactory.getNewByteBuffer(0);
            buffer.writeUTF("1:1");
            buffer.writeShort(-2);
            buffer.writeInt(0x01020304);
            buffer.writeLong(-3L);
            buffer.writeByte(255);

            // Length 0, 3 and the three characters; -2 as FF FE; then 1, 2, 3, 4; -3 as seven FF
            // and FD; 255 as FF. Only the first Length bytes count, since the raw array may hold
            // more.
            Assert.Equal(Bytes(0, 3, '1', ':', '1', 0xFF, 0xFE, 1, 2, 3, 4, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFD, 0xFF),
                buffer.getRawBytes().Take(buffer.Length()).ToArray());
            Assert.Equal("1:1", buffer.readUTF());
            Assert.Equal(-2, buffer.readShort());
            Assert.Equal(0x01020304, buffer.readInt());
            Assert.Equal(-3L, buffer.readLong());
            // The byte written as 255 reads back signed, as -1.
            Assert.Equal(-1, buffer.readByte());
            Assert.Equal(0, buffer.available());
        }

        [Fact]
        public void NetClientFramesABlockAndHandsItsReplyToTheResponseByCode()
        {
            using (Peer peer = new Peer())
            {
                NetClient client = new NetClient();
                // Connect does not finish on its own: update is called until Connected or ten
                // seconds pass.
                client.Connect("127.0.0.1", peer.Port);
                DateTime until = DateTime.Now.AddSeconds(10);
                while (!client.Connected && DateTime.Now < until)
                {
                    client.update();
                }
                Response ok = new Response();
                Response refused = new Response();
                IByteBuffer first = ByteBufferFactory.getNewByteBuffer();
                // Both blocks carry code 7, and their bodies, 9 and 8, tell the two frames apart.
                first.writeByte(7);
                first.writeByte(9);
                client.sendBlock(first, ok);
                IByteBuffer second = ByteBufferFactory.getNewByteBuffer();
                second.writeByte(7);
                second.writeByte(8);
                client.sendBlock(second, refused);

                // Read with an empty key, the first frame shows its coded bytes: each plain byte
                // XORed with a default-key byte. Its block id is 0, 0, 3, 0xE8, that is 1000.
                byte[] frame = peer.Next("", client.update);
                Assert.Equal(Bytes(7, 0x63 ^ 0, 0x6F ^ 0, 0x64 ^ 3, 0x65 ^ 0xE8, 0x6B ^ 9), frame);
                // Decoded with the default key, the second frame comes out plain: code 7, block id
                // 1001, body 8. The id rose by one from the first request.
                Assert.Equal(Bytes(7, 0, 0, 3, 0xE9, 8), peer.Next(NetClient.DEFAULT_CODEKEY, client.update));

                // The replies go out in the reverse order of the requests, 1001 first. Each still
                // reaches the Response its block was sent with, so replies are matched by block
                // id. The 200 before 42 leads to onSuccess, and the 500 to onFault.
                peer.Send(Bytes(0), Int(1001), Bytes(1, 0xF4));
                peer.Send(Bytes(0), Int(1000), Bytes(0, 200, 42));
                until = DateTime.Now.AddSeconds(10);
                while ((ok.Result == null || refused.Result == null) && DateTime.Now < until)
                {
                    client.update();
                }
                Assert.Equal("success 42", ok.Result);
                Assert.Equal("fault 500", refused.Result);
                client.Close();
            }
        }

        /// <summary>
        /// Login as the program runs it: data-server connect and handshake, LoginDC on connection 1,
        /// then the switch to the game server, its handshake, JiaruGame and JoinGame on connection 2.
        /// Each request is coded with the key its connection's handshake push carried.
        /// </summary>
        [Fact]
        public void LoginRequestsLeaveOnTheirConnectionCodedWithItsHandshakeKey()
        {
            using (Peer data = new Peer())
            using (Peer game = new Peer())
            {
                NetFacade net = NetFacade.GetInstance();
                // The init command reads its settings from the two XML strings. serverId 3 and
                // gameId 4 come back later in JiaruGame.
                new NetInitCommand().Execute(new Notification(NetFacadeCMD.INIT_NET_C, new[] {
                    "<root><server1/><serverId>3</serverId><gameId>4</gameId><errorForward/></root>",
                    "<root><chongZhiId>1</chongZhiId></root>" }));
                // Each engine frame pumps the client's connections, so it serves as Next's pump.
                Action frame = UnityEngine.EngineHost.Frame;
                // The sid and the serverid 5 set here reappear in the LoginDC request.
                Login.getInstance().userInfo = new Dictionary { { "realName", "tester" }, { "password", "pw" }, { "sid", "sid-1" }, { "serverid", 5 } };
                net.SendNotification(NetFacadeCMD.LOGIN_C, new Dictionary { { "ip", "127.0.0.1" }, { "port", data.Port } });

                // The client's first frame is the bare CODE_KIT_M. Being a single byte, it is
                // untouched by any key.
                Assert.Equal(Bytes(MonDataInfo.CODE_KIT_M), data.Next("", frame));
                // The pushed key codes every later request on this connection.
                data.Send(KeyPush("zq9"));
                byte[] login = data.Next("zq9", frame);
                // The block id is not fixed, so it is cut out of the comparison and kept for the
                // reply.
                byte[] bid = login.Skip(1).Take(4).ToArray();
                Assert.Equal(new[] { Bytes(MonDataInfo.GAME_LOGIN_DATASERVER_M, MonTypeDataInfo.login), Utf("sid-1"), Utf(""), Int(5) }.SelectMany(p => p),
                    login.Take(1).Concat(login.Skip(5)));

                // The reply to that block id holds status 0, 200, the role name and id, the
                // session, and the game server's address and port, which send the client to the
                // second peer.
                data.Send(Bytes(0), bid, Bytes(0, 200, 1), Utf("hero"), Int(77), Bytes(0, 1, 1, 1, 0, 0),
                    Utf("session-1"), Utf("tester"), Bytes(1, 0, 1, 1), Utf("127.0.0.1"), Int(game.Port));
                // Switching to the game server begins with a fresh handshake frame.
                Assert.Equal(Bytes(MonDataInfo.CODE_KIT_M), game.Next("", frame));
                Assert.Equal("session-1", Login.getInstance().sessionId);
                game.Send(KeyPush("game-key"));
                // Decoded with the game server's pushed key rather than the data server's.
                byte[] jiarugame = game.Next("game-key", frame);
                Assert.Equal(new[] { Bytes(MonDataInfo.GAME_LOGIN_DATASERVER_M, MonTypeDataInfo.loginDataServer), Utf("tester"), Utf("hero"), Int(77), Utf("session-1"), Int(3), Int(4) }.SelectMany(p => p),
                    jiarugame.Take(1).Concat(jiarugame.Skip(5)));

                // A 0, 200 reply to JiaruGame's block id moves the client on to JoinGame.
                game.Send(Bytes(0), jiarugame.Skip(1).Take(4).ToArray(), Bytes(0, 200, 1, 1, 0));
                byte[] joingame = game.Next("game-key", frame);
                // JoinGame carries only its code and NetInitCommand.VersionID.
                Assert.Equal(Bytes(MonDataInfo.GAME_LOGIN_GAMESERVER_M).Concat(Int(NetInitCommand.VersionID)), joingame.Take(1).Concat(joingame.Skip(5)));
                ((GameConnectServer)net.RetrieveProxy(ProxyName.GAMESERVER_PROXY)).close(2);
            }
        }
    }
}
