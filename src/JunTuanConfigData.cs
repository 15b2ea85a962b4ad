/*
 * Holds per-level limit and jianshedu values read from a tab-separated table, keyed by the level
 * column. The private constructor leaves getSelf as the only way to reach the instance.
 * GetJunTuanData reads a level once init has filled the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class JunTuanConfigData
{
    private static JunTuanConfigData instance;
    public Dictionary<int, JunTuanData> dataDic;

    private JunTuanConfigData()
    {
        dataDic = new Dictionary<int, JunTuanData>();
    }

    public JunTuanData GetJunTuanData(int level)
    {
        // Throws KeyNotFoundException for a level not in the table.
        return dataDic[level];
    }

    public static JunTuanConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new JunTuanConfigData();
        }
        return instance;
    }

    public void init(string[] txts)
    {
        for (int i = 2; i < txts.Length; i++)
        {
            string info = txts[i];
            if (info.Length == 0)
            {
                continue;
            }
            string[] infos = info.Split('\t');
            JunTuanData data = new JunTuanData();

            data.level = System.Convert.ToInt32(infos[0]);
            data.limit = System.Convert.ToInt32(infos[1]);
            // long.Parse accepts values past the int range.
            data.jianshedu = long.Parse(infos[2]);
            dataDic.Add(data.level, data);
        }
    }
}


public class JunTuanData
{
    public int level;
    public int limit;
    public long jianshedu;
}
