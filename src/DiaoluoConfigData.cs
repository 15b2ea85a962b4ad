/*
 * Parses drop rows into DiaoluoData keyed by id, held in a shared instance that is created on
 * first use. Each row yields three integer arrays read from semicolon lists in columns 2, 4 and 6.
 */
using System;
using System.Collections.Generic;

public class DiaoluoConfigData
{
	
	private static DiaoluoConfigData instance;
	
	public Dictionary< int,DiaoluoData > dataDic;
	
	public DiaoluoConfigData()
	{
		dataDic=new Dictionary< int,DiaoluoData >();
	}
	
	public static DiaoluoConfigData getSelf()
	{
		if(instance==null)
		{
			instance=new DiaoluoConfigData();
		}
		return instance;
	}
	
	public DiaoluoData getDiaoluoConfigData(int id)
	{
		// An id that was never loaded throws KeyNotFoundException.
		return dataDic[id];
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
			DiaoluoData m=new DiaoluoData();
			
			
			m.id=Convert.ToInt32(split[0]);
			// Columns 1, 3 and 5 are skipped; "11;12" in column 2 gives {11,12}.
			m.easyEquipId=GetInts(split[2].Split(';'));
			m.normalEquipId=GetInts(split[4].Split(';'));
			m.hardEquipId=GetInts(split[6].Split(';'));
			
			// A repeated id makes Add throw.
			dataDic.Add(m.id,m);
		}
	}
	
	/// <summary>
	/// Each entry must parse with int.Parse, so an empty entry, as from a trailing semicolon in
	/// "11;", throws FormatException.
	/// </summary>
	private int[] GetInts(string[] valus)
	{
		int[] temp =new int[valus.Length];
		for(int i=0;i<valus.Length;i++)
		{
			temp[i] = int.Parse(valus[i]);
		}
		return temp;
	}

}
public class DiaoluoData
{
	 public int id;

	public int[] easyEquipId;
	 public int[] normalEquipId;
	 public int[] hardEquipId;
	 
}
