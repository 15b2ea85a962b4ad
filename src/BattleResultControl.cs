/*
 * Fills a battle result panel from a StartBattleInfo and runs its win or loss presentation.
 * InitData picks one of four layouts by battle type. On a KuaFu or Common win it builds a grid of
 * deployed-member slots, then runs a chained animation: the victory sprite, then a sparkle effect,
 * then each earned star in turn, then a fade-in of the slot grid, then the tutorial check.
 * InitWinData must run before showShengliTeXiao, because it fills stars and shengli. On a loss, up
 * to two improvement hints are placed in tisheng1 and tisheng2, and their buttons call the
 * handlers at the end of the class, which open another UI and then invoke callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using game.model.vo.HeroPlayer;

/// <summary>
/// Panel controller placed on the result prefab; every lookup below is a child path under this
/// transform.
/// </summary>
public class BattleResultControl : MonoBehaviour
{
    /// <summary>
    /// Battle result passed to InitData and read by every later step, including the animation
    /// callbacks and InitFailData.
    /// </summary>
    private StartBattleInfo _sbi;

    /// <summary>
    /// 胜利的第一个动画
    /// </summary>
    private GameObject shengli;
    /// <summary>
    /// Star checkmarks that InitWinData hid and that showstarTeXiao reveals one by one; only earned
    /// stars are added.
    /// </summary>
    List<GameObject> stars = new List<GameObject>();
    /// <summary>
    /// Container for the member slots; it stays hidden after setup until showSlotsTeXiao activates
    /// and fades it in.
    /// </summary>
    private GameObject slotsParent;
    /// <summary>
    /// Invoked by each hint button handler after it requests a new UI; it may be null, and every
    /// handler checks for that.
    /// </summary>
    public Action callback;
    private bool needDuiYuanShangZhen;
    private bool xingxingShowed;

    /// <summary>
    /// 初始化
    /// </summary>
    public void InitData(StartBattleInfo sbi)
    {
        // Stored before dispatch because the chosen layout method and its animation callbacks read
        // _sbi rather than a parameter.
        _sbi = sbi;
        // Exactly one layout runs; any battle type other than the three named ones falls through
        // to Common.
        if (sbi.battleType == BattleType.YONG_CHUANG)
        {
            this.YongChuang();
        }
        else if (sbi.battleType == BattleType.BuBai)
        {
            this.BuBai();
        }
        else if (sbi.battleType == BattleType.KuaFU)
        {
            this.KuaFu();
        }
        else
        {
            this.Common();
        }
    }


    /// <summary>
    /// 跨服战副本
    /// </summary>
    private void KuaFu()
    {
        if (_sbi.gqData != null)//kind副本
        {
            // The stage's "big" entry selects a big-stage config whose fuBenIcon names a prefab;
            // only its UISprite's atlas and sprite name are copied onto Back/show.
            UISprite sp = ((GameObject)Resources.Load("Icons/scene/" + DaGuanQiaConfigData.getSelf().getDaGuanQiaData(System.Convert.ToInt32(_sbi.gqData["big"])).fuBenIcon)).GetComponent<UISprite>();
            transform.Find("Back/show").GetComponent<UISprite>().atlas = sp.atlas;
            transform.Find("Back/show").GetComponent<UISprite>().spriteName = sp.spriteName;
        }

        if (_sbi.isWin)
        {
            Dictionary<int, HeroPlayerInfoVO> diZiList = KindUtil.GetHeroInfo().diZiList;
            // Shows the number of turns used against a fixed five, e.g. three recorded turns read
            // "3/5".
            transform.Find("huihe").GetComponent<UILabel>().text = _sbi.battleTurnStack.Count + "/5";
            transform.Find("weiwang").GetComponent<UILabel>().text = "+" + _sbi.exp;
            // index is zero-based, so it is shown plus one; index 0 displays "1".
            transform.Find("money").GetComponent<UILabel>().text = (_sbi.index + 1).ToString();
            transform.Find("Sprite (60)").gameObject.SetActive(true);
            transform.Find("LabelShuzi").gameObject.SetActive(true);

            // The sign of indexlF picks the arrow sprite. Zero gives sprite "58" and an empty
            // label. A negative value shows its absolute value with a colour tag and sprite "59",
            // so -3 shows "3". A positive value shows with a different colour tag and sprite "60".
            if (_sbi.indexlF == 0)
            {
                UITools.SetUILabel(transform.FindChild("LabelShuzi"), string.Empty);
                transform.FindChild("Sprite (60)").GetComponent<UISprite>().spriteName = "58";
            }
            else if (_sbi.indexlF < 0)
            {
                UITools.SetUILabel(transform.FindChild("LabelShuzi"), "[21a500]" + Mathf.Abs(_sbi.indexlF));
                transform.FindChild("Sprite (60)").GetComponent<UISprite>().spriteName = "59";
            }
            else
            {
                UITools.SetUILabel(transform.FindChild("LabelShuzi"), "[ff0000]" + _sbi.indexlF);
                transform.FindChild("Sprite (60)").GetComponent<UISprite>().spriteName = "60";
            }

            // Runs before the slots are built so that stars and shengli exist before
            // showShengliTeXiao starts the chain.
            InitWinData();
            int index = 0;
            slotsParent = transform.Find("slot").gameObject;
            // Only members with a positive loc get a slot, and index counts only those, so the
            // grid has no gaps.
            foreach (KeyValuePair<int, HeroPlayerInfoVO> kvp in diZiList)
            {
                if (kvp.Value.loc > 0)
                {
                    GameObject go = (GameObject)Instantiate(Resources.Load("UI/element/Slot1"));
                    go.transform.parent = slotsParent.transform;
                    go.transform.localScale = Vector3.one;
                    // Three columns 300 apart, with each row 110 lower than the last. index / 3 is
                    // already integer division, so the Floor changes nothing; index 4 lands at x
                    // 300, y 55 - 110 = -55.
                    go.transform.localPosition = new Vector3((index % 3) * 300f, 55f + (-110) * System.Convert.ToInt16(Math.Floor((decimal)(index / 3))), 0f);

                    // Throws if showId has no config entry; the same entry is looked up again on
                    // the next lines for the head texture id.
                    DiZiData diziData = DiZiCofigData.getSelf().dataDic[kvp.Value.showId];
                    // The level-up marker shows only for members whose key appears in the diZiLv
                    // map from the battle.
                    go.transform.Find("hasLvUp").gameObject.SetActive(_sbi.diZiLv.ContainsKey(kvp.Key));
                    string str = DiZiCofigData.getSelf().dataDic[kvp.Value.showId].showId;
                    // The quality frame uses the table in SetUISprite, which only covers qualities
                    // 0 to 4; above 4 the biaozhi badge below is used instead.
                    SetUISprite(go.transform.Find("pinzhi"), diziData.quality);

                    // Quality 5 and 6 each get their own badge sprite; any other quality above 4
                    // shows the badge with whatever sprite it already had.
                    if (diziData.quality > 4)
                    {
                        go.transform.Find("biaozhi").gameObject.SetActive(true);
                        if (diziData.quality == 5)
                        {
                            go.transform.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                        }
                        else if (diziData.quality == 6)
                        {
                            go.transform.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                        }
                    }
                    else
                    {
                        go.transform.Find("biaozhi").gameObject.SetActive(false);
                    }
                    // The head texture is loaded from "role/<id>/<id>_touxiang", where id is the
                    // config entry's showId.
                    go.transform.Find("show").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + str + "/" + str + "_touxiang");
                    // Every slot shows the same per-member experience value from the battle, not a
                    // per-member amount.
                    go.transform.Find("exp").GetComponent<UILabel>().text = "+" + _sbi.diZiExp;
                    go.transform.Find("level").GetComponent<UILabel>().text = string.Empty + kvp.Value.lv;
                    UILabel name = go.transform.Find("name").GetComponent<UILabel>();
                    name.text = KindUtil.getQualityColor(diziData.quality) + diziData.name + "[-]";
                    // The outline is white for quality above 1 and black for quality 0 or 1,
                    // paired with the colour prefix from getQualityColor.
                    if (diziData.quality > 1)
                    {
                        name.effectColor = Color.white;
                    }
                    else
                    {
                        name.effectColor = Color.black;
                    }
                    index++;
                }
            }
            // Activating and then deactivating leaves the grid hidden; showSlotsTeXiao later
            // activates it for the fade.
            slotsParent.SetActive(true);
            slotsParent.SetActive(false);
            showShengliTeXiao();
            // The full-screen collider is added when guide step "15" is not at 1, or when the
            // current guide index is 79. It sits in front at z -300, covers 2000 by 20000, and
            // stays until checkGuide destroys it after the last slot fade.
            if (DataManager.GetGuild("15") != 1 || GuideManager.NowIndex == 79)
            {
                BoxCollider bc = gameObject.AddComponent<BoxCollider>();
                bc.center = new Vector3(0, 0, -300);
                bc.size = new Vector3(2000, 20000, 1);
            }
        }
        else
        {
            // A loss may show guide step 79 at once, since the win animation chain that would
            // reach checkGuide does not run.
            this.checkLunujian();
            InitFailData();
        }
    }

    private void YongChuang()//勇闯天下
    {
        // Read up front because the loss branch reports remaining attempts and rank from it.
        YongChuangInfo cInfo = KindUtil.GetHeroInfo().chuang;
        transform.Find("group/Label2").GetComponent<UILabel>().text = _sbi.battleTurnStack.Count + "/5";
        if (_sbi.isWin)
        {
            // The multiplier falls as the stage's "index" rises: index 0 gives X3 and index 1
            // gives X2.
            int beiShu = 3 - Convert.ToInt16(_sbi.gqData["index"]);
            // A decisive battle uses battle type 4 for the texture instead of the star level.
            transform.Find("type").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("roleShow/" + KindUtil.GetBattleType(_sbi.isJueZhan ? 4 : _sbi.starLv));
            transform.Find("group/BeiShu").GetComponent<UILabel>().text = "X" + beiShu;

            // A count of zero or below hides both the label and its caption rather than showing
            // zero.
            if (KindUtil.GetHeroInfo().chuang.shengYuGetAttr <= 0)
            {
                transform.Find("group/Label5").gameObject.SetActive(false);
                transform.Find("group/attrGuan").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("group/attrGuan").GetComponent<UILabel>().text = string.Empty + KindUtil.GetHeroInfo().chuang.shengYuGetAttr;
            }
            if (KindUtil.GetHeroInfo().chuang.shengYuGetAward <= 0)
            {
                transform.Find("group/Label6").gameObject.SetActive(false);
                transform.Find("group/awardGuan").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("group/awardGuan").GetComponent<UILabel>().text = string.Empty + KindUtil.GetHeroInfo().chuang.shengYuGetAward;
            }

            // Stars 1 to 3 in both groups show up to starLv.
            for (int h = 1; h <= 3; h++)
            {
                transform.Find("group/StarGroup1/" + h).gameObject.SetActive(_sbi.starLv >= h);
                transform.Find("group/StarGroup2/d" + h).gameObject.SetActive(_sbi.starLv >= h);
            }
            // The nine "a" stars show the star level times the multiplier; starLv 3 with X2 lights
            // a1 to a6.
            for (int h = 1; h <= 9; h++)
            {
                transform.Find("group/StarGroup2/a" + h).gameObject.SetActive(_sbi.starLv * beiShu >= h);
            }
        }
        else
        {
            // When every attempt is used the text is cleared; otherwise it shows the remaining
            // count maxChuang - yiChuang between two localized fragments.
            if (cInfo.maxChuang == cInfo.yiChuang)
            {
                transform.Find("group/attrGuan").GetComponent<UILabel>().text = string.Empty;
            }
            else
            {
                transform.Find("group/attrGuan").GetComponent<UILabel>().text =
                 FountController.GetSelf().getInfo(FountController.GetSelf().TodayYongChuangNumber) +
                    "[238e23]" + (cInfo.maxChuang - cInfo.yiChuang) + "[-]" +
                    FountController.GetSelf().getInfo(FountController.GetSelf().chang);
            }
            // A rank of 0 means no rank, and the label is cleared.
            if (cInfo.paiMing == 0)
            {
                transform.Find("group/awardGuan").GetComponent<UILabel>().text = string.Empty;
            }
            else
            {
                transform.Find("group/awardGuan").GetComponent<UILabel>().text =
                 FountController.GetSelf().getInfo(FountController.GetSelf().currentRanking) +
                    "[238e23]" + cInfo.paiMing + "[-]" +
                    FountController.GetSelf().getInfo(FountController.GetSelf().ming);
            }
        }
    }

    private void BuBai()
    {
        // Only a win swaps the background and title; on a loss the prefab's defaults stay as they
        // are.
        if (_sbi.isWin)
        {
            transform.Find("SuccessBack").gameObject.SetActive(true);
            transform.Find("FailureBack").gameObject.SetActive(false);
            transform.Find("LabelY").GetComponent<UILabel>().text = FountController.GetSelf().getInfo(FountController.GetSelf().jishaboss);
            transform.Find("Sprite (dasheng)").GetComponent<UISprite>().spriteName = "xiansheng";
        }
        transform.Find("huihe").GetComponent<UILabel>().text = _sbi.battleTurnStack.Count + "/5";
        transform.Find("shanghai").GetComponent<UILabel>().text = "+" + _sbi.exp;
        // A money value of -1 stands for no ranking here: the rank label and its caption are
        // hidden and the wupaiming marker is shown.
        if (_sbi.money == -1)
        {
            transform.Find("paiming").gameObject.SetActive(false);
            transform.Find("LabelX").gameObject.SetActive(false);
            transform.Find("wupaiming").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("paiming").GetComponent<UILabel>().text = _sbi.money.ToString();
        }
        Dictionary<int, HeroPlayerInfoVO> diZiList = KindUtil.GetHeroInfo().diZiList;
        int index = 0;
        slotsParent = transform.Find("slot").gameObject;
        // Same slot grid as in KuaFu and Common, but this layout starts no animation and does not
        // hide slotsParent.
        foreach (KeyValuePair<int, HeroPlayerInfoVO> kvp in diZiList)
        {
            if (kvp.Value.loc > 0)
            {
                GameObject go = (GameObject)Instantiate(Resources.Load("UI/element/Slot1"));
                go.transform.parent = slotsParent.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3((index % 3) * 300f, 55f + (-110) * System.Convert.ToInt16(Math.Floor((decimal)(index / 3))), 0f);

                DiZiData diziData = DiZiCofigData.getSelf().dataDic[kvp.Value.showId];
                go.transform.Find("hasLvUp").gameObject.SetActive(_sbi.diZiLv.ContainsKey(kvp.Key));
                string str = DiZiCofigData.getSelf().dataDic[kvp.Value.showId].showId;
                SetUISprite(go.transform.Find("pinzhi"), diziData.quality);
                if (diziData.quality > 4)
                {
                    go.transform.Find("biaozhi").gameObject.SetActive(true);

                    if (diziData.quality == 5)
                    {
                        go.transform.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                    }
                    else if (diziData.quality == 6)
                    {
                        go.transform.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                    }
                }
                else
                {
                    go.transform.Find("biaozhi").gameObject.SetActive(false);
                }
                go.transform.Find("show").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + str + "/" + str + "_touxiang");
                go.transform.Find("exp").GetComponent<UILabel>().text = "+" + _sbi.diZiExp;
                go.transform.Find("level").GetComponent<UILabel>().text = string.Empty + kvp.Value.lv;
                UILabel name = go.transform.Find("name").GetComponent<UILabel>();
                name.text = KindUtil.getQualityColor(diziData.quality) + diziData.name + "[-]";
                if (diziData.quality > 1)
                {
                    name.effectColor = Color.white;
                }
                else
                {
                    name.effectColor = Color.black;
                }
                index++;
            }
        }
    }

    private void Common()
    {
        // Same stage-icon setup as KuaFu, used when the battle came from a stage.
        if (_sbi.gqData != null)//kind副本
        {
            UISprite sp = ((GameObject)Resources.Load("Icons/scene/" + DaGuanQiaConfigData.getSelf().getDaGuanQiaData(System.Convert.ToInt32(_sbi.gqData["big"])).fuBenIcon)).GetComponent<UISprite>();
            transform.Find("Back/show").GetComponent<UISprite>().atlas = sp.atlas;
            transform.Find("Back/show").GetComponent<UISprite>().spriteName = sp.spriteName;
        }
        if (_sbi.isWin)
        {
            // Debug trace left in the win path.
            Debug_our.LogError("common3");
            Dictionary<int, HeroPlayerInfoVO> diZiList = KindUtil.GetHeroInfo().diZiList;
            transform.Find("huihe").GetComponent<UILabel>().text = _sbi.battleTurnStack.Count + "/5";
            transform.Find("weiwang").GetComponent<UILabel>().text = "+" + _sbi.exp;
            string str = string.Empty;
            // Positive money gets a "+" prefix; zero or a negative value uses its own text, so -5
            // shows "-5". Bonus money is appended only when positive, e.g. 120 and 30 give
            // "+120(+30)".
            if (_sbi.money > 0)
            {
                str = "+" + _sbi.money;
            }
            else
            {
                str = _sbi.money.ToString();
            }
            if (_sbi.ewaiMoney > 0)
            {
                str += "(+" + _sbi.ewaiMoney + ")";
            }
            transform.Find("money").GetComponent<UILabel>().text = str;

            InitWinData();
            int index = 0;
            slotsParent = transform.Find("slot").gameObject;
            foreach (KeyValuePair<int, HeroPlayerInfoVO> kvp in diZiList)
            {
                if (kvp.Value.loc > 0)
                {
                    GameObject go = (GameObject)Instantiate(Resources.Load("UI/element/Slot1"));
                    go.transform.parent = slotsParent.transform;
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = new Vector3((index % 3) * 300f, 55f + (-110) * System.Convert.ToInt16(Math.Floor((decimal)(index / 3))), 0f);

                    DiZiData diziData = DiZiCofigData.getSelf().dataDic[kvp.Value.showId];
                    go.transform.Find("hasLvUp").gameObject.SetActive(_sbi.diZiLv.ContainsKey(kvp.Key));
                    // The same config entry's showId names the head texture folder.
                    string showId = DiZiCofigData.getSelf().dataDic[kvp.Value.showId].showId;
                    SetUISprite(go.transform.Find("pinzhi"), diziData.quality);
                    if (diziData.quality > 4)
                    {
                        go.transform.Find("biaozhi").gameObject.SetActive(true);

                        if (diziData.quality == 5)
                        {
                            go.transform.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                        }
                        else if (diziData.quality == 6)
                        {
                            go.transform.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                        }
                    }
                    else
                    {
                        go.transform.Find("biaozhi").gameObject.SetActive(false);
                    }
                    go.transform.Find("show").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + showId + "/" + showId + "_touxiang");
                    go.transform.Find("exp").GetComponent<UILabel>().text = "+" + _sbi.diZiExp;
                    go.transform.Find("level").GetComponent<UILabel>().text = string.Empty + kvp.Value.lv;
                    UILabel name = go.transform.Find("name").GetComponent<UILabel>();

                    name.text = KindUtil.getQualityColor(diziData.quality) + diziData.name + "[-]";
                    if (diziData.quality > 1)
                    {
                        name.effectColor = Color.white;
                    }
                    else
                    {
                        name.effectColor = Color.black;
                    }
                    index++;
                }
            }
            // Leaves the grid hidden until showSlotsTeXiao fades it in.
            slotsParent.SetActive(true);
            slotsParent.SetActive(false);
            showShengliTeXiao();
            // Same guide-dependent collider as in KuaFu, later removed by checkGuide.
            if (DataManager.GetGuild("15") != 1 || GuideManager.NowIndex == 79)
            {
                BoxCollider bc = gameObject.AddComponent<BoxCollider>();
                bc.center = new Vector3(0, 0, -300);
                bc.size = new Vector3(2000, 20000, 1);
            }
        }
        else
        {
            this.checkLunujian();
            InitFailData();
        }
    }

    /// <summary>
    /// Shows guide step 79 on the continue button when the tutorial is at that step; any other step
    /// does nothing.
    /// </summary>
    private void checkLunujian()
    {
        if (GuideManager.NowIndex == 79)
        {
            GuideManager.Instance.showGuide(79, transform.Find("ButtonContinue").gameObject, new Vector2(-271.0784f, -6.4f), new Vector3(-10, 50, 0));
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Runs as the onFinished of the last slot fade. It removes the collider added during setup,
    /// then shows guide step 3, 15 or 79 on the continue button when the tutorial is at one of
    /// those steps.
    /// </summary>
    private void checkGuide(UITweener tweener)
    {
        Debug_our.LogError("commonaaaa");
        // GetComponent finds the collider only when the guide condition during setup added it.
        BoxCollider bc = gameObject.GetComponent<BoxCollider>();
        if (bc != null)
        {
            Destroy(bc);
        }
        if (GuideManager.NowIndex == 3)
        {
            GuideManager.Instance.showGuide(3, transform.Find("ButtonContinue").gameObject, new Vector2(-273.4535f, -6.4f), new Vector3(-10, 50, 0));
        }
        else if (GuideManager.NowIndex == 15)
        {
            GuideManager.Instance.showGuide(15, transform.Find("ButtonContinue").gameObject, new Vector2(-271.0784f, -6.4f), new Vector3(-10, 50, 0));
        }
        else if (GuideManager.NowIndex == 79)
        {
            GuideManager.Instance.showGuide(79, transform.Find("ButtonContinue").gameObject, new Vector2(-271.0784f, -6.4f), new Vector3(-10, 50, 0));
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Moves shengli 100 right, 100 down and 200 nearer, then tweens it back to its original
    /// position over 0.2 s. It does nothing if InitWinData has not set shengli.
    /// </summary>
    private void showShengliTeXiao()
    {
        if (shengli != null)
        {
            Debug_our.LogError("进入到 胜利特效里面了1");
            shengli.SetActive(true);

            Vector3 pos = shengli.transform.localPosition;
            Vector3 newPos = new Vector3(pos.x + 100, pos.y - 100, pos.z - 200);
            shengli.transform.localPosition = newPos;

            var posAnimation = TweenPosition.Begin(shengli, 0.2f, pos);
            // Chains the next stage of the win animation when the slide-in finishes.
            posAnimation.onFinished = showXingxingTexiao;
            Debug_our.LogError("进入到 胜利特效里面了2");
        }
    }

    /// <summary>
    /// Next position in stars for showstarTeXiao; it starts at 0 and rises by one per revealed
    /// star.
    /// </summary>
    private int currentStarIndex;
    /// <summary>
    /// Spawns the sparkle effect as a sibling of shengli at its position, scaled to 0.8, and lets
    /// it destroy itself when its animation ends. The stars then start after a coroutine delay
    /// rather than a tween callback.
    /// </summary>
    private void showXingxingTexiao(UITweener tweener)
    {
        GameObject go = (GameObject)Instantiate(Resources.Load("battleAssets/juezhan/xingxing"));
        Transform t = go.transform;
        t.parent = shengli.transform.parent;
        t.localPosition = shengli.transform.localPosition; ;

        t.localRotation = Quaternion.identity;
        t.localScale = new Vector3(0.8f, 0.8f, 1);

        UISpriteAnimation sa = t.transform.Find("xingxing").GetComponent<UISpriteAnimation>();
        sa.autoDestroy = true;// 消灭自己

        StartCoroutine(delaystartShowTexiao());

    }

    /// <summary>
    /// 延迟一会,不然星星不好看
    /// </summary>
    /// <returns></returns>
    IEnumerator delaystartShowTexiao()
    {
        yield return new WaitForSeconds(0.5f);

        // A null tweener is passed because showstarTeXiao ignores its argument.
        this.showstarTeXiao(null);
    }

    /// <summary>
    /// Reveals one star per call. The star starts offset like shengli and at 8 times its scale,
    /// then tweens back to position and scale over 0.2 s. The position tween's onFinished either
    /// repeats this method for the next star or, after the last star, moves on to showSlotsTeXiao.
    /// When stars is empty nothing happens and no later step of the chain runs.
    /// </summary>
    private void showstarTeXiao(UITweener tweener)
    {
        Debug_our.LogError("进入到 胜利特效里面了3");
        if (stars.Count > 0 && currentStarIndex < stars.Count)
        {
            stars[currentStarIndex].SetActive(true);
            Vector3 pos = stars[currentStarIndex].transform.localPosition;
            Vector3 scale = stars[currentStarIndex].transform.localScale;
            Vector3 newPos = new Vector3(pos.x + 100, pos.y - 100, pos.z - 200);
            Vector3 newScale = new Vector3(scale.x * 8, scale.y * 8, 1);

            stars[currentStarIndex].transform.localPosition = newPos;
            stars[currentStarIndex].transform.localScale = newScale;

            var posAnimation = TweenPosition.Begin(stars[currentStarIndex], 0.2f, pos);
            var scaleAnimation = TweenScale.Begin(stars[currentStarIndex], 0.2f, scale);
            // Incremented before the comparison, so with two stars the second call sees 2 == Count
            // and hands off to the slots.
            currentStarIndex++;
            if (currentStarIndex == stars.Count)
            {
                posAnimation.onFinished = showSlotsTeXiao;
            }
            else
            {
                posAnimation.onFinished = showstarTeXiao;
            }
        }
    }

    /// <summary>
    ///收集UIWidiget;
    /// </summary>
    private List<UIWidget> getTheUIWidgets(Transform tf)
    {
        // Walks the whole subtree depth first and adds every UIWidget whose object is active in
        // the hierarchy. It appends to the shared listsUIWidget field and returns that same list,
        // so widgets from an earlier call remain in it.
        if (tf.childCount > 0)
        {
            for (int i = 0; i < tf.childCount; i++)
            {
                UIWidget uw = tf.GetChild(i).GetComponent<UIWidget>();
                if (uw != null && uw.gameObject.activeInHierarchy)
                {
                    listsUIWidget.Add(uw);
                }
                getTheUIWidgets(tf.GetChild(i));
            }
        }
        return listsUIWidget;
    }

    /// <summary>
    /// Backing list filled by getTheUIWidgets across its recursive calls.
    /// </summary>
    List<UIWidget> listsUIWidget = new List<UIWidget>();

    private void showSlotsTeXiao(UITweener tweener)
    {
        Debug_our.LogError("进入到 胜利特效里面了5");
        Debug_our.LogError(NGUITools.GetHierarchy(slotsParent));
        // Activated before collecting, because widgets in an inactive hierarchy fail the
        // activeInHierarchy test.
        slotsParent.SetActive(true);
        List<UIWidget> allUIWidgets = getTheUIWidgets(slotsParent.transform);
        if (allUIWidgets != null && allUIWidgets.Count > 0)
        {
            //设置alpha=0;
            for (int i = 0; i < allUIWidgets.Count; i++)
            {
                // All alphas are zeroed before any fade starts, so no widget shows at full opacity
                // first.
                allUIWidgets[i].alpha = 0;
            }
            Debug_our.LogError("进入到 胜利特效里面了b");
            slotsParent.SetActive(true);
            for (int i = 0; i < allUIWidgets.Count; i++)
            {
                Debug_our.LogError("进入到 胜利特效里面了 i>>" + i);
                Debug_our.LogError("进入到 胜利特效里面了 count>>" + allUIWidgets.Count);
                // Every widget fades to full opacity over 1.5 s, but only the last one's tween
                // calls checkGuide; with no widgets no fade starts and checkGuide is not reached.
                TweenAlpha ta = TweenAlpha.Begin(allUIWidgets[i].gameObject, 1.5f, 1);
                if (i == allUIWidgets.Count - 1)
                {
                    Debug_our.LogError("进入到 胜利特效里面了 i>>" + i);
                    Debug_our.LogError("进入到 胜利特效里面了 name>>" + NGUITools.GetHierarchy(allUIWidgets[allUIWidgets.Count - 1].gameObject));
                    ta.onFinished = checkGuide;
                }
            }





        }



    }



    /// <summary>
    /// Finds the three star checkmarks, keeps the ones up to starLv in stars, and hides them for
    /// the star animation. It also sets the first-clear marker and the result title sprite, then
    /// stores the title as shengli and hides it. Called from KuaFu and Common before their slots
    /// and animation.
    /// </summary>
    public void InitWinData()
    {
        Debug_our.LogError("+++++++++++++++++===1");
        for (int i = 1; i <= 3; i++)
        {
            GameObject go = transform.Find("Checkbox" + i + "/Checkmark").gameObject;
            // With starLv 2, checkmarks 1 and 2 are collected and 3 stays inactive.
            go.SetActive(i <= _sbi.starLv ? true : false);
            if (go.activeSelf)
            {
                stars.Add(go);
                go.SetActive(false);
            }
        }
        Debug_our.LogError("+++++++++++++++++===2");
        //首次通关
        transform.Find("shouci").GetComponent<UISprite>().enabled = GuanQiaUIControl.curLv == -1;
        // A decisive battle uses title type 4; otherwise the star level picks the title sprite.
        transform.Find("Sprite (dasheng)").GetComponent<UISprite>().spriteName = KindUtil.GetBattleType(_sbi.isJueZhan ? 4 : _sbi.starLv);
        Debug_our.LogError("common<<<<<<<<<<<>>>>>>>");
        shengli = transform.Find("Sprite (dasheng)").gameObject;

        if (shengli == null)
        {
            Debug_our.LogError("你妹子的》》》");
        }

        shengli.SetActive(false);
        Debug_our.LogError("+++++++++++++++++===3");
    }

    /// <summary>
    /// Fills the two hint slots tisheng1 and tisheng2 in priority order. The order is: missing team
    /// members, equipment below the strength cap, empty equipment slots, skill upgrades, then
    /// training and meridians as fixed fallbacks. index is the next free slot and every hint
    /// requires index &lt;= 2, so at most two show. The two fallbacks have no condition, so both
    /// slots always get a hint.
    /// </summary>
    public void InitFailData()
    {
        SchoolInfoVO vo = KindUtil.GetHeroInfo();
        UITools.SetUILabel(transform.Find("shenjia"), "[238e23]" + vo.nowChuZhanShenJia.ToString());
        needDuiYuanShangZhen = false;
        // The team size allowed at the current camp level comes from config; a config miss for
        // campLv would throw here.
        int yingGaiRenShu = ZhangMenConfigData.getSelf().getZhangMenData(vo.campLv).diziNum;//掌门的配置。
        int shangzhenrenshu = vo.locDic.Count;
        int index = 1;

        // index is always 1 here, so this hint, when needed, always takes tisheng1. It shows the
        // deployed count and how many members are missing.
        if (shangzhenrenshu < yingGaiRenShu && index <= 2)
        {
            needDuiYuanShangZhen = true;
            Transform t = transform.Find("tisheng" + index);
            t.Find("tubiao").GetComponent<UISprite>().spriteName = "3";
            string str = FountController.GetSelf().getInfo(FountController.GetSelf().CurrentNumberShangzhen) + shangzhenrenshu +
                FountController.GetSelf().getInfo(FountController.GetSelf().mingduiyuan) +
                (yingGaiRenShu - shangzhenrenshu) +
                FountController.GetSelf().getInfo(FountController.GetSelf().mingduiyuan2);
            UITools.SetUILabel(t.Find("Label"), str);
            // The button sends its message to this object, calling the method named in
            // functionName.
            UIButtonMessage btm = t.Find("BtnGo").GetComponent<UIButtonMessage>();
            btm.target = this.gameObject;
            btm.functionName = "shangzhen";
            index++;
        }

        //面板==》阵法==》排兵布阵

        bool needGoStrengthenPage = false;
        int sumForStrengthen = 0;
        // locDic values serve as keys into diZiList; each deployed member's equipment below
        // maxDiZiStrengthenLv counts once.
        foreach (int pos in vo.locDic.Values)
        {
            foreach (com.game.common.game.model.vo.equip.EquipVO2 equip in vo.diZiList[pos].equip)
            {
                if (equip.lv < vo.maxDiZiStrengthenLv)
                {
                    needGoStrengthenPage = true;
                    sumForStrengthen++;
                }
            }
        }
        if (needGoStrengthenPage && index <= 2)
        {
            Transform t = transform.Find("tisheng" + index);
            t.Find("tubiao").GetComponent<UISprite>().spriteName = "5";
            string str = FountController.GetSelf().getInfo(FountController.GetSelf().CurentEquipLevel)
                + vo.maxDiZiStrengthenLv +
                FountController.GetSelf().getInfo(FountController.GetSelf().LevelCurrentNext) + sumForStrengthen +
                FountController.GetSelf().getInfo(FountController.GetSelf().equipLimit)
            ;
            UITools.SetUILabel(t.Find("Label"), str);
            UIButtonMessage btm = t.Find("BtnGo").GetComponent<UIButtonMessage>();
            btm.target = this.gameObject;
            btm.functionName = "gotoQianghua";
            index++;
        }

        //面板==》地子界面。
        int ziZhuangbei = 0;
        // Five equipment slots per deployed member; with 4 deployed and 17 items the hint shows 17
        // and 3 missing.
        int maxZhuangbei = vo.locDic.Count * 5;
        foreach (int pos in vo.locDic.Values)
        {
            ziZhuangbei += vo.diZiList[pos].equip.Count;
        }
        if (ziZhuangbei < maxZhuangbei && index <= 2)
        {
            Transform t = transform.Find("tisheng" + index);
            t.Find("tubiao").GetComponent<UISprite>().spriteName = "4";
            string str = FountController.GetSelf().getInfo(FountController.GetSelf().CurrentEquiped) + ziZhuangbei +
                FountController.GetSelf().getInfo(FountController.GetSelf().jianzhuangbei) + (maxZhuangbei - ziZhuangbei) +
                FountController.GetSelf().getInfo(FountController.GetSelf().jianzhuangbei2)
            ;
            UITools.SetUILabel(t.Find("Label"), str);
            UIButtonMessage btm = t.Find("BtnGo").GetComponent<UIButtonMessage>();
            btm.target = this.gameObject;
            btm.functionName = "genghuanzhuangbei";
            index++;
        }

        //技能
        bool skillshengji = false;
        int skillshengjiTotal = 0;
        // Counts skills whose level is below the dengJi of their JiNengData config, across
        // deployed members.
        foreach (int pos in vo.locDic.Values)
        {
            foreach (HeroPlayerSkillVO skill in vo.diZiList[pos].skill)
            {
                JiNengData data = JiNengConfigData.getSelf().getWuXueData(skill.orderId);
                if (skill.lv < data.dengJi)
                {
                    skillshengji = true;
                    skillshengjiTotal++;
                }
            }
        }
        // Example: only equipment strengthening is needed, so it takes tisheng1, training takes
        // tisheng2, and meridians are skipped because index reaches 3.
        if (skillshengji && index <= 2)
        {
            Transform t = transform.Find("tisheng" + index);
            t.Find("tubiao").GetComponent<UISprite>().spriteName = "1";
            string str = FountController.GetSelf().getInfo(FountController.GetSelf().currentNext) + skillshengjiTotal +
                FountController.GetSelf().getInfo(FountController.GetSelf().UnitAndLimit);
            UITools.SetUILabel(t.Find("Label"), str);
            UIButtonMessage btm = t.Find("BtnGo").GetComponent<UIButtonMessage>();
            btm.target = this.gameObject;
            btm.functionName = "skillshengji";
            index++;
        }



        //修炼提升
        if (index <= 2)
        {
            Transform t = transform.Find("tisheng" + index);
            t.Find("tubiao").GetComponent<UISprite>().spriteName = "6";
            string str = FountController.GetSelf().getInfo(FountController.GetSelf().xiulianTisheng);
            UITools.SetUILabel(t.Find("Label"), str);
            UIButtonMessage btm = t.Find("BtnGo").GetComponent<UIButtonMessage>();
            btm.target = this.gameObject;
            btm.functionName = "duiyuanxiulian";
            index++;
        }

        //经脉提升
        if (index <= 2)
        {
            Transform t = transform.Find("tisheng" + index);
            t.Find("tubiao").GetComponent<UISprite>().spriteName = "2";
            string str = FountController.GetSelf().getInfo(FountController.GetSelf().jingmaizengqiang);
            UITools.SetUILabel(t.Find("Label"), str);
            UIButtonMessage btm = t.Find("BtnGo").GetComponent<UIButtonMessage>();
            btm.target = this.gameObject;
            btm.functionName = "jingmaiqianghua";
        }
    }


    /// <summary>
    /// Maps quality to a frame sprite: 0 and 1 share one frame, and 2, 3 and 4 each have their own.
    /// Any other quality sets an empty sprite name.
    /// </summary>
    private void SetUISprite(Transform trans, int quality)
    {
        string spriteName = string.Empty;
        switch (quality)
        {
            case 0:
            case 1:
                spriteName = "17";
                break;
            case 2:
                spriteName = "19";
                break;
            case 3:
                spriteName = "18";
                break;
            case 4:
                spriteName = "16";
                break;
        }
        trans.GetComponent<UISprite>().spriteName = spriteName;
    }


    /// <summary>
    /// Hint button target for missing team members; it opens the Manoeuver UI and then runs
    /// callback.
    /// </summary>
    private void shangzhen(GameObject obj)
    {
        GUIManage.Instance.RequestFirstUI("Manoeuver");
        Debug_our.LogError(callback);
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// The strengthen, equipment and skill hints all open diziAboutUI without parameters.
    /// </summary>
    private void gotoQianghua(GameObject obj)
    {
        GUIManage.Instance.RequestFirstUI("diziAboutUI");
        if (callback != null)
        {
            callback();
        }
    }

    private void genghuanzhuangbei(GameObject obj)
    {
        GUIManage.Instance.RequestFirstUI("diziAboutUI");
        if (callback != null)
        {
            callback();
        }
    }

    private void skillshengji(GameObject obj)
    {
        GUIManage.Instance.RequestFirstUI("diziAboutUI");
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Training is level-gated. Below the configured camp level it shows a message built from the
    /// required level and returns without opening anything or calling callback. Otherwise it opens
    /// diziAboutUI with showUI 3.
    /// </summary>
    private void duiyuanxiulian(GameObject obj)
    {
        if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.DiziXiLianLevelID))
        {
            SystemInfoControl.Instance.ShowInfo(System.String.Concat(
                FountController.GetSelf().getInfo(FountController.GetSelf().yourLevel), ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.DiziXiLianLevelID),
                FountController.GetSelf().getInfo(FountController.GetSelf().EnterXiuLian)));
            return;
        }
        game.util.Dictionary dic = new game.util.Dictionary();
        dic["showUI"] = 3;
        GUIManage.Instance.RequestFirstUI("diziAboutUI", dic);
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Same level gate as training, using the meridian limit; when allowed it opens diziAboutUI
    /// with showUI 2.
    /// </summary>
    private void jingmaiqianghua(GameObject obj)
    {
        if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.JingMaiQiangHuaLevelID))
        {
            SystemInfoControl.Instance.ShowInfo(System.String.Concat(
                FountController.GetSelf().getInfo(FountController.GetSelf().yourLevel), ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.JingMaiQiangHuaLevelID)
                , FountController.GetSelf().getInfo(FountController.GetSelf().EnterQiangHua)))
            ;
            return;
        }
        game.util.Dictionary dic = new game.util.Dictionary();
        dic["showUI"] = 2;
        GUIManage.Instance.RequestFirstUI("diziAboutUI", dic);
        if (callback != null)
        {
            callback();
        }
    }
}
