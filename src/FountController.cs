/*
 * Loads localized text from lines shaped like key[value into a dictionary and returns text by key,
 * falling back to the key itself when no entry exists. init parses the lines into fountInfos and
 * getInfo reads from it, so init has to run before the first lookup. Compare parses two such line
 * sets into its own pair of dictionaries and logs the entries that only the newer set has, without
 * touching fountInfos. GetSelf hands out one shared object. The long run of string fields gives
 * callers named keys to pass to getInfo instead of typing the key text by hand.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;


/// <summary>
/// The class is not static and has an implicit public constructor, so only code that goes through
/// GetSelf or the instance field shares one object; an object built with new has its own
/// fountInfos, which stays null until init is called on it.
/// </summary>
public class FountController
{

    /// <summary>
    /// Public and writable, so any code can replace or clear the shared object. After it is set to
    /// null, the next GetSelf builds a fresh object whose fountInfos is null, and everything loaded
    /// by init on the old object is no longer reachable through GetSelf.
    /// </summary>
    public static FountController instance;

    /// <summary>
    /// Null until init runs, and init assigns a brand-new dictionary on every call. Keys and values
    /// are stored exactly as split, with no trimming. The default string comparer is used, so keys
    /// are case-sensitive and "Guan" and "guan" are different keys. The field is public, so outside
    /// code can also add or remove entries directly.
    /// </summary>
    public Dictionary<string, string> fountInfos;

    /// <summary>
    /// 比较用的新版字体
    /// </summary>
    private Dictionary<string, string> newVersionData;
    /// <summary>
    /// 比较用的老版字体
    /// </summary>
    private Dictionary<string, string> oldVersionData;


    /// <summary>
    /// Creates the shared object on the first call and returns that same object on every later
    /// call, as long as nothing resets instance. The object it returns has no text loaded by this
    /// method, so a caller must still call init before relying on getInfo.
    /// </summary>
    public static FountController GetSelf()
    {
        if (instance == null)
        {
            // The constructor sets no dictionary, so fountInfos on this new object is null until
            // someone calls init.
            instance = new FountController();
        }
        return instance;
    }

    /// <summary>
    ///  
    /// 常量字体本地化 文本比对
    /// </summary>
    public void Compare(string[] newVersion, string[] oldVersion)
    {
        // Both maps are rebuilt on every call, so the entries from an earlier comparison are
        // dropped. They are separate from fountInfos, so running a comparison never changes what
        // getInfo returns.
        newVersionData = new Dictionary<string, string>();
        oldVersionData = new Dictionary<string, string>();

        // The newer lines are parsed first and the older ones afterwards by an identical loop. The
        // difference is taken only once both maps are complete, so the order of the two loops does
        // not affect the result.
        foreach (var pair in newVersion)
        {
            // Split keeps everything after the bracket. A line written as "Title[Hello]" therefore
            // stores "Hello]", closing bracket included. Nothing is trimmed, so if the caller
            // split the source text on newline alone, the carriage return at the end of each line
            // stays part of the value.
            string[] strs = pair.Split('[');
            // Only lines that split into exactly two parts are used: "Title[Hello" gives key Title
            // and value Hello. A line with no bracket gives one part, and a line like "a[b[c"
            // gives three. Both kinds are skipped without any log message, so a stray bracket
            // silently drops that entry.
            if (strs.Length == 2)
            {
                // On a duplicate key the first value read is kept. Later lines with the same key
                // are only logged, so editing the second occurrence has no effect on the
                // comparison.
                if (newVersionData.ContainsKey(strs[0]))
                {
                    Debug.LogError("newVersion字体文件冲突 重复key》》》" + strs[0]);
                }
                else
                {
                    // The verbatim literal is the four typed characters backslash, r, backslash,
                    // n. Replace turns every such occurrence into a real carriage return and line
                    // feed, so "A\r\nB" typed on one line of the source becomes A, a line break,
                    // then B.
                    if (strs[1].Contains(@"\r\n"))
                    {
                        newVersionData.Add(strs[0], strs[1].Replace(@"\r\n", "\r\n"));
                    }
                    else
                    {
                        newVersionData.Add(strs[0], strs[1]);
                    }
                }
            }
        }

        // The older set goes through the same parsing rules, so both sides are normalised the same
        // way. Keys match only when spelled exactly alike, case and surrounding spaces included.
        foreach (var pair in oldVersion)
        {
            string[] strs = pair.Split('[');
            if (strs.Length == 2)
            {
                // Duplicates in the older set get their own message, separate from the newer-set
                // message, so the log shows which input holds the repeated key. As above, the
                // first value read is kept.
                if (oldVersionData.ContainsKey(strs[0]))
                {
                    Debug.LogError("oldVersionData字体文件冲突 重复key》》》" + strs[0]);
                }
                else
                {
                    if (strs[1].Contains(@"\r\n"))
                    {
                        oldVersionData.Add(strs[0], strs[1].Replace(@"\r\n", "\r\n"));
                    }
                    else
                    {
                        oldVersionData.Add(strs[0], strs[1]);
                    }
                }
            }
        }

        // The builder collects every reported entry into one string, so a single log call prints
        // the whole result.
        StringBuilder sb = new StringBuilder();
        // Entries come out in the dictionary's enumeration order, and Dictionary does not
        // guarantee that order. The output sequence can differ from the line order of the newer
        // input.
        foreach (var key in newVersionData)
        {
            // Only keys missing from the older set are reported. A key present in both sets is
            // skipped even when its value changed, and a key found only in the older set never
            // appears in the output.
            if (!oldVersionData.ContainsKey(key.Key))
            {
                // Entries are appended with no separator between them. If the newer set has A[x
                // and B[y and the older set has A[z, the output is "B[y]". With a second new entry
                // C[w the output reads "B[y]C[w]".
                sb.Append(key.Key);
                sb.Append("[" + key.Value + "]");
            }
        }

        // The result goes to the error log and is neither returned nor stored. When no key is new,
        // only the fixed prefix is printed.
        Debug.LogError("字体文件里面需要翻译的是》》" + sb.ToString());
    }

    private struct LanguageItem
    {
        /// <summary>
        ///  中文 
        /// </summary>
        public string DefaultValue;
        /// <summary>
        /// 其他语言
        /// </summary>
        public string FinalValue;

    }
    /// <summary>
    /// Static, so it exists without any instance and is shared by all objects. Its three entries
    /// are literal text, and no method in this class reads them or passes them through getInfo.
    /// </summary>
    public static string[] desc = new string[] { "纯洁，缠绵无息", "执着，忠心善良", "冲动，真诚可爱" };
    /// <summary>
    /// Each of these public fields holds a lookup key, not display text.
    /// getInfo(GetSelf().LoginFailStr) looks up the key "LoginFailStr" and, if the loaded lines
    /// have no such key, returns "LoginFailStr" unchanged. That means a missing entry shows up on
    /// screen as its raw key rather than causing an error.
    /// </summary>
    public string LoginFailStr = "LoginFailStr";
    public string PasswordTwoError = "PasswordTwoError";
    public string UserPasswordNull = "UserPasswordNull";
    public string UserNoGuiFan = "UserNoGuiFan";
    public string PasswordNoGuiFan = "PasswordNoGuiFan";
    public string ZhuCeFailXinXi = "ZhuCeFailXinXi";
    public string ShiYong = "ShiYong";
    public string GuanBin = "GuanBin";
    public string ChuShou = "ChuShou";
    public string DaZhan = "DaZhan";
    public string XieXia = "XieXia";
    public string GengHuan = "GengHuan";
    public string ShengJi = "ShengJi";
    public string Ji = "Ji";
    /// <summary>
    /// The value's case differs from the field name. Lookups use the value and keys are
    /// case-sensitive, so the loaded lines must define "Guan", not "guan".
    /// </summary>
    public string guan = "Guan";
    public string LingQu = "LingQu";
    public string ShangZhenRenShu = "ShangZhenRenShu";
    public string MaxChuZhanDiZi = "MaxChuZhanDiZi";
    public string MeiChengYuDiZi = "MeiChengYuDiZi";
    public string MianTiaoSeccedTiLinHuiFu = "MianTiaoSeccedTiLinHuiFu";
    public string TuPoSucced = "TuPoSucced";
    public string GouMaiSucced = "GouMaiSucced";
    public string MaxShuLu60Char = "MaxShuLu60Char";
    public string BuDongNiDeYiSi = "BuDongNiDeYiSi";
    public string MeiXunZeSaiGongDiZi = "MeiXunZeSaiGongDiZi";
    public string MeiXunZeDanYao = "MeiXunZeDanYao";
    public string DanYaoShuLiang0 = "DanYaoShuLiang0";
    public string DiZiDengJiMax = "DiZiDengJiMax";
    public string MeiDiZi = "MeiDiZi";
    public string MeiDiZiHunPo = "MeiDiZiHunPo";
    public string HunPoShuLiangBuZong = "HunPoShuLiangBuZong";
    public string DengJiKaiFang = "DengJiKaiFang";
    public string DaoJuShuLiangBuZong = "DaoJuShuLiangBuZong";
    public string MeiFangLuDiZiHuoHunPo = "MeiFangLuDiZiHuoHunPo";
    public string YingJingQianDao = "YingJingQianDao";
    public string TianJiaoBuZong = "TianJiaoBuZong";
    public string JiKaiQi = "JiKaiQi";
    public string JinRiYongChuanZiShuDao = "JinRiYongChuanZiShuDao";
    public string MeiZhanFa = "MeiZhanFa";
    public string GongNengWeiKaiFang = "GongNengWeiKaiFang";
    public string BingQi = "BingQi";
    public string TouShi = "TouShi";
    public string FuShi = "FuShi";
    public string ShiPing = "ShiPing";
    public string XieZi = "XieZi";
    public string ZhuangBeiYu = "ZhuangBeiYu";
    public string DaoJu = "DaoJu";
    public string WaiGong = "WaiGong";
    public string NeiGong = "NeiGong";
    public string QinGong = "QinGong";
    public string XinFa = "XinFa";
    public string Wu = "Wu";
    /// <summary>
    /// One through Ten are text keys like the rest, not numbers. Code that wants the displayed word
    /// still has to pass them through getInfo.
    /// </summary>
    public string One = "One";
    public string Two = "Two";
    public string Three = "Three";
    public string Four = "Four";
    public string Five = "Five";
    public string Six = "Six";
    public string Seven = "Seven";
    public string Eight = "Eight";
    public string Nine = "Nine";
    public string Ten = "Ten";
    public string wuequipsuipian = "wuequipsuipian";
    public string wuzhenfasuipian = "wuzhenfasuipian";
    public string wuskillsuipian = "wuskillsuipian";
    public string canpian = "canpian";
    public string zhi = "zhi";
    public string wurenhecanpian = "wurenhecanpian";
    public string jianshaopinhecishu = "jianshaopinhecishu";
    public string yiyougaicanpian = "yiyougaicanpian";
    public string yuanqibuzu = "yuanqibuzu";
    public string wukelveduosuipian = "wukelveduosuipian";
    public string huodecanpian = "huodecanpian";
    public string pinhejinleyibu = "pinhejinleyibu";
    public string paodetaikuai = "paodetaikuai";
    public string guabudizhong = "guabudizhong";
    public string lveduochenggong = "lveduochenggong";
    public string lveduoshibai = "lveduoshibai";
    public string hechengshibai = "hechengshibai";
    public string JinBi = "JinBi";
    public string YuanBao = "YuanBao";
    public string ShengWang = "ShengWang";
    public string JingYan = "JingYan";
    public string LingQuChengGong = "LingQuChengGong";
    public string Tab_EnterJinJie = "Tab_EnterJinJie";

    /// <summary>
    /// Lookups depend only on each field's string value. Renaming a field leaves lookups working,
    /// while changing its value requires the same change to the key in the loaded lines, or getInfo
    /// will return the new value as raw text.
    /// </summary>
    public string mingzitaichang = "mingzitaichang";
    public string mingzitaiduan = "mingzitaiduan";
    public string dengjiyizuida = "dengjiyizuida";
    public string xuanzeshangzhenweishu = "xuanzeshangzhenweishu";
    public string shiweihunpobuzu = "shiweihunpobuzu";
    public string weishouhunpobuzu = "weishouhunpobuzu";
    public string weishouyishangzhen = "weishouyishangzhen";
    public string chenggonghuoquweushou = "chenggonghuoquweushou";
    public string shengjichenggong = "shengjichenggong";
    public string shengjishibai = "shengjishibai";
    public string weizhiweikaiqi = "weizhiweikaiqi";
    public string MeiWeishou = "MeiWeishou";
    public string yishangzhen = "yishangzhen";
    public string weibushu = "weibushu";
    public string weishou = "weishou";
    public string leixinng = "leixinng";
    public string weishoumiaoshu = "weishoumiaoshu";
    public string meiyougaiwanjia = "meiyougaiwanjia";
    public string tainjiahaoyou = "tainjiahaoyou";
    public string fenzhongqian = "fenzhongqian";
    public string wo = "wo";
    public string qingshuruhaoyoumingchen = "qingshuruhaoyoumingchen";
    public string yixianghaoyoufasongxinxi = "yixianghaoyoufasongxinxi";

    public string xiaoxifasongshibai = "xiaoxifasongshibai";
    public string yijingtongyi = "yijingtongyi";
    public string yijingjujue = "yijingjujue";
    public string yishanchuhaoyou = "yishanchuhaoyou";
    public string shuruxiaoxineirong = "shuruxiaoxineirong";
    public string tiaozhuanshengli = "tiaozhuanshengli";
    public string dianjitianjiahaoyou = "dianjitianjiahaoyou";
    public string zhenzhong = "zhenzhong";
    public string zhenshou = "zhenshou";
    public string zhenwei = "zhenwei";
    string CurrentProcess = string.Empty;
    public string yijingchilamian = "yijingchilamian";
    public string buytiliChengGong = "buytiliChengGong";
    public string RenameSuccess = "RenameSuccess";
    public string TurnNumber = "TurnNumber";
    public string TodayYongChuangNumber = "TodayYongChuangNumber";
    public string currentRanking = "currentRanking";
    public string jishaboss = "jishaboss";
    public string CurrentNumberShangzhen = "CurrentNumberShangzhen";
    public string mingduiyuan = "mingduiyuan";
    public string mingduiyuan2 = "mingduiyuan2";
    public string CurentEquipLevel = "CurentEquipLevel";
    public string LevelCurrentNext = "LevelCurrentNext";
    public string equipLimit = "equipLimit";
    public string CurrentEquiped = "CurrentEquiped";
    public string jianzhuangbei = "jianzhuangbei";
    public string jianzhuangbei2 = "jianzhuangbei2";
    public string currentNext = "currentNext";
    public string UnitAndLimit = "UnitAndLimit";
    public string xiulianTisheng = "xiulianTisheng";
    public string jingmaizengqiang = "jingmaizengqiang";
    public string yourLevel = "yourLevel";
    public string EnterXiuLian = "EnterXiuLian";
    /// <summary>
    /// The value's spelling and case differ from the field name, so the loaded lines must contain
    /// the key "Enterqianghua" exactly as written here.
    /// </summary>
    public string EnterQiangHua = "Enterqianghua";
    public string EnterJinJie = "EnterJinJie";
    /// <summary>
    /// From here on, many keys carry a prefix before an underscore. getInfo treats the prefix and
    /// the underscore like any other characters, so the entire string must match a key in the
    /// loaded lines.
    /// </summary>
    public string BubaiResultUI_weibeijisha = "BubaiResultUI_weibeijisha";
    public string BubaiShenhuaPanel_shaoyuwu = "BubaiShenhuaPanel_shaoyuwu";
    public string BubaiShenhuaUI_jingjishengwang = "BubaiShenhuaUI_jingjishengwang";
    public string BubaiShenhuaUI_extraGet = "BubaiShenhuaUI_extraGet";
    public string BubaiShenhuaUI_waitRelive = "BubaiShenhuaUI_waitRelive";
    public string BubaiShenhuaUI_second = "BubaiShenhuaUI_second";
    public string BubaiShenhuaUI_yuanbaobuzu = "BubaiShenhuaUI_yuanbaobuzu";
    public string BubaiShenhuaUI_niduiboss = "BubaiShenhuaUI_niduiboss";
    public string BubaiShenhuaUI_deshanghai = "BubaiShenhuaUI_deshanghai";
    public string BuySuccessTips_nigoumaide = "BuySuccessTips_nigoumaide";
    public string BuZhen_zhenshou = "BuZhen_zhenshou";
    public string BuZhen_zhenzhong = "BuZhen_zhenzhong";
    public string BuZhen_zhenwei = "BuZhen_zhenwei";
    public string ChongwuUIControl_duiwudengji = "ChongwuUIControl_duiwudengji";
    public string ChongwuUIControl_jikaifang = "ChongwuUIControl_jikaifang";
    public string ChongwuUIControl_gaichongwu = "ChongwuUIControl_gaichongwu";
    public string ChongwuUIControl_weiyangchenggong = "ChongwuUIControl_weiyangchenggong";
    public string ChongwuUIControl_chenggongzhi = "ChongwuUIControl_chenggongzhi";
    public string ChongwuUIControl_ji = "ChongwuUIControl_ji";
    public string ChongwuUIControl_huodele = "ChongwuUIControl_huodele";
    public string ChongwuUIControl_dianchengzhangzhi = "ChongwuUIControl_dianchengzhangzhi";
    public string ChongZhiGiftPanel_xiaoshi = "ChongZhiGiftPanel_xiaoshi";
    public string ChongZhiGiftPanel_fen = "ChongZhiGiftPanel_fen";
    public string ChongZhiGiftPanel_miao = "ChongZhiGiftPanel_miao";
    public string ChoujiangPanel_huode = "ChoujiangPanel_huode";
    public string ChoujiangPanel_choujiangshibai = "ChoujiangPanel_choujiangshibai";
    public string ChoujiangPanel_mianfeicishu = "ChoujiangPanel_mianfeicishu";
    public string ChoujiangPanel_jinbibuzu = "ChoujiangPanel_jinbibuzu";
    public string CreatPlayerUI_wanjianicheng = "CreatPlayerUI_wanjianicheng";
    public string DaoJuYongControl_goumai = "DaoJuYongControl_goumai";
    public string DaoJuYongControl_shiyong = "DaoJuYongControl_shiyong";
    public string DaoJuYongControl_yuanbaobuzu = "DaoJuYongControl_yuanbaobuzu";
    public string DaoJuYongControl_qinyuanbao = "DaoJuYongControl_qinyuanbao";
    public string DaoJuYongControl_qianwangshangcheng = "DaoJuYongControl_qianwangshangcheng";
    public string DaoJuYongControl_baoqianchongzhi = "DaoJuYongControl_baoqianchongzhi";
    public string DashePanel_jinrihaikeyi = "DashePanel_jinrihaikeyi";
    public string DashePanel_ci = "DashePanel_ci";
    public string DashePanel_meitian = "DashePanel_meitian";
    public string DashePanel_ershisi = "DashePanel_ershisi";
    public string DashePanel_dian = "DashePanel_dian";
    public string DashePanel_chongzhi = "DashePanel_chongzhi";
    public string DashePanel_shuaxin = "DashePanel_shuaxin";
    public string DashePanel_mianfeijihui = "DashePanel_mianfeijihui";
    public string DashePanel_mianfeicishu = "DashePanel_mianfeicishu";
    public string DashePanel_jinbi = "DashePanel_jinbi";
    public string DashePanel_jinbibuzu = "DashePanel_jinbibuzu";
    public string DashePanel_zhecishuaxin = "DashePanel_zhecishuaxin";
    public string DashePanel_ninjinri = "DashePanel_ninjinri";
    public string DashePanel_zhegefuben = "DashePanel_zhegefuben";
    public string DiZiAboutControl_qinnidedengji = "DiZiAboutControl_qinnidedengji";
    public string DiZiAboutControl_cainengjinruqianghua = "DiZiAboutControl_cainengjinruqianghua";
    public string DiZiAboutControl_dengji = "DiZiAboutControl_dengji";
    public string DiZiAboutControl_jingyan = "DiZiAboutControl_jingyan";
    public string DiZiControl_yizhuwei = "DiZiControl_yizhuwei";
    public string DiZiControl_kejinjie = "DiZiControl_kejinjie";
    public string DiZiControl_bukejinjie = "DiZiControl_bukejinjie";
    public string DiZiControl_dadao = "DiZiControl_dadao";
    public string DiZiControl_kezhaomu = "DiZiControl_kezhaomu";
    public string DiZiEquipControl_zhuangbeiyu = "DiZiEquipControl_zhuangbeiyu";
    public string DiZiEquipControl_genghuan = "DiZiEquipControl_genghuan";
    public string DiZiEquipControl_zhuangbei = "DiZiEquipControl_zhuangbei";
    public string DiZiEquipControl_ji = "DiZiEquipControl_ji";
    public string DiZiInfoPanel_sudu = "DiZiInfoPanel_sudu";
    public string DiZiInfoPanel_jingqi = "DiZiInfoPanel_jingqi";
    public string DiZiInfoPanel_liliang = "DiZiInfoPanel_liliang";
    public string DiZiInfoPanel_shizhan = "DiZiInfoPanel_shizhan";
    public string DiZiInfoPanel_cheng = "DiZiInfoPanel_cheng";
    public string DiZiJingMaiInfo_chongzhixuewei = "DiZiJingMaiInfo_chongzhixuewei";
    public string DiZiJingMaiInfo_jingmaiyidaoda = "DiZiJingMaiInfo_jingmaiyidaoda";
    public string DiZiJingMaiInfo_jingmai = "DiZiJingMaiInfo_jingmai";
    public string DiZiJingMaiShengJi_jingmai = "DiZiJingMaiShengJi_jingmai";
    public string DiZiJinJiePanel_shengming = "DiZiJinJiePanel_shengming";
    public string DiZiJinJiePanel_liliang = "DiZiJinJiePanel_liliang";
    public string DiZiJinJiePanel_jingli = "DiZiJinJiePanel_jingli";
    public string DiZiJinJiePanel_sudu = "DiZiJinJiePanel_sudu";
    public string DiZiJinJiePanel_fangyu = "DiZiJinJiePanel_fangyu";
    public string DiZiJinJiePanel_mingzhong = "DiZiJinJiePanel_mingzhong";
    public string DiZiJinJiePanel_shanbi = "DiZiJinJiePanel_shanbi";
    public string DiZiJinJiePanel_baoji = "DiZiJinJiePanel_baoji";
    public string DiZiJinJiePanel_kangbao = "DiZiJinJiePanel_kangbao";
    public string DiZiJinJiePanel_huixin = "DiZiJinJiePanel_huixin";
    public string DiZiJinJiePanel_yu = "DiZiJinJiePanel_yu";
    public string DiZiJinJiePanel_chuandai = "DiZiJinJiePanel_chuandai";
    public string DiZiJinJiePanel_qishangzhen = "DiZiJinJiePanel_qishangzhen";
    public string DiZiJinJiePanel_zhuangbei = "DiZiJinJiePanel_zhuangbei";
    public string DiZiJinJiePanel_shangzhen = "DiZiJinJiePanel_shangzhen";
    public string DiZiJinJiePanel_gaiduiyuan = "DiZiJinJiePanel_gaiduiyuan";
    public string DiZiJinJiePanel_jie = "DiZiJinJiePanel_jie";
    public string DiZiSkillsControl_zhuangbeiyu = "DiZiSkillsControl_zhuangbeiyu";
    public string FDiscibleCheckBox_chunjie = "FDiscibleCheckBox_chunjie";
    public string FDiscibleCheckBox_zhizhuo = "FDiscibleCheckBox_zhizhuo";
    public string FDiscibleCheckBox_chongdong = "FDiscibleCheckBox_chongdong";
    public string UtiTools_nan = "UtiTools_nan";
    public string UtiTools_nv = "UtiTools_nv";
    public string UtiTools_zanweiqueding = "UtiTools_zanweiqueding";
    public string UtiTools_jingyurenshu = "UtiTools_jingyurenshu";
    public string UtiTools_jingyuhuanshu = "UtiTools_jingyuhuanshu";
    public string UtiTools_jingyutishu = "UtiTools_jingyutishu";
    public string UtiTools_tishushengmingjianxiu = "UtiTools_tishushengmingjianxiu";
    public string UtiTools_renshutishujianxiu = "UtiTools_renshutishujianxiu";
    public string UtiTools_tishurenshujianxiu = "UtiTools_tishurenshujianxiu";
    public string UtiTools_renshufangyujianxiu = "UtiTools_renshufangyujianxiu";
    public string UtiTools_huanshufangyujianxiu = "UtiTools_huanshufangyujianxiu";
    public string UtiTools_tishuhuanshujianxiu = "UtiTools_tishuhuanshujianxiu";
    public string UtiTools_huanshurenshujianxiu = "UtiTools_huanshurenshujianxiu";
    public string UtiTools_renshushengmingjianxiu = "UtiTools_renshushengmingjianxiu";
    public string UtiTools_huanshutishujianxiu = "UtiTools_huanshutishujianxiu";
    public string UtiTools_fangyurugang = "UtiTools_fangyurugang";
    public string UtiTools_renshuhuanshujianxiu = "UtiTools_renshuhuanshujianxiu";
    public string UtiTools_huanshushengmingjianxiu = "UtiTools_huanshushengmingjianxiu";
    public string UtiTools_shengmingrenshujianxiu = "UtiTools_shengmingrenshujianxiu";
    public string UtiTools_tishufangyujianxiu = "UtiTools_tishufangyujianxiu";
    public string UtiTools_shengmingtishujianxiu = "UtiTools_shengmingtishujianxiu";
    public string UtiTools_fangyurenshujianxiu = "UtiTools_fangyurenshujianxiu";
    public string UtiTools_shengminghuanshujianxiu = "UtiTools_shengminghuanshujianxiu";
    public string UtiTools_shengmingwangsheng = "UtiTools_shengmingwangsheng";
    public string UtiTools_fangyushengmingjianxiu = "UtiTools_fangyushengmingjianxiu";
    public string UtiTools_fangyutishujianxiu = "UtiTools_fangyutishujianxiu";
    public string UtiTools_xunjierufeng = "UtiTools_xunjierufeng";
    public string UtiTools_sudushengmingjianxiu = "UtiTools_sudushengmingjianxiu";
    public string UtiTools_shengmingsudujianxiu = "UtiTools_shengmingsudujianxiu";
    public string UtiTools_fangyuesudujianxiu = "UtiTools_fangyuesudujianxiu";
    public string UtiTools_sudufangyujianxiu = "UtiTools_sudufangyujianxiu";
    public string UtiTools_zanweiquedingde = "UtiTools_zanweiquedingde";
    public string UtiTools_ding = "UtiTools_ding";
    public string UtiTools_bing = "UtiTools_bing";
    public string UtiTools_yi = "UtiTools_yi";
    public string UtiTools_jia = "UtiTools_jia";
    /// <summary>
    /// Its prefix is spelled differently from the UtiTools_ keys above. Each key is matched
    /// literally, so the loaded lines must use each spelling exactly as it appears here.
    /// </summary>
    public string UITools_hunpo = "UITools_hunpo";
    public string VipMediator_chongzhichenggong = "VipMediator_chongzhichenggong";
    public string MainUIControler_fanhuidenglu = "MainUIControler_fanhuidenglu";
    public string MainUIControler_chongxinlianjie = "MainUIControler_chongxinlianjie";
    public string XiaoFeiGiftPanel_leijixiaofei = "XiaoFeiGiftPanel_leijixiaofei";
    public string ChongZhiGiftPanel_leijichongzhi = "ChongZhiGiftPanel_leijichongzhi";
    public string TanChuKuangControl_chongzhihuodongTitle = "TanChuKuangControl_chongzhihuodongTitle";
    public string TanChuKuangControl_chongzhihuodongtishi = "TanChuKuangControl_chongzhihuodongtishi";
    public string TanChuKuangControl_xiaofeihuodongTitle = "TanChuKuangControl_xiaofeihuodongTitle";
    public string TanChuKuangControl_xiaofehuodongtishi = "TanChuKuangControl_xiaofehuodongtishi";
    public string ChangePasswordtController_xiugaichengong = "ChangePasswordtController_xiugaichengong";
    public string ChangePasswordtController_xiugaishibai = "ChangePasswordtController_xiugaishibai";
    public string chushouchenggong = "chushouchenggong";
    public string shengxingchenggong = "shengxingchenggong";
    public string shengxingshibai = "shengxingshibai";
    public string yixuanze = "yixuanze";
    public string xuanzedashangxian = "xuanzedashangxian";
    public string jingjijingyan = "jingjijingyan";
    public string kuafupaiming = "kuafupaiming";
    public string jinrimianfeicishu = "jinrimianfeicishu";
    public string meirihuifu = "meirihuifu";
    public string houkemianfeizhaomu = "houkemianfeizhaomu";
    public string kemianfeizhaomu = "kemianfeizhaomu";
    public string kewuxiangoumai = "kewuxiangoumai";
    public string jinxiangoumai = "jinxiangoumai";
    public string jikegoumai = "jikegoumai";
    public string xuyaodadao = "xuyaodadao";
    public string kegoumai = "kegoumai";
    public string xuanzezhuangbei = "xuanzezhuangbei";
    public string bunengshengxing = "bunengshengxing";
    public string chongzhu = "chongzhu";
    public string daojuhuojinqianbuzu = "daojuhuojinqianbuzu";
    public string zaiqianhua = "zaiqianhua";
    public string qianhuajieguo = "qianhuajieguo";
    public string yijianqianghuayulan = "yijianqianghuayulan";
    public string qianghuayulan = "qianghuayulan";
    public string yidashangxian = "yidashangxian";
    public string jixuqianghua = "jixuqianghua";
    public string qianghua = "qianghua";
    public string yijianqianghua = "yijianqianghua";
    public string Sjizhuangbei = "Sjizhuangbei";
    public string Ajizhuangbei = "Ajizhuangbei";
    public string Bjizhuangbei = "Bjizhuangbei";
    public string Cjizhuangbei = "Cjizhuangbei";
    public string zhiqian = "zhiqian";
    public string ganggang = "ganggang";
    public string minute = "minute";
    public string meitianmobai = "meitianmobai";
    public string mobaichenggonghuode = "mobaichenggonghuode";
    public string gongxun = "gongxun";
    public string juntuandengji = "juntuandengji";
    public string gongxunbuzu = "gongxunbuzu";
    public string JunTuanFuBenChongZhiChengGong = "JunTuanFuBenChongZhiChengGong";
    public string JunTuanFuBenChongZhiShiBai = "JunTuanFuBenChongZhiShiBai";
    public string JinTianDeGongDaCiShuYongWanLe = "JinTianDeGongDaCiShuYongWanLe";
    public string BenGuanYiMan = "BenGuanYiMan";
    public string shurubunengweikong = "shurubunengweikong";
    public string shuruhanyouminganzi = "shuruhanyouminganzi";
    public string jianshedubuzu = "jianshedubuzu";
    public string juntuanshengzhi = "juntuanshengzhi";
    public string shenqingzhong = "shenqingzhong";
    public string shenqing = "shenqing";
    public string tuanzhang = "tuanzhang";
    public string futuanzhang = "futuanzhang";
    public string chengyuan = "chengyuan";
    public string tongyi = "tongyi";
    public string juntuanrenshuyiman = "juntuanrenshuyiman";
    public string online = "online";
    public string outline = "outline";
    public string createfail = "createfail";
    public string createsuccess = "createsuccess";
    public string tijiaochenggong = "tijiaochenggong";
    public string tijiaoshibai = "tijiaoshibai";
    public string quxiaoshenqingchenggong = "quxiaoshenqingchenggong";
    public string quxiaoshenqingshibai = "quxiaoshenqingshibai";
    public string tuichujuntuanchenggong = "tuichujuntuanchenggong";
    public string tuichujuntuanshibai = "tuichujuntuanshibai";
    public string xiugaixuanyanchenggong = "xiugaixuanyanchenggong";
    public string xiugaixuanyanshibai = "xiugaixuanyanshibai";
    public string jiesanjuntuanchenggong = "jiesanjuntuanchenggong";
    public string jiesanjuntuanshibai = "jiesanjuntuanshibai";
    public string vipdengjidadao = "vipdengjidadao";
    public string cainengchuangjianjuntuan = "cainengchuangjianjuntuan";
    public string yu = "yu";
    public string qishangzhen = "qishangzhen";
    public string chuandai = "chuandai";
    public string zhuangbei = "zhuangbei";
    public string shangzhen = "shangzhen";
    public string jixue = "jixue";
    public string lihaixiulian = "lihaixiulian";
    public string xiulianshibai = "xiulianshibai";
    public string xiulianchenggong = "xiulianchenggong";
    public string shengwangbuzu = "shengwangbuzu";
    public string qinshengwangbuzu = "qinshengwangbuzu";
    public string qianwangjingji = "qianwangjingji";
    public string wupin = "wupin";
    public string shuaxinxiulian = "shuaxinxiulian";
    public string xiulianchenggonglv = "xiulianchenggonglv";
    public string xushengwang = "xushengwang";
    public string shiyongchenggong = "shiyongchenggong";
    public string shiyongbuchenggong = "shiyongbuchenggong";

    /// <summary>
    /// These are twenty-eight numbered keys, guideTips1 through guideTips28. A lookup for a number
    /// outside that range is not an error: getInfo("guideTips29") returns the text "guideTips29"
    /// unless the loaded lines define it.
    /// </summary>
    public string guideTips1 = "guideTips1";
    public string guideTips2 = "guideTips2";
    public string guideTips3 = "guideTips3";
    public string guideTips4 = "guideTips4";
    public string guideTips5 = "guideTips5";
    public string guideTips6 = "guideTips6";
    public string guideTips7 = "guideTips7";
    public string guideTips8 = "guideTips8";
    public string guideTips9 = "guideTips9";
    public string guideTips10 = "guideTips10";
    public string guideTips11 = "guideTips11";
    public string guideTips12 = "guideTips12";
    public string guideTips13 = "guideTips13";
    public string guideTips14 = "guideTips14";
    public string guideTips15 = "guideTips15";
    public string guideTips16 = "guideTips16";
    public string guideTips17 = "guideTips17";
    public string guideTips18 = "guideTips18";
    public string guideTips19 = "guideTips19";
    public string guideTips20 = "guideTips20";
    public string guideTips21 = "guideTips21";
    public string guideTips22 = "guideTips22";
    public string guideTips23 = "guideTips23";
    public string guideTips24 = "guideTips24";
    public string guideTips25 = "guideTips25";
    public string guideTips26 = "guideTips26";
    public string guideTips27 = "guideTips27";
    public string guideTips28 = "guideTips28";
    public string xingshubuzu = "xingshubuzu";
    public string yilingquguo = "yilingquguo";
    public string hui = "hui";
    public string xuputong = "xuputong";
    public string xugaoshou = "xugaoshou";
    public string huodezhenfacanpian = "huodezhenfacanpian";
    public string huoderenshucanpian = "huoderenshucanpian";
    public string huodezhuangbeicanpian = "huodezhuangbeicanpian";
    public string zhengwu = "zhengwu";
    public string huanghun = "huanghun";
    public string dian = "dian";
    public string meidaoshijian = "meidaoshijian";
    public string yijingshangzhuo = "yijingshangzhuo";
    public string yijingchile = "yijingchile";
    public string shijianguole = "shijianguole";
    public string gongxitilizengjia = "gongxitilizengjia";
    public string tianhuode = "tianhuode";
    public string tian = "tian";
    public string zero = "zero";
    public string chang = "chang";
    public string bunengtiaozhanziji = "bunengtiaozhanziji";
    public string yijingxiazai = "yijingxiazai";
    public string gewenjian = "gewenjian";
    public string meishifenzhong = "meishifenzhong";
    public string zanwu = "zanwu";
    public string zanwutiaozhanzhe = "zanwutiaozhanzhe";
    public string jingjidi = "jingjidi";
    public string mingkelingqujiangli = "mingkelingqujiangli";
    public string xiayijieduanjiangli = "xiayijieduanjiangli";
    public string ming = "ming";
    public string kelingquzuorijiangli = "kelingquzuorijiangli";
    public string kelingquzuoripaimingjiangli = "kelingquzuoripaimingjiangli";
    public string xianjieduanjiangli = "xianjieduanjiangli";
    public string meitiankezai24dian = "meitiankezai24dian";
    public string jingjidengji = "jingjidengji";
    public string yinbi = "yinbi";
    public string duiwudengjixu = "duiwudengjixu";
    public string jikaiqi = "jikaiqi";
    public string quedingtuichuyouxima = "quedingtuichuyouxima";
    public string yizhuwei = "yizhuwei";
    public string juan = "juan";
    public string cijuanweikaiqi = "cijuanweikaiqi";
    public string zhengzaijiazaipeizhi = "zhengzaijiazaipeizhi";
    public string yongyou = "yongyou";
    public string ge = "ge";
    public string ningdepaiming = "ningdepaiming";
    public string weijinrupaiming = "weijinrupaiming";
    public string qitazhanghaodenglu = "qitazhanghaodenglu";
    public string fuwuqitidiao = "fuwuqitidiao";
    public string yibaohucishu = "yibaohucishu";
    public string ci = "ci";
    public string shenmijiangli = "shenmijiangli";
    public string zaifabu = "zaifabu";
    public string tianshengji = "tianshengji";
    public string xiaoyu = "xiaoyu";
    public string bunengjinru = "bunengjinru";
    public string bunengqiandao = "bunengqiandao";
    public string guwuyici = "guwuyici";
    public string guwushici = "guwushici";
    public string fuhuo = "fuhuo";
    public string baohugangshou = "baohugangshou";
    public string guankashangweikaiqi = "guankashangweikaiqi";
    public string zhengzaiheduibendiziyuan = "zhengzaiheduibendiziyuan";
    public string bendiziyuandoushihaode = "bendiziyuandoushihaode";
    public string yigongyou = "yigongyou";
	public string wenjianxuxiazaidaxiao = "wenjianxuxiazaidaxiao";
    public string xiazaiwancheng = "xiazaiwancheng";
    public string yinliang = "yinliang";
    public string duiyuan = "duiyuan";
    public string chuzhan = "chuzhan";
    public string meiyougengmingling = "meiyougengmingling";
    public string wupinbuzu = "wupinbuzu";
    public string wupinbuzuqianwangshangcheng = "wupinbuzuqianwangshangcheng";
    public string qianwangshangcheng = "qianwangshangcheng";
    public string xiulianxuanxiang = "xiulianxuanxiang";
    public string kaishixiulian = "kaishixiulian";
    public string shouchong = "shouchong";
    public string shanchujuese = "shanchujuese";
    public string querencicaozuo = "querencicaozuo";
    public string yuanbaoqingling = "yuanbaoqingling";
    public string yanzhengmacuowu = "yanzhengmacuowu";
    public string dengjixiaoyuba = "dengjixiaoyuba";
    public string chongzhichenggongfanhui = "chongzhichenggongfanhui";
    public string chongzhishibai = "chongzhishibai";
    public string tijiaotaikuai = "tijiaotaikuai";
    public string ganxieningdeyijian = "ganxieningdeyijian";
    public string jianchacdkey = "jianchacdkey";
    public string duihuanchenggong = "duihuanchenggong";
    public string cdkeyshiyongguo = "cdkeyshiyongguo";
    public string duihuanchaoshi = "duihuanchaoshi";
    public string chongfuduihuan = "chongfuduihuan";
    public string baoji = "baoji";
    public string huajie = "huajie";
    public string fanji = "fanji";
    public string xuchongzhida = "xuchongzhida";
    public string xuxiaofeida = "xuxiaofeida";
    public string di = "di";
    public string mingwupinjiangli = "mingwupinjiangli";
    public string quedingchushou = "quedingchushou";
    public string makehuode = "makehuode";
    public string chenggonglveduo = "chenggonglveduo";
    public string suipianqingxuanzejiangli = "suipianqingxuanzejiangli";
    public string weichenggonglveduo = "weichenggonglveduo";
    public string guandexingshu = "guandexingshu";
    public string kehuifu = "kehuifu";
    public string huifutili = "huifutili";
    public string jinrishengyucishu = "jinrishengyucishu";
    public string tiaozhancishubuzu = "tiaozhancishubuzu";
    public string cijingjitiaozhanjihui = "cijingjitiaozhanjihui";
    public string huifuyuanqi = "huifuyuanqi";
    public string goumaiguanka = "goumaiguanka";
    public string qingkongcishu = "qingkongcishu";
    public string shuruduiwuming = "shuruduiwuming";
    public string chongxishuruduiwuming = "chongxishuruduiwuming";
    public string dengji = "dengji";
    public string fushuxing = "fushuxing";
    public string chushi = "chushi";
    public string chengzhang = "chengzhang";
    public string jian = "jian";
    public string shenjia = "shenjia";
    public string zhanzhenqi = "zhanzhenqi";
    public string shizhanyunyongshicheng = "shizhanyunyongshicheng";
    public string sudu = "sudu";
    public string jingqi = "jingqi";
    public string liliang = "liliang";
    public string shizhanyunyong = "shizhanyunyong";
    public string cheng = "cheng";
    public string huodehunpo = "huodehunpo";
    public string shouejizugoudehunpo = "shouejizugoudehunpo";
    public string hunpoliebiao = "hunpoliebiao";
    public string jixu = "jixu";
    public string kaiqijingmai = "kaiqijingmai";
    public string shangzhendizi = "shangzhendizi";
    public string shengjijiangli = "shengjijiangli";
    public string jingjiyindao = "jingjiyindao";
    public string gaoshoufuben = "gaoshoufuben";
    public string xiulianyindao = "xiulianyindao";
    public string qianghuayindao = "qianghuayindao";
    public string qindengjidayu = "qindengjidayu";
    public string jicainengjinru = "jicainengjinru";
    public string dangqianyongyou = "dangqianyongyou";
    public string zhengzaiheduibanbenhao = "zhengzaiheduibanbenhao";
    public string tixing = "tixing";
    public string baomingneibucuowu = "baomingneibucuowu";
    public string meiyouwangluo = "meiyouwangluo";
    public string queding = "queding";
    public string lianwangshibai = "lianwangshibai";
    public string gengxintishi = "gengxintishi";
    public string faxianxinbanben = "faxianxinbanben";
    public string qianwanggengxin = "qianwanggengxin";
    public string dangqianyouxibanben = "dangqianyouxibanben";
    public string zuixinyouxibanben = "zuixinyouxibanben";
    public string weizhicuowu = "weizhicuowu";
    public string chongzhiweikaifang = "chongzhiweikaifang";
    public string yueka = "yueka";
    public string quanti = "quanti";
    public string danti = "danti";
    public string hengsao = "hengsao";
    public string jianshe = "jianshe";
    public string guanchuan = "guanchuan";
    public string xuanzexiaohaoderenshu = "xuanzexiaohaoderenshu";
    public string shenjias = "shenjias";
    public string zhuanhuawei = "zhuanhuawei";
    public string duiwudengjidadao = "duiwudengjidadao";
    public string kaiqi = "kaiqi";
    public string meiyouyongzhezhixin = "meiyouyongzhezhixin";
    public string baoqianmeiyouxuanzhong = "baoqianmeiyouxuanzhong";
    public string weikaiqi = "weikaiqi";
    public string zengjiachenggonglv = "zengjiachenggonglv";
    public string zengjiaxinqingzhi = "zengjiaxinqingzhi";
    public string huifuzhuangtai = "huifuzhuangtai";
    public string dangqianchenggonglv = "dangqianchenggonglv";
    public string huifuxinqing = "huifuxinqing";
    public string dangqianxinqing = "dangqianxinqing";
    public string yuanbaobuzu = "yuanbaobuzu";
    public string chongzhiba = "chongzhiba";
    public string qianwangchongzhi = "qianwangchongzhi";
    public string wupingoumaicuowu = "wupingoumaicuowu";
    public string ningzuoripaiming = "ningzuoripaiming";
    public string weishangbang = "weishangbang";
    public string yucejinripaiming = "yucejinripaiming";
    public string benmengjinri = "benmengjinri";
    public string guandexing = "guandexing";
    public string zhishaoshangzhensiren = "zhishaoshangzhensiren";
    public string kewuxianduihuan = "kewuxianduihuan";
    public string keduihuan = "keduihuan";
    public string bukeduihuan = "bukeduihuan";
    public string duiwudengji = "duiwudengji";
    public string vipdengji = "vipdengji";
    public string jikeduihuan = "jikeduihuan";
    public string yuanshenbuzu = "yuanshenbuzu";
    public string houkeduihuan = "houkeduihuan";
    public string yijiwupinbuzu = "yijiwupinbuzu";
    public string zhaoxianshibai = "zhaoxianshibai";
    public string zanshimeishuju = "zanshimeishuju";
    public string goumai = "goumai";
    public string xiezaiciwupin = "xiezaiciwupin";
    public string bunengshuaxin = "bunengshuaxin";
    public string goumaishibai = "goumaishibai";
    public string xuanzexiaohaodezhenfa = "xuanzexiaohaodezhenfa";
    public string lingquchenggongzaijiezaili = "lingquchenggongzaijiezaili";
    public string lingqushibaizaishiyici = "lingqushibaizaishiyici";
    public string jindu = "jindu";
    public string zhaichuchenggong = "zhaichuchenggong";
    public string zhaichushibai = "zhaichushibai";
    public string hechengchenggong = "hechengchenggong";
    public string baoshihechengshibai = "baoshihechengshibai";
    public string rangqianchenggong = "rangqianchenggong";
    public string rangqianshibai = "rangqianshibai";


    /// <summary>
    /// Returns the loaded text for tag, or tag itself when there is no entry, so a missing
    /// translation shows the key instead of failing. This needs init first: before then fountInfos
    /// is null, and the ContainsKey call throws NullReferenceException. A null tag makes the
    /// dictionary throw ArgumentNullException.
    /// </summary>
    public string getInfo(string tag)
    {
        // The match is exact, including case and whitespace: "guan" will not find an entry stored
        // as "Guan". A line such as "Title[" stores an empty value, and getInfo then returns that
        // empty text instead of falling back to the key.
        if (fountInfos.ContainsKey(tag))
        {
            return fountInfos[tag];
        }
        else
            return tag;
    }

    /// <summary>
    /// Fills fountInfos from raw lines using the same key[value rules as Compare. Calling it again
    /// discards every earlier entry, so lines not passed in the latest call are no longer found,
    /// and getInfo returns their keys as plain text.
    /// </summary>
    public void init(string[] txts)
    {
        // The new dictionary is assigned before parsing starts, so a second call never merges with
        // the first. If txts is null, the foreach throws after this assignment, which leaves
        // fountInfos empty rather than holding the earlier entries.
        fountInfos = new Dictionary<string, string>();
		// Lines are processed in array order. Because the first occurrence of a key wins, that
		// order decides which value survives when the input repeats a key.
		foreach (var pair in txts)
        {
            // Only lines with exactly one '[' are kept, with the key before it and the value after
            // it. "Title[Hello" stores Title mapped to Hello, while a line with no bracket, or
            // with two, is dropped without a log message.
            string[] strs = pair.Split('[');
            if (strs.Length == 2)
            {
                // A repeated key keeps its first value and is only logged, so changing the later
                // duplicate in the source has no effect at runtime.
                if (fountInfos.ContainsKey(strs[0]))
                {
                    Debug.LogError("字体文件冲突 重复key》》》" + strs[0]);
                }
                else
                {
                    // Every occurrence of the four typed characters is replaced, so a value typed
                    // as "a\r\nb\r\nc" becomes three lines of text. Values without the sequence
                    // are stored unchanged.
                    if (strs[1].Contains(@"\r\n"))
                    {
                        fountInfos.Add(strs[0], strs[1].Replace(@"\r\n", "\r\n"));
                    }
                    else
                    {
                        fountInfos.Add(strs[0], strs[1]);
                    }
                }
            }
        }

    }
}
