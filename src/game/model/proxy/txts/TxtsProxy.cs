/*
 * PureMVC proxy that loads every game config table at construction and hands out rows from them.
 * GameConfigLoader.load fills indexMap with per-table offsets for each id and returns the raw
 * table contents. The constructor keeps those in configMap, sets the proxy itself as Data and then
 * raises IsLoad. GetData(fileName) splits a whole table into rows by newline and cells by tab.
 * GetData(fileName, id) uses the index to seek straight to one row's bytes, reading EquipGoods
 * from one of several 500-row chunks.
 */
using PureMVC.Patterns;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using System.Collections.Generic;
using com.config;
using System.IO;
using game.log;
using System.Text;
using game.model.config;
using game.util;

namespace game.model.proxy.txts {
    public class TxtsProxy : Proxy {

        public bool IsLoad;
        private HashMap configMap = new HashMap();
	    private HashMap indexMap = new HashMap();
	    	
	    /// <summary>
	    /// Both parameters are ignored; the name is always TXTS_PROXY and Data is always this
	    /// proxy.
	    /// </summary>
	    public TxtsProxy(string proxyName = null, object data = null) : base() {
		    ProxyName = game.model.proxy.ProxyName.TXTS_PROXY;
		    configMap = (HashMap)loadGameConfig();
		    setData(this);
		    IsLoad = true;
	    }
	    public void setData(object data) {
		    Data = data;
	    }

	    public object GetData() {
		    return Data;
	    }
	/// <summary>
	/// 共享表数据
	/// </summary>
	/// <returns>The data.</returns>
	/// <param name="fileName">File name.</param>
	public string[][] GetData(string fileName) {
		string content;
		// A table entry may be a string or a UTF-8 byte array; any other type fails the byte[]
		// cast.
		if (configMap.getValue(fileName) is string) {
			content = (string)configMap.getValue(fileName);
		} else {
			byte[] ba = (byte[])configMap.getValue(fileName);
			content = System.Text.Encoding.UTF8.GetString(ba);
		}
		// For example, "a\tb\nc" becomes [["a","b"],["c"]]. A trailing newline adds a last row
		// holding one empty string, and a carriage return before a newline stays in the last cell
		// of that row.
		string[] temps = content.Split('\n');
		string[][] rtn = new string[temps.Length][];
		for (int i = 0; i < temps.Length; i++) {
			rtn[i] = temps[i].Split('\t');
		}
		return rtn;
	}
	/// <summary>
	/// 子表数据
	/// </summary>
	/// <returns>The data.</returns>
	/// <param name="fileName">File name.</param>
	/// <param name="id">Identifier.</param>
	public string[] GetData(string fileName, string id) {
		if (indexMap.containsKey(fileName)) {
			Dictionary<string, Index> map = (Dictionary<string, Index>)indexMap.getValue(fileName);
			if (!map.ContainsKey(id)) {
				Log.error("文件" + fileName + "中没有id为" + id + "的物品");
				return null;
			}
			string[] temps = null;
			//由于Equip.txt文件太大，故分成若干分份加载   
			if (fileName.Equals("EquipGoods")) {
				// Picks the chunk as the ceiling of row/500: row 1 and row 500 go to Equip_1, and
				// row 501 goes to Equip_2. If that chunk is not loaded, temps stays null and null
				// is returned without logging.
				int num = map[id].row / 500 + (map[id].row % 500 == 0 ? 0 : 1);
				Log.log(id + "   " + num);
				if (configMap.containsKey("Equip_" + num)) {
					byte[] ba = (byte[])configMap.getValue("Equip_" + num);
					using (MemoryStream ms = new MemoryStream(ba)) {
						// length holds the row's end offset, not a size. For example, with begin
						// 10 and length 20, the code reads 9 bytes at offsets 10 to 18, which
						// drops the newline at offset 19.
						int length = map[id].length - map[id].begin;
						byte[] data = new byte[length - 1];//减去1去掉\n
						ms.Seek(map[id].begin, SeekOrigin.Begin);
						ms.Read(data, 0, data.Length);
						temps = System.Text.Encoding.UTF8.GetString(data).Split('\t');
					}
				}
			} else {
				byte[] ba = (byte[])configMap.getValue(fileName);
				using (MemoryStream ms = new MemoryStream(ba)) {
					int length = map[id].length - map[id].begin;
					byte[] data = new byte[length - 1];//减去1去掉\n
					ms.Seek(map[id].begin, SeekOrigin.Begin);
					ms.Read(data, 0, data.Length);
					temps = System.Text.Encoding.UTF8.GetString(data).Split('\t');
				}
			}
			return temps;
		}
		// A table with no index returns null without logging, unlike an unknown id in an indexed
		// table.
		return null;
	}
	/// <summary>
	///  所有的数据准备加载。
	/// </summary>
	/// <returns></returns>
	protected virtual object loadGameConfig() { 
		// indexMap is passed by ref, so the loader fills or replaces it before the constructor
		// stores the returned contents.
		return com.config.GameConfigLoader.load(ref indexMap);
	}
    } //  TxtsProxy
}
