/*
 * Parses stage rows into DaGuanQiaData records held in a shared instance that is created on first
 * use, keyed by id, and counts each row it stores. A row whose map-coordinate column is exactly -1
 * is dropped. Every other row yields three id arrays for its stage lines, difficulty values,
 * suggestion strings and three star-award lists keyed by difficulty 1, 2 and 3.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 大关卡配置数据单例
/// </summary>
public class DaGuanQiaConfigData
{
	 private static DaGuanQiaConfigData instance;
     /// <summary>
     /// Rises once per stored row, including a row that replaces an earlier one with the same id,
     /// so it can exceed dataDic.Count.
     /// </summary>
     private int _count;
     public Dictionary< int,DaGuanQiaData > dataDic;

     public DaGuanQiaConfigData()
     {
         dataDic = new Dictionary<int, DaGuanQiaData>();
     }

     public static DaGuanQiaConfigData getSelf()
     {
         if (instance == null)
         {
             instance = new DaGuanQiaConfigData();
         }
         return instance;
     }

     public int count
     {
         get
         {
             return _count;
         }
     }

     /// <summary>
     /// An id that was never stored, including one dropped for a -1 map column, throws
     /// KeyNotFoundException.
     /// </summary>
     public DaGuanQiaData getDaGuanQiaData(int id)
     {
         return dataDic[id];
     }

     public void init(string[] txts)
     {
         
         for (int i = 2; i < txts.Length; i++)
         {
             string txt = txts[i];
             if (txt.Length == 0) continue;
             string[] split = txt.Split('\t');
             // Such a row is neither stored nor counted.
             if (split[7].Equals("-1")) continue;
             DaGuanQiaData m = new DaGuanQiaData();

             m.id = int.Parse( split[0]);

             m.name = split[1];

             m.preorderId = int.Parse( split[2]);

             m.fuBenIcon = split[3];

             // A cell of exactly "-1" gives an empty array; otherwise "3;5" gives {3,5}, and a
             // non-integer entry throws FormatException.
             m.puTongLine = split[4] == "-1" ? new int[] { } : Array.ConvertAll(split[4].Split(';'),
                 s => { return int.Parse( s); });

             m.gaoShouLine = split[5] == "-1" ? new int[] { } : Array.ConvertAll(split[5].Split(';'),
                 s => { return int.Parse(s); });

             m.zongShiLine = split[6] == "-1" ? new int[] { } : Array.ConvertAll(split[6].Split(';'),
                 s => { return int.Parse( s); });

             m.mapCoordinates = split[7].Split(',');

             // Unlike the line columns, this one has no -1 case and must be a semicolon list of
             // integers.
             m.difficulty = Array.ConvertAll(split[8].Split(';'), s => { return int.Parse( s); });

             m.suggest = split[9].Split(';');

             m.leiXing = Convert.ToInt32( split[10] );
			  
			 m.DiffcultyToStarsAwards.Clear();
			 List<StarsAward> solider1Awards= new List<StarsAward>(); 
			 // StartsWith, not Equals, so any cell beginning with "-1" leaves the list empty.
			 // Otherwise each semicolon entry is id_number; "1001_2;1002_5" gives (1001,2) and
			 // (1002,5).
			 if(!split[11].StartsWith("-1"))
			 {
				 string[] temp1 = split[11].Split(';');
				 for(int j=0;j<temp1.Length;j++)
				 {
					 StarsAward starAward = new StarsAward();
					 starAward.id=Convert.ToInt32(temp1[j].Split('_')[0]);
					 starAward.number=Convert.ToInt32( temp1[j].Split('_')[1]);
					 solider1Awards.Add(starAward);
				 }
			 }
			 // Key 1 is added even with an empty list, so keys 1, 2 and 3 all exist for every
			 // stored stage.
			 m.DiffcultyToStarsAwards.Add(1,solider1Awards);
			 
			 List<StarsAward> solider2Awards = new List<StarsAward>(); 
			 if(!split[12].StartsWith("-1"))
			 {
				 string[] temp1 = split[12].Split(';');
				 for(int j=0;j<temp1.Length;j++)
				 {
					 StarsAward starAward = new StarsAward();
					 starAward.id=Convert.ToInt32(temp1[j].Split('_')[0]);
					 starAward.number=Convert.ToInt32( temp1[j].Split('_')[1]);
					 solider2Awards.Add(starAward);
				 }
			 }
			m.DiffcultyToStarsAwards.Add(2,solider2Awards);
			 
			 
			List<StarsAward> solider3Awards= new List<StarsAward>(); 
			 
			 if(!split[13].StartsWith("-1"))
			 {
				 string[] temp1 = split[13].Split(';');
				 for(int j=0;j<temp1.Length;j++)
				 {
					 StarsAward starAward = new StarsAward();
					 starAward.id=Convert.ToInt32(temp1[j].Split('_')[0]);
					 starAward.number=Convert.ToInt32( temp1[j].Split('_')[1]);
					 solider3Awards.Add(starAward);
				 }
			 }
			 m.DiffcultyToStarsAwards.Add(3,solider3Awards);

             // Indexer assignment, so a repeated id replaces the earlier stage instead of
             // throwing.
             dataDic[m.id] = m;
             _count++;
         }
     }




}

public class DaGuanQiaData
{
	 public int id;
	 public string name;
	 public int preorderId;
	 public string fuBenIcon;
	 public int[] puTongLine;
	 public int[] gaoShouLine;
	 public int[] zongShiLine;
	 public string[] mapCoordinates;
	 public int[] difficulty;
	 public string[] suggest;
	 public int leiXing;

    //图1-1 第一关的 通关奖励所属难度 》》》 通关单次奖励组合
	public Dictionary<int,List<StarsAward>> DiffcultyToStarsAwards = new Dictionary<int, List<StarsAward>> ();


}

public class StarsAward
{
	public int id;
	public int number;
}
