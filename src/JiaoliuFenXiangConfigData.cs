/*
 * Keeps an ordered list of index, title and content entries, read from a tab-separated table,
 * behind a singleton. init builds a new list on each call, replacing the old one, and getThedatas
 * hands it out. Before the first init, getThedatas returns null.
 */
using System;
using System.Collections.Generic;

public class JiaoliuFenXiangConfigData
{

    private List<JiaoliuFenXiangConfig> datas;

    public JiaoliuFenXiangConfigData()
    {

    }

    private static JiaoliuFenXiangConfigData instance=null;
    public static JiaoliuFenXiangConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new JiaoliuFenXiangConfigData();
        }
            
        return instance;
    }


    public List<JiaoliuFenXiangConfig> getThedatas()
    {

        if (datas != null)
            return datas;

        return null;
    }

    public void init(String[] allTextsLines)
    {

        datas = new List<JiaoliuFenXiangConfig>();

        // A null or empty input still leaves an empty list, so getThedatas then returns that list
        // rather than null.
        if (null==allTextsLines||allTextsLines.Length==0)
            return;

        int startIndex = 2;
        int allCount=allTextsLines.Length;
        // Empty lines are skipped here.
        for (int i = startIndex; i < allCount; i++) {
            // Trim makes whitespace-only lines count as empty too.
            if (allTextsLines[i].Trim().Length == 0)
                continue;
            string[] ss = allTextsLines[i].Split('\t');

           

            JiaoliuFenXiangConfig data = new JiaoliuFenXiangConfig();
            data.index = Convert.ToInt32(ss[0]);
            data.title = ss[1];
            data.content = ss[2];
            datas.Add(data);
        }

    }

}


public class JiaoliuFenXiangConfig
{
    public int index;
    public string title;
    public string content;

}
