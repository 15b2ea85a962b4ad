/*
 * Drives a Unity/NGUI panel that previews a hero's advancement (break) levels. ChangeRole is the
 * entry point: it fills up to six yuanfen description labels, stores the hero in heroInfo and its
 * config row in dizi, selects a tab and calls Init for one target level. Init, ShowEwaiAward,
 * NeedCaiLiao, ChangePanel and JinJieReturn all read heroInfo and dizi, so ChangeRole must run
 * before any tab click or later refresh. Clicks come back through UIButtonMessage by method name:
 * material and skill slots go to showTips, the advance button to JinJie, which posts a
 * "DIZI_JINJIE" notification on the PureMVC net facade. JinJieReturn then hides the cost area and
 * recolors the rank-6 yuanfen label when it has become active.
 */
using UnityEngine;
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.net;
using game.model.vo.HeroPlayer;
using game.facade;
using game.util;
using game.model.vo.yuanfen;
using System.Linq;
using System.Collections.Generic;

public class DiZiJinJiePanel : MonoBehaviour
{
    /// <summary>
    /// Root of the advancement view; its children "Tab", "shuxing", "ewai", "cailiao", "jinjie" and
    /// "Sprite" are looked up by name, so renaming them in the scene breaks the lookups.
    /// </summary>
    public Transform JinJiePanel;
    /// <summary>
    /// Hero being shown, assigned only in ChangeRole; the rank-6 yuanfen check in ShowEwaiAward and
    /// the cost checks in NeedCaiLiao compare against its breakLv and yuanfen.
    /// </summary>
    HeroPlayerInfoVO heroInfo;
    /// <summary>
    /// Config row for heroInfo.showId from DiZiCofigData, holding the per-level rewards, stat
    /// multipliers and Grade_toplimit used by every other method.
    /// </summary>
    DiZiData dizi;
    /// <summary>
    /// Set in Awake, so with several panels alive the last one to awake is what Instance returns.
    /// </summary>
    static DiZiJinJiePanel instance;
    public static DiZiJinJiePanel Instance
    {
        get { return instance; }
    }
    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Rebuilds the whole panel for a hero: labels first, then tab selection, then Init for the
    /// chosen level.
    /// </summary>
    public void ChangeRole(HeroPlayerInfoVO hero)
    {
        heroInfo = hero;
        KeyValuePair<int, YuanFenInfoVO>[] YuanfenInfosss = new KeyValuePair<int, YuanFenInfoVO>[] { };
        List<KeyValuePair<int, YuanFenInfoVO>> YuanfenInfos = new List<KeyValuePair<int, YuanFenInfoVO>>();

        // Entries are concatenated in the fixed order DIZI, ZHUANGBEI, JINENG, ZHENFA, and that
        // order decides which label each yuanfen lands on.
        YuanfenInfos.AddRange(hero.yuanfen[YuanFenType.DIZI].ToArray());
        YuanfenInfos.AddRange(hero.yuanfen[YuanFenType.ZHUANGBEI].ToArray());
        YuanfenInfos.AddRange(hero.yuanfen[YuanFenType.JINENG].ToArray());
        YuanfenInfos.AddRange(hero.yuanfen[YuanFenType.ZHENFA].ToArray());
        YuanfenInfosss = YuanfenInfos.ToArray();
        Dictionary<int, YuanFenInfoVO> yuanfenInfo = new Dictionary<int, YuanFenInfoVO>();
        // idx renumbers the kept entries 0..n-1 so the loop below can read yuanfenInfo[i] directly
        // even after an entry is skipped.
        int idx = 0;
        foreach (KeyValuePair<int, YuanFenInfoVO> item in YuanfenInfosss)
        {
            // Skips the yuanfen whose key equals the hero's Grade_6_abiliy; that one is shown by
            // ShowEwaiAward at level 6 instead of in these labels.
            if (item.Key != DiZiCofigData.getSelf().dataDic[hero.showId].Grade_6_abiliy)
            {
                yuanfenInfo.Add(idx, item.Value);
                idx++;
            }
        }
        // Fills LabelDescription1..LabelDescription6; with four kept entries, labels 5 and 6 are
        // cleared, and entries past the sixth are never shown.
        for (int i = 0; i < 6; i++)
        {
            if (yuanfenInfo.Count < i + 1)
            {
                if (transform.Find("LabelDescription" + (i + 1)) != null)
                {
                    transform.Find("LabelDescription" + (i + 1)).GetComponent<UILabel>().text = string.Empty;
                }
                continue;
            }
            YuanFenInfoVO yuanfeninfo = yuanfenInfo[i];
            // shuxingJiacheng must contain a colon: without one, Split(':')[1] on the next line
            // throws IndexOutOfRangeException.
            ShuXingJianSuoData shuxingKeyData = ShuXingJianSuoConfigData.getSelf().data[yuanfeninfo.yfData.shuxingJiacheng.Split(':')[0]];
            string shuxingAdd = yuanfeninfo.yfData.shuxingJiacheng.Split(':')[1];
            if (transform.Find("LabelDescription" + (i + 1)) != null)
            {
                // Active yuanfen get the NGUI color prefix [238e23]; inactive names keep the
                // label's default color.
                transform.Find("LabelDescription" + (i + 1)).GetComponent<UILabel>().text = (yuanfeninfo.isJiHuo ? "[238e23]" : string.Empty) + yuanfeninfo.yfData.name;
            }
        }

        // Tab children are named by level number ("1", "2", ...); ChangePanel parses these names
        // as integers.
        Transform Tab = JinJiePanel.Find("Tab");
        dizi = DiZiCofigData.getSelf().dataDic[heroInfo.showId];

        // A Grade_toplimit of -1 means this hero cannot advance: the panel is hidden and nothing
        // further is rendered.
        if (dizi.Grade_toplimit == -1)
        {
            JinJiePanel.gameObject.SetActive(false);
            return;
        }
        else if (hero.breakLv == dizi.Grade_toplimit)
        {
            // At the cap the current level's tab is selected by hiding its "Sprite" child and
            // showing it on all others.
            for (int i = 0; i < Tab.childCount; i++)
            {
                Transform go = Tab.GetChild(i);
                if (go.name == hero.breakLv.ToString())
                    go.Find("Sprite").gameObject.SetActive(false);
                else
                    go.Find("Sprite").gameObject.SetActive(true);
            }
            // Showing breakLv itself means NeedCaiLiao sees lv == breakLv and hides the cost area
            // and the advance button.
            Init(hero.breakLv);
        }
        else
        {
            // Below the cap the next level is previewed, e.g. breakLv 3 with cap 5 selects tab "4"
            // and calls Init(4).
            for (int i = 0; i < Tab.childCount; i++)
            {
                Transform go = Tab.GetChild(i);
                if (go.name == (hero.breakLv + 1).ToString())
                    go.Find("Sprite").gameObject.SetActive(false);
                else
                    go.Find("Sprite").gameObject.SetActive(true);
            }
            Init(hero.breakLv + 1);
        }
    }
    /// <summary>
    /// Renders the stat gains, extra reward and material cost for one level; it does not change the
    /// tab highlight, which callers set first.
    /// </summary>
    private void Init(int jinjieLv)
    {
        JinJiePanel.gameObject.SetActive(true);
        Transform shuxing = JinJiePanel.Find("shuxing");
        // GradeCostConfigData must hold a row for jinjieLv; the same row's cost fields are passed
        // on to NeedCaiLiao.
        GradeCostData gradeData = GradeCostConfigData.getSelf().dataDic[jinjieLv];
        // Each stat is ability_lv times the hero's per-stat multiplier, and the int cast drops any
        // fraction: ability_lv 10 with multiplier 1.55 shows 15.
        UITools.SetUILabel(shuxing.Find("shengming"), ((int)(gradeData.ability_lv * dizi.qiXueAdd)).ToString());
        UITools.SetUILabel(shuxing.Find("liliang"), ((int)(gradeData.ability_lv * dizi.wuGongAdd)).ToString());
        UITools.SetUILabel(shuxing.Find("jingli"), ((int)(gradeData.ability_lv * dizi.neiLiAdd)).ToString());
        UITools.SetUILabel(shuxing.Find("sudu"), ((int)(gradeData.ability_lv * dizi.shenFaAdd)).ToString());
        UITools.SetUILabel(shuxing.Find("fangyu"), ((int)(gradeData.ability_lv * dizi.fangYuAdd)).ToString());
        //jiesuo
        ShowEwaiAward(jinjieLv);
        //cailiao
        NeedCaiLiao(jinjieLv, gradeData);

        // Must come after NeedCaiLiao, which may have just activated the advance button; when
        // viewing another player's hero the button is hidden again.
        if (DiZiAboutControl.Instance.isOther)
        {
            JinJiePanel.Find("jinjie").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Shows exactly one of five reward widgets under "ewai" for a level; all are hidden first so
    /// nothing from a previously viewed level stays visible. Levels outside 1 to 7 leave all of
    /// them hidden.
    /// </summary>
    private void ShowEwaiAward(int lv)
    {
        ShuXingJianSuoData data = null;
        Transform award = JinJiePanel.Find("ewai");
        award.Find("newtssx").gameObject.SetActive(false);
        award.Find("newcjsx").gameObject.SetActive(false);
        award.Find("newyf").gameObject.SetActive(false);
        award.Find("newtf").gameObject.SetActive(false);
        award.Find("defalut").gameObject.SetActive(false);

        switch (lv)
        {
            // Levels 1 and 2 have no special reward and show the "defalut" widget.
            case 1:
            case 2:
                award.Find("defalut").gameObject.SetActive(true);
                break;
            case 3:
                // Grade_3_abiliy is a "key:value" pair; the key selects the attribute entry, the
                // value is the amount.
                data = ShuXingJianSuoConfigData.getSelf().getShuXingKeyData(dizi.Grade_3_abiliy.Split(':')[0]);
                // If the attribute's display name equals one of ten localized basic stat names,
                // the "newcjsx" widget is used; any other attribute goes to "newtssx".
                if (data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_shengming)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_liliang)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_jingli)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_sudu)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_fangyu)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_mingzhong)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_shanbi)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_baoji)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_kangbao)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_huixin))
                {
                    award.Find("newcjsx").gameObject.SetActive(true);
                    // Percentage attributes store a fraction, so "0.05" is shown as "+5%"; flat
                    // ones show the raw value text.
                    if (data.isPer)
                    {
                        UITools.SetUILabel(award.Find("newcjsx/award"), data.show + "+" + Convert.ToSingle(dizi.Grade_3_abiliy.Split(':')[1]) * 100f + "%");
                    }
                    else
                    {
                        UITools.SetUILabel(award.Find("newcjsx/award"), data.show + "+" + dizi.Grade_3_abiliy.Split(':')[1]);
                    }
                }
                else
                {
                    award.Find("newtssx").gameObject.SetActive(true);
                    if (data.isPer)
                    {
                        UITools.SetUILabel(award.Find("newtssx/award"), data.show + "+" + Convert.ToSingle(dizi.Grade_3_abiliy.Split(':')[1]) * 100f + "%");
                    }
                    else
                    {
                        UITools.SetUILabel(award.Find("newtssx/award"), data.show + "+" + dizi.Grade_3_abiliy.Split(':')[1]);
                    }
                }
                break;
            case 4:
                // Same layout as level 3, driven by Grade_4_abiliy.
                data = ShuXingJianSuoConfigData.getSelf().getShuXingKeyData(dizi.Grade_4_abiliy.Split(':')[0]);
                if (data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_shengming)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_liliang)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_jingli)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_sudu)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_fangyu)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_mingzhong)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_shanbi)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_baoji)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_kangbao)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_huixin))
                {
                    award.Find("newcjsx").gameObject.SetActive(true);
                    if (data.isPer)
                    {
                        UITools.SetUILabel(award.Find("newcjsx/award"), data.show + "+" + Convert.ToSingle(dizi.Grade_4_abiliy.Split(':')[1]) * 100f + "%");
                    }
                    else
                    {
                        UITools.SetUILabel(award.Find("newcjsx/award"), data.show + "+" + dizi.Grade_4_abiliy.Split(':')[1]);
                    }
                }
                else
                {
                    award.Find("newtssx").gameObject.SetActive(true);
                    if (data.isPer)
                    {
                        UITools.SetUILabel(award.Find("newtssx/award"), data.show + "+" + Convert.ToSingle(dizi.Grade_4_abiliy.Split(':')[1]) * 100f + "%");
                    }
                    else
                    {
                        UITools.SetUILabel(award.Find("newtssx/award"), data.show + "+" + dizi.Grade_4_abiliy.Split(':')[1]);
                    }
                }
                break;
            case 5:
                // Same layout as level 3, driven by Grade_5_abiliy.
                data = ShuXingJianSuoConfigData.getSelf().getShuXingKeyData(dizi.Grade_5_abiliy.Split(':')[0]);
                if (data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_shengming)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_liliang)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_jingli)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_sudu)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_fangyu)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_mingzhong)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_shanbi)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_baoji)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_kangbao)
                    || data.show == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_huixin))
                {
                    award.Find("newcjsx").gameObject.SetActive(true);
                    if (data.isPer)
                    {
                        UITools.SetUILabel(award.Find("newcjsx/award"), data.show + "+" + Convert.ToSingle(dizi.Grade_5_abiliy.Split(':')[1]) * 100f + "%");
                    }
                    else
                    {
                        UITools.SetUILabel(award.Find("newcjsx/award"), data.show + "+" + dizi.Grade_5_abiliy.Split(':')[1]);
                    }
                }
                else
                {
                    award.Find("newtssx").gameObject.SetActive(true);
                    if (data.isPer)
                    {
                        UITools.SetUILabel(award.Find("newtssx/award"), data.show + "+" + Convert.ToSingle(dizi.Grade_5_abiliy.Split(':')[1]) * 100f + "%");
                    }
                    else
                    {
                        UITools.SetUILabel(award.Find("newtssx/award"), data.show + "+" + dizi.Grade_5_abiliy.Split(':')[1]);
                    }
                }
                break;
            case 6:
                // Level 6 shows a yuanfen: its config must exist for Grade_6_abiliy, and its
                // shuxingJiacheng is "key:value" like the others.
                DiZiYuanFenData yuanfen = DiZiYuanFenConfigData.getSelf().dataDic[dizi.Grade_6_abiliy];
                data = ShuXingJianSuoConfigData.getSelf().data[yuanfen.shuxingJiacheng.Split(':')[0]];
                string add = yuanfen.shuxingJiacheng.Split(':')[1];
                award.Find("newyf").gameObject.SetActive(true);
                string conditionText = string.Empty;
                // The condition text depends on the yuanfen type; diziZuhe holds ';'-separated ids
                // of heroes, equipment, skills or formations.
                if (yuanfen.type == YuanFenType.DIZI)
                {
                    // Starts from a localized prefix and appends the names of the other heroes in
                    // the combination, skipping this hero's own id.
                    string diZiNames = FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_yu);
                    string[] diZiIds = yuanfen.diziZuhe.Split(';');
                    for (int i = 0; i < diZiIds.Length; i++)
                    {
                        if (heroInfo.showId == Convert.ToInt32(diZiIds[i]))
                        {
                            continue;
                        }
                        diZiNames += DiZiCofigData.getSelf().dataDic[Convert.ToInt32(diZiIds[i])].name;
                        if (i < diZiIds.Length - 1)
                        {
                            diZiNames += " ";
                        }
                    }
                    conditionText = diZiNames + FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_qishangzhen);
                }
                else if (yuanfen.type == YuanFenType.ZHUANGBEI)
                {
                    conditionText = FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_chuandai);
                    string[] equipIds = yuanfen.diziZuhe.Split(';');
                    for (int i = 0; i < equipIds.Length; i++)
                    {
                        // Empty segments, such as one produced by a trailing ';', are skipped for
                        // equipment ids.
                        if (equipIds[i] == string.Empty)
                        {
                            continue;
                        }
                        conditionText += EquipConfigData.getSelf().getEquipData(Convert.ToInt32(equipIds[i])).name;
                        if (i < equipIds.Length - 1)
                        {
                            conditionText += " ";
                        }
                    }
                }
                else if (yuanfen.type == YuanFenType.JINENG)
                {
                    conditionText = FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_zhuangbei) + " ";
                    string[] jiNengIds = yuanfen.diziZuhe.Split(';');
                    // Skill ids are parsed without an empty check, so every segment must be a
                    // number or Convert.ToInt32 throws FormatException.
                    for (int i = 0; i < jiNengIds.Length; i++)
                    {
                        conditionText += JiNengConfigData.getSelf().dataDic[Convert.ToInt32(jiNengIds[i])].name;
                        if (i < jiNengIds.Length - 1)
                        {
                            conditionText += " ";
                        }
                    }
                }
                else if (yuanfen.type == YuanFenType.ZHENFA)
                {
                    conditionText = FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_shangzhen) + " ";
                    string[] zhenFaIds = yuanfen.diziZuhe.Split(';');
                    // Formation ids are likewise parsed without an empty check.
                    for (int i = 0; i < zhenFaIds.Length; i++)
                    {
                        conditionText += ZhenFaConfigData.getSelf().dataDic[Convert.ToInt32(zhenFaIds[i])].name;
                        if (i < zhenFaIds.Length - 1)
                        {
                            conditionText += " ";
                        }
                    }
                }
                // Stays false unless the hero's yuanfen of this type holds Grade_6_abiliy and that
                // entry is active.
                bool isjihuo = false;
                if (heroInfo.yuanfen[yuanfen.type].ContainsKey(dizi.Grade_6_abiliy))
                {
                    isjihuo = heroInfo.yuanfen[yuanfen.type][dizi.Grade_6_abiliy].isJiHuo;
                }
                // Label reads name:condition, attribute, " +" and the amount (percent scaled as
                // above); "[-]" closes the color tag when the green prefix was added.
                award.Find("newyf/award").GetComponent<UILabel>().text = (isjihuo ? "[238e23]" : string.Empty) + yuanfen.name + ":" + conditionText + data.show + " +" + (data.isPer ? Convert.ToSingle(add) * 100f + "%" : add) + "[-]";
                break;
            // Level 7 unlocks a skill: the slot shows its quality frame, icon and name, and
            // clicking it opens showTips with the skill id Grade_7_abiliy.
            case 7:
                Transform slot = award.Find("newtf/slot");
                award.Find("newtf").gameObject.SetActive(true);
                JiNengData jinengData = JiNengConfigData.getSelf().getWuXueData(dizi.Grade_7_abiliy);
                UITools.SetUISprite(slot.Find("pinzhi"), jinengData.pingZhi);
                UITools.SetUITexture(slot.Find("icon"), "Icons/icon/" + jinengData.tuBiao);
                UITools.SetUILabel3(slot.Find("name"), jinengData.name, jinengData.pingZhi);
                UIButtonMessage btnMessage = slot.GetComponent<UIButtonMessage>();
                btnMessage.target = gameObject;
                btnMessage.functionName = "showTips";
                Dictionary d = new Dictionary();
                d["id"] = dizi.Grade_7_abiliy;
                btnMessage.data = d;
                break;
        }
    }
    /// <summary>
    /// Rebuilds the material list for a level and sets the advance button state; only levels above
    /// the current breakLv show costs.
    /// </summary>
    private void NeedCaiLiao(int lv, GradeCostData data)
    {
        Transform cailiao = JinJiePanel.Find("cailiao");
        Transform uiGrid = cailiao.Find("Panel/uiGrid");
        // Destroy removes the old slots only at the end of the frame, so they are still children
        // when the new slots are added below.
        for (int i = 0; i < uiGrid.childCount; i++)
        {
            Destroy(uiGrid.GetChild(i).gameObject);
        }
        if (lv > heroInfo.breakLv)
        {
            cailiao.transform.gameObject.SetActive(true);
            JinJiePanel.Find("jinjie").gameObject.SetActive(true);
            JinJiePanel.Find("Sprite").gameObject.SetActive(false);
            int index = 0;
            bool isEnough = true;
            // A cost of "-1" means no items; otherwise the format is "id_count;id_count", e.g.
            // "1001_5;1002_3" yields slots slot0 and slot1.
            if (data.cost != "-1")
            {
                string[] cost = data.cost.Split(';');
                for (int i = 0; i < cost.Length; i++)
                {
                    string[] costPair = cost[i].Split('_');
                    Transform slot = ((GameObject)Instantiate(Resources.Load("UI/element/JinjieCaiLiaoItem"))).transform;
                    slot.name = "slot" + i;
                    slot.parent = uiGrid;
                    slot.localRotation = Quaternion.identity;
                    slot.localPosition = Vector3.zero;
                    slot.localScale = Vector3.one;
                    GoodsData good = GoodsConfigData.getSelf().getGoodsData(int.Parse(costPair[0]));
                    SetUISprite(slot.Find("pinzhi"), good.quality);
                    UITools.SetUITexture(slot.Find("show"), "Icons/icon/" + good.icon2);
                    slot.Find("hunpo").gameObject.SetActive(false);
                    // Count text is green when the bag holds at least the required amount and red
                    // otherwise, e.g. 3 owned of 5 shows red "3/5".
                    slot.Find("num").GetComponent<UILabel>().text = KindUtil.GetBagGoodsNum(int.Parse(costPair[0])) >= int.Parse(costPair[1]) ? "[238e23]" + KindUtil.GetBagGoodsNum(int.Parse(costPair[0])) + "/" + costPair[1] : "[ff173b]" + KindUtil.GetBagGoodsNum(int.Parse(costPair[0])) + "/" + costPair[1];
                    UIButtonMessage btnMessage = slot.GetComponent<UIButtonMessage>();
                    btnMessage.target = gameObject;
                    btnMessage.functionName = "showTips";
                    Dictionary d = new Dictionary();
                    d["id"] = int.Parse(costPair[0]);
                    btnMessage.data = d;
                    // index counts item slots so the soul slot after two items is named "slot2".
                    index = index + 1;
                    if (KindUtil.GetBagGoodsNum(int.Parse(costPair[0])) < int.Parse(costPair[1]))
                    {
                        isEnough = false;
                    }
                }
            }
            // soulcost_num -1 means no soul cost; otherwise one extra slot shows this hero's
            // portrait with the "hunpo" marker and the owned/required soul count.
            if (data.soulcost_num != -1)
            {
                Transform slot = ((GameObject)Instantiate(Resources.Load("UI/element/JinjieCaiLiaoItem"))).transform;
                slot.name = "slot" + index;
                slot.parent = uiGrid;
                slot.localRotation = Quaternion.identity;
                slot.localPosition = Vector3.zero;
                slot.localScale = Vector3.one;
                // Uses this file's SetUISprite, which maps quality to a frame sprite name.
                SetUISprite(slot.Find("pinzhi"), dizi.quality);
                UITools.SetUITexture(slot.Find("show"), "role/" + dizi.showId + "/" + dizi.showId + "_touxiang");
                slot.Find("hunpo").gameObject.SetActive(true);
                slot.Find("num").GetComponent<UILabel>().text = KindUtil.GetHunPoNum(heroInfo.showId) >= data.soulcost_num ? "[238e23]" + KindUtil.GetHunPoNum(heroInfo.showId) + "/" + data.soulcost_num : "[ff173b]" + KindUtil.GetHunPoNum(heroInfo.showId) + "/" + data.soulcost_num;
                UIButtonMessage btnMessage = slot.GetComponent<UIButtonMessage>();
                btnMessage.target = gameObject;
                btnMessage.functionName = "showTips";
                Dictionary d = new Dictionary();
                d["id"] = heroInfo.showId;
                btnMessage.data = d;
                if (KindUtil.GetHunPoNum(heroInfo.showId) < data.soulcost_num)
                {
                    isEnough = false;
                }
            }

            // Asks UIGrid to lay out the slots after a 0.01 s delay rather than immediately.
            DelayManager.instance.delayToFunction(0.01f, delegate()
            {
                uiGrid.GetComponent<UIGrid>().repositionNow = true;
            });

            // The button is enabled only when every cost is met and lv is exactly the next level:
            // with breakLv 2, previewing level 4 stays greyed even if materials suffice.
            if (isEnough && lv <= heroInfo.breakLv + 1)
            {
                // "liang" is shown and the grey "Sprite" hidden, and clicks are routed to JinJie.
                JinJiePanel.Find("jinjie/liang").gameObject.SetActive(true);
                JinJiePanel.Find("jinjie/Sprite").gameObject.SetActive(false);
                UIButtonMessage msg = JinJiePanel.Find("jinjie").GetComponent<UIButtonMessage>();
                msg.target = gameObject;
                msg.functionName = "JinJie";
            }
            else
            {
                JinJiePanel.Find("jinjie/liang").gameObject.SetActive(false);
                JinJiePanel.Find("jinjie/Sprite").gameObject.SetActive(true);
                UIButtonMessage msg = JinJiePanel.Find("jinjie").GetComponent<UIButtonMessage>();
                msg.target = gameObject;
                // The callback name is cleared so clicks no longer target JinJie.
                msg.functionName = string.Empty;
            }
        }
        else
        {
            // For the current or a past level the cost area and advance button are hidden and the
            // panel's "Sprite" is shown.
            cailiao.transform.gameObject.SetActive(false);
            JinJiePanel.Find("jinjie").gameObject.SetActive(false);
            JinJiePanel.Find("Sprite").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Called by the advance button; sends the hero's showId on the net facade and shows the
    /// loading indicator, leaving all UI updates to JinJieReturn.
    /// </summary>
    void JinJie(GameObject obj)
    {
        ((INotifier)(Facade.GetInstance(GameFacade.NET_FACADE))).SendNotification("DIZI_JINJIE", heroInfo.showId);
        Loading.Instance.isLoading(true);
    }
    /// <summary>
    /// Hides the cost area and button, then checks the rank-6 yuanfen in the hero data returned by
    /// KindUtil.GetHeroInfo() rather than the stored heroInfo.
    /// </summary>
    public void JinJieReturn()
    {
        JinJiePanel.Find("cailiao").gameObject.SetActive(false);
        JinJiePanel.Find("jinjie").gameObject.SetActive(false);
        JinJiePanel.Find("Sprite").gameObject.SetActive(true);
        // Needs a DiZiYuanFenConfigData row for dizi.Grade_6_abiliy and an entry for this hero in
        // diZiList, or the lookups throw.
        DiZiYuanFenData data = DiZiYuanFenConfigData.getSelf().dataDic[dizi.Grade_6_abiliy];
        bool isjihuo = false;
        if (KindUtil.GetHeroInfo().diZiList[heroInfo.showId].yuanfen[data.type].ContainsKey(dizi.Grade_6_abiliy))
        {
            isjihuo = KindUtil.GetHeroInfo().diZiList[heroInfo.showId].yuanfen[data.type][dizi.Grade_6_abiliy].isJiHuo;
        }

        if (isjihuo)
        {
            // When active, the green prefix is put in front of whatever text the "newyf" label
            // currently holds.
            string aa = JinJiePanel.Find("ewai/newyf/award").GetComponent<UILabel>().text;
            JinJiePanel.Find("ewai/newyf/award").GetComponent<UILabel>().text = "[238e23]" + aa;
        }
    }
    /// <summary>
    /// Click handler for material, soul and skill slots; the "id" stored when the slot was built is
    /// unboxed as int and passed to UITools.showTips with 1.
    /// </summary>
    void showTips(Dictionary d)
    {
        int id = (int)d["id"];
        UITools.showTips(id, 1);
    }
    /// <summary>
    /// Handles a tab click; the tab's GameObject name is parsed as its level, so non-numeric names
    /// throw FormatException.
    /// </summary>
    void ChangePanel(GameObject obj)
    {
        int index = int.Parse(obj.name);
        // Levels above the cap are refused with a localized message containing the cap, e.g. cap 5
        // and tab "6" shows the message and keeps the current selection.
        if (index > dizi.Grade_toplimit)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_gaiduiyuan) + dizi.Grade_toplimit + FountController.GetSelf().getInfo(FountController.GetSelf().DiZiJinJiePanel_jie));
            return;
        }
        // Highlights the clicked tab by hiding its "Sprite" and showing it on its siblings, then
        // renders that level.
        for (int i = 0; i < obj.transform.parent.childCount; i++)
        {
            Transform go = obj.transform.parent.GetChild(i);
            if (go == obj.transform)
                go.Find("Sprite").gameObject.SetActive(false);
            else
                go.Find("Sprite").gameObject.SetActive(true);
        }
        Init(index);
    }
    /// <summary>
    /// Maps quality 0 to 6 to a frame sprite name; any other quality leaves the name empty.
    /// </summary>
    private void SetUISprite(Transform trans, int quality)
    {
        string name = string.Empty;
        switch (quality)
        {
            case 0:
            case 1:
                name = "17";
                break;
            case 2:
                name = "19";
                break;
            case 3:
                name = "18";
                break;
            case 4:
            case 5:
            case 6:
                name = "16";
                break;
        }
        trans.GetComponent<UISprite>().spriteName = name;
    }
    /// <summary>
    /// Hands this panel's GameObject to DiZiAboutControl.Instance.Tab.
    /// </summary>
    public void Show()
    {
        DiZiAboutControl.Instance.Tab(gameObject);
    }
}
