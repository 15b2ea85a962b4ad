/*
 * Fills a four-tab skill picker for the disciple that DiZiAboutControl currently shows, in either
 * a ZhuangBie or a GengHuan mode, and sends the chosen skill as a ZHUANGBEI_WUXUE notification.
 * InitData(SkillType) stores the mode and calls UpdateData. UpdateData rebuilds allSkilldatas from
 * the school proxy, flags every tab for refresh and shows the current tab. Each tab's
 * panelContoler calls back setdata to fill four-slot skillGroup rows, and sort to order them by
 * number. Clicking an item fills tipsObj through ShowJiNeng, and ChangeSkill reads the skill from
 * the clicked button's parent GUIItem, sends the request and returns to DiZiAboutControl.
 */
using UnityEngine;
using System.Collections.Generic;
using game.facade.data;
using game.net;
using Debug = UnityEngine.Debug;
using game.model;
using game.model.proxy;
using System;
using game.facade.net;
using game.model.vo.HeroPlayer;

public class DiZiSkillsControl : GUIControl {
    /// <summary>
    /// Collects every item Transform that setdata fills, across all calls and tabs.
    /// </summary>
    List<Transform> list = new List<Transform>();
    /// <summary>
    /// 武学面板和数据面板数据
    /// </summary>
    private List<panelContoler<HeroPlayerSkillVO>> allWuXuePanlesControlers = new List<panelContoler<HeroPlayerSkillVO>>();
    /// <summary>
    /// Rebuilt by getTheData: index 0 holds every offered skill, and indexes 1–4 hold the subsets
    /// whose config leiXing1 is 1–4. A tab type therefore indexes this list directly, while
    /// controllers and flags use type − 1.
    /// </summary>
    private List<List<HeroPlayerSkillVO>> allSkilldatas = new List<List<HeroPlayerSkillVO>>();
    /// <summary>
    /// One flag per tab, indexed type − 1. UpdateData sets all four after new data. showWuxuePanel
    /// passes a tab's flag to panelContoler.show and then clears it, so each tab gets the flag once
    /// per rebuild.
    /// </summary>
    private List<bool> needUpdateFlag = new List<bool>();

    //标记是哪个武学的类型 从 1 开始 1.攻击型 2.内攻型 3.身法类 4.内功类 的顺序读取
    private int currentType = 1;
    /// <summary>
    /// Null until InitData(SkillType) runs; after that it points at the last instance initialized.
    /// </summary>
    public static DiZiSkillsControl Instance {
        get {
            return dzsc;
        }
    }
    /// <summary>
    /// Chooses which action button the items and the tips keep: ZhuangBie keeps Equip, GengHuan
    /// keeps Change.
    /// </summary>
    public enum SkillType {
        ZhuangBie,
        GengHuan
    }
    private SkillType st;

    /// <summary>
    /// Detail popup filled by ShowJiNeng; its GUIItem holds the skill being shown so its buttons
    /// can hand that skill to ChangeSkill.
    /// </summary>
    public GameObject tipsObj;
    private static DiZiSkillsControl dzsc;
    /// <summary>
    /// Needs Awake to have created the four flags first, because UpdateData writes
    /// needUpdateFlag[0..3].
    /// </summary>
    public void InitData(SkillType st) {
        dzsc = this;
        this.st = st;
        this.UpdateData();
        
    }
    /// <summary>
    /// Left empty; setup goes through the SkillType overload.
    /// </summary>
    protected override void InitData() {
    }

    /// <summary>
    /// Builds one panelContoler per tab from the children DraggablePanel1–4, their UIGrid and
    /// Pages1–4, in tab order, so list index i belongs to tab i + 1. setdata and sort are handed
    /// over as callbacks.
    /// </summary>
    void Awake() {
        //1攻击型 2内攻型 3身法类 4内功类
        allWuXuePanlesControlers.Clear();
        //关联4个panel 关联4个grid 设置每个panel中的最大数据长度为4
        for (int i = 1; i < 5; i++) {
            UIGrid grid = this.transform.Find("DraggablePanel" + i + "/UIGrid").GetComponent<UIGrid>();
            UIDraggablePanel panel = this.transform.Find("DraggablePanel" + i).GetComponent<UIDraggablePanel>();
            UILabel currentPage = this.transform.Find("Pages" + i).GetComponent<UILabel>();
            if (grid == null || panel == null || currentPage == null) {
                Debug_our.LogError("数据为空！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！");
            }
            allWuXuePanlesControlers.Add(new panelContoler<HeroPlayerSkillVO>(panel, grid, currentPage, setdata, sort));
            // Flags start cleared; UpdateData sets them when data first arrives.
            needUpdateFlag.Add(false);
        }
        Debug_our.LogError("获得面板 和 数据 完毕");

    }
    /// <summary>
    /// Drives each controller's per-frame update, but only once that controller's list has been set
    /// up.
    /// </summary>
    void Update() {
        for (int i = 0; i < allWuXuePanlesControlers.Count; i++) {
            if (allWuXuePanlesControlers[i].ListHadInit) {
                allWuXuePanlesControlers[i].update();
            }
        }

    }
    /// <summary>
    /// type must be 1–4: it reads allSkilldatas[type] but the controller and flag at type − 1. For
    /// example, tab 2 uses data list 2, controller 1 and flag 1.
    /// </summary>
    private void showWuxuePanel(int type, bool show) {

        // Remembered so UpdateData redisplays the same tab after a rebuild.
        currentType = type;

        List<HeroPlayerSkillVO> data = allSkilldatas[type];
        if (needUpdateFlag[type - 1]) {
            Debug_our.LogError("type:" + type + "需要更新");
        }
        // show receives the whole controller list plus an index; the data goes by ref together
        // with the pending flag.
        panelContoler<HeroPlayerSkillVO>.show(allWuXuePanlesControlers, type - 1, show, ref data, needUpdateFlag[type - 1]);
        if (needUpdateFlag[type - 1]) {
            needUpdateFlag[type - 1] = false;
        }

    }
    /// <summary>
    /// Called by panelContoler to fill items begain up to end − 1 of datas. Item j sits in row
    /// skillGroup_(j/4) at slot j%4, so j = 6 lands in skillGroup_1, slot 2. A missing row is
    /// created from the prefab and linked into pages.
    /// </summary>
    private void setdata(ref List<HeroPlayerSkillVO> datas, int begain, int end, ref UIGrid grid, ref LinkedList<Transform> pages, bool IsAddFromTail) {
        Debug_our.LogError("setdata(ref List<HeroPlayerSkillVO> 111111111111111111");
        //关联数据到对应item上面
        for (int j = begain; j < end; j++) {
            //如果需要新建 进行分组
            Transform Group;
            // j/4 is already integer division, so CeilToInt does not change it: j = 7 gives 1.
            int groupNumber = Mathf.CeilToInt(j / 4);

            Group = grid.transform.Find("skillGroup_" + groupNumber);
            // After reparenting, the local transform is reset so the new row starts at the grid's
            // origin, unrotated and unscaled.
            if (Group == null) {
                Group = ((GameObject)Instantiate(Resources.Load("UI/DiZi/skillGroup"))).transform;
                Group.parent = grid.transform;
                Group.localPosition = Vector3.zero;
                Group.localRotation = Quaternion.identity;
                Group.localScale = Vector3.one;
                Group.name = "skillGroup_" + (int)(j / 4);

                //添加到page
                if (IsAddFromTail) {
                    // Rows keep the order in which they were added, so filling backwards prepends.
                    pages.AddLast(Group);
                }
                else {
                    pages.AddFirst(Group);
                }
            }
            //背景
            Group.Find("BgTexture_" + (j % 4)).gameObject.SetActive(false);
            //item
            Transform Item = Group.Find("Item_" + (j % 4));
            // The background of slot j%4 is hidden and its item shown; slots not reached keep
            // their prefab state.
            Item.gameObject.SetActive(true);

            // GUIItem carries the skill VO so the click handlers (ClickTips, ChangeSkill) can read
            // it back.
            Item.GetComponent<GUIItem>().GameProperty = datas[j];
            Item.GetComponent<UIButtonMessage>().target = gameObject;

            // A null or empty diZiStr hides the equipped marker. Otherwise the label shows a
            // prefix text followed by diZiStr.
            if (datas[j].diZiStr == null || datas[j].diZiStr.Equals(string.Empty)) {
                UITools.SetUILabel(Item.FindChild("LabelEquip"), datas[j].diZiStr);
                Item.FindChild("Sprite (zhuangbei016)").GetComponent<UISprite>().enabled = false;
            }
            else {
                UITools.SetUILabel(Item.FindChild("LabelEquip"), FountController.instance.getInfo(FountController.instance.ZhuangBeiYu) + datas[j].diZiStr);
                Item.FindChild("Sprite (zhuangbei016)").GetComponent<UISprite>().enabled = true;
            }
            // The mode decides the button: GengHuan hides Equip and routes Change to this object;
            // ZhuangBie does the reverse.
            if (st == SkillType.GengHuan) {
                Item.FindChild("ButtonEquip").gameObject.SetActive(false);
                Item.FindChild("ButtonChange").GetComponent<UIButtonMessage>().target = gameObject;
            }
            else {
                Item.FindChild("ButtonChange").gameObject.SetActive(false);
                Item.FindChild("ButtonEquip").GetComponent<UIButtonMessage>().target = gameObject;
            }

            //转换武学数据
            JiNengData data = JiNengConfigData.getSelf().getWuXueData(datas[j].orderId);

            UITools.SetUILabel3(Item.FindChild("LabelName"), data.name, data.pingZhi);

            UITools.SetUILabel(Item.FindChild("LabelLevel"), (datas[j].lv + "" + FountController.instance.getInfo(FountController.instance.Ji)));
            UITools.SetUISprite2(Item.FindChild("Sprite (20)"), (data.pingZhi));
            WuXueControl.SetWuXueType1(Item.FindChild("equipCao/Sprite (zhuangbei009)"), data.leiXing1);
            string attack = WuXueControl.GetWuXueType(data.leiXing2);
            // A coefficient string of "-1" makes the line show an attribute bonus instead.
            // shuXingJiaCheng is split as key:value, and the key picks an attribute entry. The
            // value is scaled by level with factor 100 plus a % sign when the entry is a
            // percentage, and with factor 1 otherwise.
            if (data.shangHaiXiShuStr.Equals("-1")) {
                string[] shuXingJiaCheng = data.shuXingJiaCheng.Split(':');
                ShuXingJianSuoData sd = ShuXingJianSuoConfigData.getSelf().data[shuXingJiaCheng[0].ToString()];
                attack = sd.show;
                attack += ("+" + UITools.GetShenJia(shuXingJiaCheng[1], datas[j].lv, sd.isPer ? 100 : 1) + (sd.isPer ? "%" : string.Empty)) + "";
            }
            else {
                // Otherwise the line is the damage-type name followed by the level-scaled
                // coefficient.
                attack += UITools.GetShenJia(data.shangHaiXiShuStr, datas[j].lv) + "";
            }
            UITools.SetUILabel(Item.FindChild("Label1"), attack);
            UITools.SetUITexture(Item.FindChild("equipCao/Texture"), "Icons/icon/" + data.tuBiao);
            UITools.SetUISprite(Item.FindChild("equipCao/Sprite (MPXX0039)"), (data.pingZhi));
            // shenjia comes from the player's skill record, zhenQiZhanYong from the config.
            UITools.SetUILabel(Item.FindChild("LabelNumber2"), datas[j].shenjia + "");
            UITools.SetUILabel(Item.FindChild("LabelNumber1"), data.zhenQiZhanYong + "");
            list.Add(Item);
        }
    }

    /// <summary>
    /// Orders rows by the number after the first underscore, so skillGroup_2 comes before
    /// skillGroup_10, which string order would not do. A name without an underscore counts as -1
    /// and sorts first; a non-numeric suffix makes Convert.ToInt32 throw.
    /// </summary>
    private int SortByName(Transform a, Transform b) {
        //  设置item 名字
        string[] aStrs = a.name.Split('_');
        int aId = -1;
        if (aStrs != null && aStrs.Length > 1) {
            aId = Convert.ToInt32(aStrs[1]);
        }

        string[] bStrs = b.name.Split('_');
        int bId = -1;
        if (bStrs != null && bStrs.Length > 1) {
            bId = Convert.ToInt32(bStrs[1]);
        }

        return aId.CompareTo(bId);
    }

    /// <summary>
    /// Sorts the list in place and returns that same list to panelContoler.
    /// </summary>
    private List<Transform> sort(ref List<Transform> tranforms) {
        tranforms.Sort(new Comparison<Transform>(this.SortByName));
        return tranforms;
    }

    /// <summary>
    /// Compares the second skill against the first, so higher pingZhi sorts earlier. List.Sort is
    /// not stable, so skills of equal quality can change order.
    /// </summary>
    private int sortSkill(HeroPlayerSkillVO skill1, HeroPlayerSkillVO skill2) {
        JiNengData data1 = JiNengConfigData.getSelf().getWuXueData(skill1.orderId);
        JiNengData data2 = JiNengConfigData.getSelf().getWuXueData(skill2.orderId);

        return data2.pingZhi.CompareTo(data1.pingZhi);
    }

    /// <summary>
    /// Rebuilds allSkilldatas from the school proxy for the disciple that DiZiAboutControl
    /// currently shows.
    /// </summary>
    private void getTheData() {
        //把相应的数据加在allSkillDatas中 type 1 .2.3
        SchoolInfoVO school = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        List<HeroPlayerSkillVO> skillDatas = new List<HeroPlayerSkillVO>();
        //得到 未配装的 武学 和 再加上 到时候换下来的武学！！
        List<HeroPlayerSkillVO> hadHead = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> noHead = new List<HeroPlayerSkillVO>();

        //遍历备配装的数据的
        List<HeroPlayerSkillVO> datas1 = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> datas2 = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> datas3 = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> datas4 = new List<HeroPlayerSkillVO>();

        List<int> hadEquip = new List<int>();

        // Collects the orderIds on the current disciple (diZiList indexed by showId) so those
        // skills are left out of the offer.
        foreach (HeroPlayerSkillVO hs in school.diZiList[DiZiAboutControl.Instance.CurrentDiZiInfo.showId].skill) {
            hadEquip.Add(hs.orderId);
        }

        foreach (HeroPlayerSkillVO vo in school.skillList) {
            // Offered skills are split by diZiStr: exactly string.Empty goes to noHead, and any
            // other value goes to hadHead.
            if (!hadEquip.Contains(vo.orderId)) {
                if (vo.diZiStr == string.Empty) {
                    noHead.Add(vo);
                }
                else {
                    hadHead.Add(vo);
                }
            }
        }
        //对两个list 进行排序
        hadHead.Sort(new Comparison<HeroPlayerSkillVO>(sortSkill));
        // Both parts are sorted by quality, highest first, then joined hadHead first. A
        // low-quality skill with a diZiStr therefore still precedes a top-quality one without.
        noHead.Sort(new Comparison<HeroPlayerSkillVO>(sortSkill));

        //将所有的提供的武功数据组合起来
        skillDatas.AddRange(hadHead);
        skillDatas.AddRange(noHead);

        // Cleared before adding, so on every rebuild index 0 is the combined list and 1–4 are the
        // typed ones.
        allSkilldatas.Clear();
        //将所有武功数据放在第一列
        allSkilldatas.Add(skillDatas);

        //刷新数据
        for (int i = 0; i < skillDatas.Count; i++) {
            // The subsets keep the combined order; a leiXing1 outside 1–4 stays only in list 0.
            int leiXing1 = JiNengConfigData.getSelf().getWuXueData(skillDatas[i].orderId).leiXing1;
            if (leiXing1 == 1) {
                datas1.Add(skillDatas[i]);
            }
            if (leiXing1 == 2) {
                datas2.Add(skillDatas[i]);
            }
            if (leiXing1 == 3) {
                datas3.Add(skillDatas[i]);
            }
            if (leiXing1 == 4) {
                datas4.Add(skillDatas[i]);
            }
        }
        allSkilldatas.Add(datas1);
        allSkilldatas.Add(datas2);
        allSkilldatas.Add(datas3);
        allSkilldatas.Add(datas4);
    }

  







    /// <summary>
    /// Reloads data, marks all four tabs stale and redraws the current tab; the arguments are
    /// ignored.
    /// </summary>
    public override void UpdateData(params object[] v) {
        getTheData();
        for (int i = 0; i < 4; i++) {
            needUpdateFlag[i] = true;
        }

        showWuxuePanel(currentType, true);
    }
    /// <summary>
    /// The tab button's name must be its type number, 1 to 4.
    /// </summary>
    void Tab(GameObject gameObj) {
        showWuxuePanel(Convert.ToInt32(gameObj.name), true);
    }
    void ChangeSkill(GameObject gameObj) {
        // The clicked button's parent must carry the GUIItem: either the list item or tipsObj,
        // whose GameProperty ClickTips sets.
        HeroPlayerSkillVO hpsv = (HeroPlayerSkillVO)(gameObj.transform.parent.GetComponent<GUIItem>().GameProperty);
        Dictionary<string, object> dic = new Dictionary<string, object>();
        // Request payload: the disciple's unique id and showId, the slot from
        // DiZiAboutControl.CurrentLoc, and the skill's unique skillId and config orderId.
        dic.Add("diziOnlyId", DiZiAboutControl.Instance.CurrentDiZiInfo.id);
        dic.Add("diziId", DiZiAboutControl.Instance.CurrentDiZiInfo.showId);
        dic.Add("skillLoc", DiZiAboutControl.Instance.CurrentLoc);
        dic.Add("skillOnlyId", hpsv.skillId);
        dic.Add("skillId", hpsv.orderId);
        NetFacade.GetInstance().SendNotification("ZHUANGBEI_WUXUE", dic);
        // Back runs right after sending, without waiting for a reply.
        this.Back();
    }
    /// <summary>
    /// Closes the whole flow: destroys this panel and the DiZiAboutControl panel, then shows the
    /// main UI.
    /// </summary>
    protected override void Close() {
        NGUITools.Destroy(this.gameObject);
        NGUITools.Destroy(DiZiAboutControl.Instance.gameObject);
        GUIManage.Instance.showMainUI();

    }
    /// <summary>
    /// Goes back one step: destroys only this panel and makes DiZiAboutControl visible again.
    /// </summary>
    private void Back() {
        NGUITools.Destroy(this.gameObject);
        DiZiAboutControl.Instance.IsShow(true);
    }

    /// <summary>
    /// Here the clicked object itself carries the GUIItem, unlike the button handlers, which read
    /// it from the parent.
    /// </summary>
    void ClickTips(GameObject gameObj) {
        HeroPlayerSkillVO hpsv = (HeroPlayerSkillVO)gameObj.GetComponent<GUIItem>().GameProperty;

        ShowJiNeng(hpsv);
        // The tips buttons follow the same mode rule as the list items.
        if (st == SkillType.ZhuangBie) {
            tipsObj.transform.FindChild("ButtonChange").gameObject.SetActive(false);
            tipsObj.transform.FindChild("ButtonEquip").gameObject.SetActive(true);
            
        }
        else {
            tipsObj.transform.FindChild("ButtonChange").gameObject.SetActive(true);
            tipsObj.transform.FindChild("ButtonEquip").gameObject.SetActive(false);
        }
        // Stores the skill on tipsObj so the tips' buttons, which are its direct children, find it
        // through ChangeSkill's parent lookup.
        tipsObj.GetComponent<GUIItem>().GameProperty = hpsv;
        tipsObj.SetActive(true);
    }
    /// <summary>
    /// Fills every field of tipsObj for one skill. leiXing1 decides whether the source section is
    /// hidden (4), shown with one attribute, or shown with two.
    /// </summary>
    private void ShowJiNeng(HeroPlayerSkillVO vo) {
        GameObject JiNengInfo = tipsObj;
        JiNengData data = JiNengConfigData.getSelf().dataDic[vo.orderId];
        Debug_our.LogError("shuxing>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>1111111");
        JiNengInfo.transform.Find("LabelName").GetComponent<UILabel>().text =
            KindUtil.getQualityColor(data.pingZhi) + data.name + "[-]";
        // The name is wrapped in the quality colour code and closed with [-]. Quality above 1 gets
        // a white outline, and 1 or less gets black.
        if (data.pingZhi > 1) {
            JiNengInfo.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else {
            JiNengInfo.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }

        JiNengInfo.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture
            = (Texture2D)Resources.Load("Icons/icon/" + data.tuBiao);

        JiNengInfo.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName =
            KindUtil.getQualitySpriteName(data.pingZhi);

        WuXueControl.SetWuXueType1(JiNengInfo.transform.Find("Sprite (68)"), data.leiXing1);

        JiNengInfo.transform.Find("slot1/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName =
            "" + KindUtil.getQualityTexture(data.pingZhi);

        JiNengInfo.transform.Find("Label2").GetComponent<UILabel>().text = vo.lv.ToString();

        JiNengInfo.transform.Find("Label3").GetComponent<UILabel>().text = vo.shenjia.ToString();
        JiNengInfo.transform.Find("Label4").GetComponent<UILabel>().text = data.zhenQiZhanYong + "";



        JiNengInfo.transform.Find("Label6").GetComponent<UILabel>().text = data.miaoShu;


        //攻心类 特殊判断    

        if (data.leiXing1 == 4) {
            // leiXing1 4 has no damage source, so the source section is hidden and Label1 shows
            // the attribute bonus, built as in setdata's -1 case.
            JiNengInfo.transform.Find("XinfaGuan/Label5").gameObject.SetActive(false);
            JiNengInfo.transform.Find("XinfaGuan/att1").gameObject.SetActive(false);
            JiNengInfo.transform.Find("XinfaGuan/att2").gameObject.SetActive(false);
            JiNengInfo.transform.Find("XinfaGuan/Progress Bar").gameObject.SetActive(false);

            string[] shuXingJiaCheng = data.shuXingJiaCheng.Split(':');
            ShuXingJianSuoData sd = ShuXingJianSuoConfigData.getSelf().data[shuXingJiaCheng[0].ToString()];
            JiNengInfo.transform.Find("Label1").GetComponent<UILabel>().text =
                sd.show + "+" +
                (UITools.GetShenJia(shuXingJiaCheng[1], vo.lv, sd.isPer ? 100 : 1) + (sd.isPer ? "%" : string.Empty));
        }
        else {
            //设置伤害系数
            UITools.SetUILabel(JiNengInfo.transform.Find("Label1"),
                WuXueControl.GetWuXueType(data.leiXing2) + (UITools.GetShenJia(data.shangHaiXiShuStr, vo.lv) + ""));

            //设置伤害来源
            if (data.shenFa == 10 || data.waiGong == 10 || data.neiGong == 10) {
                // When any of shenFa, waiGong or neiGong equals 10, the skill draws on one
                // attribute. The attribute named by leiXing1 is shown with a full slider and an
                // empty att1.
                JiNengInfo.transform.Find("XinfaGuan/Label5").gameObject.SetActive(true);
                JiNengInfo.transform.Find("XinfaGuan/att1").gameObject.SetActive(true);
                JiNengInfo.transform.Find("XinfaGuan/att2").gameObject.SetActive(true);
                JiNengInfo.transform.Find("XinfaGuan/Progress Bar").gameObject.SetActive(true);
                // A leiXing1 outside 1–3 leaves att2 empty, and the sprite name still uses the raw
                // number.
                JiNengInfo.transform.Find("XinfaGuan/att2").GetComponent<UILabel>().text = GetSkillType(data.leiXing1);
                JiNengInfo.transform.Find("XinfaGuan/att1").GetComponent<UILabel>().text = string.Empty;
                JiNengInfo.transform.Find("XinfaGuan/Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_" + data.leiXing1; ;
                JiNengInfo.transform.Find("XinfaGuan/Progress Bar").GetComponent<UISlider>().sliderValue = 1;

                string Source = (FountController.instance.getInfo(FountController.instance.shizhanyunyongshicheng) + GetSkillType(data.leiXing1));

                UITools.SetUILabel(JiNengInfo.transform.Find("XinfaGuan/Label5"), Source);
            }
            else {
                // Two-source case: Attribute1 and Attribute2 are chosen by leiXing1. att2 then
                // shows Attribute1 and att1 shows Attribute2, mirrored on the slider's background
                // and foreground.
                JiNengInfo.transform.Find("XinfaGuan/Label5").gameObject.SetActive(true);
                JiNengInfo.transform.Find("XinfaGuan/att1").gameObject.SetActive(true);
                JiNengInfo.transform.Find("XinfaGuan/att2").gameObject.SetActive(true);
                JiNengInfo.transform.Find("XinfaGuan/Progress Bar").gameObject.SetActive(true);

                string Attribute1 = string.Empty, Attribute2 = string.Empty;
                // For leiXing1 1, Attribute1 is sudu when shenFa > 0 and jingqi otherwise, with
                // liliang second. For 2, Attribute1 is the same, and Attribute2 is liliang if
                // Attribute1 is jingqi, else jingqi. For 3, sudu comes first, then jingqi if
                // neiGong > 0, else liliang. Any other value leaves both empty.
                switch (data.leiXing1) {
                    case 1:
                        Attribute1 = data.shenFa > 0
                            ? FountController.instance.getInfo(FountController.instance.sudu)
                            : FountController.instance.getInfo(FountController.instance.jingqi);
                        Attribute2 = FountController.instance.getInfo(FountController.instance.liliang);
                        break;
                    case 2:
                        Attribute1 = data.shenFa > 0
                            ? FountController.instance.getInfo(FountController.instance.sudu)
                            : FountController.instance.getInfo(FountController.instance.jingqi);
                        if (Attribute1.Equals(FountController.instance.getInfo(FountController.instance.jingqi))) {
                            Attribute2 = FountController.instance.getInfo(FountController.instance.liliang);
                        }
                        else {
                            Attribute2 = FountController.instance.getInfo(FountController.instance.jingqi);
                        }
                        break;
                    case 3:
                        Attribute1 = FountController.instance.getInfo(FountController.instance.sudu);
                        Attribute2 = data.neiGong > 0
                            ? FountController.instance.getInfo(FountController.instance.jingqi)
                            : FountController.instance.getInfo(FountController.instance.liliang);
                        break;
                }
                JiNengInfo.transform.Find("XinfaGuan/att1").GetComponent<UILabel>().text = Attribute2;
                JiNengInfo.transform.Find("XinfaGuan/att2").GetComponent<UILabel>().text = Attribute1;
                JiNengInfo.transform.Find("XinfaGuan/Progress Bar/Foreground").GetComponent<UISprite>().spriteName =
                    "skill_" + GetSkillType(Attribute2);
                JiNengInfo.transform.Find("XinfaGuan/Progress Bar/Background").GetComponent<UISprite>().spriteName =
                    "skill_" + GetSkillType(Attribute1);
                // Slider fill is Attribute2's stat divided by 10. A waiGong of 7 with the liliang
                // text gives 0.7, provided that text matches the DiZiInfoPanel_liliang string that
                // GetSkillReleaseItem compares with.
                JiNengInfo.transform.Find("XinfaGuan/Progress Bar").GetComponent<UISlider>().sliderValue =
                    GetSkillReleaseItem(Attribute2, data);

                // Source reads the prefix, Attribute1's scale, the joining word and Attribute1,
                // then the same three for Attribute2.
                string Source = FountController.instance.getInfo(FountController.instance.shizhanyunyong) +
                                GetSkillReleaseScale(Attribute1, data) +
                                FountController.instance.getInfo(FountController.instance.cheng) + Attribute1 +
                                GetSkillReleaseScale(Attribute2, data) +
                                FountController.instance.getInfo(FountController.instance.cheng) + Attribute2;

                UITools.SetUILabel(JiNengInfo.transform.Find("XinfaGuan/Label5"), Source);

                // Replaces the Label1 text set at the start of this branch, using KindUtil's
                // attribute-type name for leiXing2.
                JiNengInfo.transform.Find("Label1").GetComponent<UILabel>().text =
                    KindUtil.GetJiNengAttrType(data.leiXing2) + ((UITools.GetShenJia(data.shangHaiXiShuStr, vo.lv) + ""));
            }
        }

       

    }
    /// <summary>
    /// Maps 1, 2 and 3 to the liliang, jingqi and sudu names; any other type gives an empty string.
    /// </summary>
    private static string GetSkillType(int type) {
        string retstr = string.Empty;
        switch (type) {
            case 1:
                retstr = FountController.instance.getInfo(FountController.instance.liliang);
                break;
            case 2:
                retstr = FountController.instance.getInfo(FountController.instance.jingqi);
                break;
            case 3:
                retstr = FountController.instance.getInfo(FountController.instance.sudu);
                break;

        }
        return retstr;
    }
    /// <summary>
    /// Reverse lookup against the DiZiInfoPanel_ texts: liliang gives 1, jingqi 2, sudu 3. Text
    /// matching none of them also returns 1.
    /// </summary>
    private static int GetSkillType(string typeStr) {
        int retstr = 1;
        if (typeStr==	FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_liliang)) {
            retstr = 1;
        }
        else if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi)) {
            retstr = 2; 
        }
        else if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu)) {
            retstr = 3; 
        }
        return retstr;
    }

    /// <summary>
    /// Returns the named attribute's stat over 10: neiGong 4 with the jingqi text gives 0.4.
    /// Unmatched text returns 1, which is a full bar.
    /// </summary>
    private static float GetSkillReleaseItem(string typeStr, JiNengData jnd) {
        float retstr = 1;
        if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_liliang)) {
            retstr = jnd.waiGong / 10.0f;
        } else if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi)) {
            retstr = jnd.neiGong / 10.0f;
        }
        else if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu)) {
            retstr = jnd.shenFa / 10.0f;
        }
        return retstr;
    }


    /// <summary>
    /// Uses the same matching as GetSkillReleaseItem but returns the stat formatted by
    /// UITools.GetBigInt. Unmatched text gives an empty string.
    /// </summary>
    private static string GetSkillReleaseScale(string typeStr, JiNengData jnd) {
        string retstr = string.Empty;
        if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_liliang)) {
            retstr = UITools.GetBigInt(jnd.waiGong);
        }
        else if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi)) {
            retstr = UITools.GetBigInt(jnd.neiGong);
        }
        else if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu)) {
            retstr = UITools.GetBigInt(jnd.shenFa);
        }
        return retstr;
    }

    /// <summary>
    /// Forwards to ChangeSkill, so it has the same parent-GUIItem requirement.
    /// </summary>
    void ChangeDiZiSkill(GameObject gameObj) {
        this.ChangeSkill(gameObj);
    }

    /// <summary>
    /// Hides the tips but leaves the skill stored on its GUIItem; the next ClickTips overwrites it.
    /// </summary>
    void CloseTips() {
        tipsObj.SetActive(false);
    }
}
