/*
 * Parses tab-separated effect rows from index 2 onward into TeXiaoConfig objects keyed by
 * TeXiaoID, held in a shared instance created on first use. The dictionary only exists after Init
 * runs, so GetTheTexiao returns null both before loading and for unknown ids.
 */
using System.Collections.Generic;

public class TeXiaoConfigData{
	private Dictionary<int, TeXiaoConfig> allDatas;
	public TeXiaoConfigData() {
		
	}
	
	//实例
	private static TeXiaoConfigData instance = null;
	public static TeXiaoConfigData GetSelf() {
		if (instance == null) {
			instance = new TeXiaoConfigData();
			return instance;
		}
		return instance;
	}
	
	
	public TeXiaoConfig GetTheTexiao(int id) {
		if ((null != allDatas) && (allDatas.ContainsKey(id))) {
			return allDatas[id];
		}
		return null;
	}
	
	public void Init(string[] allLines) {
		// The dictionary is created only once, so a second Init adds to the same dictionary and a
		// repeated TeXiaoID throws ArgumentException.
		if (null == allDatas) {
			allDatas = new Dictionary<int, TeXiaoConfig>();
		}
		// Blank lines are skipped.
		for (int i = 2; i < allLines.Length; i++) {
			if (allLines[i].Trim().Length == 0) {
				continue;
			}
			string[] values = allLines[i].Split('\t');
			TeXiaoConfig texiao = new TeXiaoConfig();
			texiao.TeXiaoID = System.Convert.ToInt32(values[0]);
			texiao.faQiTeXiaoID = values[1];
			texiao.shouJiTeXiaoId = values[2];
			texiao.faQiYinXiao = values[3];
			texiao.ShouJiYinXiao = values[4];
			texiao.QiShouTeXiao = values[5];
			texiao.TouchEffect = System.Convert.ToInt32(values[6]);
			texiao.FaQiZhenPin = System.Convert.ToSingle(values[7]);
			texiao.FeixingZhenPin = System.Convert.ToSingle(values[8]);
			texiao.ShouJiZhenPin = System.Convert.ToSingle(values[9]);
			// NeedShake is true only when column 10 parses to exactly 1.
			texiao.NeedShake = (System.Convert.ToInt32(values[10])==1);
			texiao.jueseId = GetInts (values [12]);
			texiao.diziTexiao =values[11];	
			allDatas.Add(texiao.TeXiaoID, texiao);
		}
	}

	/// <summary>
	/// Splits on ';' and parses each piece, so "3;15" gives [3, 15]. An empty string yields one
	/// empty piece, and int.Parse throws FormatException on it.
	/// </summary>
	private int[] GetInts(string str){
		string[] strs = str.Split (';');
		int[] ints = new int[strs.Length];
		for (int i = 0; i < strs.Length; i++) {
			ints [i] = int.Parse (strs [i]);
		}
		return ints;
	}
}
