/*
 * Drives an NGUI panel that shows one HeroPlayerInfoVO: its skills in the wuxue_0..wuxue_4
 * children, its equipment in slot_1..slot_5, its attribute labels, and up to six yuanfen names.
 * ChangeRole sets the hero and fills every section. UpdateDiZiSkills(list) and
 * UpdateDiZiCurrentEquips re-read the hero from the SchoolInfoVO held by the HERO_PLAYER_INFO
 * proxy and redraw only the affected sections. Clicks on slots go through ChangeSkills and
 * ChangeEquip, which open a tip, a selection UI or a forge/upgrade UI, or send
 * WUXUE_UNLOAD/ZHUANGBEI_UNLOAD. currentLoc keeps the clicked slot number for later tip actions,
 * and the static IsDiZi and CurrentDiZiShowId are written before other screens open.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using game.model.vo.HeroPlayer;
using game.util;
using game.facade.data;
using PureMVC.Patterns;
using game.model.proxy;
using game.model.vo.yuanfen;
using game.model.vo;
using game.facade.net;
using System.Linq;
using com.game.common.game.model.vo.equip;

/// <summary>
/// Every method finds its widgets by child name with Find/FindChild, and most lookups are not
/// null-checked. The GameObject must therefore have the wuxue_N and slot_N children,
/// Tuijianzhuangbei, and the Label* children used below.
/// </summary>
public class DiZiInfoPanel : MonoBehaviour {

    /// <summary>
    /// The hero being shown. ChangeRole sets it, and the Update* refresh methods replace it with
    /// the current entry from schoolInfo.diZiList. Every drawing method dereferences it, so
    /// ChangeRole must run before any of them.
    /// </summary>
    private HeroPlayerInfoVO currentHero;

    /// <summary>
    /// Skill tip panel. ShowJiNeng fills it, each filled-skill click rewires its ButtonUpgrade or
    /// ButtonThree children, and the tip actions hide it again.
    /// </summary>
    public GameObject tipsObj;
    /// <summary>
    /// Recommended-equipment popup. If it is not assigned in the inspector, it is looked up as the
    /// RecommendEquip child on enable.
    /// </summary>
    public GameObject tipRecommendEquip;

    /// <summary>
    /// Set to true by DaZao, TipsLv and TipsTianfuLv around opening the forge or upgrade UI, so
    /// those screens can be read as opened from this panel.
    /// </summary>
    private static bool isDiZi;

    /// <summary>
    /// showId of the hero whose forge or upgrade screen was opened from here, copied from
    /// currentHero.showId before that screen is requested.
    /// </summary>
    private static int diZiShowId = 0;

    public HeroPlayerInfoVO CurrentDiZiInfo {
        get {
            return currentHero;
        }
    }

    /// <summary>
    /// Runs on every enable and hides the recommend popup, so it never starts out open.
    /// </summary>
    void OnEnable() {
        if(tipRecommendEquip == null) {
            tipRecommendEquip = transform.Find("RecommendEquip").gameObject;
        }
        tipRecommendEquip.SetActive(false);
        // Assigning onClick with = replaces any earlier handler, so repeated enables do not stack
        // calls to RecommendEquip.
        UIEventListener.Get(transform.Find("Tuijianzhuangbei").gameObject).onClick = RecommendEquip;
    }

    public static int CurrentDiZiShowId {
        get {
            return diZiShowId;
        }
        set {
            diZiShowId = value;
        }
    }

    public static bool IsDiZi {
        get {
            return isDiZi;
        }
        set {
            isDiZi = value;
        }
    }


    /// <summary>
    /// 初始化
    /// </summary>
    public void InitAndData() {
        //绑定武学点击
        for(int i = 0; i < 5; i++) {
            // Points each skill button's messages at this GameObject, so the click message is
            // delivered to this panel's components.
            transform.Find("wuxue_" + i).GetComponent<UIButtonMessage>().target = gameObject;
        }
    }

    public void ChangeRole(HeroPlayerInfoVO hero) {
        // The loading indicator stays up for the whole rebuild and is finally cleared inside the
        // delayed callback below.
        Loading.Instance.isLoading(true);
        this.currentHero = hero;

        // The price label sits two levels up the hierarchy, so this panel must stay nested at that
        // depth.
        transform.parent.parent.Find("LabelYuanbao").GetComponent<UILabel>().text = currentHero.price.ToString();
        // All three redraws read currentHero, which must be assigned first, as it is on the line
        // above.
        UpdateDiZiSkills();
        UpdateDiZiEquips();
        UpdateDiZiAttr();
        // yfs stays an empty array until the list is converted at the end, so the first number in
        // each log below is 0 and the second is that group's size.
        KeyValuePair<int, YuanFenInfoVO>[] yfs = new KeyValuePair<int, YuanFenInfoVO>[0];
        List<KeyValuePair<int, YuanFenInfoVO>> list = new List<KeyValuePair<int, YuanFenInfoVO>>();
        // Collects yuanfen entries in the fixed order DIZI, ZHUANGBEI, JINENG, ZHENFA, which is
        // the order they take in the description labels.
        list.AddRange(hero.yuanfen[YuanFenType.DIZI].ToArray());
        DebugForGame.Log(yfs.Count() + "    " + hero.yuanfen[YuanFenType.DIZI].Count);
        list.AddRange(hero.yuanfen[YuanFenType.ZHUANGBEI].ToArray());
        DebugForGame.Log(yfs.Count() + "    " + hero.yuanfen[YuanFenType.ZHUANGBEI].Count);
        list.AddRange(hero.yuanfen[YuanFenType.JINENG].ToArray());
        DebugForGame.Log(yfs.Count() + "    " + hero.yuanfen[YuanFenType.JINENG].Count);
        list.AddRange(hero.yuanfen[YuanFenType.ZHENFA].ToArray());
        DebugForGame.Log(yfs.Count() + "    " + hero.yuanfen[YuanFenType.ZHENFA].Count);
        yfs = list.ToArray();
        DebugForGame.Log(yfs.Length);

        // Re-indexes the kept entries as 0, 1, 2 and so on, so label i can take entry i, and drops
        // every entry whose key equals the hero config's Grade_6_abiliy. Example: keys 5, 9, 7
        // with Grade_6_abiliy 9 give index 0 for key 5 and index 1 for key 7.
        Dictionary<int, YuanFenInfoVO> yuanfensCount = new Dictionary<int, YuanFenInfoVO>();
        int tempCount = 0;
        foreach(var yf in yfs) {
            // This config lookup runs for each entry, and dataDic must contain hero.showId.
            if(yf.Key != DiZiCofigData.getSelf().dataDic[hero.showId].Grade_6_abiliy) {
                yuanfensCount.Add(tempCount, yf.Value);
                tempCount++;
            }
        }

        // Fills LabelDescription1..6, with label i+1 taking entry i when it exists and being
        // blanked otherwise. Example: 4 kept entries name labels 1-4 and empty labels 5 and 6;
        // entries past the sixth are not shown.
        for(int i = 0; i < 6; i++) {
            if(yuanfensCount.Count < i + 1) {
                if(transform.Find("LabelDescription" + (i + 1)) != null) {
                    transform.Find("LabelDescription" + (i + 1)).GetComponent<UILabel>().text = string.Empty;
                }
            } else {
                YuanFenInfoVO yf = yuanfensCount[i];
                // shuxingJiacheng is split on ':' and read as key:value. The key must exist in
                // ShuXingJianSuoConfigData, and a string without ':' makes index 1 throw.
                ShuXingJianSuoData shuXingJianSuo = ShuXingJianSuoConfigData.getSelf().data[yf.yfData.shuxingJiacheng.Split(':')[0]];
                string attValue = yf.yfData.shuxingJiacheng.Split(':')[1];
                DebugForGame.Log("yf.yfData.shuxingJiacheng:" + yf.yfData.shuxingJiacheng + "    attValue:" + attValue);
                if(transform.Find("LabelDescription" + (i + 1)) != null) {
                    // An active yuanfen (isJiHuo) gets the color tag [238e23] in front of its
                    // name; an inactive one is shown plain.
                    transform.Find("LabelDescription" + (i + 1)).GetComponent<UILabel>().text = (yf.isJiHuo ? "[238e23]" : string.Empty) + yf.yfData.name;
                }
            }
        }

        // The indicator is cleared and at once shown again, so it stays up through the 0.2 s wait.
        Loading.Instance.isLoading(false);
        Loading.Instance.isLoading(true);
        // After 0.2 seconds the indicator is cleared. If the guide is at step 20, 67 or 69, that
        // step is shown on slot_1 with the same offset; any other step shows nothing.
        DelayManager.instance.delayToFunction(0.2f, () => {
            Loading.Instance.isLoading(false);
            if(GuideManager.NowIndex == 20) {
                GuideManager.Instance.showGuide(20, transform.FindChild("slot_1").gameObject, new Vector2(168.0646f, 29.20236f), new Vector3(0, 0, 0));
            }
            if(GuideManager.NowIndex == 67) {
                GuideManager.Instance.showGuide(67, transform.FindChild("slot_1").gameObject, new Vector2(168.0646f, 29.20236f), Vector3.zero);
            }
            if(GuideManager.NowIndex == 69) {
                GuideManager.Instance.showGuide(69, transform.FindChild("slot_1").gameObject, new Vector2(168.0646f, 29.20236f), Vector3.zero);
            }
        });
    }

    /// <summary>
    /// Takes a new skill list for the current hero and stores it in the shared SchoolInfoVO entry.
    /// It then adopts that entry as currentHero and redraws skills and attributes, since skills can
    /// change attribute values.
    /// </summary>
    public void UpdateDiZiSkills(List<HeroPlayerSkillVO> list) {
        SchoolInfoVO schoolInfo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        // This changes the shared proxy data, so any other reader of diZiList sees the new skills
        // as well.
        schoolInfo.diZiList[currentHero.showId].skill.Clear();
        schoolInfo.diZiList[currentHero.showId].skill = list;

        // diZiList is keyed by showId, the same key the config tables use.
        currentHero = schoolInfo.diZiList[currentHero.showId];
        UpdateDiZiSkills();
        UpdateDiZiAttr();
    }

    /// <summary>
    /// 更新弟子装备
    /// </summary>
    public void UpdateDiZiCurrentEquips() {
        Debug_our.LogError("更新弟子装备++++++++++++++++++++++++++++++++++");
        // Reloads currentHero from the proxy so equipment saved there is shown, then redraws the
        // slots (including their tips) and the attributes. Skills are left as they are.
        SchoolInfoVO schoolInfo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        currentHero = schoolInfo.diZiList[currentHero.showId];
        UpdateDiZiEquips();
        UpdateDiZiAttr();
    }

    /// <summary>
    /// Resets five children named name_N: N runs 0-4 for "wuxue" and 1-5 for "slot", matching skill
    /// loc and equipment ztype. It unbinds the GameProperty, hides icon and quality frame, and
    /// empties name and level. Slots also lose the suit frame, plus-tip, star level and effect.
    /// </summary>
    public void ClearDiZiSkills(string name) {
        Transform mtransform = transform;
        int begining = 0;
        // Any name other than "slot" is treated as numbered from 0 and skips the slot-only
        // widgets.
        if(name.Equals("slot")) {
            begining = 1;
        }
        for(int i = 0; i < 5; i++) {
            // Nulling GameProperty makes a later click treat the slot as empty and open the
            // selection UI instead of a tip.
            mtransform.FindChild(name + "_" + (i + begining)).GetComponent<GUIItem>().GameProperty = null;
            mtransform.FindChild(name + "_" + (i + begining) + "/icon").GetComponent<UITexture>().enabled = false;
            mtransform.FindChild(name + "_" + (i + begining) + "/pinzhi").GetComponent<UISprite>().enabled = false;
            mtransform.FindChild(name + "_" + (i + begining) + "/name").GetComponent<UILabel>().text = string.Empty;
            mtransform.FindChild(name + "_" + (i + begining) + "/lv").GetComponent<UILabel>().text = string.Empty;
            if(name.Equals("slot")) {
                mtransform.FindChild(name + "_" + (i + begining) + "/taozhuang").gameObject.SetActive(false);
                mtransform.FindChild(name + "_" + (i + begining) + "/Tip/Jiahao").GetComponent<UISprite>().enabled = false;
                mtransform.FindChild(name + "_" + (i + begining) + "/StarLv").GetComponent<UILabel>().text = string.Empty;
                mtransform.FindChild(name + "_" + (i + begining) + "/UIEffect_1").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// For each attribute, the level baseline is def + (lv-1)*add, rounded. The hero's actual value
    /// is shown with [238e23] when it exceeds the baseline and with [000000] otherwise. Example:
    /// qiXueDef 100, qiXueAdd 12.5 and lv 3 give a baseline of 125; a qiXue of 140 gets [238e23],
    /// and 125 gets [000000].
    /// </summary>
    private void UpdateDiZiAttr() {
        Transform mtransform = transform;
        DiZiData dd = DiZiCofigData.getSelf().dataDic[currentHero.showId];
        int attr = Mathf.RoundToInt(dd.qiXueDef + (currentHero.lv - 1) * dd.qiXueAdd);
        mtransform.Find("LabelQixue").GetComponent<UILabel>().text = (attr < currentHero.qiXue ? "[238e23]" : "[000000]") + currentHero.qiXue;
        // The config entry is fetched again before each attribute with the same showId, so dd
        // refers to the same hero config throughout.
        dd = DiZiCofigData.getSelf().dataDic[currentHero.showId];
        attr = Mathf.RoundToInt(dd.wuGongDef + (currentHero.lv - 1) * dd.wuGongAdd);
        mtransform.Find("LabelWuli").GetComponent<UILabel>().text = (attr < currentHero.wuLi ? "[238e23]" : "[000000]") + currentHero.wuLi;
        dd = DiZiCofigData.getSelf().dataDic[currentHero.showId];
        attr = Mathf.RoundToInt(dd.neiLiDef + (currentHero.lv - 1) * dd.neiLiAdd);
        mtransform.Find("LabelNeili").GetComponent<UILabel>().text = (attr < currentHero.neiLi ? "[238e23]" : "[000000]") + currentHero.neiLi;
        dd = DiZiCofigData.getSelf().dataDic[currentHero.showId];
        attr = Mathf.RoundToInt(dd.shenFaDef + (currentHero.lv - 1) * dd.shenFaAdd);
        mtransform.Find("LabelShenfa").GetComponent<UILabel>().text = (attr < currentHero.shenFa ? "[238e23]" : "[000000]") + currentHero.shenFa;
        dd = DiZiCofigData.getSelf().dataDic[currentHero.showId];
        attr = Mathf.RoundToInt(dd.fangYuDef + (currentHero.lv - 1) * dd.fangYuAdd);
        mtransform.Find("LabelFangyu").GetComponent<UILabel>().text = (attr < currentHero.fangYu ? "[238e23]" : "[000000]") + currentHero.fangYu;

        dd = DiZiCofigData.getSelf().dataDic[currentHero.showId];
        attr = Mathf.RoundToInt(dd.mingZhongDef + (currentHero.lv - 1) * dd.mingZhongAdd);
        // The last five attributes also append the hero's percentage bonus, for example 80(+5%).
        mtransform.Find("LabelMingzhong").GetComponent<UILabel>().text = (attr < currentHero.mingZhong ? "[238e23]" : "[000000]") + currentHero.mingZhong + "(+" + currentHero.mingZhongPlus + "%)";
        dd = DiZiCofigData.getSelf().dataDic[currentHero.showId];
        attr = Mathf.RoundToInt(dd.shanBiDef + (currentHero.lv - 1) * dd.shanBiAdd);
        mtransform.Find("LabelShanbi").GetComponent<UILabel>().text = (attr < currentHero.shanBi ? "[238e23]" : "[000000]") + currentHero.shanBi + "(+" + currentHero.shanBiPlus + "%)";
        dd = DiZiCofigData.getSelf().dataDic[currentHero.showId];
        attr = Mathf.RoundToInt(dd.baoJiDef + (currentHero.lv - 1) * dd.baoJiAdd);
        mtransform.Find("LabelBaoji").GetComponent<UILabel>().text = (attr < currentHero.baoJi ? "[238e23]" : "[000000]") + currentHero.baoJi + "(+" + currentHero.baoJiPlus + "%)";
        dd = DiZiCofigData.getSelf().dataDic[currentHero.showId];
        attr = Mathf.RoundToInt(dd.kangBaoDef + (currentHero.lv - 1) * dd.kangBaoAdd);
        mtransform.Find("LabelKangbao").GetComponent<UILabel>().text = (attr < currentHero.kangBao ? "[238e23]" : "[000000]") + currentHero.kangBao + "(+" + currentHero.kangBaoPlus + "%)";
        dd = DiZiCofigData.getSelf().dataDic[currentHero.showId];
        attr = Mathf.RoundToInt(dd.huiXinDef + (currentHero.lv - 1) * dd.huiXinAdd);
        mtransform.Find("LabelHuixin").GetComponent<UILabel>().text = (attr < currentHero.huiXin ? "[238e23]" : "[000000]") + currentHero.huiXin + "(+" + currentHero.huiXinPlus + "%)";
    }

    /// <summary>
    /// Clears all five wuxue slots, then draws each skill in the slot named by its loc. loc must
    /// name an existing wuxue_ child; two skills with the same loc leave only the later one
    /// visible.
    /// </summary>
    private void UpdateDiZiSkills() {
        ClearDiZiSkills("wuxue");
        Transform mtransform = transform;
        for(int i = 0; i < currentHero.skill.Count; i++) {
            int loc = currentHero.skill[i].loc;
            mtransform.FindChild("wuxue_" + loc + "/icon").GetComponent<UITexture>().enabled = true;
            mtransform.FindChild("wuxue_" + loc + "/pinzhi").GetComponent<UISprite>().enabled = true;

            // orderId keys the JiNeng config, which supplies the name, quality sprite and icon
            // path; the level comes from the hero's own skill entry.
            JiNengData data = JiNengConfigData.getSelf().dataDic[currentHero.skill[i].orderId];
            // ChangeSkills reads this bound VO to choose between showing the tip and opening skill
            // selection.
            mtransform.FindChild("wuxue_" + loc).GetComponent<GUIItem>().GameProperty = currentHero.skill[i];
            mtransform.FindChild("wuxue_" + loc).FindChild("name").GetComponent<UILabel>().text = data.name;
            mtransform.FindChild("wuxue_" + loc).FindChild("pinzhi").GetComponent<UISprite>().spriteName = KindUtil.getQualityTexture(data.pingZhi);
            mtransform.FindChild("wuxue_" + loc).FindChild("icon").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/" + data.tuBiao);
            mtransform.FindChild("wuxue_" + loc).FindChild("lv").GetComponent<UILabel>().text = currentHero.skill[i].lv.ToString();
        }
    }

    /// <summary>
    /// Clears slot_1..slot_5, then places each equipped item in the slot numbered by its config
    /// ztype, so ztype must be 1-5. An item without a suit (suitID -1) shows the quality frame; a
    /// suit item hides that frame and shows the taozhuang frame colored by quality instead.
    /// </summary>
    private void UpdateDiZiEquips() {
        ClearDiZiSkills("slot");
        Transform mtransform = transform;
        SchoolInfoVO schoolInfo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        
        for (int i = 0; i < currentHero.equip.Count; i++) {
            EquipData data = EquipConfigData.getSelf().getEquipData(currentHero.equip[i].equipId);
            int loc = data.ztype;
            mtransform.FindChild("slot_" + loc + "/icon").GetComponent<UITexture>().enabled = true;
            if(data.suitID == -1) {
                mtransform.FindChild("slot_" + loc + "/pinzhi").GetComponent<UISprite>().enabled = true;
                mtransform.FindChild("slot_" + loc + "/taozhuang").gameObject.SetActive(false);
                mtransform.FindChild("slot_" + loc).FindChild("pinzhi").GetComponent<UISprite>().spriteName = KindUtil.getQualityTexture(data.pinZhi);
            } else {
                mtransform.FindChild("slot_" + loc + "/pinzhi").GetComponent<UISprite>().enabled = false;
                mtransform.FindChild("slot_" + loc + "/taozhuang").gameObject.SetActive(true);
                UITools.SetUISprite6(mtransform.FindChild("slot_" + loc + "/taozhuang/kuang"), data.pinZhi);
            }
            mtransform.FindChild("slot_" + loc).GetComponent<GUIItem>().GameProperty = currentHero.equip[i];
            mtransform.FindChild("slot_" + loc).FindChild("name").GetComponent<UILabel>().text = data.name;
            mtransform.FindChild("slot_" + loc).FindChild("icon").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/" + data.icon);
            mtransform.FindChild("slot_" + loc).FindChild("lv").GetComponent<UILabel>().text = currentHero.equip[i].lv.ToString();
            UITools.SetUILabel(mtransform.FindChild("slot_" + loc).FindChild("StarLv"), currentHero.equip[i].starLv.ToString());
            // The plus/question marker is switched off on every filled slot, and
            // RefreshDiZiEquipsTip then decides the empty ones.
            mtransform.FindChild("slot_" + loc).FindChild("Tip/Jiahao").GetComponent<UISprite>().enabled = false;
			// A star level of 4 or more turns on UIEffect_1; lower levels leave it off as
			// ClearDiZiSkills set it.
			if(currentHero.equip[i].starLv >= 4) {
                mtransform.FindChild("slot_" + loc + "/UIEffect_1").gameObject.SetActive(true);
            }
        }
        // The recommend button is hidden while another player's hero is shown (isOther) and shown
        // otherwise.
        if(DiZiAboutControl.Instance.isOther) {
            mtransform.FindChild("Tuijianzhuangbei").gameObject.SetActive(false);
        } else {
            mtransform.FindChild("Tuijianzhuangbei").gameObject.SetActive(true);
        }
        RefreshDiZiEquipsTip();
    }

    /// <summary>
    /// Sets the Tip/Jiahao marker for each slot. It is hidden when the hero already wears an item
    /// of that ztype or when isOther is set; otherwise it shows JiaHao if some equipment with an
    /// empty name in the shared equipList fits the slot, else WenHao. Example: an empty slot 3 with
    /// such an item of ztype 3 gives JiaHao; with none it gives WenHao.
    /// </summary>
    private void RefreshDiZiEquipsTip() {
        SchoolInfoVO schoolInfo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        List<EquipVO2> yicount = new List<EquipVO2>();
        List<EquipVO2> wucount = new List<EquipVO2>();
        List<EquipVO2> allnum = new List<EquipVO2>();
        foreach(EquipVO2 vo in schoolInfo.equipList.Values) {
            // Items are grouped by whether name is empty; the empty-name group, wucount, is the
            // one searched below for a fitting item.
            if(vo.name==string.Empty) {
                wucount.Add(vo);
            } else {
                yicount.Add(vo);
            }
            allnum.Add(vo);
        }

        Transform mtransform = transform;
        for (int i = 0; i < 5; i++) {
            bool iswear = false;
            for (int j = 0; j < currentHero.equip.Count;j++ ) {
                EquipData data = EquipConfigData.getSelf().getEquipData(currentHero.equip[j].equipId);
                int loc = data.ztype;
                // ztype is numbered from 1 while i runs 0-4, hence the comparison with i+1.
                if(loc == i+1) {
                    iswear = true;
                    break;
                }
            }
            if(iswear || DiZiAboutControl.Instance.isOther) {
                mtransform.FindChild("slot_" +(i+1)+ "/Tip/Jiahao").GetComponent<UISprite>().enabled = false;
                continue;
            }
            bool wucanyu = false;
            for (int j = 0; j < wucount.Count;j++) {
                EquipData data = EquipConfigData.getSelf().getEquipData(wucount[j].equipId);
                int loc = data.ztype;
                if(loc == i + 1) {
                    wucanyu = true;
                    break;
                }
            }
            // ChangeEquip reads this marker: an enabled WenHao sends the click to the recommend
            // popup instead of the equip tip.
            mtransform.FindChild("slot_" + (i + 1) + "/Tip/Jiahao").GetComponent<UISprite>().enabled = true;
            if(wucanyu) {
                mtransform.FindChild("slot_" + (i + 1) + "/Tip/Jiahao").GetComponent<UISprite>().spriteName = "JiaHao";
                continue;
            }
            mtransform.FindChild("slot_" + (i + 1) + "/Tip/Jiahao").GetComponent<UISprite>().spriteName = "WenHao";
        }


    }

    /// <summary>
    /// Number of the last clicked skill or equipment slot, parsed from the GameObject name after
    /// '_'. SkillUnload sends it, and GetCurrentEquip uses it to pick a slot.
    /// </summary>
    private int currentLoc;

    public int CurrentLoc {
        get {
            return currentLoc;
        }
    }

    /// <summary>
    /// 点击武学
    /// </summary>
    /// <param name="gameObj"></param>
    public void ChangeSkills(GameObject gameObj) {
        // Skill clicks do nothing while another player's hero is shown.
        if(DiZiAboutControl.Instance.isOther) {
            return;
        }
        // A name such as wuxue_3 gives 3; a name without '_' or with a non-numeric suffix throws
        // here.
        currentLoc = Convert.ToInt32(gameObj.name.Split('_')[1]);

        object item = gameObj.GetComponent<GUIItem>().GameProperty;
        // An empty slot opens skill selection directly, while a filled slot fills tipsObj and
        // wires its buttons.
        if(item == null) {
            GoToChangeSkill();
        } else {

            
            HeroPlayerSkillVO vo = (HeroPlayerSkillVO)item;
            ShowJiNeng(vo);
            // An isTianFu skill gets only the single upgrade button, routed to TipsTianfuLv. Other
            // skills get change, upgrade and unload buttons routed by name to ChangeSkills2,
            // TipsLv and SkillUnload. Each upgrade handler reads the VO back from the "vo" key of
            // message.data.
            if(vo.isTianFu) {
                tipsObj.transform.FindChild("ButtonThree").gameObject.SetActive(false);
                tipsObj.transform.FindChild("ButtonUpgrade").gameObject.SetActive(true);
                UIButtonMessage message = tipsObj.transform.FindChild("ButtonUpgrade").GetComponent<UIButtonMessage>();
                message.target = gameObject;
                message.data = new game.util.Dictionary { { "vo", vo } };
                message.functionName = "TipsTianfuLv";
                tipsObj.SetActive(true);
            } else {
                tipsObj.transform.FindChild("ButtonUpgrade").gameObject.SetActive(false);
                tipsObj.transform.FindChild("ButtonThree").gameObject.SetActive(true);
                UIButtonMessage message = tipsObj.transform.FindChild("ButtonThree/ButtonChange").GetComponent<UIButtonMessage>();
                message.target = gameObject;
                message.functionName = "ChangeSkills2";
                UIButtonMessage message2 = tipsObj.transform.FindChild("ButtonThree/ButtonUpgrade").GetComponent<UIButtonMessage>();
                message2.target = gameObject;
                message2.data = new game.util.Dictionary { { "vo", vo } };
                message2.functionName = "TipsLv";
                UIButtonMessage message3 = tipsObj.transform.FindChild("ButtonThree/ButtonUnload").GetComponent<UIButtonMessage>();
                message3.target = gameObject;
                message3.functionName = "SkillUnload";
                tipsObj.SetActive(true);
            }
        }
    }

    private void GoToChangeSkill() {
        // Hides the whole view, then instantiates returnSkillUI under GUIManage with position and
        // scale reset, and calls its InitData with ZhuangBie. DontRequireReceiver avoids an error
        // if nothing handles it.
        IsShow(false);
        Transform returnUI = ((GameObject)GameObject.Instantiate(Resources.Load("UI/returnSkillUI"))).transform;
        returnUI.parent = GUIManage.Instance.transform;
        returnUI.localPosition = Vector3.zero;
        returnUI.localScale = Vector3.one;
        returnUI.SendMessage("InitData", DiZiSkillsControl.SkillType.ZhuangBie, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// 卸下当前技能
    /// </summary>
    private void SkillUnload() {
        Debug_our.LogError("index : " + currentLoc);
        // Sends the current hero's id and showId from DiZiAboutControl together with currentLoc as
        // WUXUE_UNLOAD. currentLoc must still hold the slot clicked in ChangeSkills.
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("diziOnlyId", DiZiAboutControl.Instance.CurrentDiZiInfo.id);
        data.Add("diziId", DiZiAboutControl.Instance.CurrentDiZiInfo.showId);
        data.Add("addrInt", currentLoc);
        NetFacade.GetInstance().SendNotification("WUXUE_UNLOAD", data);
        tipsObj.SetActive(false);
    }

    private void ShowJiNeng(HeroPlayerSkillVO vo) {
        GameObject panel = tipsObj;

        // Fills tipsObj for one skill: name in its quality color, icon, quality sprites, type,
        // level, level-scaled shenJia, zhenQiZhanYong and description, then the XinfaGuan block
        // and Label1 according to leiXing1.
        JiNengData data = JiNengConfigData.getSelf().dataDic[vo.orderId];

        //基础属性
        panel.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(data.pingZhi) + data.name + "[-]";
        // Quality above 1 gets a white outline on the name; quality 1 or lower gets black.
        if(data.pingZhi > 1) {
            panel.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        } else {
            panel.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }

        panel.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/" + data.tuBiao);
        panel.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(data.pingZhi);
        WuXueControl.SetWuXueType1(panel.transform.Find("Sprite (68)"), data.leiXing1);
        panel.transform.Find("slot1/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(data.pingZhi);
        panel.transform.Find("Label2").GetComponent<UILabel>().text = vo.lv.ToString();
        // shenJia is read as "base;perLevel" and shown as base + perLevel*(lv-1). Example:
        // "120;15" at level 4 gives 120 + 45 = 165.
        int izajiaContro = Convert.ToInt32(data.shenJia.Split(';')[0]) + Convert.ToInt32(data.shenJia.Split(';')[1]) * (vo.lv - 1);
        panel.transform.Find("Label3").GetComponent<UILabel>().text = izajiaContro.ToString();
        panel.transform.Find("Label4").GetComponent<UILabel>().text = data.zhenQiZhanYong + "";
        panel.transform.Find("Label6").GetComponent<UILabel>().text = data.miaoShu;

        // leiXing1 4 hides the XinfaGuan block and shows one bonus parsed from shuXingJiaCheng as
        // key:value, with the key looked up in ShuXingJianSuoConfigData. When that entry isPer,
        // GetShenJia gets 100 instead of 1 and a % sign is appended.
        if (data.leiXing1 == 4)
        {
            //辅助
            panel.transform.Find("XinfaGuan/Label5").gameObject.SetActive(false);
            panel.transform.Find("XinfaGuan/att1").gameObject.SetActive(false);
            panel.transform.Find("XinfaGuan/att2").gameObject.SetActive(false);
            panel.transform.Find("XinfaGuan/Progress Bar").gameObject.SetActive(false);
            string[] temptArray = data.shuXingJiaCheng.Split(':');
            ShuXingJianSuoData temptData = ShuXingJianSuoConfigData.getSelf().data[temptArray[0].ToString()];
            panel.transform.Find("Label1").GetComponent<UILabel>().text = temptData.show + "+" + UITools.GetShenJia(temptArray[1], vo.lv, temptData.isPer ? 100 : 1) + (temptData.isPer ? "%" : "");
        }
        else
        {
            // A skill with shenFa, waiGong or neiGong equal to 10 names one attribute only,
            // GetSkillType(leiXing1): the bar is full at 1, its sprite is skill_<leiXing1>, and
            // att2 is blanked.
            if(data.shenFa == 10 || data.waiGong == 10 || data.neiGong == 10) {
                panel.transform.Find("XinfaGuan/Label5").gameObject.SetActive(true);
                panel.transform.Find("XinfaGuan/att1").gameObject.SetActive(true);
                panel.transform.Find("XinfaGuan/att2").gameObject.SetActive(true);
                panel.transform.Find("XinfaGuan/Progress Bar").gameObject.SetActive(true);
                panel.transform.Find("XinfaGuan/att1").GetComponent<UILabel>().text = GetSkillType(data.leiXing1);
                panel.transform.Find("XinfaGuan/att2").GetComponent<UILabel>().text = string.Empty;
                panel.transform.Find("XinfaGuan/Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_" + data.leiXing1;
                panel.transform.Find("XinfaGuan/Progress Bar").GetComponent<UISlider>().sliderValue = 1;

                //释放
                string tmpStr = "施展需运用十成" + GetSkillType(data.leiXing1);
                UITools.SetUILabel(panel.transform.Find("XinfaGuan/Label5"), tmpStr);
                //伤害系数
                panel.transform.Find("Label1").GetComponent<UILabel>().text = KindUtil.GetJiNengAttrType(data.leiXing2) + UITools.GetShenJia(data.shangHaiXiShuStr, vo.lv, 1);
            } else {
                // Otherwise two attributes are named, att1 and att2, chosen by leiXing1, and the
                // bar shows att2's value divided by 10.
                panel.transform.Find("XinfaGuan/Label5").gameObject.SetActive(true);
                panel.transform.Find("XinfaGuan/att1").gameObject.SetActive(true);
                panel.transform.Find("XinfaGuan/att2").gameObject.SetActive(true);
                panel.transform.Find("XinfaGuan/Progress Bar").gameObject.SetActive(true);

                //攻击类型
                string att1 = string.Empty;
                string att2 = string.Empty;
                // Type 1: att1 is sudu if shenFa > 0, else jingqi, and att2 is liliang. Type 2:
                // att1 as in type 1, and att2 is liliang when att1 is jingqi, else jingqi. Type 3:
                // att1 is sudu, and att2 is jingqi if neiGong > 0, else liliang. Any other type
                // leaves both empty.
                switch(data.leiXing1) {
                    case 1:
                        att1 = data.shenFa > 0 ? FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu) : FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi);
                        att2 = FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_liliang);
                        break;
                    case 2:
                        att1 = data.shenFa > 0 ? FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu) : FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi);
                        if(att1.Equals(FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi))) {
                            att2 = FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_liliang);
                        } else {
                            att2 = FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi);
                        }
                        break;
                    case 3:
                        att1 = FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu);
                        att2 = data.neiGong > 0 ? FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi) : FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_liliang);
                        break;
                }
                panel.transform.Find("XinfaGuan/att1").GetComponent<UILabel>().text = att1;
                panel.transform.Find("XinfaGuan/att2").GetComponent<UILabel>().text = att2;

                // GetSkillType(string) maps the texts back to 1-3, falling back to 1, so these
                // sprite names are always skill_1 to skill_3.
                panel.transform.Find("XinfaGuan/Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(att2);
                panel.transform.Find("XinfaGuan/Progress Bar/Background").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(att1);
                // Example: att2 liliang with waiGong 6 gives a bar value of 0.6.
                panel.transform.Find("XinfaGuan/Progress Bar").GetComponent<UISlider>().sliderValue = GetSkillReleaseItem(att2, data);

                //释放
                string tmpStr = FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_shizhan) +
                                GetSkillReleaseScale(att1, data) + FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_cheng) + att1 +
                                GetSkillReleaseScale(att2, data) + FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_cheng) + att2;

                // Label5 reads: shizhan text, att1's count from GetSkillReleaseScale, cheng text
                // and att1, then the same for att2.
                UITools.SetUILabel(panel.transform.Find("XinfaGuan/Label5"), tmpStr);

                //基础伤害*系数
                panel.transform.Find("Label1").GetComponent<UILabel>().text = KindUtil.GetJiNengAttrType(data.leiXing2) + UITools.GetShenJia(data.shangHaiXiShuStr, vo.lv, 1);
            }
        }
    }

    /// <summary>
    /// 点击装备
    /// </summary>
    /// <param name="gameObj"></param>
    public void ChangeEquip(GameObject gameObj) {
        // Equipment clicks do nothing while another player's hero is shown.
        if (DiZiAboutControl.Instance.isOther) {
            return;
        }
        // An enabled WenHao marker, meaning an empty slot with no fitting unnamed item, opens the
        // recommend popup. Every other click opens the equip flow after a short delay.
        if(gameObj.transform.Find("Tip/Jiahao").GetComponent<UISprite>().enabled&& gameObj.transform.Find("Tip/Jiahao").GetComponent<UISprite>().spriteName == "WenHao")
        {
            RecommendEquip(gameObj);
        }
        else 
        {

            // The slot is kept in a field because the coroutine reads it after the wait. A second
            // click within 0.2 s replaces it, so both pending runs use the later slot.
            tmpgameObj = gameObj;
            StartCoroutine(delayChangeEquip(0.2f));
        }
    }

    private void RecommendEquip(GameObject gameObj)
    {
        // Shows the popup and, if it carries a RecommendEquip component, calls its
        // OnEnableInstead. This handler also serves the Tuijianzhuangbei button bound in OnEnable.
        tipRecommendEquip.SetActive(true);
        RecommendEquip R = tipRecommendEquip.GetComponent<RecommendEquip>();
        if (R != null)
        {
            R.OnEnableInstead();
        }
    }

    public object GetCurrentEquip()
    {
        // Returns whatever is bound to slot_<currentLoc>. This is meaningful only after an
        // equipment click, since a skill click sets currentLoc to a wuxue index.
        return transform.FindChild("slot_" + currentLoc ).GetComponent<GUIItem>().GameProperty;
    }

    private GameObject tmpgameObj;
    private IEnumerator delayChangeEquip(float waitTime)
    {
        // After the wait, the slot number and bound item are read again from the stored
        // GameObject, so they reflect the slot's state at that moment.
        yield return new WaitForSeconds(waitTime);
        currentLoc = Convert.ToInt32(tmpgameObj.name.Split('_')[1]);
        object item = tmpgameObj.GetComponent<GUIItem>().GameProperty;
        if (item == null)
        {
            // An empty slot hides the view and opens returnEquipUI with ZhuangBie, the same way
            // GoToChangeSkill opens skill selection.
            IsShow(false);
            Transform returnUI = ((GameObject)GameObject.Instantiate(Resources.Load("UI/returnEquipUI"))).transform;
            returnUI.parent = GUIManage.Instance.transform;
            returnUI.localPosition = Vector3.zero;
            returnUI.localScale = Vector3.one;
            returnUI.SendMessage("InitData", DiZiSkillsControl.SkillType.ZhuangBie, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            // When the guide is at step 68, this click moves it on to 70.
            if (GuideManager.NowIndex == 68)
            {
                GuideManager.NowIndex = 70;
            }
            // Registers three tip buttons, labeled with the GengHuan, DaZhan and XieXia texts,
            // each carrying the item and mapped to ChangeEquip, DaZao and Xiexia; then the equip
            // tip is shown for the item.
            Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.GengHuan), new object[] { item }, ChangeEquip);
            Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.DaZhan), new object[] { item }, DaZao);
            Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.XieXia), new object[] { item }, Xiexia);
            Tips.ShowTips(TipsBigType.ZhuangBie, item);
        }
    }

    /// <summary>
    /// 换装
    /// </summary>
    /// <param name="v"></param>
    private void ChangeEquip(params object[] v) {
        // The replace-button handler. It does the same as the empty-slot path but passes GengHuan
        // to InitData.
        IsShow(false);
        Transform returnUI = ((GameObject)GameObject.Instantiate(Resources.Load("UI/returnEquipUI"))).transform;
        returnUI.parent = GUIManage.Instance.transform;
        returnUI.localPosition = Vector3.zero;
        returnUI.localScale = Vector3.one;
        returnUI.SendMessage("InitData", DiZiSkillsControl.SkillType.GengHuan, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// 卸下
    /// </summary>
    /// <param name="v"></param>
    private void Xiexia(params object[] v) {
        // Takes the equipment from Tips.currentEquip, not from v, and sends ZHUANGBEI_UNLOAD with
        // the hero's and the item's ids. The tip is closed in either case, but the loading
        // indicator turned on here is not cleared in this method.
        Loading.Instance.isLoading(true);
        if (Tips.currentEquip != null)
        {
            EquipVO2 equip = (EquipVO2)Tips.currentEquip;
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("diziOnlyId", DiZiAboutControl.Instance.CurrentDiZiInfo.id);
            data.Add("diziId", DiZiAboutControl.Instance.CurrentDiZiInfo.showId);
            data.Add("equipOnlyId", equip.onlyId);
            data.Add("equipId", equip.equipId);
            NetFacade.GetInstance().SendNotification("ZHUANGBEI_UNLOAD", data);
        }
        Tips.Instance.Close();
    }

    /// <summary>
    /// 打造
    /// </summary>
    private void DaZao(params object[] v) {
        // Acts only when the argument is an EquipVO2. It finds the entry with the same onlyId in
        // the shared equipList, leaving null if none matches, and opens equipUI with forgePanel
        // active. isDiZi is set before ForgeControl's Init and UpdateData run with that entry.
        if (v[0] is EquipVO2)
        {
            SchoolInfoVO shoolInfo = KindUtil.GetHeroInfo();
            CurrentDiZiShowId = currentHero.showId;
            EquipVO2 vooo = (EquipVO2)v[0];
            EquipVO2 itemvo = null;
            foreach(KeyValuePair<long, EquipVO2> tmpvo in shoolInfo.equipList) {
                if(tmpvo.Key == vooo.onlyId) {
                    itemvo = tmpvo.Value;
                    break;
                }
            }
            GameObject returnUI = GUIManage.Instance.RequestFirstUI2("equipUI");
            returnUI.transform.FindChild("equipPanel").gameObject.SetActive(false);
            returnUI.transform.FindChild("forgePanel").gameObject.SetActive(true);
            isDiZi = true;
            returnUI.transform.Find("forgePanel").GetComponent<ForgeControl>().Init();
            ForgeControl.Instance.UpdateData(new object[] { itemvo });
        }
    }

    /// <summary>
    /// 武学升级
    /// </summary>
    /// <param name="data"></param>
    private void TipsLv(Dictionary data) {
        // Hides the tip and records the hero's showId. It then opens wuxueUI on upgrade1Panel,
        // hands WuXueControl the VO from data["vo"], and sets isDiZi only after InitLevelUI has
        // run.
        tipsObj.SetActive(false);
        CurrentDiZiShowId = currentHero.showId;
        GameObject returnUI = GUIManage.Instance.RequestFirstUI2("wuxueUI");
        returnUI.transform.FindChild("upgrade1Panel").gameObject.SetActive(true);
        returnUI.transform.FindChild("wuxuePanel").gameObject.SetActive(false);
        WuXueControl.Instance.currentVO = (HeroPlayerSkillVO)data["vo"];
        WuXueControl.Instance.InitLevelUI(true);
        isDiZi = true;
    }

    /// <summary>
    /// 武学升级
    /// </summary>
    /// <param name="data"></param>
    private void TipsTianfuLv(Dictionary data) {
        // The handler named for the single upgrade button of isTianFu skills; it takes the same
        // steps as TipsLv.
        tipsObj.SetActive(false);
        CurrentDiZiShowId = currentHero.showId;
        GameObject returnUI = GUIManage.Instance.RequestFirstUI2("wuxueUI");
        returnUI.transform.FindChild("upgrade1Panel").gameObject.SetActive(true);
        returnUI.transform.FindChild("wuxuePanel").gameObject.SetActive(false);
        WuXueControl.Instance.currentVO = (HeroPlayerSkillVO)data["vo"];
        WuXueControl.Instance.InitLevelUI(true);
        isDiZi = true;
    }

    public void ChangeSkills2() {
        // The change-button handler. It works like GoToChangeSkill but also closes the tip and
        // passes GengHuan instead of ZhuangBie.
        IsShow(false);
        tipsObj.SetActive(false);
        Transform returnUI = ((GameObject)GameObject.Instantiate(Resources.Load("UI/returnSkillUI"))).transform;
        returnUI.parent = GUIManage.Instance.transform;
        returnUI.localPosition = Vector3.zero;
        returnUI.localScale = Vector3.one;
        returnUI.SendMessage("InitData", DiZiSkillsControl.SkillType.GengHuan, SendMessageOptions.DontRequireReceiver);
    }

    public void IsShow(bool b) {
        // Visibility of the whole view is delegated to DiZiAboutControl.Instance.
        DiZiAboutControl.Instance.IsShow(b);
    }

    public void Show() {
        // Asks DiZiAboutControl to switch its tab to this panel's GameObject.
        DiZiAboutControl.Instance.Tab(gameObject);
    }

	#region 数据类型

	/// <summary>
	/// 武学类型
	/// </summary>
	private static string GetSkillType(int type){
		// Maps 1, 2 and 3 to the liliang, jingqi and sudu texts; any other type yields an empty
		// string.
		string tmpstr = string.Empty;
		switch(type) {
		case 1:
			tmpstr = FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_liliang);
			break;
		case 2:
			tmpstr = FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi);
			break;
		case 3:
			tmpstr = FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu);
			break;
		}
		return tmpstr;
	}
	/// <summary>
	/// 武学类型
	/// </summary>
	private static int GetSkillType(string typeStr){
		// Reverse of the int overload by text comparison; text that matches none of the three
		// falls back to 1.
		int tmpInt = 1;
		if(typeStr ==FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_liliang)){
			tmpInt = 1;
		}else if(typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi)){
			tmpInt = 2;
		}else if(typeStr ==FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu)){
			tmpInt = 3;
		}
		return tmpInt;
	}
	/// <summary>
	/// 武学进度
	/// </summary>
	private static float GetSkillReleaseItem(string typeStr, JiNengData jnd) {
		// Returns the matching attribute value over 10 as the bar fraction, so neiGong 7 gives
		// 0.7; text that matches none gives 1, a full bar.
		float att = 1;
		if(typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_liliang)) {
			att = jnd.waiGong / 10f;
		} else if(typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi)) {
			att = jnd.neiGong / 10f;
		} else if(typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu)) {
			att = jnd.shenFa / 10f;
		}
		return att;
	}

	/// <summary>
	/// 武学属性
	/// </summary>
	private static string GetSkillReleaseScale(string typeStr, JiNengData jnd) {
		// Returns UITools.GetBigInt of the matching attribute value for the Label5 text; text that
		// matches none gives an empty string.
		string att = string.Empty;
		if(typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_liliang)) {
			att = UITools.GetBigInt(jnd.waiGong);
		} else if(typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi)) {
			att = UITools.GetBigInt(jnd.neiGong);
		} else if(typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu)) {
			att = UITools.GetBigInt(jnd.shenFa);
		}
		return att;
	}

	#endregion
}
