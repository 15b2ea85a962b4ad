/*
 * Loads text entries keyed by a string id from a tab-separated table into a public dictionary
 * behind a singleton. Rows with fewer than three columns are skipped, and a repeated id makes Add
 * throw and ends the load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game.log;

public class LanguageConfigData
{
    private static LanguageConfigData instance;
    public Dictionary<string,LanguageData> dataDic;

    public LanguageConfigData()
    {
        dataDic = new Dictionary<string, LanguageData>();
    }

    public static LanguageConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new LanguageConfigData();
        }
        return instance;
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

            if (infos.Length > 2)
            {
                LanguageData data = new LanguageData();

                //id
                data.id = infos[0];
                //cont
                data.cont = infos[1];
                //type
                data.type = infos[2];
                // contLast starts as a copy of cont, so both hold the same text right after
                // loading.
                data.contLast = data.cont;

                dataDic.Add(data.id,data);
            }
        }
    }
}
public class LanguageData
{
    public string id;
    public string cont;
    public string contLast;
    public string type;

}
