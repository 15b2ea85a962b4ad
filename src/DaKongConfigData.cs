/*
 * Parses rows of six integer columns into DaKongData, held in a shared instance that is created on
 * first use and keyed by the first column. Lookups go through the two getBaoShiData overloads, one
 * for a single row and one for the whole dictionary.
 */
using System;
using System.Collections.Generic;

public class DaKongConfigData
{
	 
	private static DaKongConfigData instance;
	
	public Dictionary< int,DaKongData > dataDic;
	
	public DaKongConfigData()
	{
		dataDic=new Dictionary< int,DaKongData >();
	}
	
	public static DaKongConfigData getself()
	{
	    if(instance==null)
		{
		  instance=new DaKongConfigData();
		}
		return instance;
	}
	
	/// <summary>
	/// An unknown number throws KeyNotFoundException.
	/// </summary>
	public DaKongData getBaoShiData(int id)
	{
	  return dataDic[id];
	}
	
	public Dictionary< int,DaKongData > getBaoShiData()
	{
	  return dataDic;
	}

	public void init(string[] txts)
	{
		// Two leading rows and empty rows are skipped; each remaining column must parse as an
		// integer, or Convert throws FormatException.
		for(int i=2;i<txts.Length;i++)
		{
			string txt= txts[i];
			
			if(txt.Length == 0)
			{ 
				continue; 
			}	
			string[] split= txt.Split('\t');
			DaKongData m=new DaKongData();
			
			m.number= Convert.ToInt32(split[0]);
			
			m.grade=Convert.ToInt32(split[1]);
			
			m.gold = Convert.ToInt32(split[2]);
			m.silver = Convert.ToInt32(split[3]);
			m.probability = Convert.ToInt32(split[4]);
			m.comsumeSilver = Convert.ToInt32(split[5]);
			
			// Keyed by number, so a repeated number makes Add throw.
			dataDic.Add(m.number,m);
		}
	}
}
public class DaKongData
{
	 public int number;
	 public int grade;
	 public int gold;
	 public int silver;
	 public int probability;
	 public int comsumeSilver;
	 
}
