using System;
using System.Collections.Generic;

/// <summary>
/// Disciple rank-up costs by rank (table gradecost: two header lines, then gradeID, cost as
/// "goodsId_count;goodsId_count" or -1, soul stone count or -1, ability level).
/// </summary>
public class GradeCostConfigData
{
    private static GradeCostConfigData instance = null;

    public Dictionary<int, GradeCostData> dataDic;

    public GradeCostConfigData()
    {
        dataDic = new Dictionary<int, GradeCostData>();
    }

    public static GradeCostConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new GradeCostConfigData();
        }
        return instance;
    }

    public void init(string[] txts)
    {
        for (int i = 2; i < txts.Length; i++)
        {
            string txt = txts[i];
            if (txt.Trim().Length == 0)
            {
                continue;
            }
            string[] infos = txt.Split('\t');
            GradeCostData data = new GradeCostData();
            data.gradeID = Convert.ToInt32(infos[0]);
            data.cost = infos[1].Trim();
            data.soulcost_num = Convert.ToInt32(infos[2]);
            data.ability_lv = Convert.ToInt32(infos[3]);
            dataDic.Add(data.gradeID, data);
        }
    }
}
