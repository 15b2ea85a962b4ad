/*
 * Holds a table of rows parsed from tab-separated text, one JunTuanFuBenData per line, behind a
 * single shared instance from getSelf. init must run first: it skips the first two lines, parses
 * each later non-empty line by fixed column position, and fills smallArr and the allYinYue list.
 * getJunTuanFuBenData then reads rows by array position, and getRandomYinYue picks one of the
 * collected yinXiao strings.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class JunTuanFuBenConfigData  {
	private static JunTuanFuBenConfigData instance;
	
	public JunTuanFuBenData[] smallArr;
	
	/*缓存所有的背景音乐*/
	
	List<string> allYinYue;
	
	public JunTuanFuBenConfigData () {
		allYinYue=new List<string>();
		
	}
	
	public static JunTuanFuBenConfigData getSelf () {
		
		// The instance is built on the first call and reused after that, so data loaded by init
		// stays available to every later caller.
		if (instance == null) {
			instance = new JunTuanFuBenConfigData();
		}
		return instance;
	}


	/**
	 * 根据ID获取所要的副本信息
	 * @param id
	 * @return 
	 */
	public JunTuanFuBenData getJunTuanFuBenData (int id) {
		// The index is the array position, not data.id: slot k holds the row from text line k+2,
		// and a slot whose line was blank stays null.
		return smallArr[id];
	}
	
	
	/**
	 * 随机获取音乐
	 * @return 
	 * 
	 */
	public string getRandomYinYue() {
		// Every parsed row adds its yinXiao, duplicates included, so a value that appears in three
		// rows is three times as likely to be picked; with no rows it returns string.Empty.
		if (allYinYue != null && allYinYue.Count > 0) {
			System.Random random = new System.Random();
			// The upper bound of Next is exclusive, so with Count 4 the index is 0 to 3.
			int id = random.Next(0, allYinYue.Count);
			return allYinYue[id];
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// 数字文件解析
	/// </summary>
	/// <param name="txts">Txts.</param>
	public void init (string[] txts) {
		// The array is sized for every line after the first two; fewer than two lines gives a
		// negative length and throws. A repeat call replaces smallArr but keeps appending to
		// allYinYue.
		smallArr = new JunTuanFuBenData[txts.Length-2];
		for (int i = 2; i < txts.Length; i++) {
			string txt = txts [i];
			if (txt.Length == 0) {
				continue;
			}
			string[] keyArr = txt.Split ('\t');
			JunTuanFuBenData data = new JunTuanFuBenData ();
			data.id = int.Parse (keyArr [0]);
			data.name = keyArr [1];
			data.miaoShu = keyArr [2];
			data.qianXuId = int.Parse (keyArr [3]);
			data.houXuId = int.Parse (keyArr [4]);
			// An empty position column becomes -1 instead of failing int.Parse; the same rule
			// applies through zhenFaId.
			data.weiZhi1 = int.Parse (keyArr [5] == string.Empty ? "-1" : keyArr [5]);
			data.weiZhi2 = int.Parse (keyArr [6] == string.Empty ? "-1" : keyArr [6]);
			data.weiZhi3 = int.Parse (keyArr [7] == string.Empty ? "-1" : keyArr [7]);
			data.weiZhi4 = int.Parse (keyArr [8] == string.Empty ? "-1" : keyArr [8]);
			data.weiZhi5 = int.Parse (keyArr [9] == string.Empty ? "-1" : keyArr [9]);
			data.weiZhi6 = int.Parse (keyArr [10] == string.Empty ? "-1" : keyArr [10]);
			data.weiZhi7 = int.Parse (keyArr [11] == string.Empty ? "-1" : keyArr [11]);
			data.zhenFaId = int.Parse (keyArr [12] == string.Empty ? "-1" : keyArr [12]);
			// gongXun, INT, dengJiXiaXian and the numeric columns after it have no empty fallback,
			// so an empty cell there throws FormatException, and a line with fewer than 26
			// tab-separated fields throws IndexOutOfRangeException.
			data.gongXun = int.Parse (keyArr [13]);
			data.INT = int.Parse (keyArr [14]);
			data.fuBenTuBiao = keyArr [15];
			data.changJing = keyArr [16];
			// Only a cell reading 1 makes boss true; an empty cell or any other number gives
			// false.
			data.boss = int.Parse (keyArr [17] == string.Empty ? "0" : keyArr [17]) == 1 ? true : false;
			data.yaZhi = float.Parse(keyArr[18] == string.Empty ? "0" : keyArr[18]);
			data.dengJiXiaXian = int.Parse(keyArr[19]);
			data.yinXiao = keyArr[20];
			allYinYue.Add(data.yinXiao);
			data.teShuDiaoLuoID = keyArr[21];
			data.teShuDiaoLuoGaiLv = float.Parse(keyArr[22]);
			data.junTuanKaiQiLevel = int.Parse (keyArr [23]);
			data.yunFenID = int.Parse (keyArr [24]);
			data.jiaCheng = float.Parse (keyArr[25]);
			smallArr [i - 2] = data;
		}

	}

}
