using System;
using System.Collections.Generic;

/// <summary>
/// Servers this build leaves out of the login screen's list (table HideServers: two header lines,
/// then one server id in the first column of each row).
/// </summary>
public class HideServerConfig
{
    private static HideServerConfig instance = null;

    private List<int> serverIds = new List<int>();

    public static HideServerConfig GetSelf()
    {
        if (instance == null)
        {
            instance = new HideServerConfig();
        }
        return instance;
    }

    public void Init(string[] txts)
    {
        serverIds.Clear();
        for (int i = 2; i < txts.Length; i++)
        {
            string txt = txts[i].Trim();
            if (txt.Length == 0)
            {
                continue;
            }
            serverIds.Add(Convert.ToInt32(txt.Split('\t')[0]));
        }
    }

    public bool IsHidden(int serverId)
    {
        return serverIds.Contains(serverId);
    }
}
