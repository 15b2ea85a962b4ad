using System;
using System.Collections.Generic;

public class DaoJuXiaoHaoConfigData {

//	id > DaoJuXiaoHaoConfig

	public const int LiaoTianXiaoHaoID = 1;
	public const int ChongZhuXiaoHaoID = 2;

	Dictionary<int,DaoJuXiaoHaoConfig> alldatas = new Dictionary<int, DaoJuXiaoHaoConfig>();

	private static DaoJuXiaoHaoConfigData instance = null;
	public  static DaoJuXiaoHaoConfigData Getself()
	{
		if( instance==null)
		{
			instance = new DaoJuXiaoHaoConfigData ();
		}
		return instance;
	}

	/// <summary>
	/// Returns null rather than throwing when the id is absent, so callers must check the result.
	/// </summary>
	public DaoJuXiaoHaoConfig getTheConfig(int id)
	{
		if (alldatas.ContainsKey (id)) {
			return alldatas[id];
		}
		return null;
	}

	public void Init(string[] txts)
	{
		// Two header rows are skipped. Blank rows are skipped; every other later row is parsed,
		// and a repeated id throws from Add.
		for(int i=2;i<txts.Length; i++)
		{
			string txt= txts[i];
			if (string.IsNullOrEmpty(txt) || txt.Trim().Length == 0)
				continue;
			string[] split= txt.Split('\t');
			DaoJuXiaoHaoConfig m=new DaoJuXiaoHaoConfig();

			m.id = Convert.ToInt32( split[0]);
			m.Title = split[1];
			m.GoodId = Convert.ToInt32(split[2]);
			m.Number = Convert.ToInt32(split[3]);
			
			alldatas.Add(m.id,m);
		}
	}


}

public class DaoJuXiaoHaoConfig
{
	public  int id;
	public  string Title;
	public int GoodId;
	public int Number;
}
