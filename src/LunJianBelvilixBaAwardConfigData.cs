/*
 * Splits award rows into two dictionaries by their type column: one for type 1 and one for every
 * other type, behind a singleton. The keys are not the id column but positions counted from 1 in
 * file order within each dictionary, so lookups take that position.
 */
using System;
using System.Collections.Generic;
public class LunJianBelvilixBaAwardConfigData
{
    private static LunJianBelvilixBaAwardConfigData instance;
    private Dictionary<int, BelvilixBaAwardData> paiMingDataDic;
    private Dictionary<int, BelvilixBaAwardData> levelDataDic;

    public LunJianBelvilixBaAwardConfigData()
    {
        paiMingDataDic = new Dictionary<int, BelvilixBaAwardData>();
        levelDataDic = new Dictionary<int, BelvilixBaAwardData>();
    }

    public static LunJianBelvilixBaAwardConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new LunJianBelvilixBaAwardConfigData();
        }
        return instance;
    }

    public BelvilixBaAwardData getPaiMingBelvilixBaAward(int id)
    {
        // Throws KeyNotFoundException when the position is 0 or exceeds the number of rows loaded.
        return paiMingDataDic[id];
    }

    public BelvilixBaAwardData getLevelBelvilixBaAward(int id)
    {
        return levelDataDic[id];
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
            BelvilixBaAwardData daData = new BelvilixBaAwardData();
            daData.id = int.Parse(infos[0]);
            daData.type = int.Parse(infos[1]);
            daData.condition = int.Parse(infos[2]);
            daData.totalNum = int.Parse(infos[3]);
            daData.item = infos[4];
            // With rows of types 1, 2 and 1, the first and third rows get paiMing keys 1 and 2,
            // and the second gets level key 1. A second init keeps counting from the current size.
            if (daData.type == 1)
            {
                paiMingDataDic.Add(paiMingDataDic.Count + 1, daData);
            }
            else
            {
                levelDataDic.Add(levelDataDic.Count + 1, daData);
            }
        }
    }
}

public class BelvilixBaAwardData
{
    public int id;
    public int type;
    public int condition;
    public int totalNum;
    public string item;
}
