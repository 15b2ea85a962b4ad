/*
 * Shows one hero at a time from a dictionary of HeroPlayerInfoVO, with a scrollable strip of
 * portraits to pick from and sub-panels named infoPanel, yuanfen, qianghua, xiulian and JinJie.
 * InitData or InitAndData builds the strip through InitForHeroList, which orders the heroes,
 * clones a portrait button per hero and calls ChangeRole for the chosen one. ChangeRole fills the
 * shared header labels and passes the hero on to whichever sub-panel is active. Portrait releases
 * come back through ChangeDiZi, which finds the hero from the id stored in the centred button's
 * name. ChangeUI and Close clear static flags on xiaohuoban, DiZiInfoPanel and ManoeuverControl.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using game.model.vo.HeroPlayer;
using game.model;
using game.model.proxy;
using game.facade.data;
using game.model.vo;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class DiZiAboutControl : GUIControl
{
    /// <summary>
    /// Portrait buttons cloned by InitForHeroList, in the same order as heros. ChangeDiZi searches
    /// this list for the centred object.
    /// </summary>
    private List<GameObject> diziObj = new List<GameObject>();

    /// <summary>
    /// Heroes sorted by InitForHeroList. The entry at index i belongs to the button at diziObj[i].
    /// </summary>
    private List<HeroPlayerInfoVO> heros = new List<HeroPlayerInfoVO>();

    /// <summary>
    /// Set on every InitData or InitAndData call, so Instance returns the screen that was
    /// initialised most recently.
    /// </summary>
    private static DiZiAboutControl dzc;
    public GameObject tipsObj;
    public GameObject infoPanel;
    public GameObject yuanfen;
    public GameObject qianghua;
    public GameObject xiulian;
    public GameObject JinJie;

    /// <summary>
    /// Written only by ChangeRole. UpdateZhenQi, the price labels and every sub-panel refresh read
    /// it.
    /// </summary>
    private HeroPlayerInfoVO currentHero;

    /// <summary>
    /// The portrait treated as selected. ChangeDiZi compares it with the centred object to skip a
    /// refresh when the selection has not moved.
    /// </summary>
    private GameObject nowSelect;

    /// <summary>
    /// True when the screen is opened with an "otherList" entry. ChangeDiZi then looks heroes up in
    /// otherList instead of the player's diZiList, and ChangeUI takes a different return path.
    /// </summary>
    public bool isOther;

    private Dictionary<int, HeroPlayerInfoVO> otherList;

    public HeroPlayerInfoVO CurrentDiZiInfo
    {
        get
        {
            return currentHero;
        }
    }

    public static DiZiAboutControl Instance
    {
        get
        {
            return DiZiAboutControl.dzc;
        }
    }

    /// <summary>
    /// Entry point with no arguments. It builds the strip from the player's diZiList, and showId 0
    /// selects the first hero in sorted order. The loading indicator is shown while this runs.
    /// </summary>
    protected override void InitData()
    {
        Loading.Instance.isLoading(true);
        DiZiAboutControl.dzc = this;
        Debug_our.LogError("no data show info~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
        this.InitForHeroList(KindUtil.GetHeroInfo().diZiList, 0);
        ShowDiziInfo();
        Loading.Instance.isLoading(false);
        // Guide step 22 points at the diziIntroduceUI child with an offset of (-63,-4,0). OnEnable
        // shows the same step with a zero offset.
        if (GuideManager.NowIndex == 22)
        {
            GuideManager.Instance.showGuide(22, transform.Find("diziIntroduceUI").gameObject, new Vector2(168.0646f, 29.20236f), new Vector3(-63, -4, 0));
        }
    }

    /// <summary>
    /// Reads up to three keys. "otherList" shows a given dictionary and ignores the other keys.
    /// "showId" picks the starting hero. "showUI" picks the starting sub-panel; when it is absent,
    /// ShowDiziInfo is called.
    /// </summary>
    public void InitAndData(game.util.Dictionary data)
    {
        dzc = this;
        Debug_our.LogError(" have data show info~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
        if (data.ContainsKey("otherList"))
        {
            isOther = true;
            // The level is raised to Three only in the otherList case.
            GetComponent<GUILevel>().level = GUILevel.SelectGUILevel.Three;
            otherList = (Dictionary<int, HeroPlayerInfoVO>)data["otherList"];
            InitForHeroList(otherList, 0);
            ShowDiziInfo();
        }
        else
        {
            if (data.ContainsKey("showId"))
            {
                // Convert.ToInt32 accepts any convertible boxed value, for example a long or a
                // string of digits.
                InitForHeroList(KindUtil.GetHeroInfo().diZiList, Convert.ToInt32(data["showId"]));
            }
            else
            {
                InitForHeroList(KindUtil.GetHeroInfo().diZiList, 0);
            }

            if (data.ContainsKey("showUI"))
            {

                // Only a boxed int is acted on. Another type, or an int outside 0 to 3, leaves
                // every sub-panel as it is.
                if (data["showUI"] is int)
                {
                    switch ((int)data["showUI"])
                    {
                        case 0://查看资料
                            this.ShowDiziInfo();
                            break;
                        case 1://查看缘分
                            this.ShowDiziYuanfen();
                            break;
                        case 2://精脉打开/强化
                            this.ShowDiziJingmeiqianghua();
                            break;
                        case 3://训练
                            // For the training case, the tab strip moves to x = -133 and its clip
                            // centre to x = 125. The other clip values are kept.
                            Transform tab = base.transform.Find("Panel/DiZiTab");
                            UIPanel pControl = tab.GetComponent<UIPanel>();
                            Vector4 clipRange = pControl.clipRange;
                            tab.localPosition = new Vector3(-133, tab.localPosition.y, tab.localPosition.z);
                            pControl.clipRange = new Vector4(125, clipRange.y, clipRange.z, clipRange.w);
                            this.ShowDiziXiuLian();
                            break;
                    }
                }
            }
            else
            {
                ShowDiziInfo();
            }
        }
    }

    /// <summary>
    /// Assumes each dictionary key equals its hero's showId. The button names carry showId,
    /// ChangeDiZi reads the key back from the name, and the lookup at the end uses data[showId]. A
    /// showId of 0 means the first hero after sorting.
    /// </summary>
    private void InitForHeroList(Dictionary<int, HeroPlayerInfoVO> data, int showId)
    {
        int showIndex = 0;
        GameObject go = this.gameObject;
        Transform moshi = go.transform.Find("SelectCharacter/UIGrid");
        moshi.gameObject.AddComponent<UICenterOnChild>();
        this.diziObj.Clear();
        this.heros.Clear();
        List<HeroPlayerInfoVO> placedHeros = new List<HeroPlayerInfoVO>();
        List<HeroPlayerInfoVO> supportHeros = new List<HeroPlayerInfoVO>();
        List<HeroPlayerInfoVO> restHeros = new List<HeroPlayerInfoVO>();
        // Sorts heroes into three groups: loc > 0 (placed), loc == -2, and everything else, which
        // includes 0 and other negative values.
        foreach (KeyValuePair<int, HeroPlayerInfoVO> item in data)
        {
            if (item.Value.loc > 0)
            {
                placedHeros.Add(item.Value);
            }
            else if (item.Value.loc == -2)
            {
                supportHeros.Add(item.Value);
            }
            else
            {
                restHeros.Add(item.Value);
            }
        }
        // Sorts by configured quality, highest first. For hero1 with quality 3 and hero2 with
        // quality 5, 5.CompareTo(3) returns 1, so hero2 comes first. List.Sort does not keep the
        // order of heroes with equal quality.
        placedHeros.Sort(delegate(HeroPlayerInfoVO hero1, HeroPlayerInfoVO hero2)
        {
            DiZiData diziData1 = DiZiCofigData.getSelf().dataDic[hero1.showId];
            DiZiData diziData2 = DiZiCofigData.getSelf().dataDic[hero2.showId];
            return diziData2.quality.CompareTo(diziData1.quality);
        });
        supportHeros.Sort(delegate(HeroPlayerInfoVO hero1, HeroPlayerInfoVO hero2)
        {
            DiZiData diziData1 = DiZiCofigData.getSelf().dataDic[hero1.showId];
            DiZiData diziData2 = DiZiCofigData.getSelf().dataDic[hero2.showId];
            return diziData2.quality.CompareTo(diziData1.quality);
        });
        restHeros.Sort(delegate(HeroPlayerInfoVO hero1, HeroPlayerInfoVO hero2)
        {
            DiZiData diziData1 = DiZiCofigData.getSelf().dataDic[hero1.showId];
            DiZiData diziData2 = DiZiCofigData.getSelf().dataDic[hero2.showId];
            return diziData2.quality.CompareTo(diziData1.quality);
        });
        // Placed heroes come first, then the loc == -2 group, then the rest, each group sorted by
        // quality.
        heros.AddRange(placedHeros);
        heros.AddRange(supportHeros);
        heros.AddRange(restHeros);
        // The template child is taken off the grid so it is not laid out with the clones. It is
        // cloned once per hero and destroyed after the loop.
        GameObject A = moshi.Find("Sprite (35)").gameObject;
        A.transform.parent = null;
        for (int i = 0; i < heros.Count; i++)
        {
            GameObject okbtn = (GameObject)UnityEngine.Object.Instantiate(A);
            // The name has the form "index_showId", for example "2_1005". ChangeDiZi and
            // FrushJingMai split it on '_' and parse the second part.
            okbtn.name = i + "_" + heros[i].showId.ToString();
            okbtn.transform.parent = moshi;
            okbtn.transform.localPosition = -Vector3.forward;
            UIButtonMessage um = okbtn.AddComponent<UIButtonMessage>();
            um.target = this.gameObject;
            um.functionName = "ChangeDiZi";
            um.trigger = UIButtonMessage.Trigger.OnRelease;
            UITexture texture = okbtn.AddComponent<UITexture>();
            // The UITexture shows the body texture found under role/<configured showId>/, loaded
            // through Resources.
            texture.shader = Resources.Load("shader/Unlit - Transparent Colored") as Shader;
            string spriteName = DiZiCofigData.getSelf().dataDic[heros[i].showId].showId;
            DebugForGame.Log(spriteName);
            texture.mainTexture = Resources.Load("role/" + spriteName + "/" + spriteName + "_shenti") as Texture2D;
            texture.MakePixelPerfect();
            this.diziObj.Add(okbtn);
            // A requested showId of 0 is replaced by the first sorted hero's showId, so the match
            // below selects index 0.
            if (showId == 0 && i == 0)
            {
                showId = heros[i].showId;
                DebugForGame.Log(i + "  set showId is " + showId);
            }
            // If no hero matches, showIndex stays 0 and nowSelect keeps its earlier value.
            if (heros[i].showId == showId)
            {
                nowSelect = okbtn;
                showIndex = i;
                DebugForGame.Log(i + "   " + heros[i].showId + showId);
            }
        }
        UnityEngine.Object.Destroy(A);
        Transform Diziselect = base.transform.Find("SelectCharacter");
        UIPanel selectPanel = Diziselect.GetComponent<UIPanel>();
        Vector4 clipRange = selectPanel.clipRange;
        // Portraits are taken to be 200 units apart. For example, showIndex 3 moves the clip
        // centre to x = 600 and shifts the panel left by 600, which brings that portrait into
        // view.
        int dizi = showIndex * 200;
        selectPanel.clipRange = new Vector4(dizi, clipRange.y, clipRange.z, clipRange.w);
        DebugForGame.Log(showIndex + "    " + dizi + "    " + clipRange.y + "    " + clipRange.z + "     " + clipRange.w);
        Diziselect.localPosition = new Vector3(Diziselect.localPosition.x - dizi, Diziselect.localPosition.y, Diziselect.localPosition.z);
        DebugForGame.Log(Diziselect.localPosition.x + "    " + Diziselect.localPosition.y + "    " + Diziselect.localPosition.z);
        // The SpringPanel is switched off so the panel stays at the offset it was just given.
        Diziselect.GetComponent<SpringPanel>().enabled = false;
        infoPanel.SetActive(true);
        // ChangeRole sets currentHero before infoPanel is initialised, so that panel sees the
        // selected hero.
        this.ChangeRole(data[showId]);
        infoPanel.GetComponent<DiZiInfoPanel>().tipsObj = tipsObj;
        infoPanel.GetComponent<DiZiInfoPanel>().InitAndData();
    }

    public void ShowDiziInfo()
    {
    }

    /// <summary>
    /// Setting currentUIName on the tab is what Helper reads to pick its help id.
    /// </summary>
    public void ShowDiziYuanfen()//缘分
    {
        base.transform.FindChild("Panel/DiZiTab").GetComponent<TabComponent>().currentUIName = "DizhiYuanfenUI";
        yuanfen.SetActive(true);
        yuanfen.GetComponent<DiZiYuanFen>().ChangeRole(this.currentHero);
    }

    public void ShowDiziJingmeiqianghua()//精脉强化
    {
        Debug_our.LogError("123123");
        // Below the configured camp level, only a message built from localised parts and the limit
        // is shown, and the panel stays closed.
        if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.JingMaiQiangHuaLevelID))
        {
            SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().DiZiAboutControl_qinnidedengji) + ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.JingMaiQiangHuaLevelID) + FountController.GetSelf().getInfo(FountController.GetSelf().Ji) + FountController.GetSelf().getInfo(FountController.GetSelf().DiZiAboutControl_cainengjinruqianghua));
            return;
        }
        base.transform.FindChild("Panel/DiZiTab").GetComponent<TabComponent>().currentUIName = "DizhiJingmeiqianghuaUI";
        qianghua.SetActive(true);
        qianghua.GetComponent<DiZiJingMaiInfo>().ChangeRole(this.currentHero);
    }

    public void ShowDiziXiuLian()//训练
    {
        base.transform.FindChild("Panel/DiZiTab").GetComponent<TabComponent>().currentUIName = "DiZiXiuLianUI";
        xiulian.SetActive(true);
        xiulian.GetComponent<XiuLianControl>().ChangeRole(this.currentHero);
    }

    /// <summary>
    /// Maps the tab's current UI name to a help id, with 1002 for unknown names. It passes
    /// showHelper one delegate that hides this screen and one that shows it again.
    /// </summary>
    private void Helper()
    {
        Action act = delegate()
        {
            this.gameObject.SetActive(false);
        };
        Action showAct = delegate()
        {
            this.gameObject.SetActive(true);
        };

        int showIndex = -1;
        string name = base.transform.FindChild("Panel/DiZiTab").GetComponent<TabComponent>().currentUIName;
        switch (name)
        {
            case "diziInfoUI":
                showIndex = 1002;
                break;
            case "DizhiYuanfenUI":
                showIndex = 1014;
                break;
            case "DizhiJingmeiqianghuaUI":
                showIndex = 1013;
                break;
            case "DiZiXiuLianUI":
                showIndex = 1009;
                break;
            default:
                showIndex = 1002;
                break;
        }
        SetUpUIControler.showHelper(showIndex, act, showAct);
    }

    /// <summary>
    /// Sets currentHero, fills the header from the hero's config entry, then refreshes the first
    /// active sub-panel.
    /// </summary>
    public void ChangeRole(HeroPlayerInfoVO hero)
    {
        currentHero = hero;
        Transform t = base.transform;
        DiZiData curZidi = DiZiCofigData.getSelf().dataDic[hero.showId];
        UILabel nameLabel = t.Find("name").GetComponent<UILabel>();
        if (hero.breakLv != 0)
        {
            // With breakLv 2, the text becomes the quality colour tag, the name, "+2", and then
            // the NGUI "[-]" tag that ends the colour.
            nameLabel.text = KindUtil.getQualityColor(curZidi.quality) + curZidi.name + "+" + hero.breakLv + "[-]";
        }
        else
        {
            nameLabel.text = KindUtil.getQualityColor(curZidi.quality) + curZidi.name + "[-]";
        }

        // Qualities above 1 get a white label effect, and the rest get black.
        if (curZidi.quality > 1)
        {
            nameLabel.effectColor = Color.white;
        }
        else
        {
            nameLabel.effectColor = Color.black;
        }
        t.Find("level").GetComponent<UILabel>().text = FountController.GetSelf().getInfo(FountController.GetSelf().DiZiAboutControl_dengji) + hero.lv;
        this.UpdateZhenQi();
        // The required experience comes from DiZiShengJiConfigData, keyed by the hero's level and
        // indexed by quality.
        t.Find("exp").GetComponent<UILabel>().text = FountController.GetSelf().getInfo(FountController.GetSelf().DiZiAboutControl_jingyan) + hero.exp + "/" + DiZiShengJiConfigData.getSelf().dataDic[hero.lv].data[curZidi.quality];
        t.Find("LabelGongfa").GetComponent<UILabel>().text = string.Empty + curZidi.attrStr;
        // A positive loc marks the hero as deployed. Dots a1 to a7 are shown only for the one
        // equal to loc, so a loc above 7 shows none of them.
        bool putOn = hero.loc > 0;
        t.Find("chuzhan").gameObject.SetActive(putOn);
        Transform dot = t.Find("Dot");
        dot.gameObject.SetActive(putOn);
        if (putOn)
        {
            for (int i = 1; i <= 7; i++)
            {
                dot.Find("a" + i).gameObject.SetActive(i == hero.loc);
            }
        }
        t.Find("LabelYuanbao").GetComponent<UILabel>().text = hero.price.ToString();
        t.Find("pinzhi").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(curZidi.quality);

        // Only the first active panel in this order receives the hero.
        if (infoPanel.activeSelf)
            infoPanel.GetComponent<DiZiInfoPanel>().ChangeRole(hero);
        else if (yuanfen.activeSelf)
            yuanfen.GetComponent<DiZiYuanFen>().ChangeRole(hero);
        else if (qianghua.activeSelf)
            qianghua.GetComponent<DiZiJingMaiInfo>().ChangeRole(hero);
        else if (xiulian.activeSelf)
            xiulian.GetComponent<XiuLianControl>().ChangeRole(hero);
        else if (JinJie.activeSelf)
            JinJie.GetComponent<DiZiJinJiePanel>().ChangeRole(hero);
    }

    private void UpdateZhenQi()
    {
        // Both values are cast to float so the slider gets a fraction, not an integer quotient.
        // For example, 30 of 120 gives 0.25.
        base.transform.Find("zhenqi").GetComponent<UISlider>().sliderValue = (float)currentHero.nowZhenQi / (float)currentHero.maxZhenQi;
        base.transform.Find("LabelZhenqi").GetComponent<UILabel>().text = currentHero.nowZhenQi.ToString() + "/" + currentHero.maxZhenQi;
    }

    /// <summary>
    /// Acts on the grid's centred object, not on the released button. It returns early when the
    /// centred object is already selected.
    /// </summary>
    public void ChangeDiZi(GameObject obj)
    {
        UICenterOnChild moshi = base.transform.Find("SelectCharacter/UIGrid").GetComponent<UICenterOnChild>();
        if (this.nowSelect == moshi.centeredObject)
        {
            return;
        }
        SchoolInfoVO schoolInfo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        this.nowSelect = moshi.centeredObject;
        for (int i = 0; i < this.diziObj.Count; i++)
        {
            if (this.diziObj[i] == this.nowSelect)
            {
                // The second part of the button name is the hero key for otherList or diZiList.
                int index = Convert.ToInt32(nowSelect.name.Split('_')[1]);
                if (isOther)
                {
                    this.ChangeRole(otherList[index]);
                }
                else
                {
                    this.ChangeRole(schoolInfo.diZiList[index]);
                }
                break;
            }
        }
    }
    /// <summary>
    /// Refreshes the price and skills only while infoPanel is showing. The zhenqi bar is refreshed
    /// every time.
    /// </summary>
    public void UpdateDiZiSkills(List<HeroPlayerSkillVO> list)
    {
        if (infoPanel.activeSelf)
        {
            base.transform.Find("LabelYuanbao").GetComponent<UILabel>().text = currentHero.price.ToString();
            infoPanel.GetComponent<DiZiInfoPanel>().UpdateDiZiSkills(list);

        }
        this.UpdateZhenQi();
    }

    public void UpdateDiZiEquip()
    {
        if (infoPanel.activeSelf)
        {
            base.transform.Find("LabelYuanbao").GetComponent<UILabel>().text = currentHero.price.ToString();
            infoPanel.GetComponent<DiZiInfoPanel>().UpdateDiZiCurrentEquips();
        }
    }

    /// <summary>
    /// Clears the current UI, closes the screen, then resets the three static flags that ChangeUI
    /// also checks.
    /// </summary>
    protected override void Close()
    {
        GUIManage.Instance.ClearNowShowUI();
        base.Close();
        xiaohuoban.IsShow = false;
        DiZiInfoPanel.IsDiZi = false;
        ManoeuverControl.IsDiZi=false;
    }

    /// <summary>
    /// Chooses where to go back to, checking in order: guide steps 100 and 113, Manoeuver,
    /// xiaohuoban, other-player view, lujianUI, and then the hero list.
    /// </summary>
    public void ChangeUI(GameObject target)
    {
        if (GuideManager.NowIndex == 100 && DataManager.GetGuild("100") == 0)
        {//新手引导页面返回主界面
            // These two guide branches return before Destroy and before the flags are reset.
            GUIManage.Instance.ClearNowShowUI();
            MainUICtroler.instance.show(true);
            return;
        }
        else if (GuideManager.NowIndex == 113 && DataManager.GetGuild("113") == 0)
        {//新手引导页面返回主界面
            GUIManage.Instance.ClearNowShowUI();
            MainUICtroler.instance.show(true);
            return;
        }
        else if (ManoeuverControl.IsDiZi)
        {
            GUIManage.Instance.RequestFirstUI("Manoeuver");
        }
        else if (xiaohuoban.IsShow)
        {
            PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("GET_XIAOHUOBANDATA");
            Loading.Instance.isLoading(true);
            GUIManage.Instance.ShowRequestUIStr("Manoeuver(Clone)");
            GUIManage.Instance.removeUIFromList(this.gameObject);
        }
        else if (isOther)
        {
            Debug_our.LogError("显示论剑面板");
            isOther = false;
            base.Close();
            // The scene background is restored only when lujianUI is open and neither ranking
            // panel is.
            if (GUIManage.Instance.transform.Find("lujianUI(Clone)") != null && GUIManage.Instance.transform.Find("lunjianpaihangUI(Clone)") == null && GUIManage.Instance.transform.Find("KuaFuPaiHangUI(Clone)")==null)
            {
                PublicBGCtroler.instance.ShowTextureBG("Icons/scene/29", false);
            }
        }
        else if (GUIManage.Instance.transform.Find("lujianUI(Clone)") != null)
        {
            base.Close();
            PublicBGCtroler.instance.ShowTextureBG("Icons/scene/29", false);
        }
        else if (GUIManage.Instance.transform.Find("diziListUI(Clone)") == null)
        {
            // When no diziListUI instance exists, it is requested fresh. Otherwise the existing
            // one is shown and this screen is taken off the UI list.
            GUIManage.Instance.RequestFirstUI("diziListUI");
        }
        else
        {
            GUIManage.Instance.ShowRequestUIStr("diziListUI(Clone)");
            GUIManage.Instance.removeUIFromList(this.gameObject);
        }
        // Every branch except the two guide ones reaches this point, destroys the screen and
        // clears the shared flags.
        Destroy(this.gameObject);
        xiaohuoban.IsShow = false;
        DiZiInfoPanel.IsDiZi = false;
        ManoeuverControl.IsDiZi = false;
    }

    /// <summary>
    /// Reads the loc that infoPanel currently holds.
    /// </summary>
    public int CurrentLoc
    {
        get
        {
            return infoPanel.GetComponent<DiZiInfoPanel>().CurrentLoc;
        }
    }

    public object GetCurrentEquip
    {
        get
        {
            return infoPanel.GetComponent<DiZiInfoPanel>().GetCurrentEquip();
        }
        
    }

    private void TipsLv()
    {

    }
    public void IsShow(bool b)
    {
        this.gameObject.SetActive(b);
    }

    private void TipsClose()
    {
        tipsObj.SetActive(false);
    }

    public override void UpdateData(params object[] v)
    {
    }

    /// <summary>
    /// The tab object's name picks the panel that is refreshed with currentHero. Unlike the Show
    /// methods, this neither activates a panel nor sets currentUIName.
    /// </summary>
    public void Tab(GameObject obj)
    {
        switch (obj.name)
        {
            case "DizhiYuanfenUI":
                DebugForGame.Log("DizhiYuanfenUI");
                yuanfen.GetComponent<DiZiYuanFen>().ChangeRole(currentHero);
                break;
            case "diziInfoUI":
                DebugForGame.Log("diziInfoUI");
                infoPanel.GetComponent<DiZiInfoPanel>().ChangeRole(currentHero);
                break;
            case "DizhiJingmeiqianghuaUI":
                qianghua.GetComponent<DiZiJingMaiInfo>().ChangeRole(currentHero);
                break;
            case "DiZiXiuLianUI":
                xiulian.GetComponent<XiuLianControl>().ChangeRole(currentHero);
                break;
            case "DiZiJinJie":
                JinJie.GetComponent<DiZiJinJiePanel>().ChangeRole(currentHero);
                break;
        }
    }

    /// <summary>
    /// The yuanfen object is asked for its DiZiYuanFen here, the same as elsewhere.
    /// </summary>
    public void FrushYuanFen()
    {
        // Refreshes whichever of infoPanel or yuanfen is active, checked in that order.
        if (infoPanel.activeSelf)
            infoPanel.GetComponent<DiZiInfoPanel>().ChangeRole(currentHero);
        else if (yuanfen.activeSelf)
            yuanfen.GetComponent<DiZiYuanFen>().ChangeRole(currentHero);
    }

    /// <summary>
    /// After the qianghua panel's callback, removes every portrait whose key is no longer in the
    /// player's diZiList and asks the grid to lay itself out again.
    /// </summary>
    public void FrushJingMai()
    {
        if (qianghua.activeSelf)
            qianghua.GetComponent<DiZiJingMaiInfo>().CallBackForChongZhi();
        #region 删除该弟子
        Transform t = base.transform.Find("SelectCharacter/UIGrid");
        for (int i = 0; i < t.childCount; i++)
        {
            SchoolInfoVO schoolInfo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
            int index = Convert.ToInt32(t.GetChild(i).name.Split('_')[1]);
            if (!schoolInfo.diZiList.ContainsKey(index))
            {
                // Unity finishes Destroy at the end of the frame, so childCount and the child
                // indices stay fixed while this loop runs.
                UnityEngine.Object.Destroy(t.GetChild(i).gameObject);
                base.transform.Find("SelectCharacter/UIGrid").GetComponent<UIGrid>().repositionNow = true;
            }
        }
        #endregion
    }

    /// <summary>
    /// Rebuilds only the name label, in the same format ChangeRole uses, after breakLv changes.
    /// </summary>
    public void FrushJinJieLv()
    {
        UILabel nameLabel = base.transform.Find("name").GetComponent<UILabel>();
        DiZiData  curZidi = DiZiCofigData.getSelf().dataDic[currentHero.showId];
        if (currentHero.breakLv != 0)
        {
            nameLabel.text = KindUtil.getQualityColor(curZidi.quality) + curZidi.name + "+" + currentHero.breakLv + "[-]";
        }
        else
        {
            nameLabel.text = KindUtil.getQualityColor(curZidi.quality) + curZidi.name + "[-]";
        }
    }


    /// <summary>
    /// Shows guide step 22 again each time the screen is enabled, here with a zero offset.
    /// </summary>
    private void OnEnable()
    {
        if (GuideManager.NowIndex == 22)
        {
            GuideManager.Instance.showGuide(22, transform.FindChild("diziIntroduceUI").gameObject, new Vector2(168.0646f, 29.20236f), new Vector3(0, 0,0));
        }
    }
}
