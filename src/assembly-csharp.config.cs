/*
 * Holds a set of game data tables, each loaded from lines of tab-separated text into a shared
 * object that its getSelf or GetSelf method creates on first call. A loader's init or Init method
 * must run before its lookups can find anything. Most loaders skip the first two lines and any
 * empty line, then split each row on tabs and convert columns by position. Rows sit in a
 * dictionary keyed by one column, or in a list for the star-set table. Some lookups index directly
 * and throw on an absent key, while others check first and return null; a bad number or missing
 * column throws mid-load, keeping the rows already added.
 */
using System;
using System.Collections.Generic;
using game.log;

/// <summary>
/// Star-cost rows keyed by xingID and filled by Init; dataDic is public, so callers can also read
/// it directly.
/// </summary>
public class XingCostConfigData {   //星耗配置表
	public Dictionary<int, XingCostData> dataDic;
	private static XingCostConfigData instance;
	public XingCostConfigData(){
		dataDic = new Dictionary<int, XingCostData>();
	}

	/// <summary>
	/// Creates the shared instance on the first call and returns that same object afterwards; every
	/// loader class below uses this pattern.
	/// </summary>
	public static XingCostConfigData getSelf(){
		if(instance == null){
			instance = new XingCostConfigData();
		}
		return instance;
	}
	
	/// <summary>
	/// Indexes the dictionary directly, so an id that Init did not load throws KeyNotFoundException
	/// instead of returning null.
	/// </summary>
	public XingCostData getXingCostData(int id){
		return dataDic[id];
	}
	
	public void Init(string[] txts){
		for(int i = 2; i < txts.Length; i++){
			string text = txts[i];
			if(text.Length == 0){
				continue;
			}
			string[] dataTexts = text.Split('\t');
			XingCostData xingCostData = new XingCostData();
			xingCostData.xingID = Convert.ToInt32(dataTexts[0]);
			xingCostData.cost = dataTexts[1];
			xingCostData.EquipCost_Num = Convert.ToInt32(dataTexts[2]);
			
			dataDic.Add(xingCostData.xingID, xingCostData);
		}
	}
}

public class XingCostData {
	public int xingID;
	public string cost; //消耗物品，物品1ID：物品1数量|物品2ID：物品2数量
    public int EquipCost_Num;   //开孔消耗铜钱
}

/// <summary>
/// Rows are kept in a list in file order, and a row is found by the pair of hole position and level
/// rather than by a single key.
/// </summary>
public class XingTaoConfigData{   //星套配置表
	public List<XingTaoData> dataDic;
	private static XingTaoConfigData instance;
	public XingTaoConfigData(){
		dataDic = new List<XingTaoData>();
	}
	
	public static XingTaoConfigData getSelf(){
		if(instance == null){
			instance = new XingTaoConfigData();
		}
		return instance;
	}
	
	/// <summary>
	/// Scans all rows linearly, comparing type against loc and id against xingID. The first match
	/// in file order wins and no match returns null. For example, getXingTaoData(5, 2) returns the
	/// first row whose first two columns read 2 then 5.
	/// </summary>
	public XingTaoData getXingTaoData(int id,int type){
        for (int i = 0; i < dataDic.Count; i++)
        {
            if (dataDic[i].loc == type && dataDic[i].xingID == id)
            {
                return dataDic[i];
            }
        }

        return null;
	}
	
	/// <summary>
	/// Column order is loc, xingID, AttrAdd; duplicate pairs do not throw here, unlike the
	/// dictionary tables, and are all appended.
	/// </summary>
	public void Init(string[] txts){
		for(int i = 2; i < txts.Length; i++){
			string text = txts[i];
			if(text.Length == 0){
				continue;
			}
			string[] dataTexts = text.Split('\t');
			XingTaoData xingCostData = new XingTaoData();
			
			xingCostData.loc = Convert.ToInt32(dataTexts[0]);
			xingCostData.xingID = Convert.ToInt32(dataTexts[1]);
			xingCostData.AttrAdd = dataTexts[2];
			
			
			dataDic.Add(xingCostData);
		}
	}
}

public class XingTaoData{
	public int loc;     //孔洞（1234）
	public int xingID;      //强化等级
	public string AttrAdd;      //属性增幅
}

/// <summary>
/// Per-hole weights keyed by starNum; Getxingdata throws KeyNotFoundException for a starNum that
/// was not loaded.
/// </summary>
public class XingprobabilityData{     //星孔概率
	
	public Dictionary<int,xingdata> dataDir;
	private static XingprobabilityData instance;
	public XingprobabilityData(){
		dataDir = new Dictionary<int,xingdata>();
	}
	
	public static XingprobabilityData getSelf(){
		if(instance == null){
			instance = new XingprobabilityData();
		}
		return instance;
	}
	
	public xingdata Getxingdata(int id){
		return dataDir[id];
	}
	
	/// <summary>
	/// Each row needs five integer columns: starNum, then the C, B, A and S values. A repeated
	/// starNum throws from Add.
	/// </summary>
	public void init(string[] txet){
		for(int i = 2; i<txet.Length; i++){
			string text = txet[i];
			if(text.Length == 0){
				continue;
			}
			string[] dataTexts = text.Split('\t');
			xingdata xingdata = new xingdata();
			xingdata.starNum = Convert.ToInt32(dataTexts[0]);
			xingdata.ProC = Convert.ToInt32(dataTexts[1]);
			xingdata.ProB = Convert.ToInt32(dataTexts[2]);
			xingdata.ProA = Convert.ToInt32(dataTexts[3]);
			xingdata.ProS = Convert.ToInt32(dataTexts[4]);
			
			dataDir.Add(xingdata.starNum,xingdata);
		}
	}
}

public class xingdata{			//星孔
	public int starNum;     //hole
	public int ProC;
	public int ProB;
	public int ProA;
	public int ProS;
}

/// <summary>
/// Sect practice rows keyed by ID, reached through two overloads that share one method name.
/// </summary>
public class XiuLianConfigData{   //本门修炼配置表

    private static XiuLianConfigData instance;

    private Dictionary<int, XiuLianData> xiuLianDataDic = new Dictionary<int, XiuLianData>();

    public XiuLianConfigData()
    { }

    public static XiuLianConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new XiuLianConfigData();
        }
        return instance;
    }

    /**得到所有的本门修炼集合*/
    public Dictionary<int, XiuLianData> getXiiuLianDataDic()
    {
        // Returns the live dictionary rather than a copy, so changes made by a caller affect every
        // later lookup. The field starts as an empty dictionary, so before init this returns an
        // empty map.
        if (xiuLianDataDic == null)
        {
            xiuLianDataDic = new Dictionary<int, XiuLianData>();
        }
        return xiuLianDataDic;
    }

    /**得到本门修炼数据对象*/
    public XiuLianData getXiiuLianDataDic(int id)
    {
        // The overload that takes an id returns null both before init and for an unknown id,
        // instead of throwing.
        if (xiuLianDataDic == null || !xiuLianDataDic.ContainsKey(id))
        {
            return null;
        }

        return xiuLianDataDic[id];
    }

    /**
     * 初始化本门修炼配置表
     * @param txts 配置表数据
     */
    public void init(string[] txts)
    {

        // Each row needs at least 13 columns (indexes 0 to 12). Columns 0, 5, 8, 9 and 10 must
        // parse as integers, and the rest are stored as raw strings. A duplicate ID throws from
        // Add.
        for (int i = 2; i < txts.Length; i++)
        {
            string text = txts[i];
            if (text.Length == 0)
            {
                continue;
            }

            string[] dataTexts = text.Split('\t');

            XiuLianData data = new XiuLianData();

            //修炼ID
            data.ID = Convert.ToInt32(dataTexts[0]);

            //中文名称
            data.name = dataTexts[1];

            //图标
            data.icon = dataTexts[2];

            //描述（获得）
            data.desc = dataTexts[3];

            //获得描述
            data.huodemiaoshu = dataTexts[4];

            //解锁品质
            data.pinzhi = Convert.ToInt32(dataTexts[5]);

            {
                //要加成的英雄ID集合
                data.jiachengid = dataTexts[6];
            }

            {
                //加成描述
                data.jiachengmiaoshu = dataTexts[7];
            }

            //消耗声望
            data.xiaohaoshengwang = Convert.ToInt32(dataTexts[8]);

            //增加属性
            data.zengjiashuxing = Convert.ToInt32(dataTexts[9]);

            //消耗心情
            data.xiaohaoxinqing = Convert.ToInt32(dataTexts[10]);

            //增加类型
            data.zengjialeixing = dataTexts[11];

            //增加描述
            data.zengjiamiaoshu = dataTexts[12];

            xiuLianDataDic.Add(data.ID, data);
        }

    }

}

public class XiuLianData
{ 
	public int ID;  //修炼ID
	public string name;     //中文名称
	public string icon;     //图标
	public string desc;     //描述（获得）
	public string huodemiaoshu;     //获得描述
    public int pinzhi;  //解锁品质
	public string jiachengid;  //要加成的英雄ID集合
	public string jiachengmiaoshu;  //加成描述
	public int xiaohaoshengwang;  //消耗声望
	public int zengjiashuxing;  //增加属性
	public int xiaohaoxinqing;  //消耗心情
	public string zengjialeixing;  //--增加类型
    public string zengjiamiaoshu;  //--增加描述
}

/// <summary>
/// Maps each VIP level to three quality-change chances; getXiuLianVioDataDic hands out the live
/// dictionary.
/// </summary>
public class XiuLianVipConfigData
{
    private static XiuLianVipConfigData instance;

    private Dictionary<int, XiuLianVipData> xiuLianVipDataDic = new Dictionary<int, XiuLianVipData>();

    public XiuLianVipConfigData()
    { }

    public static XiuLianVipConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new XiuLianVipConfigData();
        }
        return instance;
    }


    public Dictionary<int, XiuLianVipData> getXiuLianVioDataDic()
    {
        return xiuLianVipDataDic;
    }



    public void init(string[] txts)
    {
        for (int i = 2; i < txts.Length; i++)
        {
            string text = txts[i];
            if (text.Length == 0)
            {
                continue;
            }

            string[] dataTexts = text.Split('\t');

            // Column 1 holds the three chances joined by '|' in the order purple, blue, green, and
            // it is split again for each field; for example, "10|30|60" gives 10, 30 and 60. Fewer
            // than three parts throws IndexOutOfRangeException, and Convert.ToSingle parses using
            // the current culture's number format.
            XiuLianVipData data = new XiuLianVipData();
            //VIP等级 
            data.VipDengJI = Convert.ToInt32(dataTexts[0]);

            //%变紫概率
            data.pinzhiZiseGaiLv = Convert.ToSingle(dataTexts[1].Split('|')[0]);

            //%变蓝概率 
            data.pinzhiLanSeGaiLv = Convert.ToSingle(dataTexts[1].Split('|')[1]);

            //%变绿概率 
            data.pinzhiLvSeGaiLv = Convert.ToSingle(dataTexts[1].Split('|')[2]);

            // Keyed by VIP level, so a repeated level throws ArgumentException.
            xiuLianVipDataDic.Add(data.VipDengJI, data);
        }

    }
}

public class XiuLianVipData
{

    public int VipDengJI;  //VIP等级  
	public float pinzhiZiseGaiLv;  //%变紫概率
	public float pinzhiLanSeGaiLv;  //%变蓝概率  
	public float pinzhiLvSeGaiLv;  //%变绿概率  
}

/// <summary>
/// Mood-based practice rows, looked up by the starting value of a mood range rather than by id.
/// </summary>
public class XiuLianXinQingConfigData   //心情修炼配置表
{
    private static XiuLianXinQingConfigData instance;

    private Dictionary<int, XiuLianXinQingData> xiuLianXinQingData = new Dictionary<int, XiuLianXinQingData>();

    public XiuLianXinQingConfigData()
    { }

    public static XiuLianXinQingConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new XiuLianXinQingConfigData();
        }
        return instance;
    }

    public Dictionary<int, XiuLianXinQingData> getXiuLianXinQingData()
    {
        return xiuLianXinQingData;
    }

    public void init(string[] txts)
    {
        for (int i = 2; i < txts.Length; i++)
        {
            string text = txts[i];
            if (text.Length == 0)
            {
                continue;
            }

            string[] dataTexts = text.Split('\t');

            XiuLianXinQingData data = new XiuLianXinQingData();

            // Columns 0 to 2 must be integers; the title and description are kept as text.
            data.id=Convert.ToInt32(dataTexts[0]);//id编号  
            data.aValue=Convert.ToInt32(dataTexts[1]);//心情区间起始值  
            data.practice=Convert.ToInt32(dataTexts[2]);//修习次数  
            data.title=dataTexts[3];//标题  
            data.desc=dataTexts[4];//描述  
           

            // The key is aValue, so two rows with the same range start make Add throw even when
            // their ids differ. The dictionary only gives exact matches, so finding the range for
            // a mood value between two starts needs a search over the keys.
            xiuLianXinQingData.Add(data.aValue, data);
       }

       
	}

}

public class XiuLianXinQingData
{ 
	public int id;//id编号  
	public int aValue;//心情区间起始值  
	public int practice;//修习次数  
	public string title;//标题  
	public string desc;//描述  

}

/// <summary>
/// Acupoint table keyed by id; dataDic is public and the class has no lookup method, so callers
/// index it directly.
/// </summary>
public class XueWeiConfigData{
    private static XueWeiConfigData instance;
    
    public  Dictionary<int, XueWeiData> dataDic;

    public XueWeiConfigData()
    {
        dataDic = new Dictionary<int, XueWeiData>();
    }
    public static XueWeiConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new XueWeiConfigData();
        }
        return instance;
    }

    public void init(string[] txts)
    {
        for (int i = 2; i < txts.Length; i++)
        {
            string text = txts[i];
            if (text.Length == 0)
            {
                continue;
            }
            // Reads columns 0 to 6 and column 8, so each row needs at least nine columns, and
            // column 7 is not read. pinZhi goes through Convert.ToInt16, so it must fit between
            // -32768 and 32767 even though the field is an int.
            string[] data = text.Split('\t');
            XueWeiData d = new XueWeiData();
            d.id = Convert.ToInt32(data[0]);
            d.name = data[1];
            d.icon = data[2];
            d.desc1 = data[3];
            d.desc2 = data[4];
            d.pinZhi = Convert.ToInt16(data[5]);
            d.shuxing = data[6];
            d.shengjiExp = Convert.ToInt32(data[8]);
            dataDic.Add(d.id, d);
        }
    }
}

public class XueWeiData
{
    public int id;
	public string name;
	public string icon;
	public string desc1;
	public string desc2;
	public int pinZhi;
	public string shuxing;
	public int shengjiExp;
}

/// <summary>
/// Sect-master level table keyed by lv, which also records the level of the first row that allows
/// three disciples.
/// </summary>
public class ZhangMenConfigData{			//掌门经验表
    private static ZhangMenConfigData instance;
    public Dictionary<int, ZhangMenData> dataDic;
    /// <summary>
    /// Set when the first row with diziNum 3 is seen and never reset, so a second init keeps the
    /// level found by the first.
    /// </summary>
    private bool CatchedTheFirstThreePeople = false;
    /// <summary>
    /// Stays -1 when no loaded row has diziNum equal to 3.
    /// </summary>
    private int TheFirstThreePeopleLevel = -1;
    public ZhangMenConfigData()
    {
        dataDic = new Dictionary<int, ZhangMenData>();
    }
    public static ZhangMenConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new ZhangMenConfigData();
        }
        return instance;
    }
    /**得到掌门表中的数据*/
    public ZhangMenData getZhangMenData(int id)
    {
        // Throws KeyNotFoundException for a level that was not loaded.
        return dataDic[id];
    }

    /**升级数组第一次3个弟子*/
    public int getTheFirstThreePeopleLevel()
    {
        return TheFirstThreePeopleLevel;
    }

    public void init(string[] txts)
    {

        for (int i = 2; i < txts.Length; i++)
        {
            string text = txts[i];
            if (text.Length == 0)
            {
                continue;
            }
            string[] data = text.Split('\t');
            ZhangMenData d = new ZhangMenData();
            // Every column except needExp and reward2 goes through Convert.ToInt16, so those
            // values must stay within -32768 to 32767 or the load throws OverflowException.
            d.lv = Convert.ToInt16(data[0]);
            d.needExp = Convert.ToInt32(data[1]);
            d.diziNum = Convert.ToInt16(data[2]);
            // Rows are checked in file order, so diziNum values 1, 2, 3, 3, 4 on levels 1 to 5
            // record level 3.
            if (d.diziNum == 3 && !CatchedTheFirstThreePeople)
            {
                CatchedTheFirstThreePeople = true;
                TheFirstThreePeopleLevel = d.lv;
            }
            d.maxLv = Convert.ToInt16(data[3]);
            d.maxStrLv = Convert.ToInt16(data[4]);
            d.getExp = Convert.ToInt16(data[5]);
            d.rewardYuanBao = Convert.ToInt16(data[6]);
            d.reward2 = Convert.ToInt32(data[7]);
            d.reward3 = Convert.ToInt16(data[8]);
            // Uses indexer assignment instead of Add, so a repeated level replaces the earlier row
            // and the last one in the file wins.
            dataDic[d.lv] = d;
        }
    }

}

public class ZhangMenData
{
    public int lv;
    public int needExp;
    public int diziNum;
    public int maxLv;
    public int maxStrLv;
    public int getExp;
    public int rewardYuanBao;
    public int reward2;
    public int reward3;
}

/// <summary>
/// Recruit-pool rows keyed by disciple id.
/// </summary>
public class ZhaoXianKaChiConfigData
{
    private Dictionary<int, ZhaoXianKaChiConfig> zhaoXianKaChiDic;

    private static ZhaoXianKaChiConfigData instance;

    public ZhaoXianKaChiConfigData()
    {
        zhaoXianKaChiDic = new Dictionary<int, ZhaoXianKaChiConfig>();
    }

    public static ZhaoXianKaChiConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new ZhaoXianKaChiConfigData();
        }
        return instance;
    }

    public Dictionary<int, ZhaoXianKaChiConfig> getZhaoXianKaChi()
    {
        if (zhaoXianKaChiDic == null)
        {
            zhaoXianKaChiDic = new Dictionary<int, ZhaoXianKaChiConfig>();
        }
        return zhaoXianKaChiDic;
    }

    /// <summary>
    /// Returns null before init or for an unknown disciple id, instead of throwing.
    /// </summary>
    public ZhaoXianKaChiConfig getZhaoXianKaChi(int diziid)
    {
        if (zhaoXianKaChiDic == null || !zhaoXianKaChiDic.ContainsKey(diziid))
        {
            return null;
        }

        return zhaoXianKaChiDic[diziid];
    }

    public void init(string[] txts)
    {

        for (int i = 2; i < txts.Length; i++)
        {
            string text = txts[i];
            if (text.Length == 0)
            {
                continue;
            }

            string[] dataTexts = text.Split('\t');

            ZhaoXianKaChiConfig data = new ZhaoXianKaChiConfig();

            //品质
            data.quality = Convert.ToInt16(dataTexts[0]);

            //弟子ID
            data.diZiId = Convert.ToInt32(dataTexts[1]);

            //弟子名称
            data.name = dataTexts[2];

            //A次刷新紫色概率
            data.precentA = Convert.ToInt16(dataTexts[3]);
          
            //B次刷新为紫色概率
            data.precentB = Convert.ToInt16(dataTexts[4]);

            // Only the first row for a disciple id is kept, and later duplicates are ignored
            // without error. The key comes from column 1, while quality comes from column 0.
            if (!zhaoXianKaChiDic.ContainsKey(data.diZiId))
            {
                zhaoXianKaChiDic.Add(data.diZiId, data);
            }
        }
    }
}

public class ZhaoXianKaChiConfig
{
    //弟子ID 
    public int diZiId;

    //品质 
    public int quality;

    //名字 
    public string name;

    //A次刷新为紫色概率
    public int precentA;

    //B次刷新为紫色概率 
    public int precentB;
}

/// <summary>
/// Recruit-cost items keyed by item id, using the same first-row-wins rule as the recruit pool.
/// </summary>
public class ZhaoXianXiaoHaoConfigData
{
    private Dictionary<int, ZhaoXianXiaoHaoConfig> zhaoXianXiaoHaoDic;

    private static ZhaoXianXiaoHaoConfigData instance;

    public ZhaoXianXiaoHaoConfigData()
    {
        zhaoXianXiaoHaoDic = new Dictionary<int, ZhaoXianXiaoHaoConfig>();
    }

    public static ZhaoXianXiaoHaoConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new ZhaoXianXiaoHaoConfigData();
        }
        return instance;
    }

    public Dictionary<int, ZhaoXianXiaoHaoConfig> getZhaoXianXiaoHaoDic()
    {
        if (zhaoXianXiaoHaoDic == null)
        {
            zhaoXianXiaoHaoDic = new Dictionary<int, ZhaoXianXiaoHaoConfig>();
        }
        return zhaoXianXiaoHaoDic;
    }

    public ZhaoXianXiaoHaoConfig getZhaoXianXiaoHao(int id)
    {
        if (zhaoXianXiaoHaoDic == null || !zhaoXianXiaoHaoDic.ContainsKey(id))
        {
            return null;
        }

        return zhaoXianXiaoHaoDic[id];
    }

    public void init(string[] txts)
    {

        for (int i = 2; i < txts.Length; i++)
        {
            string text = txts[i];
            if (text.Length == 0)
            {
                continue;
            }

            string[] dataTexts = text.Split('\t');

            ZhaoXianXiaoHaoConfig data = new ZhaoXianXiaoHaoConfig();

            //物品ID
            data.id = Convert.ToInt32(dataTexts[0]);

            //物品名称
            data.name = dataTexts[1];

            //物品品质
            data.quality = Convert.ToInt16(dataTexts[2]);

            //大类
            data.type = Convert.ToInt16(dataTexts[3]);

            //数量
            data.num = Convert.ToInt16(dataTexts[4]);

            // A repeated item id is skipped without error, so the earliest row stays in effect.
            if (!zhaoXianXiaoHaoDic.ContainsKey(data.id))
            {
                zhaoXianXiaoHaoDic.Add(data.id, data);
            }
        }
    }
}

/// <summary>
/// The four type constants are the values 1 to 4; the type field holds whatever integer column 3
/// contains, and init does not compare it against them.
/// </summary>
public class ZhaoXianXiaoHaoConfig
{

    //装备  
    public const int ZhuangBeiType = 1;
    //技能      
    public const int JiNengType = 2;
    //阵法     
    public const int ZhenFaType = 3;
    //道具    
    public const int DaoJuType = 4;

    //物品ID
    public int id;

    //物品品质
    public int quality;

    //物品名称
    public string name;

    //大类
    public int type;

    //数量
    public int num;
}

/// <summary>
/// Formation table keyed by id; GetZhenFaData throws for an id that was filtered out or never
/// loaded.
/// </summary>
public class ZhenFaConfigData{			//阵法配置表
	public Dictionary<int,ZhenFaData> dataDic;
    private static ZhenFaConfigData instance;
    public ZhenFaConfigData()
    {
        dataDic = new Dictionary<int, ZhenFaData>();
    }

    public ZhenFaData GetZhenFaData(int id)
    {
        return dataDic[id];
    }
    public static ZhenFaConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new ZhenFaConfigData();
        }
        return instance;
    }
    public void init(string[] txts)
    {
        for (int i = 2; i < txts.Length; i++)
        {
            string text = txts[i];
            if (text.Length == 0)
            {
                continue;
            }
            string[] data = text.Split('\t');

            // A row whose column 7 is exactly the text "-1" is dropped before any other column is
            // converted, so its other fields are never checked. The comparison is ordinal, so "
            // -1" with a leading space would not match.
            if (data[7].Equals("-1"))
            {
                continue;
            }
            // Each row needs 19 columns. pinZhi and maxLv use Convert.ToInt16, the experience and
            // fragment counts use Convert.ToInt32, and the bonus and affinity columns stay as raw
            // strings.
            ZhenFaData d = new ZhenFaData();
            d.id = Convert.ToInt32(data[0]);
            d.name = data[1];
            d.desc = data[2];
            d.pinZhi = Convert.ToInt16(data[3]);
            d.maxLv = Convert.ToInt16(data[4]);
            d.zhenShouPlus = data[5];
            d.zhenZhongPlus = data[6];
            d.zhenWeiPlus = data[7];
            d.yuanFenDizi = data[8];
            d.yuanFenMing = data[9];
            d.zhenFaYuanFen = data[10];
            d.yuanFenDesc = data[11];
            d.icon = data[12];
            d.shenJia = data[13];
            d.zhenFaJingYan = Convert.ToInt32(data[14]);
            d.zhenFaJingYanGrow = Convert.ToInt32(data[15]);
            d.zhenFaXieDaiJingYan = Convert.ToInt32(data[16]);
            d.zhenFaXieDaiJingYanGrow = Convert.ToInt32(data[17]);
            d.canPianShuLiang = Convert.ToInt32(data[18]);
            dataDic.Add(d.id,d);
        }
    }
}

public class ZhenFaData{
	public int id;
	public string name;
	public string desc;
	public int pinZhi;
	public int maxLv;
	public string zhenShouPlus;
	public string zhenZhongPlus;
	public string zhenWeiPlus;
	public string yuanFenDizi;
	public string yuanFenMing;
	public string zhenFaYuanFen;
	public string yuanFenDesc;
	public string icon;
	public string shenJia;
	public int zhenFaJingYan;
	public int zhenFaJingYanGrow;
	public int zhenFaXieDaiJingYan;
	public int zhenFaXieDaiJingYanGrow;
	public int canPianShuLiang;
}

/// <summary>
/// Equipment recommendation rows keyed by id, with three columns expanded into integer arrays.
/// </summary>
public class ZhuangbeituijianConfigData{     //装备推荐
	private static ZhuangbeituijianConfigData instance;
	public Dictionary<int,ZhuangbeituijianData> dataDic;
	public ZhuangbeituijianConfigData(){
		dataDic = new Dictionary<int, ZhuangbeituijianData>();
	}
	public static ZhuangbeituijianConfigData getSelf(){
		if(instance == null){
			instance = new ZhuangbeituijianConfigData();
		}
		return instance;
	}
	
	public ZhuangbeituijianData getZhuangbeituijianData(int id){
		return dataDic[id];
	}
	
	public void init(string[] txts){
		for(int i = 2; i < txts.Length; i++){
			string text = txts[i];
			if(text.Length == 0){
				continue;
			}
			string[] dataTexts = text.Split('\t');
			ZhuangbeituijianData data = new ZhuangbeituijianData();
			data.id = Convert.ToInt32(dataTexts[0]);
			data.name = dataTexts[1];
			// Columns 2, 4 and 5 are ';'-separated id lists, while column 3 holds a single
			// integer.
			data.jipingtuijianID = GetInts(dataTexts[2].Split(';'));
			data.zhongjituijianID = int.Parse(dataTexts[3]);
			data.yuanfengID =  GetInts(dataTexts[4].Split(';'));
			data.lvEquipID = GetInts(dataTexts[5].Split(';'));
			
			dataDic.Add(data.id, data);
		}
	}
	
	/// <summary>
	/// Parses each piece with int.Parse in order; for example, {"101","102"} gives [101, 102]. An
	/// empty piece, such as one left by a trailing ';' or an empty cell, throws FormatException.
	/// </summary>
	private int[] GetInts(string[] valus)
	{
		int[] p=new int[valus.Length];
		for (int i = 0; i < valus.Length; i++)
		{
			p[i] = int.Parse(valus[i]);
		}
		return p;
	}
}

public class ZhuangbeituijianData {
	public int id;
	public string name;
	public int[] jipingtuijianID;
	public int zhongjituijianID;
	public int[] yuanfengID;
	public int[] lvEquipID;
}

/// <summary>
/// Major-goal rows keyed by id, each with four sub-goal ids and four reward strings.
/// </summary>
public class damubiaoConfigData{     //大目标
	private static damubiaoConfigData instance;
	public Dictionary<int,damubiaoData> dataDic;
	public damubiaoConfigData(){
		dataDic = new Dictionary<int, damubiaoData>();
	}
	public static damubiaoConfigData getSelf(){
		if(instance == null){
			instance = new damubiaoConfigData();
		}
		return instance;
	}
	
	public damubiaoData getdamubiaoData(int id){
		return dataDic[id];
	}
	
	public void init(string[] txts){
		for(int i = 2; i < txts.Length; i++){
			string text = txts[i];
			if(text.Length == 0){
				continue;
			}
			string[] dataTexts = text.Split('\t');
			damubiaoData data = new damubiaoData();
			data.id = Convert.ToInt32(dataTexts[0]);
			data.name = dataTexts[1];
			// Column 2 must hold at least four ';'-separated integers, and only the first four are
			// used; "5;6;7;8;9" gives [5, 6, 7, 8]. The string is split again for each slot.
			data.xiaomubiaoID = new int[4];
			data.xiaomubiaoID[0] = Convert.ToInt32(dataTexts[2].Split(';')[0]);
			data.xiaomubiaoID[1] = Convert.ToInt32(dataTexts[2].Split(';')[1]);
			data.xiaomubiaoID[2] = Convert.ToInt32(dataTexts[2].Split(';')[2]);
			data.xiaomubiaoID[3] = Convert.ToInt32(dataTexts[2].Split(';')[3]);
			data.desc = dataTexts[3];
			// Column 4 and columns 7 to 18 are not read, but a row still needs at least 20 columns
			// because the rewards come from column 19.
			data.zhutangtai = Convert.ToInt32(dataTexts[5]);
			data.jianglidesc = dataTexts[6];
			// Takes the first four ';'-separated parts of column 19 as strings; fewer than four
			// parts throws IndexOutOfRangeException.
			data.jiangli = new string[4];
			data.jiangli[0] = dataTexts[19].Split(';')[0];
			data.jiangli[1] = dataTexts[19].Split(';')[1];
			data.jiangli[2] = dataTexts[19].Split(';')[2];
			data.jiangli[3] = dataTexts[19].Split(';')[3];
			dataDic.Add(data.id, data);
		}
	}
}

public class damubiaoData {
	public int id;
	public string name;
	public int[] xiaomubiaoID;
	public string desc;
	public int zhutangtai;
	public string jianglidesc;
	public string[] jiangli;
}

/// <summary>
/// Story animation names keyed by big stage id, read from two columns.
/// </summary>
public class dongHuaJuQingConfigData
{
    private static dongHuaJuQingConfigData instance;

    private Dictionary<int, dongHuaJuQingConfig> dataDic;

    public dongHuaJuQingConfigData()
    {
        dataDic = new Dictionary<int, dongHuaJuQingConfig>();
    }

    public static dongHuaJuQingConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new dongHuaJuQingConfigData();
        }
        return instance;
    }

    /**得到当前大关卡的剧情动画数据*/
    public dongHuaJuQingConfig getDongHuaJuQingConfigData(int id)
    {
        if (dataDic.ContainsKey(id))
        {
            return dataDic[id];
        }

        return null;
    }

    /**查找下当前的大关卡有没有动画需要播放*/
    public bool ShouldShowTheDonghua(int ID)
    {
        // Runs the same test that getDongHuaJuQingConfigData uses, so true here means that call
        // returns a row.
        return dataDic.ContainsKey(ID);
    }

    public void init(string[] txts)
    {
        // Empty lines are skipped, as in the other tables.
        for (int i = 2; i < txts.Length; i++)
        {
            string text = txts[i];
            if (text.Length == 0)
            {
                continue;
            }
            string[] dataTexts = text.Split('\t');

            dongHuaJuQingConfig data = new dongHuaJuQingConfig();
          
            //大关卡id
            data.BigGuanKaID = Convert.ToInt32(dataTexts[0]);

            //剧情动画名称
            data.JuqingDongHuaName = dataTexts[1];

            // A stage id that appears twice throws ArgumentException.
            dataDic.Add(data.BigGuanKaID, data);

        }
    }
}

public class dongHuaJuQingConfig
{ 
    //剧情动画名称
    public string JuqingDongHuaName;

    //大关卡id
    public int BigGuanKaID = -1;
}

/// <summary>
/// Activation-code table loaded from raw lines; the dictionary exists only between init and
/// clearTheJiHuoMA.
/// </summary>
public class jiHuoMaConfigData
{
    /**激活码词典**/
    private Dictionary<string, string>  dc;
	public jiHuoMaConfigData()
	{
	}

    private static jiHuoMaConfigData instance = null;

    public static jiHuoMaConfigData getSelf()
    {

        if (instance == null)
        {
            instance = new jiHuoMaConfigData();
        }
        return instance;
    }

    /**检查有没有这个唯一ID的激活码*/
    public bool checkTheJihuoMa(string guid)
    {
        // Matches the key exactly and case-sensitively against column 1 of the loaded lines.
        // Before init, or after clearTheJiHuoMA, dc is null and this throws
        // NullReferenceException.
        return dc.ContainsKey(guid);
    }
    /**清除掉激活码表格*/
    public void clearTheJiHuoMA()
    {
        if (dc != null)
        {
            dc.Clear();
            // Setting the field to null releases the table, and a later init builds a fresh one.
            dc = null;
        }
    }

    ///初始化激活码表格
    public void init(string[] datas)
    {
        // Each call creates a new dictionary, so reloading replaces the old codes rather than
        // merging with them.
        dc = new Dictionary<string, string>();
        Log.log("激活码 开始初始化" + datas.Length);
        for (int i = 0; i < datas.Length;i++)
        {
            string[] tex = datas[i].Split('\t');
            dc.Add(tex[1], tex[0]);
        }
        


    }

}

/// <summary>
/// Store delivery table keyed by id, mapping each entry to a bound goods id.
/// </summary>
public class storeCardConfig
{
    /**发货表词典**/
    private Dictionary<int, storeCardConfigData> dc;


    public storeCardConfig()
    {
    }


    private static storeCardConfig instance = null;

    public static storeCardConfig getSelf()
    {

        if (instance == null)
        {
            instance = new storeCardConfig();
        }
        return instance;
    }

    //得到发货表中的物品
    public storeCardConfigData GetStoreCardConfigData(int id)
    {
        // Returns null before init, on an empty table or for an unknown id, so a lookup here does
        // not throw.
        if (dc == null || dc.Count == 0)
        {
            return null;
        }
   
        if (dc.ContainsKey(id))
        {
            return dc[id];
        }

        return null;
    }

    ///初始化发货表
    public void init(string[] datas)
    {
        dc = new Dictionary<int, storeCardConfigData>();
        Log.log("stroeCard 开始初始化" + datas.Length + "+" + datas);
        for (int i = 1; i < datas.Length; i++)
        {
            storeCardConfigData sccd = new storeCardConfigData();

            string[] dd = datas[i].Split('\t');

            sccd.name = dd[0]; //发货表的名字

            sccd.id = Convert.ToInt32(dd[1]);//发货表的ID
            sccd.bindgoodsID = Convert.ToInt32(dd[2]);//这个物品礼包内含有的物品
            dc.Add(sccd.id, sccd);
        }

    }

}

/// <summary>
/// Virtual-battle story scenes keyed by ID, each with left and right portraits and numbered
/// dialogue lines.
/// </summary>
public class virtrualBattleJuqingConfigData
{
    /**数据词典**/
    private Dictionary<int, virtrualBattleJuqingConfig> DataDC;
	public virtrualBattleJuqingConfigData()
	{
	}

    private static virtrualBattleJuqingConfigData instance = null;

    public static virtrualBattleJuqingConfigData GetSelf()
    {
        if (instance == null)
        {
            instance = new virtrualBattleJuqingConfigData();
        }
        return instance;
    }

    /**根据ID得到对于的虚拟战剧情数据集合*/
    public virtrualBattleJuqingConfig getTheData(int ID)
    {
        // Checks the shared instance's dictionary through GetSelf but reads this object's own;
        // both are the same object when reached through GetSelf. Before init, DataDC is null and
        // ContainsKey throws.
        if (GetSelf().DataDC.ContainsKey(ID))
        {
            return DataDC[ID];
        }

        return null;
    }

    //初始化剧情配置表
    public void init(string[] txts)
    { 
        // The dictionary is created only once, so a second init adds to the existing rows and a
        // repeated ID throws from Add.
        if(DataDC == null)
        {
		    DataDC = new Dictionary<int, virtrualBattleJuqingConfig>();
        }

		for (int i = 2; i < txts.Length; i++){
			string[] dataTexts = txts[i].Split('\t');

			// Any row without exactly five columns, including an empty line, logs an error and
			// stops the whole load, keeping the rows already added.
			if (dataTexts.Length != 5)
            {
                Log.LogError("读取剧情配置文件出现错误，长度不相符");
				return;
			}
			
			virtrualBattleJuqingConfig Data = new virtrualBattleJuqingConfig();
			Data.ID = Convert.ToInt32(dataTexts[0]);
			Data.LeftPictrueName = dataTexts[1];
			Data.RightPitrueName = dataTexts[2];

            // When the static flag DiZiCofigData.isOpenAPPstoreCheckModle is set, both portrait
            // names from the file are replaced by two fixed names.
            if (DiZiCofigData.isOpenAPPstoreCheckModle)
            {
                Data.LeftPictrueName = "guai6_shenti";
                Data.RightPitrueName = "guai9_shenti";
            }
			
			string[] dialog = dataTexts[3].Split('#');
			// Starting at 1 discards whatever comes before the first '#': "#1Hi#2Bye" yields ids 1
			// and 2, while "x#1Hi" ignores "x".
			for (int m = 1; m < dialog.Length; m++){
				// Each '#'-separated chunk is a leading run of digits (the line id) followed by
				// the text; e.g. "3Hello" gives id 3 and text "Hello". A chunk shorter than 2
				// chars is skipped.
				char[] tempDialog = dialog[m].ToCharArray ();	
				if (tempDialog.Length < 2) {
					continue;
				}
				string dialogIdTemp = string.Empty;
				bool idTempOk = false;
				string dialogText = string.Empty;
				// Digits are collected until the first non-digit; after that every character,
				// digits included, goes into the text, so "12ab3" gives id 12 and text "ab3".
				for (int n = 0; n < tempDialog.Length; n++) {
					if (char.IsNumber (tempDialog [n]) && idTempOk == false) {
						dialogIdTemp += tempDialog [n].ToString ();
					} else
					if (idTempOk == false && !char.IsNumber (tempDialog [n])) {
						idTempOk = true;
						dialogText += tempDialog [n].ToString ();
					} else
					if (idTempOk == true) {
						dialogText += tempDialog [n].ToString ();
					}						
				}
				// A chunk that starts with a non-digit leaves the id string empty, and
				// Convert.ToInt32 then throws FormatException. A repeated id on the same side
				// throws from Add.
				Data.LeftDL.Add (Convert.ToInt32 (dialogIdTemp), dialogText);	
			}

			// The right-side dialogue in column 4 follows the same parsing rules as the left side
			// and fills RightDL.
			string[] dialogR = dataTexts[4].Split('#');
			for (int m = 1; m < dialogR.Length; m++){
				char[] tempDialog = dialogR[m].ToCharArray ();	
				if (tempDialog.Length < 2) {
					continue;
				}
				string dialogIdTemp = string.Empty;
				bool idTempOk = false;
				string dialogText = string.Empty;
				for (int n = 0; n < tempDialog.Length; n++) {
					if (char.IsNumber (tempDialog [n]) && idTempOk == false) {
						dialogIdTemp += tempDialog [n].ToString ();
					} else
					if (idTempOk == false && !char.IsNumber (tempDialog [n])) {
						idTempOk = true;
						dialogText += tempDialog [n].ToString ();
					} else
					if (idTempOk == true) {
						dialogText += tempDialog [n].ToString ();
					}						
				}
				Data.RightDL.Add (Convert.ToInt32 (dialogIdTemp), dialogText);	
			}
			DataDC.Add (Data.ID, Data);
		}
	}
}

/// <summary>
/// Defaults of -1, empty strings and empty dictionaries mean an instance created outside init has
/// no null names or null dialogue maps.
/// </summary>
public class virtrualBattleJuqingConfig { 
	public int ID = -1;

    //左边的图片
	public string LeftPictrueName = string.Empty;
	

    //右边的图片
	public  string RightPitrueName  = string.Empty;


    //情节中的左边的对话
	public Dictionary<int ,string> LeftDL = new Dictionary<int,string> ();
	

    //情节中的右边的对话
    public Dictionary<int, string> RightDL = new Dictionary<int, string>();
}
