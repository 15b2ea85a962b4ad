/*
 * Lazily created singleton holding the sensitive word list, keyed by each word's line index in the
 * array passed to init.
 */
using System.Collections.Generic;

/// <summary>
/// 敏感词信息
/// </summary>
public class SensitiveConfigData {

    public Dictionary<string, string> sensitiveDic;
    public static SensitiveConfigData instance;
    public SensitiveConfigData()
    {
        sensitiveDic = new Dictionary<string, string>();
    }

    public static SensitiveConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new SensitiveConfigData();
        }
        return instance;
    }

    public void init(string[] txtStrs)
    {
        if (txtStrs == null)
        {
            return;
        }
        for(int i = 0,_i = txtStrs.Length;i <_i;i++)
        {
            // Empty lines are skipped but still use up an index: ["a", "", "b"] stores "a" under
            // "0" and "b" under "2".
            if (txtStrs[i].Length == 0)
            {
                continue;
            }
            if (!sensitiveDic.ContainsKey(txtStrs[i]))
            {
                sensitiveDic.Add(i.ToString(), txtStrs[i]);
            }
        }
    }

}
