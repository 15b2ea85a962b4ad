/*
 * Loads award rows into a list in file order and looks them up either by a value inside a range or
 * by id, behind a singleton. Each row carries an id, an inclusive start and end, and a list of
 * goods with counts. The AwardData fields for fixed currencies and boxes are left at their
 * defaults here.
 */
using UnityEngine;
using System.Collections.Generic;


public class KuaFuLunJianAwardConfigData
{
    private static KuaFuLunJianAwardConfigData instance;
    private List<AwardData> dataList;

    public KuaFuLunJianAwardConfigData()
    {
        dataList = new List<AwardData>();
    }

    public static KuaFuLunJianAwardConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new KuaFuLunJianAwardConfigData();
        }
        return instance;
    }

    public AwardData getAwardData(int lvl)
    {
        AwardData d = null;
        for (int i = 0; i < dataList.Count; i++)
        {
            d = dataList[i];
            // Both ends are inclusive and the first match in file order wins: with rows covering
            // 1-3 and 4-10, a value of 4 returns the second row. With no match, the loop leaves d
            // on the last row, which is returned.
            if (lvl >= d.start && lvl <= d.end)
            {
                return d;
            }
        }
        if (d == null)
        {
            d = dataList[dataList.Count - 1];
        }
        return d;
    }

    public AwardData getAwardDataById(int id)
    {
        AwardData d = null;
        for (int i = 0; i < dataList.Count; i++)
        {
            d = dataList[i];
            if (d.id == id)
            {
                return d;
            }
        }
        return d;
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
            // Removes carriage returns so the last column parses in files with CRLF line ends.
            info = info.Replace("\r", string.Empty);
            string[] infos = info.Split('\t');
            AwardData data = new AwardData();
            //id
            data.id = int.Parse(infos[0]);
            data.start = int.Parse(infos[1]);
            data.end = int.Parse(infos[2]);
            // Items are read as "goodsId_number" pairs joined by ';', so "1001_5;1002_2" gives two
            // items. An empty column yields one empty piece, which fails to convert.
            string[] items = infos[3].Split(';');
            data.AwardItems.Clear();
            for (int j = 0; j < items.Length; j++)
            {
                LunjianAwardItem item = new LunjianAwardItem();
                item.GoodsID = System.Convert.ToInt32((items[j].Split('_'))[0]);
                item.Number = System.Convert.ToInt32((items[j].Split('_'))[1]);
                data.AwardItems.Add(item);
            }
            dataList.Add(data);
        }
    }
}
