/*
 * Parses tab-separated rows from index 2 onward into ShuXingJianSuoData and indexes each record
 * twice: by its trimmed key string and by its integer id. Both indexes live in one shared
 * instance, created on first use. The lookup methods return null for anything that was not loaded.
 */
using System;
using System.Collections.Generic;
using game.log;

public class ShuXingJianSuoConfigData{
    private static ShuXingJianSuoConfigData shop;
    public Dictionary<string, ShuXingJianSuoData> data;
	private Dictionary<int, ShuXingJianSuoData> shuXingidData;

    public ShuXingJianSuoConfigData() {
        data = new Dictionary<string, ShuXingJianSuoData>();
		shuXingidData = new Dictionary<int, ShuXingJianSuoData>();
    }
	/// <summary>
	/// Returns the live id dictionary itself, recreating it first if it is null.
	/// </summary>
	public Dictionary<int, ShuXingJianSuoData> getShuXingIdData(){
		if(shuXingidData==null){
			shuXingidData = new Dictionary<int, ShuXingJianSuoData>();
		}
        return shuXingidData;
	}
    public ShuXingJianSuoData getShuXingKeyData(string key) {
        if (data == null || !data.ContainsKey(key)) {
            return null;
        }
        return data[key];
    }
	public ShuXingJianSuoData getShuXingIdData(int id) {
		if (shuXingidData == null || !shuXingidData.ContainsKey(id)) {
			return null;
		}
		return shuXingidData[id];
	}
    public static ShuXingJianSuoConfigData getSelf() {
        if (shop == null) {
            shop = new ShuXingJianSuoConfigData();
        }
        return shop;
    }

    public void init(string[] txts) {
        for (int i = 2; i < txts.Length; i++) {
            string txt = txts[i];
            if (txt.Length == 0)
                continue;
            string[] subTxt = txt.Split('\t');
            ShuXingJianSuoData storyData = new ShuXingJianSuoData();
            storyData.id =  int.Parse(subTxt[0]);
            // Only the exact text "1" sets isPer.
            storyData.isPer = subTxt[1] == "1" ? true : false;
            storyData.show = subTxt[2];
            storyData.desc =  subTxt[3];
            // The key is trimmed here, so getShuXingKeyData must be called with trimmed text to
            // find it.
            storyData.key =  subTxt[4].Trim();
            Log.log("ShuXingJianSuoConfigData====>" + storyData.key+"--baseShanBiAdd"+(storyData.key=="baseShanBiAdd"));
            // The key index throws ArgumentException on a repeated key. The id index instead keeps
            // the first row for a repeated id.
            data.Add(storyData.key, storyData);
			if(!shuXingidData.ContainsKey(storyData.id)){
				shuXingidData.Add(storyData.id,storyData);
			}
				
        }
    }
 }
