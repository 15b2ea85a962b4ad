/*
 * Keeps food entries of id, time and effect text, read from a tab-separated table, in a dictionary
 * keyed by id behind a singleton. getTheData returns null for an unknown id instead of throwing.
 * init's Add throws on a repeated id.
 */
using System;
using System.Collections.Generic;


public class MeiShiConfigData
{
    private Dictionary<int,meishiconfig > data=new Dictionary<int, meishiconfig>();


    public MeiShiConfigData()
    {
        
    }

    private static MeiShiConfigData self=null;
    public static MeiShiConfigData getSelf()
    {
        if (self==null)
        {
            self = new MeiShiConfigData();
            return self;
        }
        return self;
    }

    public meishiconfig getTheData(int id)
    {
        if (data.ContainsKey(id))
        {
            return data[id];
        }
        return null;
    }

    public void init(string[] txts)
    {
        for (int i = 2; i < txts.Length; i++)
        {
            string info = txts[i];
            if (info.Length == 0)
            {
                continue;
            }
            string[] infos = info.Split('\t');
            meishiconfig d = new meishiconfig();
            //id
            d.id = System.Convert.ToInt32(infos[0]);
            //time
            d.time = infos[1];
            //effect
            d.effect = infos[2];

            data.Add(d.id,d);
		}
	}
}
