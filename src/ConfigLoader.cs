/*
 * Reads every game configuration table once and hands each table's text to its singleton config
 * holder. load guards itself with the static isLoad flag. It fetches most tables through
 * GetLoadTxt, which pulls raw bytes from ResourceLoader.instance, decodes them as UTF-8 and splits
 * them into lines. A few tables use the Resources-folder readers, a custom separator or the
 * undivided text instead. Some holders also receive ResourceLoader's isAppStoreCheckModelOpen
 * flag, and optional steps depend on other ResourceLoader switches. The two check methods compare
 * configured ids with loaded assets, fields or dictionaries and report what they find through
 * Debug_our.LogError.
 */
using UnityEngine;
using com.game.common.config.configData;
using System.Collections.Generic;
using com.game.common.game.ZhuShou;

public class ConfigLoader
{
    private static bool isLoad = false;
    /// <summary>
    /// Runs the table inits in a fixed order. isLoad is set only on the last line, so if any read
    /// or init throws part way, the flag stays false. The next call then starts again from the
    /// first table and re-initialises the holders that had already succeeded.
    /// </summary>
    public static void load()
    {
        if (isLoad)
        {

            return;
        }
        // jinengtexiao is read through Resources.Load as a TextAsset rather than through
        // ResourceLoader, and its path keeps the config/ prefix.
        TeXiaoConfigData.GetSelf().Init(GetLoadTxtFromInternal("config/jinengtexiao"));
        // FountInfo is split on ']' instead of on newlines, so each element holds the text up to
        // one closing bracket; for example "a]b]" gives "a", "b" and a trailing empty string.
        FountController.GetSelf().init(GetLoadTxtChar("config/FountInfo", ']'));
        
        moduleLockConfig.GetSelf().Init(GetLoadTxt("config/moduleLock"));
        IPConfig.getSelf().init(GetLoadTxt("config/IpConfig"));
        DaGuanQiaConfigData.getSelf().init(GetLoadTxt("config/daGuanQia"));
        XiaoGuanQiaConfigData.getSelf().init(GetLoadTxt("config/xiaoGuanQia"));
        // Writes the current App Store check flag to the error log channel; the same value goes to
        // the diZi, jiNeng, guaiWu and juntuanfubenguaiwu holders as a second argument.
        UnityEngine.Debug.LogError("ResourceLoader.instance.isAppStoreCheckModelOpen>>" + ResourceLoader.instance.isAppStoreCheckModelOpen);
        DiZiCofigData.getSelf().init(GetLoadTxt("config/diZi"), ResourceLoader.instance.isAppStoreCheckModelOpen);
        JiNengConfigData.getSelf().init(GetLoadTxt("config/jiNeng"),ResourceLoader.instance.isAppStoreCheckModelOpen);
        GoodsConfigData.getSelf().init(GetLoadTxt("config/wuPin"));
        EquipConfigData.getSelf().init(GetLoadTxt("config/zhuangBei"));
        GuaiWuConfigData.getSelf().init(GetLoadTxt("config/guaiWu"), ResourceLoader.instance.isAppStoreCheckModelOpen);
        MingZiConfigData.getSelf().init(GetLoadTxt("config/menPaiQuMing"));
        com.game.common.config.configData.VipConfigData.getSelf().init(GetLoadTxt("config/vip"));
        ZhangMenConfigData.getSelf().init(GetLoadTxt("config/zhangMen"));
        com.game.common.config.configData.ShopConfigData.getSelf().init(GetLoadTxt("config/shop"));
        DiZiShengJiConfigData.getSelf().init(GetLoadTxt("config/diZiShengji"));
        ZhenFaConfigData.getSelf().init(GetLoadTxt("config/zhenFa"));
        ShuXingJianSuoConfigData.getSelf().init(GetLoadTxt("config/shuXingJianSuo"));
        DiZiYuanFenConfigData.getSelf().init(GetLoadTxt("config/diZiDiZiYuanFen"));
        SoundConfigData.getSelf().init(GetLoadTxt("config/sound"));
        LanguageConfigData.getSelf().init(GetLoadTxt("config/language"));
        XueWeiConfigData.getSelf().init(GetLoadTxt("config/xueWei"));
        JingMaiXiShuConfigData.getSelf().init(GetLoadTxt("config/jinMaiExpXiShu"));
        LunJianAwardConfigData.getSelf().init(GetLoadTxt("config/lunjianaward"));
        LunJianBelvilixBaAwardConfigData.getSelf().init(GetLoadTxt("config/belvilixBaAward"));
        QiYuPaiXuConfigData.getSelf().init(GetLoadTxt("config/qiyupaixu"));
        LevelAwardConfigData.getSelf().init(GetLoadTxt("config/levelaward"));
        MeiShiConfigData.getSelf().init(GetLoadTxt("config/meiShi"));
        com.game.common.config.configData.QianDaoConfigData.getSelf().init(GetLoadTxt("config/qiandao"));
        JuQingConfigData.GetSelf().init(GetLoadTxt("config/juqing"));
        ActivityConfigData.getSelf().init(GetLoadTxt("config/huoDong"));
        JiaoliuFenXiangConfigData.getSelf().init(GetLoadTxt("config/JiaoLiuFenXiang"));
        xinShouBangZhuConfigData.getSelf().init(GetLoadTxt("config/XinShouBangZhu"));
        com.game.common.game.ZhuShou.ChengJiuConfigData.getSelf().init(GetLoadTxt("config/chengjiu"));
        XiuLianConfigData.getSelf().init(GetLoadTxt("config/xiulianConfig"));
        XiuLianXinQingConfigData.getSelf().init(GetLoadTxt("config/xiulianXinQing"));
        xiaohuobanjiachengConfigData.getSelf().init(GetLoadTxt("config/xiaohuobanjiacheng"));
        xiaohuobanjiesuoConfigData.getSelf().init(GetLoadTxt("config/xiaohuobanjiesuo"));
        zhandouneiJuqingConfigData.GetSelf().init(GetLoadTxt("config/zhandouneijuqing"));
        RenWuConfigData.getSelf().init(GetLoadTxt("config/meirirenwu"));
        damubiaoConfigData.getSelf().init(GetLoadTxt("config/damubiao"));
        xiaomubiaoConfigData.getSelf().init(GetLoadTxt("config/xiaomubiao"));
        virtrualBattleJuqingConfigData.GetSelf().init(GetLoadTxt("config/virtrualBattalJuqing"));
        com.game.common.config.configData.virtrualBattalConfigData.getSelf().init(GetLoadTxt("config/virtrualBattal"));
        ZhaoXianKaChiConfigData.getSelf().init(GetLoadTxt("config/ZhaoXianKaChi"));
        ZhaoXianXiaoHaoConfigData.getSelf().init(GetLoadTxt("config/ZhaoXianXiaoHao"));
        SuitConfigData.getSelf().init(GetLoadTxt("config/suit"));
        dongHuaJuQingConfigData.getSelf().init(GetLoadTxt("config/dongHuaJuQing"));
        NotificationConfigData.getSelf().init(GetLoadTxt("config/tishi"));
        LiBaoJiangliConfigData.GetSelf().Init(GetLoadTxt("config/libaojiangli"));
        ZhuangbeituijianConfigData.getSelf().init(GetLoadTxt("config/zhuangbeituijian"));
        DiaoluoConfigData.getSelf().init(GetLoadTxt("config/diaoLuo"));
        DasheQiantaiConfigData.getSelf().init(GetLoadTxt("config/dasheqiantai"));
        ClientSpecialLimintCenter.getSelf().init(GetLoadTxt("config/specialLimit"));
        SensitiveConfigData.getSelf().init(GetLoadTxt("config/Sensitive"));
        RoleRecommendationConfig.getSelf().init(GetLoadTxt("config/roleRecommendation"));
        // HideServers is read only when ResourceLoader reports hidden servers; otherwise this
        // method never calls HideServerConfig's Init.
        if (ResourceLoader.instance.HasTheHideServers())
        {
            HideServerConfig.GetSelf().Init(GetLoadTxt("config/HideServers"));
        }
        ServerStatusConfigData.GetSelf().Init(GetLoadTxt("config/serverStatus"));
        GradeCostConfigData.getSelf().init(GetLoadTxt("config/gradecost"));
        ChongWuConfigData.getSelf().init(GetLoadTxt("config/pet"));
        // PrefabLanguge is passed as one undivided string, line breaks included, rather than as an
        // array of lines.
        PrefabTranslationConfig.GetSelf().Init(GetLoadTxtNOSplit("config/PrefabLanguge"));
        storeCardConfig.getSelf().init(GetLoadTxt("config/storeCard"));
        JunTuanConfigData.getSelf().init(GetLoadTxt("config/grade"));
        JunTuanFuBenConfigData.getSelf().init(GetLoadTxt("config/juntuanfuben"));
        JunTuanFuBenGuaiWuConfigData.getSelf().init(GetLoadTxt("config/juntuanfubenguaiwu"), ResourceLoader.instance.isAppStoreCheckModelOpen);
        DaKongConfigData.getself().init(GetLoadTxt("config/zhuangbeidakong"));
        BaoShiConfigData.getSelf().init(GetLoadTxt("config/baoshi"));
        BaoShiHeChengConfigData.getSelf().init(GetLoadTxt("config/baoshihecheng"));
        KuaFuLunJianAwardConfigData.getSelf().init(GetLoadTxt("config/JingJiAward"));
        // The font check sits after FountController was initialised from FountInfo above, since it
        // compares that controller's string fields with its fountInfos keys.
        if (ResourceLoader.instance.ShouldCheckTheBattalAssert)
        {
            CheckFountConfig();
        }
        XingTaoConfigData.getSelf().Init(GetLoadTxt("config/shengXingTao"));
        XingCostConfigData.getSelf().Init(GetLoadTxt("config/shengXingCost"));
        WeishouInit.GetSilef().init(GetLoadTxt("config/weishou"));
        WshoujiesuoData.getSelf().init(GetLoadTxt("config/weishoujiesuo"));
        WeishoushengjiData.GetSilef().init(GetLoadTxt("config/weishoushengji"));
        // Called after every table above is initialised; MainUICtroler.instance must already exist
        // when load runs.
        MainUICtroler.instance.NotificationInit();
        // Passes the inverse of the check flag: with check mode open the app is marked as not
        // passed, and with it closed as passed.
        DataManager.markTheAppStoreHadPass(!ResourceLoader.instance.isAppStoreCheckModelOpen);
        isLoad = true;
    }
    static void checkTheBattalAssert() //复核战斗对象的完整情况，条件是id有对应的prefab、有对应的头像、有对应的身体、技能对应的特效
    {
        // Reads the live dictionaries of the diZi and jiNeng holders, so its results reflect
        // whatever load has put into them.
        Dictionary<int, DiZiData> disziDic = DiZiCofigData.getSelf().dataDic;
        Dictionary<int, JiNengData> jinengDic = JiNengConfigData.getSelf().dataDic;
        // Collect ids of skills whose hit or launch sound clips are missing, for a summary at the
        // end. An id is added once per missing clip, so it can appear more than once.
        List<string> TempShouJiList = new List<string>();
        List<string> TempFaQiList = new List<string>();
        foreach (int id in disziDic.Keys)
        {
            string showID = disziDic[id].showId;
            Debug_our.LogError("开始检测模型" + showID);
            // Each DiZi entry's showId names a folder under role/ holding <showId>_model,
            // <showId>_shenti and <showId>_touxiang. The model is instantiated only to look for
            // its Xuetiao, shadow and spriteRole children and is destroyed after the texture
            // check.
            GameObject go = GameObject.Instantiate(Resources.Load("role/" + showID + "/" + showID + "_model")) as GameObject;
            Transform tttttt = go.transform;
            Transform pp0 = tttttt.Find("Xuetiao");
            Transform pp1 = tttttt.Find("shadow");
            Transform pp2 = tttttt.Find("spriteRole");
            if (pp0 == null || pp1 == null || pp2 == null)
            {
                Debug_our.LogError("模型不完整" + showID);
            }

            Texture2D bodyTexture = Resources.Load("role/" + showID + "/" + showID + "_shenti") as Texture2D;
            Texture2D headTexture = Resources.Load("role/" + showID + "/" + showID + "_touxiang") as Texture2D;
            if (bodyTexture == null || headTexture == null)
            {
                Debug_our.LogError("模型缺少身体和头像" + showID);
            }
            Debug_our.LogError("模型对应的身体和头像完整》》》》" + showID);
            GameObject.Destroy(go);
            SoundData soundData = SoundConfigData.getSelf().getSoundData(showID);
            if (soundData==null)
            {
                Debug_our.LogError("模型对应的声音配置文件是不存在的" + showID);
            }
            AudioClip fightAttackSoundClip = null;
            // A sound id of "-1" is skipped without loading a clip.
            if (soundData.attackSound != "-1")
            {
                fightAttackSoundClip = Resources.Load("Icons/sound/fight/" + soundData.attackSound) as AudioClip;
                if (fightAttackSoundClip == null)
                {
                    Debug_our.LogError("模型对应的attack声音配置文件是不完整的" + showID);
                }
            }
          
            AudioClip fightHitSoundClip = null;
            if (soundData.hitSound != "-1")
            {
                // Any '\r' is removed from hitSound before building the path, because GetLoadTxt
                // splits only on '\n' and a value at the end of a CRLF line could still carry the
                // carriage return.
                fightHitSoundClip = Resources.Load("Icons/sound/fight/" + soundData.hitSound.Replace("\r",string.Empty)) as AudioClip;
                if (fightHitSoundClip == null)
                {
                    Debug_our.LogError("模型对应的hit声音配置文件是不完整的" + showID);
                }
            }
            Debug_our.LogError("模型对应的声音文件完整》》》》" + showID);
        }
        Debug_our.LogError("模型的身体和头像，和声音，检测完毕");
        foreach (int j in jinengDic.Keys)
        {
            JiNengData jied = jinengDic[j];
            Debug_our.LogError("开始检测技能"+jied.id);
            // The skill's TeXiaoID selects a TeXiaoConfig whose three effect ids (faQi, shouJi,
            // QiShou) name prefabs under battleAssets/effect2d/. Each id other than "-1" is
            // instantiated, checked for being active and for a UISpriteAnimation whose UISprite
            // has an atlas, then destroyed.
            TeXiaoConfig xdata = TeXiaoConfigData.GetSelf().GetTheTexiao(jied.TeXiaoID);
            if (xdata.faQiTeXiaoID!="-1")
            {
                GameObject ttp = GameObject.Instantiate(Resources.Load("battleAssets/effect2d/" + xdata.faQiTeXiaoID)) as GameObject;
                if (ttp == null || ttp.activeSelf == false )
                {
          
                    Debug_our.LogError("检测到技能发起特效资源不完整》》id：" + jied.id);
                }
				UISpriteAnimation animation=ttp.GetComponent<UISpriteAnimation>();
				if(animation==null||animation.GetComponent<UISprite>()==null||animation.GetComponent<UISprite>().atlas==null)
				{
                    Debug_our.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>111");
				}
                GameObject.Destroy(ttp);
            }
            Debug_our.LogError("正在检测 受击 特效" + xdata.shouJiTeXiaoId);
            if (xdata.shouJiTeXiaoId != "-1")
            {
                GameObject ttp1 = GameObject.Instantiate(Resources.Load("battleAssets/effect2d/" + xdata.shouJiTeXiaoId)) as GameObject;
                if (ttp1 == null || ttp1.activeSelf == false)
                {
             
                    Debug_our.LogError("检测到技能受击特效资源不完整》》id：" + jied.id);
                }
				UISpriteAnimation animationYYY=ttp1.GetComponent<UISpriteAnimation>();
				if(animationYYY==null||animationYYY.GetComponent<UISprite>()==null||animationYYY.GetComponent<UISprite>().atlas==null)
				{
                    Debug_our.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>22222222222222");
				}
                Debug_our.LogError("shoujitexiao"+jied.id);
                GameObject.Destroy(ttp1);
            }
            Debug_our.LogError("正在检测 起手 特效" + xdata.QiShouTeXiao);
            if (xdata.QiShouTeXiao != "-1")
            {
                GameObject ttp2 = GameObject.Instantiate(Resources.Load("battleAssets/effect2d/" + xdata.QiShouTeXiao)) as GameObject;
                if (ttp2 == null || ttp2.activeSelf == false)
                {
             
                    Debug_our.LogError("检测到技能起手特效资源不完整》》id：" + jied.id);
                }
				UISpriteAnimation animationuuu=ttp2.GetComponent<UISpriteAnimation>();
				if(animationuuu==null||animationuuu.GetComponent<UISprite>()==null||animationuuu.GetComponent<UISprite>().atlas==null)
				{
                    Debug_our.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>333333333333333");
				}
                GameObject.Destroy(ttp2);
            }
            Debug_our.LogError("技能模型检测完毕"+jied.id);
            // ShouJiYinXiao and faQiYinXiao hold ';'-separated clip names. For example "a;b" loads
            // Icons/sound/fight/a and Icons/sound/fight/b, and if both are missing the skill id is
            // added twice.
            string[] shouyinxiao = xdata.ShouJiYinXiao.Split(';');
            for (int i = 0; i < shouyinxiao.Length; i++)
            {
                AudioClip ss = Resources.Load("Icons/sound/fight/" + shouyinxiao[i]) as AudioClip;
                if (ss == null)
                {
                    TempShouJiList.Add(jied.id.ToString());
                    Debug_our.LogError("受击音效不存在" + jied.id);
                }
            }
            string[] faqiyinyue = xdata.faQiYinXiao.Split(';');
            for (int i = 0; i < faqiyinyue.Length; i++)
            {
                AudioClip ss = Resources.Load("Icons/sound/fight/" + faqiyinyue[i]) as AudioClip;
                if (ss == null)
                {
                    TempFaQiList.Add(jied.id.ToString());
                    Debug_our.LogError("发起音效不存在" + jied.id);
                }
            }
        }
        foreach (KeyValuePair<int, DiZiData> ddid in disziDic)
        {
            // Each DiZi entry's putonggongji value also names an effect2d prefab; only its
            // instantiation is checked here, not its sprite animation.
            GameObject ttp = GameObject.Instantiate(Resources.Load("battleAssets/effect2d/" + ddid.Value.putonggongji)) as GameObject;
            if (ttp == null)
            {
                Debug_our.LogError("检测到弟子资源普通攻击特效不完整》》id：" + ddid.Key);
            }
            GameObject.Destroy(ttp);
        }
        Debug_our.LogError("资源检测完毕");
        // '|' on two bools gives the same result as '||' here. The lists are dumped only if at
        // least one clip was missing.
        if (TempShouJiList.Count > 0 | TempFaQiList.Count > 0)
        {
            for (int i = 0; i < TempShouJiList.Count; i++)
            {
                Debug_our.LogError("shouji>>>>>>" + TempShouJiList[i]);
            }
            for (int i = 0; i < TempFaQiList.Count; i++)
            {
                Debug_our.LogError("faqi>>>>>>" + TempFaQiList[i]);

            }
        }

    }


    /// <summary>
    /// Uses reflection to find every public instance string field of FountController and reads each
    /// field's value from FountController.instance. It logs the field name when that value is not a
    /// key of fountInfos; non-string fields are ignored.
    /// </summary>
    static void CheckFountConfig()
    {
        System.Type type = typeof(FountController);
        System.Reflection.FieldInfo[] filedinfos = type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
        foreach (System.Reflection.FieldInfo ff in filedinfos)
        {
            if (ff.FieldType == typeof(string))
            {
                if (!FountController.GetSelf().fountInfos.ContainsKey((string)ff.GetValue(FountController.instance)))
                {
                    Debug_our.LogError(ff.Name);
                }
            }
           
        }
        
    }


    /// <summary>
    /// 加载配置表txt
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public static string[] GetLoadTxt(string url)
    {
        // Every "config/" occurrence is removed, so config/wuPin reaches ResourceLoader as wuPin.
        string urlNew = url.Replace("config/", string.Empty);
        byte[] de = ResourceLoader.instance.getRawResourceBytes(urlNew);
        // Encoding.UTF8.GetString keeps a byte order mark, if present, as U+FEFF at the start of
        // the first line.
        string dataString = System.Text.Encoding.UTF8.GetString(de);
        // Splits on '\n' only and keeps empty entries, so CRLF files leave a '\r' at the end of
        // each line and text ending in a newline yields a final empty string; for example
        // "a\r\nb\n" gives "a\r", "b" and "".
        return dataString.Split("\n".ToCharArray());
    }
    public static string GetLoadTxtNOSplit(string url)
    {
        // Same read as GetLoadTxt, but the decoded text is returned whole.
        string urlNew = url.Replace("config/", string.Empty);
        byte[] de = ResourceLoader.instance.getRawResourceBytes(urlNew);
        string dataString = System.Text.Encoding.UTF8.GetString(de);
        return dataString;
    }
    static string[] GetLoadTxtChar(string url, char split)
    {
        // Same read as GetLoadTxt, but the text is split on the caller's separator instead of
        // '\n'.
        string urlNew = url.Replace("config/", string.Empty);
        byte[] de = ResourceLoader.instance.getRawResourceBytes(urlNew);
        string dataString = System.Text.Encoding.UTF8.GetString(de);
        return dataString.Split(split);
    }
    public static string[] GetLoadInsideTxtChar(string url, char split)
    {
        // Loads a TextAsset from a Resources folder with the path used as given, config/ prefix
        // included, bypassing ResourceLoader.
        TextAsset t = Resources.Load(url) as TextAsset;
        return t.text.Split(split);
    }
    static string[] GetLoadTxtFromInternal(string url)
    {
        // Resources-folder counterpart of GetLoadTxt: same '\n' split, but the path goes to
        // Resources.Load unchanged.
        TextAsset t = Resources.Load(url) as TextAsset;
        return t.text.Split("\n".ToCharArray());
    }

}
