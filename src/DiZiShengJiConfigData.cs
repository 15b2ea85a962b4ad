/*
 * Parses level rows into DiZiShengJiData keyed by level. Each record maps keys 4, 3, 2 and 1 to
 * the integers in columns 1 to 4, in that order.
 */
using System;
using System.Collections.Generic;

public class DiZiShengJiConfigData
{
	private static DiZiShengJiConfigData instance;
	
	public Dictionary< int,DiZiShengJiData > dataDic;
	
	public DiZiShengJiConfigData()
	{
		dataDic=new Dictionary< int,DiZiShengJiData >();
	}
	
	public static DiZiShengJiConfigData getSelf()
	{
		if(instance==null)
		{
			instance=new DiZiShengJiConfigData();
		}
		return instance;
	}

	
	public void init(string[] txts)
	{
		for(int i=2;i<txts.Length;i++)
		{
			string txt= txts[i];
			if(txt.Length == 0)
			{ 
				continue; 
			}	
			string[] split= txt.Split('\t');
			DiZiShengJiData m=new DiZiShengJiData();
			// Parsed as Int16, so a level outside -32768..32767 throws OverflowException.
			m.lv= Convert.ToInt16(split[0]);
			m.data = new Dictionary<int, int>();
			// Keys run opposite to the columns: "10\t400\t300\t200\t100" gives data[4]=400 and
			// data[1]=100.
			m.data.Add(4,Convert.ToInt32(split[1]));
			m.data.Add(3,Convert.ToInt32(split[2]));
			m.data.Add(2,Convert.ToInt32(split[3]));
			m.data.Add(1,Convert.ToInt32(split[4]));
			
			// A repeated level makes Add throw.
			dataDic.Add(m.lv,m);
		}
	}
}
public class DiZiShengJiData
{
	 public int lv;
	 public Dictionary<int,int> data;
	 
}
