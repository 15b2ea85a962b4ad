/*
 * Parses tab-separated rows from index 2 onward into weishoujiesuointi records keyed by integer
 * id, in a shared instance created on first use. Getxingdata throws KeyNotFoundException for an id
 * that was not loaded.
 */
using System.Collections.Generic;
using System;

public class WshoujiesuoData {
	public Dictionary<int, weishoujiesuointi> dataDir;
	private static WshoujiesuoData instance;

	public WshoujiesuoData ()
	{
		dataDir = new Dictionary<int, weishoujiesuointi>();
	}

	public static WshoujiesuoData getSelf ()
	{
		if (instance == null) {
			instance = new WshoujiesuoData ();
		}
		return instance;
	}

	public weishoujiesuointi Getxingdata (int id)
	{
		return dataDir [id];
	}
	
	public void init (string[] txet)
	{
		for (int i = 2; i<txet.Length; i++) {
			string txt = txet [i];
			if (txt.Length == 0)
				continue;
			string[] subTxt = txt.Split ('\t');
			// Each non-blank row is logged before any of its columns is converted.
			game.log.Log.log(new object[]{"尾兽解锁》》》》》》》：" + txt.ToString ()  });
            weishoujiesuointi dataTxt = new weishoujiesuointi();

			dataTxt.id = Convert.ToInt32(subTxt[0]);
			dataTxt.name = subTxt[1];
			dataTxt.unlocklevel = Convert.ToInt32(subTxt[2]);
			dataDir.Add(dataTxt.id,dataTxt);
		}
	}
}
