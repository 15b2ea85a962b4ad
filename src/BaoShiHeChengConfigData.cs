/*
 * Stores rows of two columns in a shared instance that is created on first use, keyed by the
 * integer first column. The second column is kept as an unparsed string. Callers fill it with
 * init, then look up one entry or take the whole dictionary.
 */
using System;
using System.Collections.Generic;
using game.log;

public class BaoShiHeChengConfigData
{
	 public Dictionary< int,BaoShiHeChengData > dataDic;
	 private static BaoShiHeChengConfigData instance;
     public BaoShiHeChengConfigData()
     {
		dataDic=new Dictionary< int,BaoShiHeChengData >();
     }
	 
	 public static BaoShiHeChengConfigData getSelf()
	 {
	     if(instance==null)
		 {
		   instance=new BaoShiHeChengConfigData();
		 }
		 return instance;
	 }
	 
	public BaoShiHeChengData getBaoShiHeChengData(int id)
	{
	  return dataDic[id];
	}
	
	public Dictionary< int,BaoShiHeChengData > getBaoShiHeChengData()
	{
	  return dataDic;
	}

	public void init(string[] txts)
	{
		Log.LogError("宝石合成几种概率"+ txts.Length);
		// Only row 0 is skipped here, where most loaders skip two rows, so row 1 must already be
		// data.
		for(int i=1;i<txts.Length; i++)
		{
			string txt= txts[i];
			if(txt.Length == 0)
			{ 
				continue; 
			}	
			string[] split= txt.Split('\t');
			BaoShiHeChengData m=new BaoShiHeChengData();
			m.count= Convert.ToInt32(split[0]);
			
			m.gailv=split[1];
			
			// The key is the count column, so two rows with the same count make Add throw.
			dataDic.Add(m.count,m);
		}
	}
}

public class BaoShiHeChengData
{
	 public int count;
	 public string gailv;
}
