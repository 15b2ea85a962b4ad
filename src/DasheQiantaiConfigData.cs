/*
 * Parses rows into DasheQiantaiConfig records keyed by id and keeps them in a private dictionary
 * of a shared instance that is created on first use. A caller fills it with init and reads single
 * records through getfubenData.
 */
using System;
using System.Collections.Generic;

public class DasheQiantaiConfigData
{
    private static DasheQiantaiConfigData instance;


    /// <summary>
    /// Private here, so callers can reach a record only through getfubenData.
    /// </summary>
    private Dictionary<int, DasheQiantaiConfig> dataDic;

    private int _count;

    public DasheQiantaiConfigData()
    {
        dataDic = new Dictionary<int, DasheQiantaiConfig>();
    }

    public static DasheQiantaiConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new DasheQiantaiConfigData();
        }
        return instance;
    }

    public int count
    {
        get
        {
            return _count;
        }
    }

    /// <summary>
    /// An id that was never loaded throws KeyNotFoundException.
    /// </summary>
    public DasheQiantaiConfig getfubenData(int id)
    {
        return dataDic[id];
    }

    public void init(string[] txts)
    {
        // Two leading rows and empty rows are skipped. Each remaining row needs six columns, and
        // column 3 must parse as an integer.
        for (int i = 2; i < txts.Length; i++)
        {
            string txt = txts[i];
            if (txt.Length == 0)
            {
                continue;
            }
            string[] split = txt.Split('\t');
            DasheQiantaiConfig m = new DasheQiantaiConfig();
            m.id = Convert.ToInt32(split[0]);
            m.name = split[1];
            m.iconName = split[2];
            m.iconQuality = Convert.ToInt32(split[3]) ;
            m.AwardDiscribe = split[4];
            m.GuanKaDiscribe = split[5];
            // A repeated id makes Add throw.
            dataDic.Add(m.id, m);
        }
    }
}


public class DasheQiantaiConfig
{

    /// <summary>
    /// 小怪的id
    /// </summary>
    public int id;

    /// <summary>
    /// 名字
    /// </summary>
    public string name;


    /// <summary>
    /// 头像图集的名字
    /// </summary>
    public string iconName;


    /// <summary>
    /// 头像边框品质
    /// </summary>
    public int iconQuality;


    /// <summary>
    /// 奖励的简介描述
    /// </summary>
    public string AwardDiscribe;


    /// <summary>
    /// 关卡的简介描述
    /// </summary>
    public string GuanKaDiscribe;




}


public class  DasheAward
{
    public int id;
}
