/*
 * Loads id and desc pairs from tab-separated rows into a singleton dictionary that
 * getxiaomubiaoData reads by id.
 */
using System;
using System.Collections.Generic;

public class xiaomubiaoConfigData
{
    private static xiaomubiaoConfigData instance;

    public Dictionary<int, xiaomubiaoData> dataDic;

    public xiaomubiaoConfigData()
    {
        dataDic = new Dictionary<int, xiaomubiaoData>();
    }

    public static xiaomubiaoConfigData getSelf() {
        if (instance == null)
        {
            instance = new xiaomubiaoConfigData();
        }
        return instance;
    }

    /// <summary>
    /// An id missing from dataDic throws KeyNotFoundException.
    /// </summary>
    public xiaomubiaoData getxiaomubiaoData(int id) {
        return dataDic[id];
    }

    public void init(String[] txts)
    {

        // Reads from the third line onward and skips empty lines; a repeated id throws on Add.
        for (int i = 2; i < txts.Length; i++)
        {
            String str = txts[i];
            if (str.Length == 0)
            {
                continue;
            }
            String[] list = str.Split('\t');
            xiaomubiaoData data = new xiaomubiaoData();
            data.id = Convert.ToInt32(list[0]);
            data.desc = list[1];
            dataDic.Add(data.id, data);
        }
    }

}


public class xiaomubiaoData
{
    public int id;
    public String desc;
}
