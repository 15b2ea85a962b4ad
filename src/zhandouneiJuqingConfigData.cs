/*
 * Loads per-stage picture names and numbered left and right text steps from tab-separated lines
 * into a singleton dictionary keyed by stage ID. Each row has five columns: stage ID, left
 * picture, right picture, left steps and right steps. Each step column is split on '#', and every
 * part becomes a step number with its text in LeftDL or RightDL. getTheData returns null for a
 * stage with no row.
 */
using System;
using System.Collections.Generic;
using game.log;
using com.game;

public class zhandouneiJuqingConfigData
{
    private static zhandouneiJuqingConfigData instance = null;
    /// <summary>
    /// Created by init; maps each stage ID to its parsed row.
    /// </summary>
    private Dictionary<int, zhandouneiJuqingConfig> DataDC;
    public static zhandouneiJuqingConfigData GetSelf()
    {
        if (instance == null)
        {
            instance = new zhandouneiJuqingConfigData();
        }
        return instance;
    }
    public zhandouneiJuqingConfig getTheData(int smallLevel)
    {
        if (GetSelf().DataDC.ContainsKey(smallLevel))
        {
            return DataDC[smallLevel];

        }
        return null;
    }
    public void init(String[] txts)
    {
        if (DataDC == null)
        {
            DataDC = new Dictionary<int, zhandouneiJuqingConfig>();
        }
        // Rows start at the third line, and empty lines are not skipped here.
        for (int i = 2; i < txts.Length; i++)
        {
            String[] AllColumns = txts[i].Split('\t');
            // A row without exactly five columns, an empty row included, logs an error and ends
            // init. Rows already added stay stored.
            if (AllColumns.Length != 5)
            {
                Log.LogError("读取剧情配置文件出现错误，长度不相符");
                return;
            }
            //装填到数据返回里面
            zhandouneiJuqingConfig TheData = new zhandouneiJuqingConfig();
            TheData.smallGuankaID = Convert.ToInt32(AllColumns[0]);
            TheData.LeftPictrueName = AllColumns[1];
            TheData.RightPitrueName = AllColumns[2];
            // While DiZiCofigData.isOpenAPPstoreCheckModle is set, both picture names are replaced
            // by fixed names.
            if (DiZiCofigData.isOpenAPPstoreCheckModle)
            {
                TheData.LeftPictrueName = "guai4_shenti";
                TheData.RightPitrueName = "guai9_shenti";
            }
            //左边的对应数据
            String[] LeftStepData = AllColumns[3].Split('#');
            // Parts start at index 1, so any text before the first '#' is ignored.
            for (int k = 1; k < LeftStepData.Length; k++)
            {
                char[] c = LeftStepData[k].ToCharArray();
                // A part shorter than 2 characters is skipped.
                if (c.Length < 2)
                {
                    continue;
                }
                String stepString = String.Empty, cString = String.Empty;
                Boolean ispanduanYijing = false;
                // Splits a part at its first non-digit. The leading digits form the step number,
                // and everything from that point on, digits included, forms the text. For a column
                // '#12ab3', the part '12ab3' gives step 12 and text 'ab3'. A part that begins with
                // a non-digit leaves the number empty, and Convert.ToInt32 then throws
                // FormatException.
                for (int j = 0; j < c.Length; j++)
                {
                    if (Char.IsNumber(c[j]) && !ispanduanYijing)
                    {
                        stepString += c[j];
                    }
                    else if (!ispanduanYijing && !Char.IsNumber(c[j]))
                    {
                        ispanduanYijing = true;
                        cString += c[j];
                    }
                    else if (ispanduanYijing)
                    {
                        cString += c[j];
                    }
                }
                // A repeated step number on one side throws in Dictionary.Add.
                TheData.LeftDL.Add(Convert.ToInt32(stepString), cString);
            }
            //右边的对应数据
            String[] RightStepData = AllColumns[4].Split('#');
            // Right steps are parsed the same way as the left ones, including the skip of parts
            // shorter than two characters.
            for (int k = 1; k < RightStepData.Length; k++)
            {
                char[] c = RightStepData[k].ToCharArray();
                if (c.Length < 2)
                {
                    continue;
                }
                String stepString = String.Empty, cString = String.Empty;
                Boolean ispanduanYijing = false;
                for (int j = 0; j < c.Length; j++)
                {
                    if (Char.IsNumber(c[j]) && !ispanduanYijing)
                    {
                        stepString += c[j];
                    }
                    else if (!ispanduanYijing && !Char.IsNumber(c[j]))
                    {
                        ispanduanYijing = true;
                        cString += c[j];
                    }
                    else if (ispanduanYijing)
                    {
                        cString += c[j];
                    }
                }
                TheData.RightDL.Add(Convert.ToInt32(stepString), cString);
            }

            //填充数据
            DataDC.Add(TheData.smallGuankaID, TheData);
        }
    }
}
public class zhandouneiJuqingConfig
{
    public int smallGuankaID = -1;
    public String LeftPictrueName = String.Empty;
    public String RightPitrueName = String.Empty;
    /// <summary>
    /// Maps each step number to its text on the left side; RightDL holds the same mapping for the
    /// right side.
    /// </summary>
    public Dictionary<int, String> LeftDL = new Dictionary<int, String>();
    public Dictionary<int, String> RightDL = new Dictionary<int, String>();
}
