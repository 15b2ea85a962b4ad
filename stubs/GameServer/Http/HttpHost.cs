// Stand-in for the game's servers: the HTTP side. /erating/simple/login and /erating/simple/regist
// (LoginController, RegisterController: body int result, UTF content; result 0 gives the sid, any
// other a language key), /erating/portal (the server list that GetServerList reads, pointing at
// this server's own data server), and every other path as a file of Resources/ (version.txt and
// the files the client downloads). Plain HTTP/1.1 GET, one request per connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using StandIn.State;
using StandIn.Wire;

namespace StandIn.Http
{
    public sealed class HttpHost
    {
        /// <summary>Language keys of the failure replies (the client shows the language table's text).</summary>
        public const string NoAccount = "tishi.noAccount";
        public const string WrongPassword = "tishi.wrongPassword";
        public const string AccountExists = "tishi.accountExists";

        private readonly StandInServer server;
        private TcpListener listener;

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        private HttpHost(StandInServer server)
        {
            this.server = server;
        }

        internal static HttpHost Start(StandInServer server, int port)
        {
            HttpHost h = new HttpHost(server);
            h.listener = new TcpListener(IPAddress.Parse(StandInServer.Host), port);
            h.listener.Start();
            new Thread(h.Accept) { IsBackground = true, Name = "stand-in http" }.Start();
            return h;
        }

        internal void Stop() => listener.Stop();

        private void Accept()
        {
            while (true)
            {
                TcpClient c;
                try
                {
                    c = listener.AcceptTcpClient();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                new Thread(() => Serve(c)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient c)
        {
            using (c)
            {
                try
                {
                    NetworkStream s = c.GetStream();
                    string head = ReadHead(s);
                    string[] first = head.Split("\r\n")[0].Split(' ');
                    if (first.Length < 2)
                    {
                        return;
                    }
                    string target = first[1];
                    int q = target.IndexOf('?');
                    string path = Uri.UnescapeDataString(q < 0 ? target : target.Substring(0, q));
                    Dictionary<string, string> query = Query(q < 0 ? string.Empty : target.Substring(q + 1));
                    (int status, byte[] body) = Route(path, query);
                    server.Log("http " + first[0] + " " + path + " -> " + status + " (" + body.Length + " bytes)");
                    byte[] headBytes = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found")
                        + "\r\nContent-Type: application/octet-stream\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    s.Write(headBytes, 0, headBytes.Length);
                    s.Write(body, 0, body.Length);
                }
                catch (IOException)
                {
                }
                catch (Exception e)
                {
                    server.Log("http " + e);
                }
            }
        }

        private (int, byte[]) Route(string path, Dictionary<string, string> query)
        {
            switch (path)
            {
                case "/erating/simple/login":
                    return (200, Login(Get(query, "name"), Get(query, "password")));
                case "/erating/simple/regist":
                    return (200, Regist(Get(query, "name"), Get(query, "password")));
                case "/erating/portal":
                    return (200, Portal(Get(query, "sid")));
            }
            byte[] file = ResourceFile(path);
            return file == null ? (404, Array.Empty<byte>()) : (200, file);
        }

        /// <summary>int 0 and the sid; or int 1 and the language key (unknown name, wrong password).</summary>
        private byte[] Login(string name, string password)
        {
            Account a = server.Accounts.ByName(name);
            if (a == null)
            {
                return new ByteWriter().Int(1).Utf(NoAccount).ToArray();
            }
            if (a.Password != password)
            {
                return new ByteWriter().Int(1).Utf(WrongPassword).ToArray();
            }
            a.Sid = server.Accounts.NewToken("sid");
            return new ByteWriter().Int(0).Utf(a.Sid).ToArray();
        }

        /// <summary>Creates the account: int 0 and its sid; or int 1 and the language key when the
        /// name is taken.</summary>
        private byte[] Regist(string name, string password)
        {
            Account a = server.Accounts.Register(name, password);
            if (a == null)
            {
                return new ByteWriter().Int(1).Utf(AccountExists).ToArray();
            }
            a.Sid = server.Accounts.NewToken("sid");
            return new ByteWriter().Int(0).Utf(a.Sid).ToArray();
        }

        /// <summary>int 0, int 1, then one server: this server's data server, with the account's
        /// role when it has one. An unknown sid gets int 1 alone.</summary>
        private byte[] Portal(string sid)
        {
            Account a = server.Accounts.BySid(sid);
            if (a == null)
            {
                return new ByteWriter().Int(1).ToArray();
            }
            ByteWriter w = new ByteWriter().Int(0).Int(1);
            w.Utf(StandInServer.Host).Int(server.DataPort).Utf("1").Int(1).Utf("Stand-in").Utf(string.Empty).Int(1);
            Role r = a.Role;
            w.Bool(r != null);
            if (r != null)
            {
                w.Int(r.Id).Utf(r.Name).Int(r.HeadId).Byte(r.Sex).Short(1);
            }
            return w.ToArray();
        }

        /// <summary>A file under Resources/: the exact path, else the file of that name with any
        /// extension (as Resources.Load names files). Null when there is none.</summary>
        private byte[] ResourceFile(string path)
        {
            string root = server.Settings.ResourcesPath;
            if (root == null || !Directory.Exists(root))
            {
                return null;
            }
            string full = Path.GetFullPath(Path.Combine(root, path.TrimStart('/')));
            string rootFull = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!full.StartsWith(rootFull, StringComparison.Ordinal))
            {
                return null;
            }
            if (File.Exists(full))
            {
                return File.ReadAllBytes(full);
            }
            string found = ConfigTables.Find(Path.GetDirectoryName(full), Path.GetFileName(full));
            return found == null ? null : File.ReadAllBytes(found);
        }

        private static string Get(Dictionary<string, string> query, string key) => query.TryGetValue(key, out string v) ? v : string.Empty;

        private static Dictionary<string, string> Query(string q)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            foreach (string part in q.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = part.IndexOf('=');
                string k = WebUtility.UrlDecode(eq < 0 ? part : part.Substring(0, eq));
                d[k] = eq < 0 ? string.Empty : WebUtility.UrlDecode(part.Substring(eq + 1));
            }
            return d;
        }

        private static string ReadHead(NetworkStream s)
        {
            List<byte> b = new List<byte>();
            while (b.Count < 65536)
            {
                int x = s.ReadByte();
                if (x < 0)
                {
                    break;
                }
                b.Add((byte)x);
                int n = b.Count;
                if (n >= 4 && b[n - 4] == '\r' && b[n - 3] == '\n' && b[n - 2] == '\r' && b[n - 1] == '\n')
                {
                    break;
                }
            }
            return Encoding.UTF8.GetString(b.ToArray());
        }
    }
}
