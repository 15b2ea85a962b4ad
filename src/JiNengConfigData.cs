/*
 * Parses the skill table into JiNengData rows, kept in a public dictionary keyed by the id column
 * and reached through a singleton. init walks every row after the two header lines and converts
 * columns 0 to 39 into fields; getWuXueData reads a row by id. With flag set, init also edits
 * effect entries held by TeXiaoConfigData, so that table must already be loaded for the edits to
 * take place.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class JiNengConfigData
{
    private static JiNengConfigData instance;
    public Dictionary<int, JiNengData> dataDic;

    public JiNengConfigData()
    {
        dataDic = new Dictionary<int, JiNengData>();
    }

    public static JiNengConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new JiNengConfigData();
        }
        return instance;
    }

    /// <summary>
    /// Throws KeyNotFoundException when the id wasn't loaded.
    /// </summary>
    public JiNengData getWuXueData(int id)
    {
        return dataDic[id];
    }

    public void init(string[] txts, bool flag = false)
    {
        //文本内容转化 
        for (int i = 2; i < txts.Length; i++)
        {
            string info = txts[i];
            if (info.Length == 0)
            {
                continue;
            }
            // Each row needs at least 40 columns. Numeric columns that are empty or not numbers
            // throw FormatException, except column 27.
            string[] infos = info.Split('\t');

            JiNengData data = new JiNengData();
            //id
            data.id = Convert.ToInt32(infos[0]);
            //name
            data.name = infos[1];
            //icon
            data.tuBiao = infos[2];
            //describe
            data.miaoShu = infos[3];
            //grade
            data.pingZhi = Convert.ToInt32(infos[4]);
            //level
            data.dengJi = Convert.ToInt32(infos[5]);
            // path
            data.shenJia = infos[6];
            //type
            data.leiXing1 = Convert.ToInt32(infos[7]);
            //type2
            data.leiXing2 = Convert.ToInt32(infos[8]);
            //physics
            data.waiGong = Convert.ToInt32(infos[9]);
            //magic
            data.neiGong = Convert.ToInt32(infos[10]);
            //xsdu
            data.shenFa = Convert.ToInt32(infos[11]);
            //injureRatio
            data.shangHaiXiShu = new List<string>(infos[12].Split(';'));
            // Column 12 is kept both split on ';' and as the raw text; for "1;1.5" the list holds
            // two strings.
            data.shangHaiXiShuStr = (infos[12]);
            //injureAttribute
            data.shuXingJiaCheng = infos[13];
            //activeChance
            data.chuFaGaiLv = int.Parse(infos[14]);
            //talentChance
            data.tianFuGaiLv = int.Parse(infos[15]);

            data.shuFaShangXian = int.Parse(infos[16]);

            data.yuanFengName = infos[17];
            data.yuanFenDiZi = infos[18];
            data.yuanFenJiaChen = infos[19];
            data.yuanFenChuFa = System.Convert.ToSingle(infos[20]);
            data.shuXingChaXiShu = System.Convert.ToSingle(infos[21]);
            data.neiZhiCd = int.Parse(infos[22]);
            //StartActionWay
            data.chuShouDongZuoLeiXing = int.Parse(infos[23]);
            //StartActionId
            data.chuShouDongZuoId = infos[24];
            //HitActionId
            data.shouJiDongZuoId = infos[25];
            //SkillEffectWay
            data.faQiTeXiaoLeiXing = int.Parse(infos[26]);

            //type3
            data.kinds = infos[27].Equals(string.Empty) ? 1 : Convert.ToInt32(infos[27]);

            data.qiShouDongZuo = infos[28];

            data.jiNengShengJiJingYan = Convert.ToSingle(infos[29]);

            data.jiNengShengJiJingYanGrow = Convert.ToSingle(infos[30]);

           data.jiNengXieDaiJingYan = Convert.ToSingle(infos[31]);

            data.jiNengXieDaiJingYanGrow = Convert.ToSingle(infos[32]);

            data.icon = infos[33];
            data.zhenQiZhanYong = Convert.ToInt32(infos[34]);
            data.canPianShuLiang = Convert.ToInt32(infos[35]);
            // Each of the three hide flags is true only when its column holds exactly 2; any other
            // number leaves that action shown.
            data.isQishouActionHide = Convert.ToInt32(infos[36]) == 2;


            data.isFeixingActionHide = Convert.ToInt32(infos[37]) == 2;
            data.isHitActionHide = Convert.ToInt32(infos[38]) == 2;

            data.TeXiaoID = Convert.ToInt32(infos[39]);

            // Runs only when flag is set. If the skill's effect entry exists and its diziTexiao
            // ends with "_3D", the id is logged, diziTexiao becomes "-1" and jueseId becomes an
            // empty array. The edits land on the object GetTheTexiao returns, so they reach every
            // later reader of that effect. When skills share one effect id, the first one edits it
            // and the later ones no longer match.
            if (flag)
            {
                if (TeXiaoConfigData.GetSelf().GetTheTexiao(data.TeXiaoID) != null
                    &&TeXiaoConfigData.GetSelf().GetTheTexiao(data.TeXiaoID).diziTexiao.EndsWith("_3D"))
                {
                    Debug.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>" + data.TeXiaoID);
                    TeXiaoConfigData.GetSelf().GetTheTexiao(data.TeXiaoID).diziTexiao = "-1";
                    TeXiaoConfigData.GetSelf().GetTheTexiao(data.TeXiaoID).jueseId = new int[0];
                }
            }


            // Add throws ArgumentException on a repeated id, which stops the load and keeps only
            // the rows added so far.
            dataDic.Add(data.id, data);

        }
    }
}

/// <summary>
/// One parsed skill row; init sets every field from its column.
/// </summary>
public class JiNengData
{
    //id
    public int id;
    //	名字
    public string name;
    //	图标
    public string tuBiao;
    //	描述
    public string miaoShu;
    //	品质
    public int pingZhi;
    //	等级
    public int dengJi;
    //	路径
    public string shenJia;
    //	类型
    public int leiXing1;
    public int leiXing2;
    //	物攻
    public int waiGong;
    //	内攻
    public int neiGong;
    //	速度
    public int shenFa;
    //	伤害系数
    public List<string> shangHaiXiShu= new List<string>();
    public string shangHaiXiShuStr;
    //	伤害系数效果
    public string shuXingJiaCheng;
    //	触发概率
    public int chuFaGaiLv;
    //	天赋概率
    public int tianFuGaiLv;
    //	术法上限
    public int shuFaShangXian;
    //	缘分技能名字
    public string yuanFengName;
    //	缘分地字
    public string yuanFenDiZi;
    //	缘分加臣
    public string yuanFenJiaChen;
    //	缘分触发
    public float yuanFenChuFa;
    //		属性查系数
    public float shuXingChaXiShu;
    //		技能CD
    public int neiZhiCd;
    //		出手动作类型
    public int chuShouDongZuoLeiXing;
    //		出手动作ID
    public string chuShouDongZuoId;
    //		受击ID
    public string shouJiDongZuoId;
    //		法器特效类型
    public int faQiTeXiaoLeiXing;

    public int kinds;
    public string qiShouDongZuo;

    public float jiNengShengJiJingYan;
    public float jiNengShengJiJingYanGrow;

    public float jiNengXieDaiJingYan;
    public float jiNengXieDaiJingYanGrow;
    public string icon;
    public int zhenQiZhanYong;
    public int canPianShuLiang;
    public bool isQishouActionHide;

    public bool isFeixingActionHide;
    public bool isHitActionHide;

    public int TeXiaoID;
}
