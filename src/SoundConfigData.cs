/*
 * Parses tab-separated rows from index 2 onward into SoundData keyed by showID, in one shared
 * instance created on first use. getSoundData throws KeyNotFoundException for an unknown showID.
 */
using System.Collections.Generic;
using game.log;

public class SoundConfigData{

    private static SoundConfigData instance;
    private Dictionary<string, SoundData> dataDic;
    public SoundConfigData() {
        this.dataDic = new Dictionary<string, SoundData>();
    }

    public static SoundConfigData getSelf() {
        if (instance == null) {
            instance = new SoundConfigData();
        }
        return instance;
    }

    public SoundData getSoundData(string showId) {
        return dataDic[showId];
    }

    public void init(string[] txts) {
        for (int i = 2; i < txts.Length; i++) {
            string txt = txts[i];
            if (txt.Length == 0)
                continue;
            string[] subTxt = txt.Split('\t');
            SoundData data = new SoundData();
            data.showID = subTxt[0];
            // The column value is shifted down by one: 1 becomes 0 and 2 becomes 1.
            data.sex =  int.Parse(subTxt[1]) - 1;
            data.attackSound = subTxt[2];
            data.hitSound = subTxt[3];
            // Assigning through the indexer means a repeated showID overwrites the earlier row
            // instead of throwing.
            dataDic[data.showID] = data;
        }

    }
}
