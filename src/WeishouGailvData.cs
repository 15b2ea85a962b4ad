/*
 * Parses tab-separated rows from index 2 onward into weishougailv records keyed by integer id, in
 * one shared instance created on first use. Getxingdata throws KeyNotFoundException for an id that
 * was not loaded.
 */
using System.Collections.Generic;
using System;

public class WeishouGailvData {
	public  Dictionary<int,weishougailv> dataDir;
	private static WeishouGailvData instance;
	
	public WeishouGailvData(){
		dataDir = new Dictionary<int,weishougailv>();

	}

	public static WeishouGailvData getSelf() {
		if (instance == null) {
			instance = new WeishouGailvData();
		}
		return instance;
	}

	public weishougailv Getxingdata(int id)
	{
		return dataDir[id];
	}
	public void init (string[] txet)
	{

		for(int i = 2;i<txet.Length;i++)
		{
			string txt = txet[i];
			if (txt.Length == 0)
				continue;
			string[] subTxt = txt.Split('\t');
			weishougailv dataTxt = new weishougailv();
			dataTxt.id = Convert.ToInt32(subTxt[0]);
			dataTxt.name = subTxt[1];
			// zhaoMuNum stays as raw text while percent is converted to int; a repeated id makes
			// Add throw.
			dataTxt.zhaoMuNum = subTxt[2];
			dataTxt.percent = Convert.ToInt32(subTxt[3]);
			dataDir.Add(dataTxt.id,dataTxt);
		}
	}
}
