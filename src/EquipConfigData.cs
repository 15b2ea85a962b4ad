/*
 * Loads tab-separated equipment rows into one shared dictionary of EquipData keyed by id, which
 * getEquipData then reads. getSelf lazily creates the shared instance, and init must run on it
 * before lookups because the dictionary starts empty. Each row's fields come from fixed column
 * positions.
 */
using UnityEngine;
using System.Collections.Generic;
using game.log;

public class EquipConfigData
{
    private static EquipConfigData instance;
    public Dictionary<int , EquipData> dataDic;
    public EquipConfigData()
    {
        dataDic = new Dictionary<int , EquipData>();
    }

    /// <summary>
    /// Creates the instance on the first call and returns that same one afterwards; the public
    /// constructor still allows separate instances with their own dictionaries.
    /// </summary>
    public static EquipConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new EquipConfigData();
        }
        return instance;
    }

    public EquipData getEquipData(int id)
    {
        // Throws KeyNotFoundException for any id that init never stored, including rows skipped
        // for -1 in column 7.
        return dataDic[id];
    }

    public void init(string [] txts)
    {
        Log.log("1");
        // Starting at 2 means the first two lines are never parsed.
        for (int i = 2; i < txts.Length; i++)
        {
            Log.log("2");
            string txt = txts[i];
            Log.log("3");
            if (txt.Length == 0)
            {
                continue;
            }
            Log.log("4");
            // A row needs at least 21 columns, up to index 20, or indexing vars throws
            // IndexOutOfRangeException.
            string [] vars = txt.Split('\t');
            Log.log("5");
            if (vars[7].Equals("-1"))
            {
                continue;
            }
            EquipData equip = new EquipData();
            Log.log("6");
            equip.id = System.Convert.ToInt32(vars[0]);
            Log.log("7");
            equip.name = vars[1];
            Log.log("8");
            equip.classPath = vars[2];
            Log.log("9");
            equip.icon = vars[3];
            Log.log("10");
            equip.desc = vars[4];
            Log.log("11");
            equip.pinZhi = System.Convert.ToInt16(vars[5]);
            Log.log("12");
            equip.ztype = System.Convert.ToInt16(vars[6]);
            Log.log("13");
            equip.shuXingDef = vars[7];
            Log.log("14");
            equip.chengZhang = vars[8];
            Log.log("15");
            equip.shuXingFuJia = vars[9];
            Log.log("16");
            equip.yuanFenDiZi = vars[10];
            Log.log("17");
            equip.yuanFenMing = vars[11];
            Log.log("18");
            equip.yuanFenDesc = vars[12];
            Log.log("19");
            equip.yuanFenJiaCheng = vars[13];
            Log.log("20");
            equip.canPian = System.Convert.ToInt16(vars[14]);
            Log.log("21");
            equip.shenJia = vars[15];
            Log.log("22");
            equip.initUpgardeCoins = System.Convert.ToInt32(vars[16]);
            Log.log("23");
            equip.suitID = System.Convert.ToInt32(vars[17]);
            Log.log("24");
            equip.FirstXingAdd = System.Convert.ToSingle(vars[19]);
            Log.log("25");
            equip.DuiHuanXingShu = System.Convert.ToInt32(vars[20]);
            Log.log("26");

            // Assigning through the indexer means a repeated id replaces the earlier row rather
            // than throwing.
            dataDic[equip.id] = equip;

            Log.log("27");
        }
    }
}
