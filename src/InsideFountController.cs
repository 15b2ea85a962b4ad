/*
 * Holds a lazily created singleton table of display texts keyed by tag. init fills it from lines
 * of the form key[text, and getInfo looks a tag up, falling back to the tag itself. Each public
 * string field holds its own name and serves as a lookup key.
 */
using UnityEngine;
using System.Collections.Generic;

public class InsideFountController{


	public static InsideFountController instance;

	public Dictionary<string,string> fountInfos;

	public string zhengzaijiazaipeizhi="zhengzaijiazaipeizhi";
	public string zhengzaiheduibendiziyuan="zhengzaiheduibendiziyuan";
	public string bendiziyuandoushihaode="bendiziyuandoushihaode";
	public string yigongyou="yigongyou";
	public string wenjianxuxiazaidaxiao="wenjianxuxiazaidaxiao";
	public string xiazaiwancheng="xiazaiwancheng";
	public string zhengzaiheduibanbenhao="zhengzaiheduibanbenhao";
	public string tixing="tixing";
	public string baomingneibucuowu="baomingneibucuowu";
 	public string meiyouwangluo="meiyouwangluo";
	public string queding="queding";
	public string lianwangshibai="lianwangshibai";
	public string gengxintishi="gengxintishi";
	public string faxianxinbanben="faxianxinbanben";
	public string qianwanggengxin="qianwanggengxin";
	public string dangqianyouxibanben="dangqianyouxibanben";
	public string zuixinyouxibanben="zuixinyouxibanben";
	public string weizhicuowu="weizhicuowu";
	public string chongzhiweikaifang="chongzhiweikaifang";
	public string yueka="yueka";
	public string ge="ge";


	/// <summary>
	/// Created on first call; later calls return the same instance.
	/// </summary>
	public static InsideFountController GetSelf()
	{
		if(instance == null)
			instance = new InsideFountController();
		return instance;
	}

	
	public void init(string[] txts)
	{

		// Every call replaces the whole table.
		fountInfos = new Dictionary<string, string> ();
		foreach (string str in txts) {
			string[] temparr=str.Split(new char[]{'['});

			// Lines without exactly one '[' are skipped.
			if(temparr.Length==2)
			{
				//是否包含有 textList 中的换行符 \r\n
				if(temparr[1].Contains("\\r\\n"))
				{
					// A literal backslash-r-backslash-n in the text becomes a real line break; a
					// repeated key makes Add throw.
					fountInfos.Add(temparr[0],temparr[1].Replace("\\r\\n","\r\n"));
				}else{
					fountInfos.Add(temparr[0],temparr[1]);
				}

			}
			 
		}


	}


	public string getInfo(string tag)
	{
		if (fountInfos .ContainsKey (tag)) {
			return fountInfos[tag];
		}
		// An unknown tag, such as "yueka" before init, comes back unchanged.
		return tag;
	}
	

}
