/*
 * Loads id, name and unlocklevel from tab-separated rows into a singleton dictionary that
 * getxiaohuobanData reads by id.
 */
using System;
using System.Collections.Generic;

public class xiaohuobanjiesuoConfigData
{
    private static xiaohuobanjiesuoConfigData instance;

    public Dictionary<int, xiaohuobanjiesuoData> dataDic;

    public xiaohuobanjiesuoConfigData()
    {
        dataDic = new Dictionary<int, xiaohuobanjiesuoData>();
    }

    public static xiaohuobanjiesuoConfigData getSelf() {
        if (instance == null)
        {
            instance = new xiaohuobanjiesuoConfigData();
        }
        return instance;
    }
    /// <summary>
    /// Throws KeyNotFoundException for an id that init did not load.
    /// </summary>
    public xiaohuobanjiesuoData getxiaohuobanData(int id)
    {
        return dataDic[id];
    }


    public void init(String[] txts)
    {
        
        // Rows start at the third line. Empty lines are skipped, and a duplicate id throws in
        // Dictionary.Add.
        for (int i = 2; i < txts.Length; i++)
        {
            String str = txts[i];
            if (str.Length == 0)
            {
                continue;
            }
            String[] list = str.Split('\t');
            xiaohuobanjiesuoData data = new xiaohuobanjiesuoData();
            data.id = Convert.ToInt32(list[0]);
            data.name = list[1];
            data.unlocklevel = Convert.ToInt32(list[2]);

            dataDic.Add(data.id, data);
           
        }
    }
}


public class xiaohuobanjiesuoData
{
    public int id;
    public String name;
    public int unlocklevel;
}
