/*
 * Parses tab-separated rows from index 2 onward into weishouData keyed by integer id, in a shared
 * instance that GetSilef creates on first use. Getweishoudata throws KeyNotFoundException for an
 * id that was not loaded.
 */
using System.Collections.Generic;
using System;
using game.log;

public class WeishouInit {
	public Dictionary<int,weishouData> intData;
	private static WeishouInit instance;

	public WeishouInit(){
		intData = new Dictionary<int,weishouData>();
	}

	public static WeishouInit GetSilef() {
		if (instance == null) {
			instance = new WeishouInit();
		}
		return instance;
	}

	public weishouData Getweishoudata(int id)
	{
		
		return intData[id];
	}

	public void init(string[] text)
	{

		for(int i =2;i<text.Length;i++)
		{
			string txt = text[i];
			// Logging happens before the blank check, so blank lines are logged too.
			Log.log(new object[]{"尾兽》》》》》+："+ txt.ToString()});
			if (txt.Length == 0)
				continue;
			string[] subTxt = txt.Split('\t');
			weishouData dataTxt = new weishouData();
			dataTxt.id = Convert.ToInt32(subTxt[0]);
			dataTxt.name = subTxt[1];
			dataTxt.discripor = subTxt[2];
			dataTxt.tailtype = subTxt[3];
			dataTxt.showId = subTxt[4];
			dataTxt.bodyId = subTxt[5];
			dataTxt.leixing = subTxt[6];
			dataTxt.jiachengshuxing = subTxt[7];
			dataTxt.chushishuxing = Convert.ToInt32(subTxt[8]);
			dataTxt.shuxingchengzhang = Convert.ToInt32(subTxt[9]);
			dataTxt.shenJia = subTxt[10];
			// A repeated id throws ArgumentException, which also stops the rest of the rows from
			// loading.
			intData.Add(dataTxt.id,dataTxt);
		}

	}
}
