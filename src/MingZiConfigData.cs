/*
 * Loads two separate string lists from tab-separated rows and returns one random entry from each,
 * joined together. init must run before getName, and getName needs both lists non-empty. getSelf
 * hands out one shared instance, created on first use.
 */
using System.Collections.Generic;
using System;

public class MingZiConfigData {
    private static MingZiConfigData instance;
    public List<string> xingDic;
    public List<string> mingDic;

    public MingZiConfigData() {
        this.xingDic = new List<string>();
        this.mingDic = new List<string>();
    }

    public static MingZiConfigData getSelf() {
        if (instance == null) {
            instance = new MingZiConfigData();
        }
        return instance;
    }

	/// <summary>
	/// Next's upper bound is exclusive, so the indices cover each whole list; with an empty list
	/// Next(0,0) gives 0 and the indexing throws.
	/// </summary>
	public string getName(){
		System.Random rd = new System.Random();
		int xingRd=  rd.Next(0,xingDic.Count);
		int mingRd = rd.Next(0, mingDic.Count);
		string xing = xingDic[xingRd];
		string ming = mingDic[mingRd];
		return xing+ming;
	}
	
    public void init(string[] txts) {
        for (int i = 2; i < txts.Length; i++) {
            string txt = txts[i];

            if (txt.Length == 0)
                continue;
            string[] subTxt = txt.Split('\t');
            // Cells holding only whitespace are skipped, but kept cells are stored untrimmed. The
            // two columns are checked separately, so the lists can differ in length.
            if (subTxt[0]!=null&&!subTxt[0].Trim().Equals(String.Empty))
            {
                xingDic.Add(subTxt[0]);
            }

            if (subTxt[1] != null&&!subTxt[1].Trim().Equals(String.Empty)){
                mingDic.Add(subTxt[1]);
            }
        }
    }
}
