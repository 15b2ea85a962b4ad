/*
 * Maps a quality value to two float factors read from a tab-separated table, stored in a public
 * dictionary behind a singleton. init reads three columns from each non-empty row after the two
 * header lines.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class JingMaiXiShuConfigData
{
    private static JingMaiXiShuConfigData shop;
    public Dictionary<int, JingMaiXiShuData> data;

    public JingMaiXiShuConfigData()
    {
        data = new Dictionary<int, JingMaiXiShuData>();
    }

    public static JingMaiXiShuConfigData getSelf()
    {
        if (shop == null)
        {
            shop = new JingMaiXiShuConfigData();
        }
        return shop;
    }

    public void init(string[] txts)
    {
        //文本内容转化
        for (int i = 2; i < txts.Length; i++)
        {
            string info = txts[i];
            if (info.Length == 0)
            {
                continue;
            }
            string[] infos = info.Split('\t');


            JingMaiXiShuData daData = new JingMaiXiShuData();
            // ToInt16 limits the key to -32768..32767, and a larger number throws
            // OverflowException. A repeated quality makes Add throw.
            daData.pinZhi = System.Convert.ToInt16(infos[0]);
            daData.xiShu = System.Convert.ToSingle(infos[1]);
            daData.hpXiShu = System.Convert.ToSingle(infos[2]);
            data.Add(daData.pinZhi,daData);
        }
    }
}

public class JingMaiXiShuData
{



    public int pinZhi;
    public float xiShu;
    public float hpXiShu;
}
