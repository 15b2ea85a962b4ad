/*
 * Holds sixteen integer codes, from 1001 to 1016. It loads xinshouBangZhuConfig entries (index,
 * title, content) from tab-separated lines, one per non-empty line from the third on, and keeps
 * them in file order in a lazily created singleton list.
 */
using System;
using System.Collections.Generic;

public class xinShouBangZhuConfigData
{

    public const int Zhenfa = 1001/*"阵法"*/;
    public const int DuiYuan = 1002/*"队员"*/;
    public const int ZhuangBei = 1003/*"装备"*/;
    public const int Skill = 1004/*"技能"*/;
    public const int Fuben = 1005/*"副本"*/;
    public const int QiYu = 1006/*"奇遇"*/;
    public const int Jingji = 1007/*"竞技"*/;
    public const int DaZao = 1008/*"打造"*/;
    public const int XiuLian = 1009/*"修炼"*/;
    public const int LveDuo = 1010/*"掠夺"*/;
    public const int KaiXiangzi = 1011/*"开箱子"*/;
    public const int SuiPianHuoQu = 1012/*"碎片获取"*/;
    public const int JingMai = 1013/*"经脉"*/;
    public const int YuanFen = 1014/*"缘分"*/;
    public const int ChongWu = 1015/*"宠物"*/;
    public const int KuaFu = 1016/*"跨服"*/;
    private List<xinshouBangZhuConfig> datas;

    private static xinShouBangZhuConfigData instance = null;
    public static xinShouBangZhuConfigData getSelf()
    {
        
        if (instance == null)
        {
            instance = new xinShouBangZhuConfigData();
        }
        return instance;
    }
    /// <summary>
    /// Returns null until init has run, and the stored list after that.
    /// </summary>
    public List<xinshouBangZhuConfig> getTheDatas()
    {
        if (datas != null)
        {
            return datas;
        }
        return null;
    }

    //读取回合流程人名，技能，目标，伤害
    public void init(String[] allLines)
    {
        // The list is replaced on every call, so a second init discards earlier entries; a null or
        // empty input leaves the list empty.
        datas = new List<xinshouBangZhuConfig>();
        if (allLines == null || allLines.Length == 0)
        {
            return;
        }
        // Blank lines, such as an empty trailing line, are skipped.
        for (int i = 2, len = allLines.Length; i < len; i++)
        {
            if (allLines[i].Length == 0)
            {
                continue;
            }
            String[] cloumns = allLines[i].Split('\t');
            // Only columns 0 to 2 are read. Column 0 must parse as an integer, and fewer than
            // three columns throws IndexOutOfRangeException.
            datas.Add(new xinshouBangZhuConfig(Convert.ToInt32(cloumns[0]), cloumns[1], cloumns[2]));
        }
    }
}

public class xinshouBangZhuConfig
{
    public int index;
    public String title;
    public String content;
    public xinshouBangZhuConfig(int index, String title, String content)
    {
        this.index = index;
        this.title = title;
        this.content = content;
    }
}
