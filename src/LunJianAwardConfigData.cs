/*
 * Loads arena award rows into a list in file order and finds a row either by a value inside its
 * inclusive start-to-end range or by id, behind a singleton. Each row carries fixed amounts for
 * yuanShen, money, four box kinds and honor, plus a list of goods with counts.
 * KuaFuLunJianAwardConfigData fills the same AwardData and LunjianAwardItem types, though it sets
 * fewer fields.
 */
using UnityEngine;
using System.Collections.Generic;


public class LunJianAwardConfigData
{
    private static LunJianAwardConfigData instance;
    private List<AwardData> dataList;

    public LunJianAwardConfigData()
    {
        dataList = new List<AwardData>();
    }

    public static LunJianAwardConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new LunJianAwardConfigData();
        }
        return instance;
    }

    public AwardData getAwardData(int lvl)
    {
        AwardData d = null;
        for (int i = 0; i < dataList.Count; i++)
        {
            d = dataList[i];
            // The first match in file order wins, so where ranges overlap the earlier row hides
            // the later one. Without a match, the last row read is returned.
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
            // Strips carriage returns so column 10, the last one, parses cleanly.
            info = info.Replace("\r", string.Empty);
            string[] infos = info.Split('\t');
            AwardData data = new AwardData();
            //id
            data.id = int.Parse(infos[0]);
            data.start = int.Parse(infos[1]);
            data.end = int.Parse(infos[2]);
            data.yuanShen = int.Parse(infos[3]);
            data.money = int.Parse(infos[4]);
            data.coperBox = int.Parse(infos[5]);
            data.silverBox = int.Parse(infos[6]);
            data.goldBox = int.Parse(infos[7]);
            data.bigBox = int.Parse(infos[8]);
            // An empty honor column counts as 0; every other numeric column must hold a number.
            if (string.Empty.Equals(infos[9]))
            {
                data.honor = 0;
            }
            else
            {
                data.honor = int.Parse(infos[9]);
            }
            // Column 10 holds "goodsId_number" pairs split on ';' and then on '_': "20001_3" gives
            // goods 20001 with count 3.
            string[] items = infos[10].Split(';');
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

/// <summary>
/// Neither loader shown sets yuanshenID, yinliangID or baoheID, and the icon fields start with
/// fixed names.
/// </summary>
public class AwardData
{
    //配置文件中使用的道具ID
    public int yuanshenID;
    public int yinliangID;
    public int baoheID;

    public int id;
    public int start;
    public int end;
    public int yuanShen;
    public int money;
    public int coperBox;
    public int silverBox;
    public int goldBox;
    public int bigBox;
    public int honor;

    public string yuanShenIcon = "yuanshen";
    public string moneyIcon = "yinliang1";
    public string coperBoxIcon = "tongbaoxiang";
    public string silverBoxIcon = "yinbaoxiang";
    public string goldBoxIcon = "jinbaoxiang1";
    public string bigBoxIcon = "meirilibao";
    public List<LunjianAwardItem> AwardItems = new List<LunjianAwardItem>();
}

public class LunjianAwardItem
{
    public int GoodsID;
    public int Number;
}
