/*
 * Loads rows of six tab-separated columns into a singleton dictionary of xiaohuobanjiachengData
 * keyed by id, which getxiaohuobanData then reads.
 */
using System;
using System.Collections.Generic;

public class xiaohuobanjiachengConfigData
{
    private static xiaohuobanjiachengConfigData instance;

    public Dictionary<int, xiaohuobanjiachengData> dataDic;

    public xiaohuobanjiachengConfigData()
    {
        dataDic = new Dictionary<int, xiaohuobanjiachengData>();
    }

    public static xiaohuobanjiachengConfigData getSelf() {
        if (instance == null)
        {
            instance = new xiaohuobanjiachengConfigData();
        }
        return instance;
    }

    /// <summary>
    /// Uses the indexer, so an id that init did not load throws KeyNotFoundException.
    /// </summary>
    public xiaohuobanjiachengData getxiaohuobanData(int id) {
        return dataDic[id];
    }

    public void init(String[] txts)
    {
        
        // Starts at the third line and skips empty lines; a repeated id makes Dictionary.Add
        // throw.
        for (int i = 2; i < txts.Length; i++)
        {
            String str = txts[i];
            if (str.Length == 0)
            {
                continue;
            }
            String[] list = str.Split('\t');
            xiaohuobanjiachengData data = new xiaohuobanjiachengData();
            data.id = Convert.ToInt32(list[0]);
            data.leixing = list[1];
            data.pinZhi = Convert.ToInt32(list[2]);
            data.jiachengleixing = list[3];
            // Convert.ToSingle follows the current culture, so '1.5' parses as one and a half only
            // where '.' is the decimal separator.
            data.jiachengxishu = Convert.ToSingle(list[4]);
            data.xiangduigailv = Convert.ToInt32(list[5]);

            dataDic.Add(data.id, data);
        }
    }
}

public class xiaohuobanjiachengData {


    public int id;
    public String leixing;
    public int pinZhi;
    public String jiachengleixing;
    public float jiachengxishu;
    public int xiangduigailv;
}
