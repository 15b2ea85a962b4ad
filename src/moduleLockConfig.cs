/*
 * Builds a singleton table of module lock settings from tab-separated text rows and looks them up
 * by short id.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 模块是否已经解锁配置
/// </summary>
public class moduleLockConfig {

	/// <summary>
	/// 模块是否已经解锁配置 实例
	/// </summary>
	public static moduleLockConfig instance;
	private Dictionary<short, moduleLockConfigData> datas = new Dictionary<short, moduleLockConfigData>();

	public moduleLockConfig ()
	{
		
	}
	
	public static moduleLockConfig GetSelf()
	{
		if(instance == null)
			instance = new moduleLockConfig();
		return instance;
	}

	public moduleLockConfigData getConfigFromID(short id){
		// Unknown ids give null.
		if (datas .ContainsKey (id)) {
			return datas [id];
		} else {
			return null;
		}
	}
	
	public void Init(string[] txts)
	{


		// Null or empty input keeps the previous data.
		if (txts == null || txts.Length == 0) {
			return;
		}

		datas.Clear ();

		// Row 0 is skipped; columns are name, id, open flag, closed tip.
		for (int i=1; i<txts.Length; i++) {
			if (txts[i].Length == 0) {
				continue;
			}
			Debug_our.LogError(txts[i]+"<<<<<<<<<<<<<<<<<");
			moduleLockConfigData data=new moduleLockConfigData();
			string[] txtRow=txts[i].Split(new char[]{'\t'});

			data.name=txtRow[0];
			string moudleidstr=txtRow[1];
			data.id=System.Convert.ToInt16(moudleidstr);
			string isOpen=txtRow[2];
			// Only an exact "1" marks the module as open.
			data.isOpen=string.Equals("1",isOpen);
			string closetips=txtRow[3];
			data.CloseTips=closetips;
			// A repeated id makes Add throw.
			datas.Add(data.id,data);

		}
	}
}
