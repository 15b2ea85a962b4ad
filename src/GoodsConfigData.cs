using System;
using System.Collections.Generic;
using UnityEngine;
using game.log;

public class GoodsConfigData
{
 static public int LAMIAN_ID = 13000005;      //拉面ID
    private Dictionary<int,GoodsData> dataDic;

    public GoodsConfigData()
    {
        dataDic = new Dictionary<int, GoodsData>();
    }

    private static GoodsConfigData instance;
    public static GoodsConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new GoodsConfigData();
        }
        return instance;
    }

    /// <summary>
    /// Indexer lookup: an id not in the table throws KeyNotFoundException rather than returning
    /// null.
    /// </summary>
    public GoodsData getGoodsData(int id)
    {
        return dataDic[id];
    }
    public Dictionary<int, GoodsData> getGoodsData()
    {
        return dataDic;
    }

    public void init(string[] txts)
    {
        //文本内容转化
        Log.LogError("txt的 长度是》》》"+txts.Length);
        // Rows 0 and 1 are header rows; data starts at row 2. Empty lines are skipped, but a line
        // with fewer than 21 tab fields throws IndexOutOfRange.
        for (int i = 2; i < txts.Length; i++)
        {
                string info = txts[i];
                if (info.Length == 0)
                {
                    continue;
                }
                string[] infos = info.Split('\t');
                GoodsData data = new GoodsData();
                //id
                data.id = Convert.ToInt32(infos[0]);
                //icon
                data.classPath = infos[1];
                //	名字
                data.name = infos[2];
                //icon2
               data.icon2 = infos[3];
                //右键使用
              data.rightUse =  System.Convert.ToInt32(infos[4]);
                //	简介
              data.gaiShu = infos[5];
                //	描述
              data.description = infos[6];
                //	品质   0白 1绿 2蓝 3紫 4金 5橙 6红
              data.quality= System.Convert.ToInt32(infos[7]);
                //	功能确定  225读书 226提升亲密度 227提升成功率
              data.skillType = infos[8];
                //物品类型
              data.type = System.Convert.ToInt32(infos[9]);
                //	使用次数   0为不限
              data.timesMax = System.Convert.ToInt32(infos[10]);
                //	使用后消失类型
              data.disappearType = System.Convert.ToInt32(infos[11]);
                //	可堆叠数量
              data.pileNumber = System.Convert.ToInt32(infos[12]);
                //	对应境界之下 0默认无限制 2-9对应炼气期开始到渡劫禁止使用
           
              data.gradeBelow = System.Convert.ToInt32(infos[13]);
              //	使用声音id
              data.useAudio = infos[14];

              data.effect1 = infos[15];
				data.effect2 = infos[16];
				data.effect3 = infos[17];
				data.effect4 = infos[18];
				data.effect5 = infos[19];
				data.effect6 = infos[20];


			// Add throws on a duplicate id, so a repeated row or a second init call without a new
			// instance fails partway, leaving earlier rows loaded.
			dataDic.Add(data.id,data);
		}
	}
}

public class GoodsData
{
    //	id
    public int id;
    //	模型类
    public string classPath;
    //	名字
    public string name;
    //	icon
    public string icon2;
    //	右键使用
    public int rightUse;
    //	简介
    public string gaiShu;
    //	描述
    public string description;
    //	品质   0白 1绿 2蓝 3紫 4金 5橙 6红
    public int quality;
    //	功能确定  225读书 226提升亲密度 227提升成功率
    public string skillType;
    //	类型   0特殊 1装备 2消耗 3技能 4材料
    public int type;
    //	使用次数   0为不限
    public int timesMax;
    //	使用后消失类型   0不消失 1使用后消失
    public int disappearType;
    //	可堆叠数量
    public int pileNumber;
    //	对应境界之下 0默认无限制 2-9对应炼气期开始到渡劫禁止使用
    public int gradeBelow;
    //	使用声音id
    public string useAudio;
    public string effect1;
	public string effect2;
	public string effect3;
	public string effect4;
	public string effect5;
	public string effect6;
    public const string xiulianXinQing = "9";
    public const string xiulianChengGongLv = "10";
}
