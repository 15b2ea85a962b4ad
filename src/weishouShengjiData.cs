/*
 * Parses tab-separated rows from index 2 onward into weishoushengjidata keyed by lvID, in a shared
 * instance that GetSilef creates on first use. Getweishoudata throws KeyNotFoundException for a
 * level that was not loaded.
 */
using System.Collections.Generic;
using game.log;
using System;

public class WeishoushengjiData {
	public Dictionary<int,weishoushengjidata> intData;
	private static WeishoushengjiData instance;

	public WeishoushengjiData(){
		intData = new Dictionary<int,weishoushengjidata>();
	}

	public static WeishoushengjiData GetSilef() {
		if (instance == null) {
			instance = new WeishoushengjiData();
		}
		return instance;
	}

	public weishoushengjidata Getweishoudata(int id)
	{
		return intData[id];
	}

	public void init(string[] text)
	{
        // Logs the total line count once, then logs each non-blank row and its parsed lvID.
        Log.log(new object[] { ">>>>>>>>weishouID:尾兽升级>>>>>>>" + text.Length.ToString() });
		
		for(int i =2;i<text.Length;i++)
		{
			string txt = text[i];
			if (txt.Length == 0)
				continue;
			string[] subTxt = txt.Split('\t');
            Log.log(new object[] { ">>>>>>>>txtemain:" + txt.ToString() });
			weishoushengjidata dataTxt = new weishoushengjidata();
			dataTxt.lvID = Convert.ToInt32(subTxt[0]);
            Log.log(new object[] { ">>>>>>>>weishouID:" + dataTxt.lvID});
			// cost and tencost are stored as raw text; a repeated lvID makes Add throw.
			dataTxt.cost = subTxt[1];
			dataTxt.tencost=subTxt[2];
			intData.Add(dataTxt.lvID,dataTxt);
		}
	}
}
