/*
 * Parses tab-separated rows from index 2 onward into RenWuConfig records keyed by their integer
 * Id, in one shared instance created on first use. getRenWunConfigDic returns a single row, or
 * null when it is missing; getRenWuConfigDic returns the whole dictionary.
 */
using System.Collections.Generic;
using System;

public class RenWuConfigData{

    public static RenWuConfigData instance;
	private Dictionary<int,RenWuConfig> renWuConfigDic;

    public RenWuConfigData() {
        renWuConfigDic = new Dictionary<int, RenWuConfig>();
    }

    public static RenWuConfigData getSelf() {
        if (instance == null) {
            instance = new RenWuConfigData();
        }
        return instance;
    }

    /// <summary>
    /// Returns the stored dictionary itself, so any change a caller makes to it changes the shared
    /// data.
    /// </summary>
    public Dictionary<int, RenWuConfig> getRenWuConfigDic() {
        if (renWuConfigDic == null) {
            renWuConfigDic = new Dictionary<int, RenWuConfig>();
        }
        return renWuConfigDic;
    }

    public RenWuConfig getRenWunConfigDic(int id) {
        if (renWuConfigDic == null || !renWuConfigDic.ContainsKey(id))
            return null;
        return renWuConfigDic[id];
    }

    public void init(string[] txts) {
        for (int i = 2; i < txts.Length; i++) {
            string txt = txts[i];

            if (txt.Length == 0)
                continue;
            string[] subTxt = txt.Split('\t');
            RenWuConfig data = new RenWuConfig();
            data.Id = Convert.ToInt32(subTxt[0]);
            data.name = subTxt[1];
            data.desc = subTxt[2];
            data.icon = subTxt[3];
            // Convert.ToInt16 throws OverflowException for values in these columns outside -32768
            // to 32767, even though the fields are int.
            data.unlockLevel = Convert.ToInt16(subTxt[4]);
            data.lingquTian =Convert.ToInt16( subTxt[5]);
			data.trackType=subTxt[6];
			data.times = Convert.ToInt16(subTxt[7]);
			data.zhutangtai = Convert.ToInt16(subTxt[8]);
			data.jianglidesc = subTxt[9];
            // For a repeated Id, the first row is kept and later ones are dropped without error.
            if (!renWuConfigDic.ContainsKey(data.Id)) {
                renWuConfigDic.Add(data.Id,data);
            }

        }
    }
}
