/*
 * Holds gem rows read from tab-separated text in one shared instance that is created on first use,
 * keyed by the integer in the first column. A caller gets the instance through getSelf and fills
 * it once with init. It then reads one row by id or the whole dictionary.
 */
using System;
using System.Collections.Generic;
using game.log;

public class BaoShiConfigData
{
	 public Dictionary< int,BaoShiData > dataDic;
	 private static BaoShiConfigData instance;
     public BaoShiConfigData()
     {
		dataDic=new Dictionary< int,BaoShiData >();
     }
	 
	 public static BaoShiConfigData getSelf()
	 {
	     if(instance==null)
		 {
		   instance=new BaoShiConfigData();
		 }
		 return instance;
	 }
	 
	public BaoShiData getBaoShiData(int id)
	{
	  // An id that was never loaded throws KeyNotFoundException from the indexer.
	  return dataDic[id];
	}
	
	public Dictionary< int,BaoShiData > getBaoShiData()
	{
	  return dataDic;
	}

	public void init(string[] txts)
	{
		Log.LogError("宝石  txt的 长度是》》》"+ txts.Length);
		// Rows 0 and 1 are skipped and so are empty rows. Each other row needs at least seven
		// columns, or split[6] throws IndexOutOfRangeException.
		for(int i=2;i<txts.Length; i++)
		{
			string txt= txts[i];
			if(txt.Length == 0)
			{ 
				continue; 
			}	
			string[] split= txt.Split('\t');
			BaoShiData m=new BaoShiData();
			m.id= Convert.ToInt32(split[0]);
			m.classPath=split[1];
			
			m.shuxing=split[2];
			m.icon=split[3];
			m.grade=Convert.ToInt32(split[4]);
			m.shuXing=split[5];
			m.desc=Convert.ToInt32(split[6]);
			
			// Add throws on a repeated id, so a second init on the same instance fails at its
			// first row.
			dataDic.Add(m.id,m);
		}
	}
}

public class BaoShiData
{
	 public int id;
	 public string classPath;
	 public string shuxing;
	 public string icon;
	 public int grade;
	 public string shuXing;
	 public int desc;
}
