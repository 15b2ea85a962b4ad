/*
 * Holds login and config-server address settings, read from a tab-separated table, in a singleton.
 * init copies the first five columns of each non-empty row after the two header lines into the
 * fields. With several rows the last one wins, and with none the fields stay empty strings.
 */
using System;
using UnityEngine;
using game.log;

public class IPConfig
{
    private static IPConfig instance;
    public string loginIp = string.Empty;
    public string loginPort = string.Empty;
    public string loadconfgIp = string.Empty;
    public string loadConfigPath = string.Empty;
    public string port = string.Empty;

    public IPConfig()
    {

    }

    public static IPConfig getSelf()
    {
        if (instance == null)
        {
            instance = new IPConfig();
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

            this.loginIp = infos[0];
            this.loginPort = infos[1];
            this.loadconfgIp = infos[2];
            this.loadConfigPath = infos[3];
            this.port = infos[4];

        }
    }
}
