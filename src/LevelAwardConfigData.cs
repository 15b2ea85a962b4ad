/*
 * Maps a level to gold and vip values from a tab-separated table, behind a singleton. It also
 * records in FirstViPAward the first level, in file order, whose vip column isn't -1.
 */
using System;
using System.Collections.Generic;

public class LevelAwardConfigData
{
    private static LevelAwardConfigData shop;
    public Dictionary<int, LevelAwardData> data;

    /// <summary>
    /// Set only once, so FirstViPAward keeps the first match even if init runs again. FirstViPAward
    /// stays -1 if no row qualifies.
    /// </summary>
    private bool hadSet=false;

    public int FirstViPAward = -1;

    public LevelAwardConfigData()
    {
        data = new Dictionary<int, LevelAwardData>();
    }

    public static LevelAwardConfigData getSelf()
    {
        if (shop == null)
        {
            shop = new LevelAwardConfigData();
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
            LevelAwardData daData = new LevelAwardData();
            daData.lv = System.Convert.ToInt16(infos[0]);
            daData.gold = System.Convert.ToInt16(infos[1]);
            daData.vip = System.Convert.ToInt16(infos[2]);

            if (!hadSet && daData.vip != -1)
            {
                hadSet = true;
                FirstViPAward = daData.lv;
            }
            data.Add(daData.lv,daData);
        }
    }
}
