/*
 * Parses tab-separated monster rows into GuaiWuData objects kept in a dictionary keyed by id, and
 * serves them through the getGuaiWuData override of GuaiWuConfigData. init skips the first two
 * lines and any blank lines, and copies most columns as raw strings. When flag is true, it also
 * marks each row and fills _nameFalse and _showidFalse from two fixed seven-entry pools, chosen by
 * id.
 */
using UnityEngine;
using System.Collections.Generic;

public class JunTuanFuBenGuaiWuConfigData : GuaiWuConfigData {
	private static JunTuanFuBenGuaiWuConfigData instance;
	
	private Dictionary<int,GuaiWuData> dataDic;

	private string[] pool = new string[]{"guai1","guai2","guai3","guai4","guai5","guai6","guai9"};
	private string[] pool2 = new string[]{"腓腓","长右","朱厌","肥遗","赤鱬","呲铁","角端"};
	
	public JunTuanFuBenGuaiWuConfigData () {
		dataDic = new Dictionary<int, GuaiWuData>();
	}
	
	public static JunTuanFuBenGuaiWuConfigData getSelf () {
		
		if (instance == null) {
			instance = new JunTuanFuBenGuaiWuConfigData();
		}
		return instance;
	}
	
	public override GuaiWuData getGuaiWuData (int id) {
		// An id that init never loaded makes the dictionary indexer throw KeyNotFoundException.
		return dataDic [id];
	}

	private string GetTheShowIDString(int id){
		// The entry is picked by remainder, so id 10 gives 10 % 7 = 3 and pool[3], and ids 3, 10
		// and 17 share an entry. A negative id gives a negative remainder, which the array indexer
		// rejects.
		return pool[id % pool.Length];
	}
	private string GetTheName(int id){
		return pool2[id % pool2.Length];
	}
	
	
	public void init (string[] txts, bool flag = false) {
		// Rows are added to the existing dictionary, so a second init keeps the old ids and
		// overwrites any repeated id with the later row.
		for (int i = 2; i < txts.Length; i++) {
			string txt = txts [i];
			if (txt.Length == 0) {
				continue;
			}
			string[] keyArr = txt.Split ('\t');
			GuaiWuData data = new GuaiWuData ();
			data.id = int.Parse (keyArr [0]); // 副本ID
			data._nameTrue = keyArr [1]; // 副本名字
			data._showidTrue = keyArr [2]; // 显示ID
			data.quality = int.Parse(keyArr [3]); // 显示品级
			
			/* 副本 怪物 信息 */
			data.level = keyArr [4]; // 等级
			data.skillid = keyArr [5]; // 技能ID
			data.xingBie = keyArr [6]; // 性别
			data.hp = keyArr [7]; // 生命
			data.wuLi = keyArr [8]; // 物理
			data.neiLi = keyArr [9]; // 内力
			data.shenFa = keyArr [10]; // 神法
			data.fangYu = keyArr [11]; // 防御
			data.mingZhong = keyArr [12]; // 命中
			data.shanBi = keyArr [13]; // 闪避
			data.baoJi = keyArr [14]; // 暴击
			data.kangBao = keyArr [15]; // 抗爆
			data.huiXin = keyArr [16]; // 会心
			
			/*概率*/
			data.wuXueShiFangGaiLv = keyArr [17];
			data.wuXuePoHuaiLiGaiLv = keyArr [18];
			data.huaJieGaiLv = keyArr [19];
			data.huaJieJianShang = keyArr [20];
			data.beiHuaJieGaiLv = keyArr [21];
			data.beiHuaJieJianShang = keyArr [22];
			
			/*无视*/
			data.jinGang = keyArr [23];
			data.wuXu = keyArr [24];
			// Columns 25 to 27 are read relative to start, and column 27 must hold an integer for
			// Convert.ToInt32.
			const int start = 25;
			data.fanJi = keyArr[start]; // 反击
			data.puTongGongJi = keyArr[start+1];// 普通攻击
			data.pugongzhenpin = System.Convert.ToInt32(keyArr[start+2]); // 普攻品阶
			
			// The object is stored before the flag block runs; this works because the dictionary
			// holds the same reference that the block changes.
			dataDic [data.id] = data;
			if(flag){
				data.flag = flag;
				data._nameFalse = GetTheName(data.id);
				data._showidFalse = GetTheShowIDString(data.id);
			}
		}
	}
}
