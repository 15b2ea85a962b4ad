/*
 * Parses disciple rows of at least 45 tab-separated columns into DiZiData records keyed by id,
 * held in a shared instance that is created on first use. When init is called with
 * IsNeedRandomGuaiWuID true, each record also gets a substitute icon and name, chosen by id from
 * two fixed pools. It also gets a flag that makes its name and showId properties return the
 * substitutes instead of the table values. The same argument is copied to the public static
 * isOpenAPPstoreCheckModle.
 */
using System;
using System.Collections.Generic;
using game.util;
using game.log;
/// <summary>
/// 弟子配置数据单例
/// </summary>
public class DiZiCofigData
{

	/// <summary>
	/// Overwritten by every init call with that call's argument.
	/// </summary>
	public static bool isOpenAPPstoreCheckModle=false;
    public  Dictionary<int, DiZiData> dataDic;
	
	/// <summary>
	/// pool and pool2 both hold seven entries and are indexed by the same id modulo 7. An id always
	/// gets entries at the same position; id 10 gives index 3 in both.
	/// </summary>
	private string[] pool=new string[]{"guai1","guai2","guai3","guai4","guai5","guai6","guai9"};
	
	private string[] pool2=new string[]{"白泽","化蛇","英招","玄蜂","青牛","呲铁","山臊"};

    public DiZiCofigData()
    {
        dataDic = new Dictionary<int, DiZiData>();
    }

    private static DiZiCofigData instance = null;
    /// <summary>
    /// An id that was never loaded throws KeyNotFoundException.
    /// </summary>
    public DiZiData GetDiziData(int id)
    {
        return dataDic[id];
    }

    public static DiZiCofigData getSelf()
    {
        if (instance == null)
        {
            instance = new DiZiCofigData();
        }

        return instance;
    }


	/// <summary>
	/// C# keeps the sign of the remainder, so a negative id gives a negative index and throws
	/// IndexOutOfRangeException.
	/// </summary>
	private string GetTheShowIDString(int id)
	{
		return pool[id % pool.Length];
	}


	private string GetTheName(int id)
	{
		return pool2[id % pool2.Length];
	}



    /// <summary>
    /// The flag defaults to false, so a plain init keeps the table names and icons.
    /// </summary>
    public void init(string[] txts, bool IsNeedRandomGuaiWuID = false)
    {
		isOpenAPPstoreCheckModle = IsNeedRandomGuaiWuID;


		for(int i=2; i<txts.Length; i++)
        {
            string txt = txts[i];
			if (txt.Length == 0)
			{
				continue;
			}		
			string[] split= txt.Split('\t');

			// The numbered log calls follow each step of a row, so the last number logged shows
			// how far parsing got before a conversion threw.
			Log.log(new object[]{1});

			DiZiData m  = new DiZiData();

			Log.log(new object[]{2});

            m.id = Convert.ToInt32(split[0]);
			Log.log(new object[]{3});

			// TranslationString turns the literal text \n, \t and \s into a newline, tab and
			// space.
			m._nameTure = LaguageTranslaton.TranslationString( split[1]);
			Log.log(new object[]{4});

			m._showidTrue = split[2];
			// flag is still false here, so showId returns the table value set on the line before.
			Log.log(new object[]{m.showId});
            
			m.des =LaguageTranslaton.TranslationString( split[3]);
		    Log.log(new object[]{m.des});

            // Convert.ToInt16 limits this and the other Int16 columns to -32768..32767; a larger
            // value throws OverflowException even though the field is int.
            m.sex = Convert.ToInt16(split[4]);
			Log.log(new object[]{7});

			m.sexStr = UtilTools.GetSex(m.sex);
			Log.log(new object[]{8});

            m.attr = Convert.ToInt16(split[5]);
			
			Log.log(new object[]{9});


			m.attrStr = UtilTools.GetAttr(m.attr);
			
			Log.log(new object[]{10});

            m.quality = Convert.ToInt16(split[6]);
			
			Log.log(new object[]{11});

			m.qualityStr =UtilTools.GetQuality(m.quality);

			Log.log(new object[]{12});


            m.defSkill = Convert.ToInt32(split[7]);

			Log.log(new object[]{13});


            m.qiXueDef = Convert.ToInt16(split[8]);

			
			Log.log(new object[]{14});

            m.wuGongDef = Convert.ToInt16(split[9]);
			Log.log(new object[]{15});

            m.neiLiDef = Convert.ToInt16(split[10]);
			
			Log.log(new object[]{16});

            m.shenFaDef = Convert.ToInt16(split[11]);

			Log.log(new object[]{17});

            m.fangYuDef = Convert.ToInt16(split[12]);
			
			Log.log(new object[]{18});

            m.zhenQiDef = Convert.ToInt16(split[13]);

			Log.log(new object[]{19});

            // Convert.ToSingle follows the current culture's decimal separator, as do the other
            // float columns.
            m.qiXueAdd = Convert.ToSingle(split[14]);
			
			Log.log(new object[]{20});

            m.wuGongAdd = Convert.ToSingle(split[15]);

			Log.log(new object[]{21});



            m.neiLiAdd = Convert.ToSingle(split[16]);

			Log.log(new object[]{22});

            m.shenFaAdd = Convert.ToSingle(split[17]);
			
			Log.log(new object[]{23});

            m.fangYuAdd = Convert.ToSingle(split[18]);
			
			Log.log(new object[]{24});

            m.zhenQiAdd = Convert.ToSingle(split[19]);
			Log.log(new object[]{25});

            m.getNeedHunPo = Convert.ToInt16(split[20]);
			
			
			Log.log(new object[]{26});

            m.breakNeedHunPo = split[21];

            m.mingZhongDef = Convert.ToInt16(split[22]);

			Log.log(new object[]{27});

            m.shanBiDef = Convert.ToInt16(split[23]);

			Log.log(new object[]{28});

            m.baoJiDef = Convert.ToInt16(split[24]);

			Log.log(new object[]{29});

            m.kangBaoDef = Convert.ToInt16(split[25]);

			Log.log(new object[]{30});

            m.huiXinDef = Convert.ToInt16(split[26]);

			Log.log(new object[]{31});

            m.mingZhongAdd = Convert.ToSingle(split[27]);

			Log.log(new object[]{32});

            m.shanBiAdd = Convert.ToSingle(split[28]);

			Log.log(new object[]{33});

            m.baoJiAdd = Convert.ToSingle(split[29]);
			Log.log(new object[]{34});

            m.kangBaoAdd = Convert.ToSingle(split[30]);
			Log.log(new object[]{35});

            m.huiXinAdd = Convert.ToSingle(split[31]);

			Log.log(new object[]{36});

            // Columns 32 and 33 are never read. Column 34 holds two values separated by a
            // semicolon; "500;1.5" gives shenJia 500 and shenJiaAdd 1.5.
            m.shenJia = Convert.ToInt32(split[34].Split(';')[0]);

            m.shenJiaAdd = Convert.ToSingle(split[34].Split(';')[1]);

            m.yuanfenId = split[35];

            m.putonggongji = split[36];

            m.pugongzhenpin = Convert.ToInt32(split[37]);
			
			m.Grade_toplimit = Convert.ToInt32(split[38]);

			m.Grade_3_abiliy = split[39];

			m.Grade_4_abiliy = split[40];

			m.Grade_5_abiliy =  split[41];

			// Grades 6 and 7 are parsed as integers, while grades 3 to 5 stay raw strings.
			m.Grade_6_abiliy = Convert.ToInt32(split[42]);

			m.Grade_7_abiliy = Convert.ToInt32(split[43]);


			m.jiaoditexiao = Convert.ToInt32(split[44]);


			// Without the flag, the _False fields stay null and flag stays false, so the
			// properties return the table values.
			if(IsNeedRandomGuaiWuID)
			{
				m._showidFalse = GetTheShowIDString(m.id);
				m._nameFalse = GetTheName(m.id);
				m.flag = true;
				
			}

             // A repeated id makes Add throw.
             dataDic.Add(m.id, m);
        }
    }
} 

public class DiZiData
{

	/// <summary>
	/// Set only by init in substitute mode; while true, name and showId return _nameFalse and
	/// _showidFalse.
	/// </summary>
	public bool flag;
	public string _showidTrue;
	public string _showidFalse;
	public string _nameTure;
	public string _nameFalse;


	 
    public int id;
	public string des;
    public int sex;
	public string sexStr;
	
    public int attr;
	public string attrStr;
	
    public int quality;
	public string qualityStr;
	
    public int defSkill;
	
    public int qiXueDef;
	
    public int wuGongDef;
	
    public int neiLiDef;
	
    public int shenFaDef;
	
    public int fangYuDef;
	
    public int zhenQiDef;
	
    public float qiXueAdd;
	
    public float wuGongAdd;
	
    public float neiLiAdd;
	
    public float shenFaAdd;
	
    public float fangYuAdd;
	
    public float zhenQiAdd;
	
    public int getNeedHunPo;
	
    public string breakNeedHunPo;
	
    public int mingZhongDef;
	
    public int shanBiDef;
	
    public int baoJiDef;
	
    public int kangBaoDef;
	
    public int huiXinDef;
	
    public float mingZhongAdd;
	
    public float shanBiAdd;
	
    public float baoJiAdd;
	
    public float kangBaoAdd;
	
    public float huiXinAdd;
	
    public string yuanfenId;
	
    public int shenJia;
	
    public float shenJiaAdd;
	
    public string putonggongji;
    public int pugongzhenpin;

	public int Grade_toplimit;	
	public string Grade_3_abiliy;
	public string Grade_4_abiliy;
	public string Grade_5_abiliy;
	public int Grade_6_abiliy;
	public int Grade_7_abiliy;

	public int jiaoditexiao;

	//name 
	public string  name
	{
		get{
			// The choice is made on every read, so changing flag switches the name returned
			// without reloading.
			if(flag)
			{
				return _nameFalse;
			}

			return _nameTure;


		}
	
	}

	//icon 
	public string showId
	{
		get{
			if(flag)
			{
				return _showidFalse;
			}

			return _showidTrue;
			
			
		}
	
	}
	
}
