/*
 * Parses pet rows into ChongWuData keyed by id: an id, a name, an unlock level, then any number of
 * per-level columns. Each per-level column becomes an attData record in a map keyed by level.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ChongWuConfigData {


	public  Dictionary<int,ChongWuData> dataDic;

	/// <summary>
	/// The constructor is private, so getSelf is the only way to get the instance.
	/// </summary>
	private ChongWuConfigData()
	{
		dataDic = new Dictionary<int, ChongWuData>();
	}

	public ChongWuData GetChongWuData(int id)
	{
		return dataDic[id];
	}

	private static ChongWuConfigData instance;
	public static ChongWuConfigData getSelf()
	{
		if (instance==null) {
			instance= new ChongWuConfigData();
		}
		return instance;
	}

	public void init(string[] txts)
	{
		for(int i=2;i<txts.Length; i++)
		{
			string txt= txts[i];
			if( txt.Length==0) continue;
			string[] split= txt.Split('\t');
			ChongWuData m=new ChongWuData();

			m.id = Convert.ToInt32(split[0]);
			m.name = split[1];
		    m.unlocklv = Convert.ToInt32(split[2]);

			m.attwithlv = new Dictionary<int, attData>();
			// Each column from index 3 on is one level: column 3 maps to key 1, column 4 to key 2,
			// so the map has no key 0.
			for(int j=3;j<split.Length;j++)
			{
				attData attdata = new attData();
				// A level cell has the form attributes|exp|icon, and the attributes are split
				// again on semicolons; "a;b|100|x" gives attribute {a,b}, exp 100 and icon x.
				string[] tempSplit = split[j].Split('|');
				attdata.attribute = tempSplit[0].Split(';');
				attdata.exp = Convert.ToInt32(tempSplit[1]);
				attdata.icon = tempSplit[2];
				m.attwithlv.Add(j-2,attdata);
			}
			
			
			// Add throws on a repeated pet id.
			dataDic.Add(m.id,m);
		}
	}
}


public  class ChongWuData
{
	public int id;
	public string name;
	public int unlocklv;
	public Dictionary<int,attData> attwithlv;//0级的时候没有

}

public class attData
{
	public string[] attribute;
	public int exp;
	public string icon;
}
