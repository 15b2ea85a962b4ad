/*
 * Parses rows into DiZiYuanFenData keyed by id, held in a shared instance that is created on first
 * use. An id, a name and a type are read, and two columns are kept as raw strings.
 */
using System;
using System.Collections.Generic;

public class DiZiYuanFenConfigData
{
	private static DiZiYuanFenConfigData instance;
	
	public Dictionary< int,DiZiYuanFenData > dataDic;
	
	public DiZiYuanFenConfigData()
	{
		dataDic=new Dictionary< int,DiZiYuanFenData >();
	}
	
	public static DiZiYuanFenConfigData getSelf()
	{
		if(instance==null)
		{
			instance=new DiZiYuanFenConfigData();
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
			DiZiYuanFenData m=new DiZiYuanFenData();
			m.id= Convert.ToInt32(split[0]);
			m.name=split[1];
			// Must parse as an integer, or Convert throws FormatException.
			m.type=Convert.ToInt32(split[2]);
			
			// Both columns are stored unparsed, so any splitting of them is left to the reader.
			m.diziZuhe = split[3];
			m.shuxingJiacheng = split[4];
			
			// A repeated id makes Add throw.
			dataDic.Add(m.id,m);
		}
	}
}
public class DiZiYuanFenData
{
	 public int id;
	 public string name;
	 public int type;

	 public string diziZuhe;

	 public string shuxingJiacheng;
	 
}
