/*
 * Keeps gift-pack rows of id, icon name, quality level and name in a list, in file order, behind a
 * singleton. The list is created on the first Init and then kept, so each later Init appends its
 * rows after the existing ones. Before any Init, GetAllLibao returns null.
 */
using System;
using System.Collections.Generic;


public class LiBaoJiangliConfigData
{
    private List<LiBaoJiangliConfig> allDatas;

    public LiBaoJiangliConfigData()
    {
        
    }

    private static LiBaoJiangliConfigData instance=null;
    public static LiBaoJiangliConfigData GetSelf()
    {
        if (instance == null)
        {
            instance = new LiBaoJiangliConfigData();
            return instance;
        }

        return instance;
    }



    public List<LiBaoJiangliConfig> GetAllLibao()
    {
        if (allDatas!=null)
        {
            return allDatas;
        }

        return null;
    }


    public void Init(string[] allLines)
    {

        if (null==allDatas)
        {
            allDatas=new List<LiBaoJiangliConfig>();
        }

        // Blank lines are skipped.
        for (int i = 2; i < allLines.Length; i++)
        {
            // IsNullOrEmpty is checked first, so a null line is skipped before Trim would be
            // called on it.
            if (string.IsNullOrEmpty(allLines[i]) || allLines[i].Trim().Length == 0)
            {
                continue;
            }
            string[] ss = allLines[i].Split('\t');
            LiBaoJiangliConfig k=new LiBaoJiangliConfig();
            // ToInt16 throws OverflowException for ids outside -32768..32767.
            k.id = System.Convert.ToInt16(ss[0]);
            k.iconName = ss[1];
            k.qualityLevel = System.Convert.ToInt32(ss[2]);
             k.Name = ss[3];

            allDatas.Add(k);
        }
    }
}



//short 16位
public class LiBaoJiangliConfig
{

   public short id;

   public string iconName;

    public int qualityLevel;

    public string Name;

}
