/*
 * Parses tab-separated level rows from index 2 onward into XiaoGuanQiaData keyed by integer id. At
 * the same time it collects every row's yinXiao column into a list that getRandomYinYue draws
 * from. getSelf creates the shared instance on first use, and init must run before either lookup
 * returns data. Empty optional cells become default numbers before parsing, while required numeric
 * cells must hold valid numbers.
 */
using System;
using System.Collections.Generic;
using game.log;

public class XiaoGuanQiaConfigData{
    private static XiaoGuanQiaConfigData instance;
    public Dictionary<int,XiaoGuanQiaData> dataDic;
    private List<String> allYinYue; 
    public XiaoGuanQiaConfigData() {
        this.dataDic = new Dictionary<int, XiaoGuanQiaData>();
        allYinYue = new List<String>();
    }

    public static XiaoGuanQiaConfigData getSelf() {
        if (instance == null) {
            instance = new XiaoGuanQiaConfigData();
        }
        return instance;
    }

    public XiaoGuanQiaData getXiaoGuanQiaData(int id) {
        return dataDic[id];
    }


    /// <summary>
    /// Each row adds one entry, including repeats and empty strings, so a value used by more rows
    /// is more likely to be picked. With rows "a", "a", "b" it returns "a" two times in three.
    /// Returns String.Empty before any rows are loaded.
    /// </summary>
    public String getRandomYinYue() {
        if (allYinYue != null && allYinYue.Count > 0)
        {
            System.Random rd = new System.Random();
            int rdIndex = rd.Next(0, allYinYue.Count);
            return allYinYue[rdIndex];
        }
        return String.Empty;
    }

    public void init(string[] txts) {
        for (int i = 2; i < txts.Length; i++)
        {
            string txt = txts[i];

            if (txt.Length == 0)
                continue;
            string[] subTxt = txt.Split('\t');
            XiaoGuanQiaData data = new XiaoGuanQiaData();
            data.id = int.Parse(subTxt[0]);
            data.name = subTxt[1];
            data.miaoShu = subTxt[2];
            data.qianXuId = int.Parse(subTxt[3]);
            data.houXuId = int.Parse(subTxt[4]);
            data.guanQiaId = int.Parse(subTxt[5]);
            data.tiLi = int.Parse(subTxt[6]);
            // "1;2;3" gives [1, 2, 3]. An empty cell throws FormatException, so this column must
            // hold at least one number.
            data.ciShu = Array.ConvertAll(subTxt[7].Split(';'), (s) => { return int.Parse(s); });
            // An empty position cell becomes -1, so -1 stands for an empty cell in weiZhi1 to
            // weiZhi7 and zhenFaId.
            data.weiZhi1 = int.Parse(subTxt[8] == string.Empty ? "-1" : subTxt[8]);
            data.weiZhi2 = int.Parse(subTxt[9] == string.Empty ? "-1" : subTxt[9]);
            data.weiZhi3 = int.Parse(subTxt[10] == string.Empty ? "-1" : subTxt[10]);
            data.weiZhi4 = int.Parse(subTxt[11] == string.Empty ? "-1" : subTxt[11]);
            data.weiZhi5 = int.Parse(subTxt[12] == string.Empty ? "-1" : subTxt[12]);
            data.weiZhi6 = int.Parse(subTxt[13] == string.Empty ? "-1" : subTxt[13]);
            data.weiZhi7 = int.Parse(subTxt[14] == string.Empty ? "-1" : subTxt[14]);
            data.zhenFaId = int.Parse(subTxt[15] == string.Empty ? "-1" : subTxt[15]);
            data.weiWang = int.Parse(subTxt[16]);
            data.jingYan = int.Parse(subTxt[17]);
            data.yinLiang = int.Parse(subTxt[18]);
            // When the cell is empty, the array is left null rather than empty.
            if (subTxt[19] != string.Empty)
            {
                data.jingYanBiLi = Array.ConvertAll(subTxt[19].Split(';'), (s) => { return float.Parse(s); });
            }
            if (subTxt[20] != string.Empty)
            {
                data.yinLiangBiLi = Array.ConvertAll(subTxt[20].Split(';'), (s) => { return float.Parse(s); });
            }
            data.INT = int.Parse(subTxt[21]);
            data.fuBenTuBiao = subTxt[22];
            data.changJing = subTxt[23];
            data.shuaXinYuanBao = int.Parse(subTxt[24]);
            // boss is true only when column 25 is "1"; an empty cell is read as 0, which gives
            // false.
            data.boss = (int.Parse(subTxt[25] == string.Empty ? "0" : subTxt[25]) == 1) ? true : false;
            data.yaZhi = float.Parse(subTxt[26] == string.Empty ? "0" : subTxt[26]);
            data.dengJiXiaXian = int.Parse(subTxt[27]);
            data.yinXiao = subTxt[28];
            allYinYue.Add(data.yinXiao);
            // Assigning through the indexer lets a repeated id overwrite the earlier row, but
            // allYinYue still keeps both rows' entries.
            dataDic[data.id] = data;
        }
    }
}
