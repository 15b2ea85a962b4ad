// Stand-in for the game's servers: the ids the player record takes from the client's config
// tables in Resources/config (tab-separated text, two header rows, split on '\n', as the client's
// ConfigLoader reads them), so that every disciple, item and equipment id the client looks up
// exists. A missing table gives no ids.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace StandIn.State
{
    public sealed partial class ConfigTables
    {
        /// <summary>A diZi row (DiZiCofigData): the id and the level-one values the record sends.</summary>
        public sealed class Disciple
        {
            public int Id;
            public int QiXue, WuLi, NeiLi, ShenFa, FangYu, ZhenQi;
            public int MingZhong, ShanBi, BaoJi, KangBao, HuiXin;
            public int ShenJia;
        }

        /// <summary>A zhuangBei row (EquipConfigData): id, name, growth text, base attribute
        /// ("type:value") and strengthen cost.</summary>
        public sealed class Equip
        {
            public int Id;
            public string Name;
            public string ChengZhang;
            public string ShuXingDef;
            public int Coins;
        }

        /// <summary>diZi rows the client can read a record of: HeroPlayerInfoVO looks up each
        /// disciple's fates (column 35) in diZiDiZiYuanFen, so only rows whose fates are all there
        /// (or "-1") are kept.</summary>
        public readonly List<Disciple> Disciples = new List<Disciple>();
        /// <summary>wuPin ids (GoodsConfigData).</summary>
        public readonly List<int> Goods = new List<int>();
        /// <summary>zhuangBei rows the client keeps (EquipConfigData skips rows whose column 7 is "-1").</summary>
        public readonly List<Equip> Equips = new List<Equip>();
        /// <summary>menPaiQuMing: surname and given-name pools (MingZiConfigData).</summary>
        public readonly List<string> Surnames = new List<string>();
        public readonly List<string> GivenNames = new List<string>();
        /// <summary>guaiWu ids (GuaiWuConfigData).</summary>
        public readonly List<int> Monsters = new List<int>();

        /// <summary>Resources/config, or null.</summary>
        public string Dir { get; private set; }

        public static ConfigTables Load(string resourcesPath)
        {
            ConfigTables t = new ConfigTables();
            string dir = resourcesPath == null ? null : Path.Combine(resourcesPath, "config");
            t.Dir = dir;
            Dictionary<int, int> fateTypes = new Dictionary<int, int>();
            foreach (string[] c in Rows(dir, "diZiDiZiYuanFen", 3))
            {
                if (int.TryParse(c[0], out int id) && int.TryParse(c[2], out int type))
                {
                    fateTypes[id] = type;
                }
            }
            foreach (string[] c in Rows(dir, "diZi", 45))
            {
                if (!int.TryParse(c[0], out int id) || !FatesKnown(c[35], fateTypes))
                {
                    continue;
                }
                t.Disciples.Add(new Disciple
                {
                    Id = id,
                    QiXue = Num(c[8]), WuLi = Num(c[9]), NeiLi = Num(c[10]), ShenFa = Num(c[11]), FangYu = Num(c[12]), ZhenQi = Num(c[13]),
                    MingZhong = Num(c[22]), ShanBi = Num(c[23]), BaoJi = Num(c[24]), KangBao = Num(c[25]), HuiXin = Num(c[26]),
                    ShenJia = Num(c[34].Split(';')[0]),
                });
            }
            foreach (string[] c in Rows(dir, "wuPin", 21))
            {
                if (int.TryParse(c[0], out int id))
                {
                    t.Goods.Add(id);
                }
            }
            foreach (string[] c in Rows(dir, "zhuangBei", 21))
            {
                if (c[7] != "-1" && int.TryParse(c[0], out int id))
                {
                    t.Equips.Add(new Equip { Id = id, Name = c[1], ChengZhang = c[8], ShuXingDef = c[7], Coins = Num(c[16]) });
                }
            }
            foreach (string[] c in Rows(dir, "menPaiQuMing", 2))
            {
                if (c[0].Trim().Length > 0) t.Surnames.Add(c[0].Trim());
                if (c[1].Trim().Length > 0) t.GivenNames.Add(c[1].Trim());
            }
            foreach (string[] c in Rows(dir, "guaiWu", 28))
            {
                if (int.TryParse(c[0], out int id))
                {
                    t.Monsters.Add(id);
                }
            }
            return t;
        }

        public Disciple FindDisciple(int id) => Disciples.FirstOrDefault(d => d.Id == id);

        /// <summary>The data rows of config/NAME (as Rows reads them), for the features' replies.</summary>
        public IEnumerable<string[]> Table(string name, int minCells = 1) => Rows(Dir, name, minCells);

        /// <summary>The fate ids of a diZi row are "-1" or a ';' list; the client files each one
        /// under its type (4..7) and throws on an unknown id or type.</summary>
        private static bool FatesKnown(string cell, Dictionary<int, int> fateTypes)
        {
            if (cell.Trim() == "-1")
            {
                return true;
            }
            foreach (string s in cell.Split(';'))
            {
                if (!int.TryParse(s.Trim(), out int id))
                {
                    return false;
                }
                if (id != -1 && !(fateTypes.TryGetValue(id, out int type) && type >= 4 && type <= 7))
                {
                    return false;
                }
            }
            return true;
        }

        private static int Num(string s) => int.TryParse(s.Trim(), out int v) ? v : (int)(float.TryParse(s.Trim(), out float f) ? f : 0);

        /// <summary>The data rows (from index 2, blank lines skipped) of config/NAME, cells trimmed
        /// of '\r', rows with fewer than minCells cells left out.</summary>
        private static IEnumerable<string[]> Rows(string dir, string name, int minCells)
        {
            string path = Find(dir, name);
            if (path == null)
            {
                yield break;
            }
            string[] lines = Encoding.UTF8.GetString(File.ReadAllBytes(path)).Split('\n');
            for (int i = 2; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                if (line.Length == 0)
                {
                    continue;
                }
                string[] cells = line.Split('\t');
                if (cells.Length >= minCells)
                {
                    yield return cells;
                }
            }
        }

        /// <summary>config/NAME as Resources.Load names it: the file of that name with any extension.</summary>
        internal static string Find(string dir, string name)
        {
            if (dir == null || !Directory.Exists(dir))
            {
                return null;
            }
            string exact = Path.Combine(dir, name);
            if (File.Exists(exact))
            {
                return exact;
            }
            return Directory.GetFiles(dir, name + ".*").OrderBy(p => p, StringComparer.Ordinal).FirstOrDefault();
        }
    }
}
