/*
 * Loads ChengJiu rows from tab-separated lines into a singleton dictionary keyed by id and serves
 * lookups from it. init reads fourteen columns per row into a ChengJiuData. Columns 8 to 11 become
 * reward amounts, stored through getJiangLiData under the ChengJiuCMD keys 4 to 7.
 */
using System;
using System.Collections.Generic;
namespace com.game.common.game.ZhuShou
{
    public class ChengJiuConfigData
    {
        private Dictionary<int, ChengJiuData> dataDic;

        private static ChengJiuConfigData instance;

        public ChengJiuConfigData()
        {
            dataDic = new Dictionary<int, ChengJiuData>();
        }

        public Dictionary<int, ChengJiuData> getDataDic()
        {
            return dataDic;
        }

        /// <summary>
        /// Returns null for an unknown id instead of throwing.
        /// </summary>
        public ChengJiuData getDataDic(int id)
        {
            if (dataDic == null || !dataDic.ContainsKey(id))
            {
                return null;
            }
            return dataDic[id];
        }

        public static ChengJiuConfigData getSelf()
        {
            if (instance == null)
            {
                instance = new ChengJiuConfigData();
            }
            return instance;
        }

        /// <summary>
        /// Starts at the third line and skips empty ones. A row with fewer than fourteen columns
        /// throws IndexOutOfRangeException, and a repeated id makes Dictionary.Add throw.
        /// </summary>
        public void init(String[] txts)
        {
            for (int i = 2; i < txts.Length; i++)
            {
                String str = txts[i];
                if (str.Length == 0)
                {
                    continue;
                }
                String[] list = str.Split('\t');
                ChengJiuData data = new ChengJiuData();
                data.id = Convert.ToInt32(list[0]);
                data.name = list[1];
                data.desc = list[2];
                data.icon = list[3];
                data.trackType = list[4];
                data.xiayiID = Convert.ToInt32(list[5]);
                data.param = Convert.ToInt32(list[6]);
                data.jianglimiaoshu = list[7];
                getJiangLiData(ref data.jiangLi, ChengJiuCMD.JinBi, list[8]);
                getJiangLiData(ref data.jiangLi, ChengJiuCMD.YuanBao, list[9]);
                getJiangLiData(ref data.jiangLi, ChengJiuCMD.JingYan, list[10]);
                getJiangLiData(ref data.jiangLi, ChengJiuCMD.ShengWang, list[11]);
                data.tiaojian = list[12];
                data.yuliuId = Convert.ToInt32(list[13]);
                dataDic.Add(data.id, data);
            }
        }
        /// <summary>
        /// When parsing fails, TryParse sets the out value to 0, so an empty or non-numeric cell
        /// stores 0 rather than -1, while '500' stores 500. Adding the same reward type twice to
        /// one dictionary throws.
        /// </summary>
        private void getJiangLiData(ref Dictionary<int, int> dic, int jiangliType, String shuliang)
        {
            int shuliangint = -1;
            Int32.TryParse(shuliang, out shuliangint);
            dic.Add(jiangliType, shuliangint);
        }
    }
}

public class ChengJiuData
{

    public int id;
    public String name;
    public String desc;
    public String icon;

    public String trackType;
    public int xiayiID;
    public int param;

    public String jianglimiaoshu;
    public String tiaojian;

    public int yuliuId;

    public int zhuangTai;

    /// <summary>
    /// Starts empty for each ChengJiuData and gets four entries, keys 4 to 7, from init.
    /// </summary>
    public Dictionary<int, int> jiangLi = new Dictionary<int, int>();
}
