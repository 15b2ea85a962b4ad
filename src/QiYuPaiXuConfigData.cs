/*
 * Parses tab-separated rows from index 2 onward into QiYuPaiXuData records. They are keyed by the
 * activeId string column, not by the numeric id. getSelf returns one shared instance, created on
 * first use, that callers query by activity id.
 */
using System.Collections.Generic;
using System;

public class QiYuPaiXuConfigData {
    private static QiYuPaiXuConfigData shop;
    public Dictionary<string, QiYuPaiXuData> data;

    public QiYuPaiXuConfigData() {
        data = new Dictionary<string, QiYuPaiXuData>();
    }

    public static QiYuPaiXuConfigData getSelf() {
        if (shop == null) {
            shop = new QiYuPaiXuConfigData();
        }
        return shop;
    }

    /// <summary>
    /// Returns null when no row had this activeId.
    /// </summary>
    public QiYuPaiXuData getQiYuPaiXuData(string activityId) {
        if (data == null || !data.ContainsKey(activityId))
        {
            return null;
        }
        return data[activityId];
    }

    public void init(string[] txts) {
        for (int i = 2; i < txts.Length; i++) {
            string txt = txts[i];
            if (txt.Length == 0)
                continue;
            string[] subTxt = txt.Split('\t');
            QiYuPaiXuData storyData = new QiYuPaiXuData();
            storyData.id =  Convert.ToInt16(subTxt[0]);
            storyData.activeId = subTxt[1];
            storyData.name = subTxt[2];
            storyData.realWeight =  Convert.ToInt32(subTxt[3]);
			storyData.normalWeight = Convert.ToInt32(subTxt[4]);
            // Add throws ArgumentException on a repeated activeId, so each one must be unique and
            // init can run only once per instance.
            data.Add(storyData.activeId, storyData);
        }
    }
}
