/*
 * Maps a string id to an icon name from a tab-separated table, kept in a public dictionary behind
 * a singleton. LunJianIconData only carries a row's two columns before they go into the
 * dictionary. A repeated id makes Add throw.
 */
using System;
using System.Collections.Generic;

public class LunJianIconConfigData
{
    public Dictionary<string,string> data;
    private static LunJianIconConfigData instance;
    public LunJianIconConfigData()
    {
        data = new Dictionary<string, string>();
    }
    public static LunJianIconConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new LunJianIconConfigData();
        }
        return instance;
    }
    public void init(string[] txts)
    {
        for (int i = 2; i < txts.Length; i++)
        {
        
            string info = txts[i];
            if (info.Length == 0)
            {
                continue;
            }
            string[] infos = info.Split('\t');
            LunJianIconData daData = new LunJianIconData();
            daData.getId = infos[0];
            daData.icon = infos[1];
            data.Add(daData.getId, daData.icon);
        }
    }
}

public class LunJianIconData
{

    public string getId;

    public string icon;

}
