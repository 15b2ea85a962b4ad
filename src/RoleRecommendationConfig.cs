/*
 * Parses tab-separated rows into records that pair an id with a ';'-separated list of role ids.
 * Only the first line is skipped. getSelf shares one instance, created on first use.
 * getRoleRecommendationData(id) throws KeyNotFoundException for an unknown id, while the overload
 * with no arguments returns the live dictionary.
 */
using System.Collections.Generic;
using System;

public class RoleRecommendationConfig {

    private Dictionary<int, RoleRecommendationData> dataDic;
    private static RoleRecommendationConfig instance;

    public RoleRecommendationConfig() {
        this.dataDic = new Dictionary<int, RoleRecommendationData>();
    }

    public static RoleRecommendationConfig getSelf() {
        if (instance == null) {
            instance = new RoleRecommendationConfig();
        }
        return instance;
    }

    public RoleRecommendationData getRoleRecommendationData(int id) {
        return dataDic[id];
    }

	public Dictionary<int,RoleRecommendationData> getRoleRecommendationData(){
		return dataDic;
	}

    public void init(string[] txts)
    {
        for (int i =1; i<txts.Length; i++)
        {
            string txt = txts[i];
            if (txt.Length == 0)
                continue;
            string[] subTxt = txt.Split('\t');
            RoleRecommendationData data = new RoleRecommendationData();
            data.id =  Convert.ToInt32(subTxt[0]); ;
            // "3;7;12" becomes [3, 7, 12]. An empty cell splits into one empty piece, and
            // int.Parse throws FormatException on it.
            string[] rids = subTxt[1].Split(';');
            data.roleIds = new int[rids.Length];
            for (int index = 0; index < rids.Length; index++)
            {
                data.roleIds[index] = int.Parse(rids[index]);
            }
            // A repeated id throws ArgumentException.
            dataDic.Add(data.id, data);
        }
    }
}
