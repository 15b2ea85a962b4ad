/*
 * Parses tab-separated rows from index 2 onward into VipData keyed by viplevel, in a shared
 * instance created on first use. getVipData throws KeyNotFoundException for a level that was not
 * loaded, and init throws on a repeated level.
 */
using System.Collections.Generic;
using System;

namespace com.game.common.config.configData
{
    public class VipConfigData
    {
        private static VipConfigData instance;
        private Dictionary<int, VipData> dataDic;
        public VipConfigData()
        {
            this.dataDic = new Dictionary<int, VipData>();
        }

        public static VipConfigData getSelf()
        {
            if (instance == null)
            {
                instance = new VipConfigData();
            }
            return instance;
        }

        public VipData getVipData(int id)
        {
            return dataDic[id];
        }

        public void init(string[] txts)
        {
            for (int i = 2; i < txts.Length; i++)
            {
                string txt = txts[i];
                if (txt.Length == 0)
                    continue;
                string[] subTxt = txt.Split('\t');
                VipData vipData = new VipData();
                vipData.viplevel = int.Parse(subTxt[0]);
                vipData.goldadd = int.Parse(subTxt[1]);
                vipData.boxid = int.Parse(subTxt[2]);
                vipData.boxprice = subTxt[3];
                vipData.xbleper = int.Parse(subTxt[4]);
                vipData.xblerange = subTxt[5];
				// Only columns 0 to 5, 8, 9 and 15 are read, so each row needs at least 16
				// columns.
				vipData.tili = Convert.ToInt32 (subTxt [8]);
				vipData.yuanqi = Convert.ToInt32 (subTxt [9]);
				// "a;b" becomes ["a", "b"]; an empty cell gives a list holding one empty string.
				vipData.des = new List<string>(subTxt[15].Split(';'));
                dataDic.Add(vipData.viplevel, vipData);
            }
        }
    }
}
