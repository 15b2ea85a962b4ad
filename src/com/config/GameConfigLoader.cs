/*
 * Loads game configuration text at startup and parses activity rows. GameConfigLoader.load walks a
 * file list, builds per-file offset indexes into the caller's indexMap, and returns a HashMap from
 * name to contents, then does the same for every file in the NPC dialog list. Under Unity files
 * come from Resources, otherwise from disk with .txt appended. ActivityConfigData keeps one shared
 * instance whose init turns tab-separated rows into ActivityConfig objects.
 */
using game.util;
using System;
using System.Collections.Generic;
using System.Text;
using com.game.util;
using System.IO;

namespace com.config
{
    /// <summary>
    /// One entry of an index file: begin and length come from the second and third tab fields of a
    /// line.
    /// </summary>
    public class Index
    {
        public int begin;
        public int length;
        
        /// <summary>
        /// Set only for EquipGoods, to the zero-based line position in the index file with blank
        /// lines counted; otherwise it stays 0.
        /// </summary>
        public int row;
    }

    public class GameConfigLoader
    {
        private static Dictionary<string, int> ai;

        public GameConfigLoader() { }
        private static String path = "Config/init/files";
        public static HashMap load(ref HashMap indexMap)
        {
            // Line 0 of the file list is skipped, and so are blank lines. Every other line needs a
            // name and a type separated by a tab; Trim drops a trailing \r.
            string initFiles = loadText(path);
            string[] fileNames = initFiles.Split('\n');
            HashMap hashMap = new HashMap();
            string fileName;
            for (int i = 1; i < fileNames.Length; i++)
            {
                if (fileNames[i].Trim().Length == 0) continue;
                string[] info = fileNames[i].Trim().Split('\t');
                fileName = info[0];
                string type = info[1];

                // Types 1 and 2 also get an index, read from Config/index/ and stored in indexMap
                // under the file name.
                switch (type)
                {
                    case "1":
                    case "2":
                        Type1And2("Config/index/", fileName, ref indexMap);
                        break;
                    default:
                        break;
                }
                // EquipGoods itself is not stored; TxtCount gives a count N and Equip_1 to Equip_N
                // are loaded as bytes, so a count of 3 adds three keys.
                if (fileName.Equals("EquipGoods"))
                {
                    int equipCount = Convert.ToInt32(loadText("Config/txt/Equip/TxtCount"));
                    for (int j = 1; j <= equipCount; j++)
                    {
                        string equipFileName = "Equip_" + j;
                        hashMap.put(equipFileName, loadTextBytes("Config/txt/Equip/" + equipFileName));
				    }
                }
                else
                {
                    // Type 3 contents are kept as a string and any other type as bytes, so a
                    // value's runtime type depends on its listed type.
                    if (type.Equals("3"))
                    {
                        hashMap.put(fileName, loadText("Config/txt/" + fileName));
                    }
                    else
                    {
                        byte[] gameoptions = loadTextBytes("Config/txt/"+fileName);
                        hashMap.put(fileName, gameoptions);
                    }
                }
            }
            // Unlike the main list, this one has no header line; each non-blank line names a file
            // that is both loaded as bytes and indexed from Config/index/npcDialog/.
            string[] npcDialogFiles = loadText("Config/init/npcDialog").Split('\n');
            foreach (string line in npcDialogFiles)
            {
                string f = line.Trim();
                if (f.Length == 0) continue;
                byte[] b = loadTextBytes("Config/txt/npcDialog/" + f);
                Type1And2("Config/index/npcDialog/", f, ref indexMap);
                hashMap.put(f, b);
            }
            // Once every file has been read, assets no longer referenced are released and a
            // collection is forced.
            if (AppKit.isUnity())
            {
                UnityAssets.UnloadUnusedAssets();
            }

            GC.Collect();
            return hashMap;
        }

        static string loadText(String path)
        {
            return AppKit.isUnity() ? UnityAssets.loadText(path) : File.ReadAllText(path+".txt");
        }

        /// <summary>
        /// Off Unity the bytes are the UTF-8 encoding of the text as read, not the raw file bytes.
        /// </summary>
        static byte[] loadTextBytes(String path)
        {
            return AppKit.isUnity() ? UnityAssets.loadTextBytes(path) : Encoding.UTF8.GetBytes(File.ReadAllText(path+".txt"));
        }

        static void Type1And2(String path, String fileName, ref HashMap map)
        {
            string indexFile = loadText(path + fileName);
            string[] indexFileStrings = indexFile.Split('\n');
            Dictionary<string, Index> hashMap = new Dictionary<string, Index>();
            // No header line is skipped here; blank lines are, and every other line needs three
            // tab-separated fields.
            // Convert.ToInt32 accepts the trailing \r left on the last field.
            for (int i = 0; i < indexFileStrings.Length; i++)
            {
                if (indexFileStrings[i].Trim().Length == 0) continue;
                string[] info = indexFileStrings[i].Split('\t');
                Index index = new Index();
                index.begin = Convert.ToInt32(info[1]);
                index.length = Convert.ToInt32(info[2]);
                if (fileName.Equals("EquipGoods"))
                {
                    index.row = i;
                }
                // A key equal to the text null is dropped, and for a duplicate key the first line
                // wins; for example the line a, 0, 12 gives begin 0 and length 12.
                if (!info[0].Equals("null") && !hashMap.ContainsKey(info[0]))
                {
                    hashMap.Add(info[0], index);
                }
            }
            map.put(fileName, hashMap);
        }
    }


    class UnityAssets
    {
        internal static string loadText(string path)
        {
            // Resources.Load takes the path without extension; a missing or non-text asset leaves
            // arg null, and reading text then throws.
            var arg = UnityEngine.Resources.Load(path) as UnityEngine.TextAsset;
            return arg.text;
        }

        internal static byte[] loadTextBytes(string path)
        {
            var arg = UnityEngine.Resources.Load(path) as UnityEngine.TextAsset;
            return arg.bytes;
        }

        internal static void UnloadUnusedAssets()
        {
            if (AppKit.isUnity())
            {
                UnityEngine.Resources.UnloadUnusedAssets();
            }
        }
    }
}


public class ActivityConfigData
{
    private List<ActivityConfig> datas;
    private static ActivityConfigData instance = null;

    public ActivityConfigData() { }

    /// <summary>
    /// Created on the first call; later calls return the same instance.
    /// </summary>
    public static ActivityConfigData getSelf()
    {
        if (instance == null)
            instance = new ActivityConfigData();
        return instance;
    }

    public List<ActivityConfig> getThedatas()
    {
        if (datas != null) return datas;
        return null;
    }

    public void init(string[] allTextsLines)
    {
        // Each init replaces the list; null or empty input leaves it empty rather than null.
        datas = new List<ActivityConfig>();
        if (allTextsLines == null || allTextsLines.Length == 0)
            return;
        // The first two lines are a header, and blank lines are skipped. Each row needs four tab
        // fields; isNew is true only for the value 1.
        for (int i = 2, j = allTextsLines.Length; i < j; i++)
        {
            if (allTextsLines[i].Length == 0)
                continue;
            string[] strLines = allTextsLines[i].Split('\t');
            ActivityConfig data = new ActivityConfig();

            data.index = Convert.ToInt32(strLines[0]);
            data.title = strLines[1];
            data.content = strLines[2];
            // Example: the row 3, A, B, 1 gives index 3 and isNew true, while a fourth field of 2
            // gives false.
            data.isNew = Convert.ToInt32(strLines[3]) == 1 ? true : false;

            datas.Add(data);
        }
    }
}

public class ActivityConfig
{
    public int index;
    public string title;
    public string content;
    public bool isNew;

}
