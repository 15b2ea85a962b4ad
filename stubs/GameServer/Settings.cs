// Stand-in for the game's servers: its settings (ports and where Resources/ is), read from a
// plain JSON file such as stubs/GameServer/settings.json.
using System.IO;
using System.Text.Json;

namespace StandIn
{
    public sealed class Settings
    {
        /// <summary>HTTP login, portal and resource host; 0 means a free loopback port.</summary>
        public int HttpPort { get; set; } = 18080;
        /// <summary>TCP data server (login, role creation); 0 means a free loopback port.</summary>
        public int DataPort { get; set; } = 18081;
        /// <summary>TCP game server (JiaruGame, join game and the game's requests); 0 means a free loopback port.</summary>
        public int GamePort { get; set; } = 18082;
        /// <summary>The Resources/ folder: the files the resource host serves and the config tables
        /// the player record takes its ids from. Relative to the settings file's folder.</summary>
        public string ResourcesPath { get; set; } = "Resources";
        /// <summary>A new role's level (campLv), so that a person can try both sides of a level gate.</summary>
        public int StartLevel { get; set; } = 1;
        /// <summary>A new role's yuanbao, so that a person can try both sides of a yuanbao check (the
        /// guild's creation asks 1000 yuanbao, a worship 200).</summary>
        public long StartYuanBao { get; set; } = 100;
        /// <summary>How many other players the stand-in makes at its start (accounts "rival1" ...,
        /// password "pw", roles with the first disciples of the tables), so that a person alone sees
        /// a list of opponents, ranked players and plunder targets.</summary>
        public int StandInRoles { get; set; } = 3;
        /// <summary>The CD keys the settings screen can redeem (each once a role); any other is refused.</summary>
        public string[] CdKeys { get; set; } = { "WELCOME" };

        public static Settings Load(string path)
        {
            Settings s = JsonSerializer.Deserialize<Settings>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            s.ResourcesPath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), s.ResourcesPath));
            return s;
        }
    }
}
