/*
 * Parses tab-separated rows from index 2 onward into id-to-text records, held in a shared instance
 * created on first use. It then serves single lookups or a random selection with no repeats.
 * getTheData returns null for an unknown id, and init throws on a repeated id.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Linq;

namespace com.game.common.config.configData
{
	public class QianDaoConfigData
	{
		private Dictionary<int,QianDaoConfig> data = new Dictionary<int, QianDaoConfig>();

		public QianDaoConfigData ()
		{
		}
		private static QianDaoConfigData self = null;
		public static QianDaoConfigData getSelf ()
		{
			if (self == null) {
				self = new QianDaoConfigData ();
				return self;
			}
			return self;
		}

		public QianDaoConfig getTheData (int id)
		{
			if (data.ContainsKey (id)) {
				return data [id];
			}
			return null;
		}

		public void init (string[] txts)
		{
			for (int i = 2; i<txts.Length; i++) {
				string txt = txts [i];
				if (txt.Length == 0)
					continue;
				string[] subTxt = txt.Split ('\t');
				QianDaoConfig qiandao = new QianDaoConfig ();
				qiandao.id = Convert.ToInt32 (subTxt [0]);
				qiandao.Txt = subTxt [1];
				data.Add (qiandao.id, qiandao);
			}

		}
		/// <summary>
		/// Returns null when length exceeds the row count or nothing is loaded. After each pick,
		/// the last live key moves into the chosen slot. Example: with keys [10,20,30,40], drawing
		/// 1 picks 20 and leaves [10,40,30] to draw from, so no id repeats.
		/// </summary>
		public List<QianDaoConfig> GetRandomTexts (int length)
		{
			if(length>data.Count || data.Count==0){
				return null;
			}
			List<QianDaoConfig> texts = new List<QianDaoConfig>();
			List<int> allAvailableKeys = data.Keys.ToList();
			int rndPos = -1;
			int counter = allAvailableKeys.Count;
			System.Random random = new System.Random();
			for(int i=0; i<length; i++) {  
				rndPos = random.Next(0, counter); 
				texts.Add(data[allAvailableKeys[rndPos]]);
				allAvailableKeys[rndPos]=allAvailableKeys[counter-1];
				counter--;
				if(counter==0){
					break;
				}
			}
			texts.ForEach(config=>{Debug.LogError ("  random  id"+config.id+"random texts"+config.Txt);});
			return texts;
		}
		
	}
}
