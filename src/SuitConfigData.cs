/*
 * Parses tab-separated rows from index 2 onward into SuitData keyed by integer id, in one shared
 * instance created on first use. getSuitData indexes the dictionary directly, so an id that was
 * not loaded throws KeyNotFoundException.
 */
using System.Collections.Generic;
using System;
using game.log;

public class SuitConfigData{

    public Dictionary<int, SuitData> dataDic;
    public static SuitConfigData instance;
    public SuitConfigData() {
        this.dataDic = new Dictionary<int, SuitData>();
    }

    public static SuitConfigData getSelf() {
        if (instance == null) {
            instance = new SuitConfigData();
        }
        return instance;
    }

    public SuitData getSuitData(int id) {
        return dataDic[id];
    }

    public void init(string[] txts) {
		
        for (int i = 2; i < txts.Length; i++) {
           
            string txt = txts[i];
            if (txt.Length == 0)
                continue;
            string[] subTxt = txt.Split('\t');
            SuitData data = new SuitData();
            data.id = Convert.ToInt32(subTxt[0]);
            data.name = subTxt[1];
            data.number = Convert.ToInt32(subTxt[2]);
            data.quality = Convert.ToInt32(subTxt[3]);
            // Column 4 is not read. Each row needs at least 14 columns, because columns 5 to 13
            // are copied as raw strings.
            data.contain = subTxt[5];
            data.gain_1 = subTxt[6];
            data.gain_2 = subTxt[7];
            data.gain_3 = subTxt[8];
            data.gain_4 = subTxt[9];
            data.gain_disc1 = subTxt[10];
            data.gain_disc2 = subTxt[11];
            data.gain_disc3 = subTxt[12];
            data.gain_disc4 = subTxt[13];
            // A repeated id throws ArgumentException.
            dataDic.Add(data.id, data);
        }
    }
}
