/*
 * Loads the monster table from tab-separated lines into a dictionary keyed by the id column and
 * hands it out through a singleton. init fills dataDic and getGuaiWuData reads it. When init is
 * called with flag set, each row also gets a substitute name and display id picked from two fixed
 * pools by its id. The static isJunTuanFuBenGuanWu switch decides whether getSelf returns this
 * table or the one from JunTuanFuBenGuaiWuConfigData; while it is true, getSelf never returns this
 * table.
 */
using System;
using System.Collections.Generic;
public class GuaiWuConfigData : ConfigData
{
    public static bool isJunTuanFuBenGuanWu = false ; //这东东是为了 区分  军团副本和各种副本之下的 怪物初始化 时  配置文件id 一样的异同
    private Dictionary<int, GuaiWuData> dataDic;
    public GuaiWuConfigData()
    {
        dataDic = new Dictionary<int, GuaiWuData>();
    }
    private static GuaiWuConfigData instance=null;
    public static GuaiWuConfigData getSelf()
    {

        if (instance == null)
        {
            instance = new GuaiWuConfigData();
        }

        // The local instance is still created first, even when the other table is returned.
        if (!isJunTuanFuBenGuanWu)
            return instance;
        else
        return JunTuanFuBenGuaiWuConfigData.getSelf();
    }
    public override GuaiWuData getGuaiWuData(int id)
    {
        // Throws KeyNotFoundException for an id that init didn't load.
        return dataDic[id];
    }


    private string[] pool = new string[] { "guai1", "guai2", "guai3", "guai4", "guai5", "guai6", "guai9" };
   
    private string GetTheShowIDString(int id)
    {
        // Picks an entry by id modulo the pool size: id 10 gives 10 % 7 = 3, the fourth entry. A
        // negative id gives a negative remainder, and the index then throws.
        return pool[id % pool.Length];
    }
    private string[] pool2 = new string[]{"腓腓", "长右", "朱厌", "肥遗", "赤鱬", "呲铁", "角端"};
   
    private string GetTheName(int id)
    {

        return pool2[id % pool2.Length];
    }
    public void init(string[] txts , bool flag = false)
    {
        // Rows 0 and 1 are header lines and empty lines are skipped. Every other row must have at
        // least 28 tab-separated columns, or indexing throws.
        for (int i = 2; i < txts.Length; i++)
        {
            string info = txts[i];
            if (info.Length == 0)
            {
                continue;
            }
            string[] infos = info.Split('\t');
            GuaiWuData data = new GuaiWuData();
            data.id = int.Parse(infos[0]);
            data._nameTrue = infos[1];
            data._showidTrue = infos[2];
            data.quality = int.Parse(infos[3]);
            data.level = infos[4];
            data.skillid = infos[5];
            data.xingBie = infos[6];
            data.hp = infos[7];
            data.wuLi = infos[8];
            data.neiLi = infos[9];
            data.shenFa = infos[10];
            data.fangYu = infos[11];
            data.mingZhong = infos[12];
            data.shanBi = infos[13];
            data.baoJi = infos[14];
            data.kangBao = infos[15];
            data.huiXin = infos[16];
            data.wuXueShiFangGaiLv = infos[17];
            data.wuXuePoHuaiLiGaiLv = infos[18];
            data.huaJieGaiLv = infos[19];
            data.huaJieJianShang = infos[20];
            data.beiHuaJieGaiLv = infos[21];
            data.beiHuaJieJianShang = infos[22];
            data.jinGang = infos[23];
            data.wuXu = infos[24];
            data.fanJi = infos[25];
            data.puTongGongJi = infos[26];
            data.pugongzhenpin = Convert.ToInt32(infos[27]);


            // Indexer assignment, so a repeated id replaces the earlier row instead of throwing.
            dataDic[data.id] = data;

            if (flag)
            {
                // When flag is false nothing here runs, so the row keeps flag false and the name
                // and showId properties return the table's own values.
                data.flag = flag;
                data._nameFalse = GetTheName(data.id);
                data._showidFalse = GetTheShowIDString(data.id);
            }

        }
    }
}

public class GuaiWuData
{
    public bool flag = false;
    public int id;
    public string _nameTrue;
    public string _nameFalse;
    public string _showidTrue;
    public string _showidFalse;
    public int quality;
    public string level;
    public string skillid;
    public string xingBie;
    public string hp;
    public string wuLi;
    public string neiLi;
    public string shenFa;
    public string fangYu;
    public string mingZhong;
    public string shanBi;
    public string baoJi;
    public string kangBao;
    public string huiXin;
    public string wuXueShiFangGaiLv;
    public string wuXuePoHuaiLiGaiLv;
    public string huaJieGaiLv;
    public string huaJieJianShang;
    public string beiHuaJieGaiLv;
    public string beiHuaJieJianShang;
    public string jinGang;
    public string wuXu;
    public string fanJi;
    public string puTongGongJi;
    public int pugongzhenpin;

    public string name
    {
        get
        {
            if (flag) //纯真版
                return _nameFalse;

            return _nameTrue;
        }
    }
    public string showId
    {
        get
        {
            if (flag) return _showidFalse;

            return _showidTrue;
        }
    }
}
