/*
 * Drives a level-selection panel in two modes. In the normal mode, init sets up tabs for up to
 * three difficulties from a dictionary keyed 1 to 3. setSuggestLevel then hands that difficulty's
 * small-level array to a coroutine. After 0.2 s the coroutine rebuilds the card grid, picks one
 * card, scrolls to it, fills the info area, and runs the story check and then the guide checks.
 * The JunTuanFuBen mode builds its cards from JunTuanFuBenConfigData instead. Static Pre* fields,
 * curLv and IsWin outlive the panel: onClickFuBen writes them before a battle, init and the
 * rebuild read them to restore difficulty, selection and scroll, and onClose and ForGuidClose
 * reset them. Clicks arrive through UIButtonMessage components that name methods here by string,
 * so renaming those methods silently breaks the bindings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using game.model.vo.guanQia;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade.net;
using System;
using game.facade;
using game.model.vo.goods;
using com.game.common.config.configData;
using game.model.vo.HeroPlayer;
using PureMVC.Core;
using game.util;
using game.log;

public class GuanQiaUIControl : MonoBehaviour
{
    private const bool checkForMinimumValues = true;


    /// <summary>
    /// Floor under which DoShake_Internal stops early because the decayed amplitude is too small.
    /// With the decay of 0.2 used by shake, the distance only falls to 7 × 0.8^7 ≈ 1.47 after seven
    /// cycles, so the shake count ends the loop first.
    /// </summary>
    private const float minShakeValue = 0.001f;
    private const float minRotationValue = 0.001f;
    /// <summary>
    /// Set only by the first instance whose Awake runs while the field is null. Nothing in this
    /// class clears it, and OnDestroy is empty.
    /// </summary>
    public static GuanQiaUIControl instance;

    /// <summary>
    /// Config of the current big level, loaded in init. The rebuild, setSuggestLevel, getCount,
    /// onEatNoodleBack and checkTheGuid all read it, so in the normal mode init must run before
    /// them. JunTuanFuBen_init does not set it.
    /// </summary>
    private DaGuanQiaData gqData;
    /// <summary>
    /// Small-level data per difficulty key (1, 2 or 3). Its Count decides which difficulty tabs can
    /// be enabled: 2 entries enable hard, 3 enable hard and hell.
    /// </summary>
    private Dictionary<int, BigLevelTypeInfoVO> _data;
    /// <summary>
    /// Card transforms indexed like the small-level array. In the normal mode it is used to point
    /// guide118 at a card that lacks stars.
    /// </summary>
    private Transform[] targetArr;
    /// <summary>
    /// Index of the selected card. onClickFuBen, getCount and checkTheGuid read it, and it is
    /// copied into PreSelectIndex before a battle.
    /// </summary>
    private int selectIndex;
    private int bigId;
    /// <summary>
    /// Read by isTheLastLevel to decide whether the story plays after returning. Nothing in this
    /// class sets it to true; onClose and ForGuidClose reset it to false.
    /// </summary>
    public static bool IsWin;

    /**抖动*/
    private float CurrentTime;
    private bool shaking;

    /// <summary>
    /// Each guide pairs a static target GameObject with a static flag. Once a guide has been shown,
    /// its flag stays true for the rest of the process, because nothing here resets it, so
    /// recreating the panel does not repeat it.
    /// </summary>
    static GameObject guid2;
    static bool guid2HadShow = false;
    static GameObject guid4;
    static bool guid4HadShow = false;

    static GameObject guid14;
    static bool guid14HadShow = false;

    static GameObject guid28;
    static bool guid28HadShow = false;

    static GameObject guide29;
    static bool guide29HadShow = false;

    static GameObject guide30;
    static bool guide30HadShow = false;

    static GameObject guide39;
    static bool guide39HadShow = false;
    static GameObject guide116;
    static bool guide116HadShow = false;
    static GameObject guide117;
    static bool guide117HadShow = false;
    static GameObject guide118;
    static bool guide118HadShow = false;

    /// <summary>
    /// Hand-off from updateFuBen to delayupdateFuBen, because the coroutine starts 0.2 s later and
    /// reads the array then.
    /// </summary>
    private SmallLevelInfoVO[] tmpxiaoGuanQiaVO;
    /// <summary>
    /// Hand-off from JunTuanFuBen_updateFuBen to JunTuanFuBen_delayupdateFuBen, for the same
    /// delayed start.
    /// </summary>
    private JunTuanFuBenVo tmpjunTuanFuBenVO;

    /// <summary>
    /// Set by onClickFuBen to record whether the battle just requested goes through the one-time
    /// virtual battle path.
    /// </summary>
    public static bool ISvirtrualBattal = false;
    /// <summary>
    /// Found in init. updateTiLi dereferences it, so updateTiLi and onEatNoodleBack need init to
    /// have run first.
    /// </summary>
    UISlider tiliProgress;

    /// <summary>
    /// Scroll position saved in onClickFuBen. The rebuild restores it, together with
    /// CachedPanelClipe, when the player comes back to the same big level.
    /// </summary>
    private Vector3 CachedPanelPostion = Vector3.zero;
    private Vector4 CachedPanelClipe = Vector4.zero;

    void Awake()
    {
        // A second instance leaves instance pointing at the first.
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Bound by name to Tab/Button1 in init. It only replays a story that has already been marked
    /// as shown; otherwise the click does nothing. The panel is hidden while the story runs and
    /// shown again from the story's callback.
    /// </summary>
    private void OnClickJuQing()
    {
        Debug_our.LogError("wo want to see the juqing");
        if (DataManager.IsJuQingShowed(bigId))
        {
            Debug_our.LogError("first had done");
            showSelf(false);
            showJuQing(delegate()
            {
                showSelf(true);
            });
        }


    }

    private void showSelf(bool show)
    {
        gameObject.SetActive(show);
    }

    /// <summary>
    /// Each call adds a new JuQingControler component to PublicBGCtroler's GameObject. The callback
    /// passed in is what brings the panel back afterwards.
    /// </summary>
    private void showJuQing(System.Action callback)
    {
        JuQingData data = JuQingConfigData.GetSelf().getTheData(bigId);

        JuQingControler juqing = PublicBGCtroler.instance.gameObject.AddComponent<JuQingControler>();
        juqing.init(data, bigId, callback);
    }

    void ShowStartsAwardTip()
    {
        // Needs a child named TipsManXingJiangliTips carrying GuanQiaUIStarsTips; Find returns
        // null otherwise and the next line throws.
        GameObject tipsObj = transform.Find("TipsManXingJiangliTips").gameObject;
        tipsObj.SetActive(true);

        GuanQiaUIStarsTips tips = tipsObj.GetComponent<GuanQiaUIStarsTips>();
        tips.Init(bigId);
    }

    /// <summary>
    /// Plays the story at most once per big level: the story is marked before it plays, so a second
    /// rebuild does not start it again. The callback runs after the story ends, or at once when no
    /// story is due. The rebuild passes checkTheGuid, so guides wait until the story is over.
    /// </summary>
    private void checkedTheJuQing(System.Action callback)
    {
        if (isTheLastLevel() && !DataManager.IsJuQingShowed(bigId))
        {

            Debug_our.LogError("剧情还没有显示《但是要显示");
            DataManager.MarkJuQingHaveShow(bigId);
            showSelf(false);
            showJuQing(delegate()
            {
                Debug_our.LogError("剧情回调");
                showSelf(true);
                if (callback != null)
                {
                    callback();
                }


            });
        }
        else
        {
            if (callback != null)
            {
                callback();
            }
        }
    }

    /// <summary>
    /// Snapshot taken when a battle starts from this panel, used to restore the same big level,
    /// difficulty and card afterwards. A value of -1 means no snapshot.
    /// </summary>
    public static int PrebigId = -1;
    public static int PreSelectIndex = -1;
    public static int PreDifficultyLevel = -1;
    /// <summary>
    /// True only when the player has just won the last level of the active difficulty's line in the
    /// same big level. Example: puTongLine has 5 entries, PreSelectIndex is 4, selectIndex is 4,
    /// IsWin is true and bigId equals PrebigId, so the method returns true. A first entry of -1
    /// marks a line without a story. Indexing [0] needs the line to have at least one element.
    /// </summary>
    private bool isTheLastLevel()
    {
        Debug_our.LogError(" 进来验证 剧情 能不能播放");

        // Loaded by bigId on every call rather than taken from gqData, so it does not depend on
        // init's ordering.
        DaGuanQiaData daGuanQiaData = DaGuanQiaConfigData.getSelf().getDaGuanQiaData(bigId);


        if (curDiffecult == 1)
        {
            Debug_our.LogError("daGuanQiaData.puTongLine.Length" + daGuanQiaData.puTongLine.Length + "selectIndex" + PreSelectIndex + "isWin" + IsWin);
            if (daGuanQiaData.puTongLine[0] == -1)
            {
                Debug_our.LogError("不应该显示普通 剧情回放啦");
                return false;
            }
            if (selectIndex == PreSelectIndex && IsWin && //
                     daGuanQiaData.puTongLine.Length == PreSelectIndex + 1 && bigId == PrebigId)
            {
                Debug_our.LogError("应该显示普通 剧情回放啦");
                return true;
            }

        }

        if (curDiffecult == 2)
        {

            if (daGuanQiaData.gaoShouLine[0] == -1)
            {
                Debug_our.LogError("不应该显示高手 剧情回放啦");
                return false;
            }
            if (selectIndex == PreSelectIndex && IsWin && //
                    daGuanQiaData.gaoShouLine.Length == PreSelectIndex + 1 && bigId == PrebigId)
            {
                Debug_our.LogError("应该显示高手 剧情回放啦");
                return true;

            }
        }

        if (curDiffecult == 3)
        {

            if (daGuanQiaData.zongShiLine[0] == -1)
            {
                Debug_our.LogError("不应该显示宗师 剧情回放啦");
                return false;
            }
            if (selectIndex == PreSelectIndex && IsWin && //
                    daGuanQiaData.zongShiLine.Length == PreSelectIndex + 1 && bigId == PrebigId)
            {
                Debug_our.LogError("应该显示宗师剧情回放啦");
                return true;

            }

        }


        return false;
    }

    /// <summary>
    /// Active difficulty, 1 normal, 2 hard or 3 hell. It is static, so it carries over between
    /// panel instances. It is also used as the key into _data.
    /// </summary>
    public static int curDiffecult = 1;
    /// <summary>
    /// Id of the small level last entered while it already had stars, otherwise -1. The rebuild
    /// selects the card with this id. With -1 it selects the last card.
    /// </summary>
    public static int curLv = -1;
    public void init(int daGuanQiaId, Dictionary<int, BigLevelTypeInfoVO> data)
    {
        // Released at the end of delayupdateFuBen, which starts through setSuggestLevel at the end
        // of this method. The early return below skips that path.
        ScreenlockControler.Instance.LockTheScreen();

        _data = data;
        bigId = daGuanQiaId;

        // Coming back to the same big level restores the difficulty used before the battle. Any
        // other big level starts at difficulty 1.
        if (bigId == PrebigId)
        {
            curDiffecult = PreDifficultyLevel;
        }
        else
        {
            curDiffecult = 1;
        }

        // Throws KeyNotFoundException if data has no entry for curDiffecult, for example a
        // restored difficulty of 3 with only two entries.
        BigLevelTypeInfoVO bigInfo = data[curDiffecult];



        SmallLevelInfoVO[] xiaoGuanQiaVO = bigInfo.smallArr;
        if (xiaoGuanQiaVO == null)
        {
            return;
        }

        // Kept hidden until updateAward decides which award slots to show.
        transform.Find("Right").gameObject.SetActive(false);
        //转入剧情显示
        UIButtonMessage juqingBtn = transform.Find("Tab/Button1").GetComponent<UIButtonMessage>();
        juqingBtn.target = this.gameObject;
        juqingBtn.functionName = "OnClickJuQing";

        gqData = DaGuanQiaConfigData.getSelf().getDaGuanQiaData(daGuanQiaId);
        // 更新tab
        bool tabAAvaliable = false;
        bool tabBAvaliable = false;

        if (data.Count == 2)
        {
            tabAAvaliable = true;
        }
        else if (data.Count == 3)
        {
            tabAAvaliable = true;
            tabBAvaliable = true;
        }

        // close UI
        Transform closeTab = transform.Find("ButtonClose");
        UIButtonMessage closeMsg = closeTab.gameObject.AddComponent<UIButtonMessage>();
        closeMsg.target = this.gameObject;
        closeMsg.functionName = "onClose";
        closeMsg.trigger = UIButtonMessage.Trigger.OnClick;

        // Hard UI
        Transform tab = transform.Find("Tab/ButtonHard");
        UIButtonMessage msg = tab.gameObject.AddComponent<UIButtonMessage>();
        msg.functionName = "ShowInfo";
        msg.target = this.gameObject;
        // The hard tab is shown only when the config has a hard line. It is clickable only when
        // data also has a second difficulty.
        if (gqData.gaoShouLine.Length > 0)
        {
            setDifficultyButton(tab, tabAAvaliable);

        }
        else
        {
            tab.gameObject.SetActive(false);

        }

        // Hell UI
        tab = transform.Find("Tab/ButtonHell");
        UIButtonMessage msg2 = tab.gameObject.AddComponent<UIButtonMessage>();
        msg2.functionName = "ShowInfo";
        msg2.target = this.gameObject;
        if (gqData.zongShiLine.Length > 0)
        {
            setDifficultyButton(tab, tabBAvaliable);

        }
        else
        {
            tab.gameObject.SetActive(false);
        }

        // All three checkboxes are cleared first, so exactly one starts checked when curDiffecult
        // is 1, 2 or 3.
        transform.Find("Tab/ButtonNormal").GetComponent<UICheckbox>().startsChecked = false;
        transform.Find("Tab/ButtonHard").GetComponent<UICheckbox>().startsChecked = false;
        transform.Find("Tab/ButtonHell").GetComponent<UICheckbox>().startsChecked = false;
        if (curDiffecult == 1)
        {
            transform.Find("Tab/ButtonNormal").GetComponent<UICheckbox>().startsChecked = true;
        }
        else if (curDiffecult == 2)
        {
            transform.Find("Tab/ButtonHard").GetComponent<UICheckbox>().startsChecked = true;
        }
        else if (curDiffecult == 3)
        {
            transform.Find("Tab/ButtonHell").GetComponent<UICheckbox>().startsChecked = true;
        }

        Transform t = transform.Find("Tab/Progress Bar");
        tiliProgress = t.GetComponent<UISlider>();
        // Must come after tiliProgress is assigned on the line before.
        updateTiLi();
        // 更新关卡名称
        t = transform.Find("info/LabeName");
        UILabel t2 = t.GetComponent<UILabel>();
        t2.text = gqData.name;
        checkTheManXingJiangli();


        // Also starts the delayed card rebuild through updateFuBen.
        setSuggestLevel(curDiffecult);


    }

    /// <summary>
    /// Entry for the JunTuanFuBen mode. Close is bound here instead of onClose, so the Pre*
    /// snapshot is not reset on leaving. The hard tab is forced on and checked, with its
    /// functionName cleared so toggling it calls no handler here.
    /// </summary>
    public void JunTuanFuBen_init(JunTuanFuBenVo junTuanFuBenVo)
    {

        ScreenlockControler.Instance.LockTheScreen();
        Transform closeTab = transform.Find("ButtonClose");
        UIButtonMessage closeMsg = closeTab.gameObject.AddComponent<UIButtonMessage>();
        closeMsg.target = this.gameObject;
        closeMsg.functionName = "Close";
        closeMsg.trigger = UIButtonMessage.Trigger.OnClick;

        transform.Find("Tab/ButtonHard").gameObject.SetActive(true);
        transform.Find("Tab/ButtonHard").GetComponent<UICheckbox>().startsChecked = true;
        transform.Find("Tab/ButtonHard").GetComponent<UICheckbox>().functionName = null;


        // Loads a prefab from Resources and copies only its sprite's atlas and sprite name onto
        // bg/show. The config entry is picked by CurrentGuanKaIndex.
        UISprite changjing = ((GameObject)Resources.Load("Icons/scene/" + JunTuanFuBenConfigData.getSelf().getJunTuanFuBenData((int)junTuanFuBenVo.CurrentGuanKaIndex).changJing)).GetComponent<UISprite>();
        transform.Find("bg/show").GetComponent<UISprite>().atlas = changjing.atlas;
        transform.Find("bg/show").GetComponent<UISprite>().spriteName = changjing.spriteName;

        JunTuanFuBenVo tmp = junTuanFuBenVo;
        JunTuanFuBen_updateFuBen(tmp);

    }

    protected virtual void Close()
    {
        MainUICtroler.instance.ShowJunTuanUI();
    }

    /// <summary>
    /// Finds the player's record for bigId and turns the award effect on if any difficulty has
    /// LingQuFlag 1, off otherwise. With no record or no awards, the effect is left as it was.
    /// </summary>
    public void checkTheManXingJiangli()
    {
        SchoolInfoVO schoolInfoVO = KindUtil.GetHeroInfo();

        BigLevelInfoVO info = null;
        foreach (var daGuanKa in schoolInfoVO.bigLvList)
        {
            if (daGuanKa.id == bigId)
            {
                info = daGuanKa;
                break;

            }
        }
        if (info != null)
        {
            if (info.DifficultyToAwards != null && info.DifficultyToAwards.Count > 0)
            {
                bool flags = false;
                foreach (var daGuanKaInfoAward in info.DifficultyToAwards)
                {
                    if (daGuanKaInfoAward.Value.LingQuFlag == 1)
                    {
                        flags = true;
                        break;
                    }
                }
                transform.Find("Tab/ButtonManXingJiangLi/UIEffect_1").gameObject.SetActive(flags);

            }

        }
    }

    /// <summary>
    /// A null gameObject starts no coroutine, so callBack is never called in that case. The fixed
    /// arguments mean 7 cycles, a position amplitude of 2 per axis scaled by distance 7, a rotation
    /// of 5 degrees per axis, speed 80 and a decay of 20% per cycle.
    /// </summary>
    public void shake(GameObject gameObject, System.Action callBack)
    {
        System.Action callBackForRemove = () =>
        {

            if (callBack != null) callBack();
        };

        if (gameObject != null)
        {
            //伪随机种子
            var seed = UnityEngine.Random.insideUnitSphere;

            StartCoroutine(DoShake_Internal(gameObject, seed, 7, new Vector3(2, 2, 2),
                              new Vector3(5, 5, 5), 7, 80, 0.2f, true, callBackForRemove));
        }



    }

    /// <summary>
    /// Oscillates the object's local position and rotation, then puts both back. timer is the
    /// elapsed time times speed. Once it passes 2π (about 0.079 s at speed 80) a cycle ends: the
    /// clock restarts, both amplitudes shrink by (1 − decay) and the count drops. Example:
    /// shakeDistance goes 7, 5.6, 4.48… and the first cycle's x offset peaks at 2 × 7 = 14 units
    /// when timeScale is 1.
    /// </summary>
    private IEnumerator DoShake_Internal(GameObject gameObject, Vector3 seed,
                                          int numberOfShakes, Vector3 shakeAmount, Vector3 rotationAmount, float distance,
                                          float speed, float decay, bool multiplyByTimeScale, System.Action callback)
    {
        // insideUnitSphere components lie in [-1, 1], so each axis sign is +1 only when the
        // component exceeds 0.5 and -1 otherwise.
        int mod1 = seed.x > 0.5f ? 1 : -1;
        int mod2 = seed.y > 0.5f ? 1 : -1;
        int mod3 = seed.z > 0.5f ? 1 : -1;
        if (!shaking)
        {
            shaking = true;
        }

        //Cache position and rotation
        var cachedTransform = gameObject.transform;
        var cachedLocalPostion = cachedTransform.localPosition;

        var cahedLocalRotation = cachedTransform.localRotation;

        var camOffset = Vector3.zero;
        var camRot = Quaternion.identity;

        int currentShakes = numberOfShakes;
        float shakeDistance = distance;
        float rotationStrength = 1;
        float startTime = Time.time;

        // Time.timeScale is read once. A timeScale of 0 at the start makes every offset zero for
        // the whole shake.
        float scale = multiplyByTimeScale ? Time.timeScale : 1;

        var start1 = cachedLocalPostion;
        // Rotation is applied from identity, not added to the cached rotation. The cached value is
        // only put back after the loop.
        Quaternion startR = Quaternion.identity;

        while (currentShakes > 0)
        {
            if (rotationAmount.sqrMagnitude != 0.0f && rotationStrength <= minRotationValue) break;

            if (shakeAmount.sqrMagnitude != 0.0f && distance != 0f && shakeDistance <= minShakeValue) break;


            var timer = (Time.time - startTime) * speed;

            gameObject.transform.localPosition = start1 + new Vector3(
                    mod1 * Mathf.Sin(timer) * (shakeAmount.x * shakeDistance * scale),
                    mod2 * Mathf.Cos(timer) * (shakeAmount.y * shakeDistance * scale),
                    mod3 * Mathf.Sin(timer) * (shakeAmount.z * shakeDistance * scale));
            gameObject.transform.localRotation = startR *
                                                Quaternion.Euler(
                                                    mod1 * Mathf.Cos(timer) * (rotationAmount.x * rotationStrength * scale),
                                                    mod2 * Mathf.Sin(timer) * (rotationAmount.y * rotationStrength * scale),
                                                    mod3 * Mathf.Cos(timer) * (rotationAmount.z * rotationStrength * scale));

            if (timer > (Mathf.PI * 2))
            {
                startTime = Time.time;
                shakeDistance *= (1 - Mathf.Clamp01(decay));
                rotationStrength *= (1 - Mathf.Clamp01(decay));
                currentShakes -= 1;
            }
            yield return null;
        }

        //Transform back to start
        gameObject.transform.localPosition = cachedLocalPostion;

        gameObject.transform.localRotation = cahedLocalRotation;
        if (callback != null)
        {
            callback();
        }


    }

    private void Helper()
    {
        SetUpUIControler.showHelper(1005, delegate()
        {
            this.gameObject.SetActive(false);
        }, delegate()
        {
            this.gameObject.SetActive(true);
        });
    }

    private List<GameObject> t = new List<GameObject>();

    /// <summary>
    /// Maps an id to a number string in 0..29. Example: id 47 gives "17" and id 30 gives "0". A
    /// negative id keeps its sign under C# remainder, so -1 gives "-1".
    /// </summary>
    private string GetTheIconName(int id)
    {

        return (id % 30).ToString();

    }

    private void UpdateInfo(int index)
    {
        // index must be valid for the active difficulty's smallArr.
        SmallLevelInfoVO vo = _data[curDiffecult].smallArr[index];
        updateAward(vo);
        updatedesc(vo);
        updateExpMoney(vo);

    }

    private void JunTuanFuBen_UpdateInfo(int index)
    {
        // index is the config position, and it is also the key passed to getJunTuanFuBenData in
        // JunTuanFuBen_updatedesc.
        JunTuanFuBenData junTuanFuBenData = JunTuanFuBenConfigData.getSelf().smallArr[index];
        JunTuanFuBen_updateAward(junTuanFuBenData);
        JunTuanFuBen_updatedesc(index);

    }

    /// <summary>
    /// Number of award slots built in JunTuanFuBen_updateAward. The drop data's easyEquipId must
    /// have at least this many entries.
    /// </summary>
    int huoDeJiangLiGeShu = 2;

    /// <summary>
    /// Rebuilds the normal-mode grid from tmpxiaoGuanQiaVO: one card per small level, plus a
    /// completion card when the line is complete and starred. It then picks the selected card,
    /// scrolls, fills the info area and hands over to the story and guide checks.
    /// </summary>
    private IEnumerator delayupdateFuBen(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        t.Clear();

        // The panel offset and clip centre go back to 0 so the previous scroll does not carry into
        // the new layout.
        Vector3 lPosition = transform.Find("DraggablePanel").localPosition;
        lPosition.Set(0, lPosition.y, lPosition.z);
        Vector4 range = transform.Find("DraggablePanel").GetComponent<UIPanel>().clipRange;
        transform.Find("DraggablePanel").GetComponent<UIPanel>().clipRange = new Vector4(0, 0, range.z, range.w);
        transform.Find("DraggablePanel").localPosition = lPosition;

        Transform targetTrans = transform.Find("DraggablePanel/UIGrid");
        // Each child is detached before Destroy, because Destroy only takes effect at the end of
        // the frame. Without detaching, childCount would never drop and the loop would not end.
        while (targetTrans.childCount > 0)
        {
            var go = targetTrans.GetChild(0);
            go.parent = null;
            Destroy(go.gameObject);
        }

        float cellWidth = targetTrans.GetComponent<UIGrid>().cellWidth;

        GameObject item = (GameObject)Resources.Load("UI/element/FuBenCard");

        if (targetArr != null)
        {
            Array.Clear(targetArr, 0, targetArr.Length);
        }
        targetArr = new Transform[tmpxiaoGuanQiaVO.Length];

        float xOffect = 0;


        // Defaults to the last card. The loop below overrides it with the card whose id equals
        // curLv.
        selectIndex = tmpxiaoGuanQiaVO.Length - 1;

        for (int i = 0; i < tmpxiaoGuanQiaVO.Length; i++)
        {

            XiaoGuanQiaData xgqd = XiaoGuanQiaConfigData.getSelf().getXiaoGuanQiaData(tmpxiaoGuanQiaVO[i].id);

            GameObject newItem = (GameObject)Instantiate(item);

            if (curLv == tmpxiaoGuanQiaVO[i].id)
            {
                selectIndex = i;
                Debug_our.LogError("++++++++++++++set selectIndex:" + selectIndex + "    " + curLv);
            }


            newItem.transform.parent = targetTrans;
            newItem.transform.localScale = new Vector3(1, 1, 1);


            newItem.transform.Find("yazhi").gameObject.SetActive(xgqd.yaZhi != -1);
            TweenPosition tp = newItem.transform.GetComponent<TweenPosition>();
            // The tween is pinned to the card's slot. Example: with cellWidth 200, card i = 2 gets
            // x = 400.
            tp.from.x = xOffect;
            tp.to.x = xOffect;
            xOffect += (cellWidth);

            // The name is the small-level id. getCountBack finds the card by this name under
            // DraggablePanel/UIGrid.
            newItem.name = xgqd.id + "";

            {
                // Guide targets are captured only while GuideManager.NowIndex has the matching
                // value. Guides 2 and 39 use the first card's button, guide 4 uses the close
                // button, guide 14 uses the second card, and guide 28 uses the last card.
                if (i == 0)
                {
                    if (GuideManager.NowIndex == 2)
                    {
                        guid2 = newItem.transform.FindChild("Button").gameObject;
                    }
                    else if (GuideManager.NowIndex == 4)
                    {
                        guid4 = transform.Find("ButtonClose").gameObject;
                    }
                    else if (GuideManager.NowIndex == 39)
                    {
                        guide39 = newItem.transform.FindChild("Button").gameObject;
                    }


                }
                else if (i == 1)
                {
                    if (GuideManager.NowIndex == 14)
                    {
                        Debug.Log(newItem.name + "    " + i);
                        guid14 = newItem.transform.FindChild("Button").gameObject;
                    }
                }

                if (i == tmpxiaoGuanQiaVO.Length - 1)
                {
                    if (GuideManager.NowIndex == 28)
                    {
                        Debug.Log(newItem.name + "    " + i);
                        //显示游戏的引导
                        guid28 = newItem.transform.FindChild("Button").gameObject;
                    }
                }
            }



            UILabel nameLabel = newItem.transform.Find("Label2").GetComponent<UILabel>();
            nameLabel.text = xgqd.name;

            nameLabel = newItem.transform.Find("Label1").GetComponent<UILabel>();
            nameLabel.text = FountController.instance.getInfo(FountController.instance.di) + (i + 1) + FountController.instance.getInfo(FountController.instance.hui);

            if (!(xgqd.boss))
            {
                newItem.transform.Find("Panel/Group").gameObject.SetActive(false);
            }

            // Turns on one checkmark per star. Example: starLv 2 lights Checkbox1 and Checkbox2
            // and clears Checkbox3.
            for (int j = 1; j <= 3; j++)
            {
                if (tmpxiaoGuanQiaVO[i].starLv >= j)
                {
                    newItem.transform.Find("Panel/Checkbox" + j + "/Checkmark").gameObject.SetActive(true);
                }
                else
                {
                    newItem.transform.Find("Panel/Checkbox" + j + "/Checkmark").gameObject.SetActive(false);
                }
            }


            XiaoGuanQiaData xgqData = XiaoGuanQiaConfigData.getSelf().getXiaoGuanQiaData(tmpxiaoGuanQiaVO[i].id);

            string show = xgqData.fuBenTuBiao;


            if (ResourceLoader.instance.isAppStoreCheckModelOpen)
            {
                newItem.transform.Find("show").gameObject.SetActive(false);
                GameObject bg = newItem.transform.Find("showBg").gameObject;
                bg.GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/" + GetTheIconName(xgqData.id));

            }

            else
            {
                // A fuBenTuBiao with an underscore uses its second part as a GuaiWu id for the
                // role texture, with a background chosen by boss. Example: "a_12" loads GuaiWu 12.
                // Without an underscore, the whole string is the icon name. A non-numeric second
                // part makes Convert.ToInt32 throw.
                string[] showArr = show.Split('_');

                if (showArr.Length > 1)
                {
                    string url = GuaiWuConfigData.getSelf().getGuaiWuData(Convert.ToInt32(showArr[1])).showId;
                    newItem.transform.Find("show").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + url + "/" + url + "_shenti");
                    if (xgqData.boss)
                    {
                        newItem.transform.Find("showBg").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/texture/hong");
                    }
                    else
                    {
                        newItem.transform.Find("showBg").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/texture/lan");
                    }

                }
                else
                {
                    newItem.transform.Find("show").gameObject.SetActive(false);
                    GameObject bg = newItem.transform.Find("showBg").gameObject;
                    bg.GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/" + show);
                }
            }


            newItem.transform.Find("Button/Label").GetComponent<UILabel>().text = //
                "("
                + (tmpxiaoGuanQiaVO[i].count)
                + "/"
                + (tmpxiaoGuanQiaVO[i].maxCount)
                + ")";

            Transform btn = newItem.transform.Find("Button");

            // Two components share one dictionary. The card's own Button calls onClickFuBen, and
            // the component added to the card root calls onClickFuBenInfo. The index is added
            // after the first assignment, but both see it. isHas marks a card with no attempts
            // left.
            UIButtonMessage msg = btn.GetComponent<UIButtonMessage>();
            Dictionary d = new Dictionary();
            d["id"] = tmpxiaoGuanQiaVO[i].id;
            d["target"] = newItem;

            // 添加次数不足判断
            d["isHas"] = tmpxiaoGuanQiaVO[i].count == 0;
            msg.data = d;
            msg.target = this.gameObject;
            msg.functionName = "onClickFuBen";
            msg.trigger = UIButtonMessage.Trigger.OnClick;
            // larger target replace down code

            d["index"] = i;

            UIButtonMessage msg2 = newItem.AddComponent<UIButtonMessage>();
            msg2.data = d;
            msg2.target = this.gameObject;
            msg2.functionName = "onClickFuBenInfo";
            msg2.trigger = UIButtonMessage.Trigger.OnClick;

            targetArr[i] = newItem.transform;
            // Zeroed here; the grid's Reposition later lays the cards out.
            newItem.transform.localPosition = Vector3.zero;

            t.Add(newItem);

        }




        // The completion card appears only when the line's config length equals the number of
        // loaded levels and the last level has stars. Example: five levels with stars 3, 3, 2, 3,
        // 1 give nowNum 12 and maxNum 15, so its button and effect stay hidden.
        bool has = false;
        int nowNum = 0;
        int maxNum = 0;

        int len = 0;
        int lvLen = 0;
        if (curDiffecult == 1)
        {
            lvLen = gqData.puTongLine.Length;

        }
        else if (curDiffecult == 2)
        {
            lvLen = gqData.gaoShouLine.Length;
        }
        else if (curDiffecult == 3)
        {
            lvLen = gqData.zongShiLine.Length;
        }
        if (lvLen == tmpxiaoGuanQiaVO.Length)
        {
            if (tmpxiaoGuanQiaVO[tmpxiaoGuanQiaVO.Length - 1].starLv > 0)
            {
                len = 0;

                while (len < tmpxiaoGuanQiaVO.Length)
                {
                    nowNum += tmpxiaoGuanQiaVO[len].starLv;
                    len++;
                }

                maxNum = tmpxiaoGuanQiaVO.Length * 3;

                has = true;
            }
        }

        if (has)
        {

            GameObject newItem = (GameObject)Instantiate(((GameObject)Resources.Load("UI/element/ItemYichi")));

            newItem.transform.Find("xingShu").GetComponent<UILabel>().text = nowNum + "/" + maxNum;

            // Once the noodle reward has been used, the card shows the yichi texture with no
            // button, whatever the star count.
            if (_data[curDiffecult].isUseNoodles)
            {
                newItem.transform.Find("Button").gameObject.SetActive(false);
                newItem.transform.Find("Effect").gameObject.SetActive(false);
                newItem.transform.Find("show").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/texture/yichi");
                newItem.GetComponent<UIButtonTween>().playDirection = AnimationOrTween.Direction.Reverse;

            }
            else
            {
                if (nowNum < maxNum)
                {
                    newItem.transform.Find("Button").gameObject.SetActive(false);
                    newItem.transform.Find("Effect").gameObject.SetActive(false);
                    newItem.GetComponent<UIButtonTween>().playDirection = AnimationOrTween.Direction.Reverse;
                }
                else
                {

                    newItem.transform.Find("Button").gameObject.SetActive(true);
                    newItem.GetComponent<UIButtonTween>().playDirection = AnimationOrTween.Direction.Forward;
                    newItem.transform.Find("Effect").gameObject.SetActive(true);
                }

                //guide29
                if (DataManager.GetGuild("29") == 0)
                {
                    guide29 = newItem.transform.FindChild("Button").gameObject;
                }


                // Only big level 2 drives guides 116 and 118. It points at the completion button
                // when all stars are earned, or else at the first card with fewer than 3 stars.
                if (bigId == 2)
                {
                    if (DataManager.GetGuild("116") == 0 && nowNum >= maxNum)
                    {
                        guide116 = newItem.transform.FindChild("Button").gameObject;
                    }
                    else if (DataManager.GetGuild("118") == 0 && nowNum < maxNum)
                    {

                        for (int o = 0; o < tmpxiaoGuanQiaVO.Length; o++)
                        {


                            if (tmpxiaoGuanQiaVO[o].starLv < 3)
                            {
                                guide118 = targetArr[o].gameObject;
                                break;
                            }
                        }

                    }
                }


                newItem.transform.Find("show").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/texture/113");
            }
            newItem.GetComponent<UIButtonTween>().Play(true);
            TweenPosition tp = newItem.transform.GetComponent<TweenPosition>();
            // After the loop xOffect equals count × cellWidth, which places this card in the slot
            // after the last level card.
            tp.from.x = xOffect;
            tp.to.x = xOffect;

            Dictionary dic = new Dictionary();
            dic["bigId"] = gqData.id;
            dic["nanDu"] = curDiffecult;

            UIButtonMessage yichiListener = newItem.transform.Find("Button").gameObject.AddComponent<UIButtonMessage>();
            yichiListener.target = this.gameObject;
            yichiListener.functionName = "onEatNoodle";
            yichiListener.data = dic;

            newItem.transform.parent = targetTrans;

            // The name carries big id and difficulty, so onEatNoodleBack can find this card again.
            newItem.name = gqData.id + "_" + curDiffecult;


            newItem.transform.localPosition = Vector3.zero;

            newItem.transform.localScale = Vector3.one;


            UIPanel p = newItem.GetComponent<UIPanel>();

            if (p != null)
            {
                Destroy(p);
            }
        }

        //首次进入这个界面 智能是第一个大关卡  选中最后一个关卡
        //其他情况正常来
        Debug_our.LogError("  guanQia<<<<< " + curLv + " " + selectIndex);

        // The completion card is never added to t, so indices in t match the small-level array.
        bool shouldUpdateThePanel = true;



        for (int i = 0; i < t.Count; i++)
        {

            UIButtonTween btnM = t[i].GetComponent<UIButtonTween>();
            Debug_our.LogError("  guanQia<<<<<  " + curLv + " " + selectIndex + "     " + t.Count + "     " + (i >= t.Count - 1) + "     " + i);
            // With curLv set, the card at selectIndex is chosen. Otherwise the last card in t is
            // chosen, which is the same index as selectIndex's default of Length − 1.
            if (curLv != -1 ? i == selectIndex : i >= t.Count - 1)
            {


                Debug_our.LogError("  guanQia<<<<<  chuang " + curLv + " " + selectIndex + "     " + t.Count + "     " + (i >= t.Count - 1) + "    " + i);



                // Returning to the same big level and card keeps the scroll position cached in
                // onClickFuBen instead of recomputing it.
                if (curLv != -1 && i == selectIndex && bigId == PrebigId)
                {
                    Debug_our.LogError("不该移动");
                    shouldUpdateThePanel = false;

                }

                // A tween is replayed only when its direction must change, so cards already in the
                // right state do not animate again.
                if (btnM.playDirection != AnimationOrTween.Direction.Forward)
                {
                    t[i].GetComponent<UIButtonTween>().playDirection = AnimationOrTween.Direction.Forward;
                    t[i].GetComponent<UIButtonTween>().Play(true);
                    t[i].transform.Find("Button").gameObject.SetActive(true);
                }

            }
            else
            {

                if (btnM.playDirection != AnimationOrTween.Direction.Reverse)
                {
                    t[i].GetComponent<UIButtonTween>().playDirection = AnimationOrTween.Direction.Reverse;
                    t[i].GetComponent<UIButtonTween>().Play(true);
                    t[i].transform.Find("Button").gameObject.SetActive(false);
                }

            }
        }



        // Scrolls so the selected card sits at the right edge when it would be off screen.
        // Example: cellWidth 200, clip width 800, selectIndex 5 and a completion card give l = 7
        // and gap = 1400 − 800 = 600, so the panel moves to x = −600 and the clip centre to 600.
        // gap2 enables dragging only when all cards are wider than the clip.
        if (shouldUpdateThePanel)
        {
            // 计算当前按钮坐标是否可见
            Debug.LogError("我要移动");

            UIGrid grid = targetTrans.GetComponent<UIGrid>();
            Transform drage = transform.Find("DraggablePanel");
            UIPanel dragePanel = drage.GetComponent<UIPanel>();
            Vector4 loc = dragePanel.clipRange;

            // The clip's fourth component becomes the clip width scaled by Screen.width / 960.
            // Example: a width of 800 on a 1920-pixel screen gives 1600.
            float nowW = (loc.z / 960f) * Screen.width;

            int l = selectIndex + 1 + (has ? 1 : 0);

            float gap = l * grid.cellWidth - loc.z;
            float gap2 = (tmpxiaoGuanQiaVO.Length + (has ? 1 : 0)) * grid.cellWidth - loc.z;
            drage.GetComponent<UIDraggablePanel>().enabled = gap2 > 0;
            if (gap > 0)
            {
                drage.localPosition = new Vector3(-gap, drage.localPosition.y, drage.localPosition.z);
            }
            else
            {
                gap = loc.x;
            }
            dragePanel.clipRange = new Vector4(gap, loc.y, loc.z, nowW);

            grid.repositionNow = true;

            transform.Find("DraggablePanel/UIGrid").GetComponent<UIGrid>().repositionNow = true;
            transform.Find("DraggablePanel/UIGrid").GetComponent<UIGrid>().Reposition();
        }
        else
        {
            Debug.LogError("不要移动");

            UIGrid grid = targetTrans.GetComponent<UIGrid>();
            Transform drage = transform.Find("DraggablePanel");
            UIPanel dragePanel = drage.GetComponent<UIPanel>();
            Vector4 loc = dragePanel.clipRange;

            float nowW = (loc.z / 960f) * Screen.width;

            int l = selectIndex + 1 + (has ? 1 : 0);

            float gap = l * grid.cellWidth - loc.z;
            float gap2 = (tmpxiaoGuanQiaVO.Length + (has ? 1 : 0)) * grid.cellWidth - loc.z;
            drage.GetComponent<UIDraggablePanel>().enabled = gap2 > 0;
            if (gap > 0)
            {
                drage.localPosition = CachedPanelPostion;
            }
            else
            {
                gap = loc.x;
            }
            dragePanel.clipRange = CachedPanelClipe;


            grid.repositionNow = true;

            transform.Find("DraggablePanel/UIGrid").GetComponent<UIGrid>().repositionNow = true;
            transform.Find("DraggablePanel/UIGrid").GetComponent<UIGrid>().Reposition();
        }



        UpdateInfo(selectIndex);

        ScreenlockControler.Instance.UnlockTheScreen();

        // The screen is unlocked first, then the story check, and guides run only after any story
        // finishes.
        checkedTheJuQing(checkTheGuid);

    }



    /// <summary>
    /// Rebuilds the grid for the JunTuanFuBen mode. It shows only the levels open at the current
    /// JunTuan level, picks the current one, sets progress bars and attempt counts, and scrolls to
    /// it.
    /// </summary>
    private IEnumerator JunTuanFuBen_delayupdateFuBen(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        t.Clear();

        Vector3 lPosition = transform.Find("DraggablePanel").localPosition;
        lPosition.Set(0, lPosition.y, lPosition.z);
        Vector4 range = transform.Find("DraggablePanel").GetComponent<UIPanel>().clipRange;
        transform.Find("DraggablePanel").GetComponent<UIPanel>().clipRange = new Vector4(0, 0, range.z, range.w);
        transform.Find("DraggablePanel").localPosition = lPosition;



        Transform targetTrans = transform.Find("DraggablePanel/UIGrid");
        while (targetTrans.childCount > 0)
        {
            var go = targetTrans.GetChild(0);
            go.parent = null;
            Destroy(go.gameObject);
        }

        float cellWidth = targetTrans.GetComponent<UIGrid>().cellWidth;

        GameObject item = (GameObject)Resources.Load("UI/element/JunTuanFuBenCard");

        // Sized to the full config, while only open levels get a card, so later slots stay null.
        targetArr = new Transform[JunTuanFuBenConfigData.getSelf().smallArr.Length];

        float xOffect = 0;



        JunTuanFuBenData xgqd;

        //确定已经开启的个数
        int guanKaKaiQiNumber = 0;
        // Counting stops at the first level whose required JunTuan level is above the current one.
        // Later entries are not counted even if their requirement is lower.
        for (int i = 0; i < JunTuanFuBenConfigData.getSelf().smallArr.Length; i++)
        {

            xgqd = JunTuanFuBenConfigData.getSelf().getJunTuanFuBenData(i);
            if (MyJunTuanControl.Instance.JunTuanInfo.JunTuanLevel < xgqd.junTuanKaiQiLevel)
            {
                break;
            }
            guanKaKaiQiNumber++;

        }

        // Clamps the current index to the open levels. Example: with 4 open, index 6 selects 3 and
        // index 2 selects 2. For an index in 0..n−1, (index + n) % n is the index itself.
        if (tmpjunTuanFuBenVO.CurrentGuanKaIndex >= guanKaKaiQiNumber)
        {
            selectIndex = guanKaKaiQiNumber - 1;
        }
        else
        {
            selectIndex = ((int)tmpjunTuanFuBenVO.CurrentGuanKaIndex + guanKaKaiQiNumber) % guanKaKaiQiNumber;
        }

        //这里循环是去掉没有开启的情况
        Debug.Log("JunTuanFuBenConfigData.getSelf().smallArr.Length=" + JunTuanFuBenConfigData.getSelf().smallArr.Length + "\n guanKaKaiQiNumber=" + guanKaKaiQiNumber + "\nselectIndex=" + selectIndex);
        for (int i = 0; i < JunTuanFuBenConfigData.getSelf().smallArr.Length; i++)
        {

            xgqd = JunTuanFuBenConfigData.getSelf().getJunTuanFuBenData(i);
            Debug.Log("当前军团等级:" + MyJunTuanControl.Instance.JunTuanInfo.JunTuanLevel + "开启需要等级：" + xgqd.junTuanKaiQiLevel);
            if (MyJunTuanControl.Instance.JunTuanInfo.JunTuanLevel < xgqd.junTuanKaiQiLevel)
            {
                break;
            }


            GameObject newItem = (GameObject)Instantiate(item);

            newItem.transform.Find("Button/Label").gameObject.SetActive(false);

            UISlider slider = newItem.transform.Find("Slider").GetComponent<UISlider>();


            // Cards before the selected one are full and use an alternate foreground sprite. The
            // selected card shows the remaining share, 1 − percentage/10000. Example: 2500 gives
            // 0.75. Cards after it are empty.
            if (i < selectIndex)
            {
                UISprite sprite = ((GameObject)Resources.Load("UI/element/JunTuanFuBenSliderForeground")).GetComponent<UISprite>();
                slider.foreground.GetComponent<UISprite>().atlas = sprite.atlas;
                slider.foreground.GetComponent<UISprite>().spriteName = sprite.spriteName;
                slider.foreground.GetComponent<UISprite>().UpdateUVs(true);

                slider.sliderValue = 1;
            }
            else if (i == selectIndex)
            {

                // A current index beyond the last open level means that level is fully cleared, so
                // its bar is full.
                if (tmpjunTuanFuBenVO.CurrentGuanKaIndex > selectIndex)
                {
                    slider.sliderValue = 1;
                }
                else
                {
                    slider.sliderValue = 1 - tmpjunTuanFuBenVO.GuanKaPercentage / 10000f;
                }
                Debug.Log("当前的关卡进度:" + slider.sliderValue);
                newItem.transform.Find("Button/Label").gameObject.SetActive(true);
                newItem.transform.Find("Button/Label").GetComponent<UILabel>().text = "(" + tmpjunTuanFuBenVO.YiJingGongDaTimes + "/" + tmpjunTuanFuBenVO.MaxGongDaTimes + ")";

            }
            else
            {
                slider.sliderValue = 0;

            }


            newItem.transform.parent = targetTrans;
            newItem.transform.localScale = new Vector3(1, 1, 1);


            newItem.transform.Find("yazhi").gameObject.SetActive(xgqd.yaZhi != -1);
            TweenPosition tp = newItem.transform.GetComponent<TweenPosition>();
            tp.from.x = xOffect;
            tp.to.x = xOffect;
            xOffect += (cellWidth);

            newItem.name = xgqd.id + "";
            tp.Play(true);

            UILabel nameLabel = newItem.transform.Find("Label2").GetComponent<UILabel>();
            nameLabel.text = xgqd.name;

            nameLabel = newItem.transform.Find("Label1").GetComponent<UILabel>();
            nameLabel.text = FountController.instance.getInfo(FountController.instance.di) + (i + 1) + FountController.instance.getInfo(FountController.instance.guan);

            if (!(xgqd.boss))
            {
                newItem.transform.Find("Panel/Group").gameObject.SetActive(false);
            }

            string show = "";
            show = JunTuanFuBenConfigData.getSelf().getJunTuanFuBenData(i).fuBenTuBiao;



            newItem.transform.Find("show").gameObject.SetActive(false);
            GameObject bg = newItem.transform.Find("showBg").gameObject;
            bg.GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/" + GetTheIconName(xgqd.id));


            Transform btn = newItem.transform.Find("Button");
            // These cards never get an isHas key, so JunTuanFuBen_onClickFuBen only applies the
            // tiLi check to them.
            UIButtonMessage msg = btn.GetComponent<UIButtonMessage>();
            Dictionary d = new Dictionary();
            d["id"] = xgqd.id;
            msg.data = d;
            msg.target = this.gameObject;
            msg.functionName = "JunTuanFuBen_onClickFuBen";
            msg.trigger = UIButtonMessage.Trigger.OnClick;
            // larger target replace down code

            d["index"] = i;

            UIButtonMessage msg2 = newItem.AddComponent<UIButtonMessage>();
            msg2.data = d;
            msg2.target = this.gameObject;
            msg2.functionName = "JunTuanFuBen_onClickFuBenInfo";
            msg2.trigger = UIButtonMessage.Trigger.OnClick;

            targetArr[i] = newItem.transform;
            newItem.transform.localPosition = Vector3.zero;

            t.Add(newItem);
        }

        transform.Find("DraggablePanel/UIGrid").GetComponent<UIGrid>().repositionNow = true;
        //首次进入这个界面 智能是第一个大关卡  选中最后一个关卡
        //其他情况正常来
        Debug_our.LogError("  guanQia<<<<< " + curLv + " " + selectIndex);
        bool shouldUpdateThePanel = true;


        for (int i = 0; i < t.Count; i++)
        {
            Debug.Log("这里的i:" + i);
            UIButtonTween btnM = t[i].GetComponent<UIButtonTween>();
            Debug_our.LogError("  guanQia<<<<<  " + curLv + " " + selectIndex + "     " + t.Count + "     " + (i >= t.Count - 1) + "     " + i);
            // A card is brought forward only when it is selected and GuanKaPercentage is above 0.
            // At 0 every card stays reversed with its button hidden.
            if (i == selectIndex && tmpjunTuanFuBenVO.GuanKaPercentage > 0)
            {


                Debug_our.LogError("  guanQia<<<<<  chuang " + curLv + " " + selectIndex + "     " + t.Count + "     " + (i >= t.Count - 1) + "    " + i);

                if (btnM.playDirection != AnimationOrTween.Direction.Forward)
                {
                    t[i].GetComponent<UIButtonTween>().playDirection = AnimationOrTween.Direction.Forward;
                    t[i].GetComponent<UIButtonTween>().Play(true);
                    t[i].transform.Find("Button").gameObject.SetActive(true);
                }
                // With attempts used up, the click binding is removed at once and ShowNoFunction
                // is given the button and a notice text.
                if (tmpjunTuanFuBenVO.YiJingGongDaTimes >= tmpjunTuanFuBenVO.MaxGongDaTimes)
                {
                    Transform zf = t[i].transform.Find("Button");

                    UIButtonMessage m = zf.GetComponent<UIButtonMessage>();
                    GameObject.DestroyImmediate(m);
                    GUIManage.Instance.ShowNoFunction(zf, FountController.instance.getInfo(FountController.instance.JinTianDeGongDaCiShuYongWanLe));
                }

                if (tmpjunTuanFuBenVO.CurrentGuanKaIndex > selectIndex)
                {
                    Transform zf = t[i].transform.Find("Button");

                    UIButtonMessage m = zf.GetComponent<UIButtonMessage>();
                    GameObject.DestroyImmediate(m);
                    GUIManage.Instance.ShowNoFunction(zf, FountController.instance.getInfo(FountController.instance.BenGuanYiMan));
                    
                }
            }
            else
            {
                Debug.Log("btnM.playDirection=" + btnM.playDirection);
                if (btnM.playDirection != AnimationOrTween.Direction.Reverse)
                {
                    t[i].GetComponent<UIButtonTween>().playDirection = AnimationOrTween.Direction.Reverse;
                    t[i].GetComponent<UIButtonTween>().Play(true);
                    t[i].transform.Find("Button").gameObject.SetActive(false);
                }

            }
        }



        if (shouldUpdateThePanel)
        {
            Debug.LogError("我要移动");

            UIGrid grid = targetTrans.GetComponent<UIGrid>();
            Transform drage = transform.Find("DraggablePanel");
            UIPanel dragePanel = drage.GetComponent<UIPanel>();
            Vector4 loc = dragePanel.clipRange;

            float nowW = (loc.z / 960f) * Screen.width;

            // This mode has no completion card, so the scroll maths uses selectIndex + 1 only.
            int l = selectIndex + 1;

            float gap = l * grid.cellWidth - loc.z;
            float gap2 = (JunTuanFuBenConfigData.getSelf().smallArr.Length) * grid.cellWidth - loc.z;
            drage.GetComponent<UIDraggablePanel>().enabled = gap2 > 0;
            if (gap > 0)
            {
                drage.localPosition = new Vector3(-gap, drage.localPosition.y, drage.localPosition.z);
            }
            else
            {
                gap = loc.x;
            }

            dragePanel.clipRange = new Vector4(gap, loc.y, loc.z, nowW);

            grid.repositionNow = true;

            transform.Find("DraggablePanel/UIGrid").GetComponent<UIGrid>().repositionNow = true;
            transform.Find("DraggablePanel/UIGrid").GetComponent<UIGrid>().Reposition();
        }
        else
        {
            Debug.LogError("不要移动");

            UIGrid grid = targetTrans.GetComponent<UIGrid>();
            Transform drage = transform.Find("DraggablePanel");
            UIPanel dragePanel = drage.GetComponent<UIPanel>();
            Vector4 loc = dragePanel.clipRange;

            float nowW = (loc.z / 960f) * Screen.width;

            int l = selectIndex + 1;

            float gap = l * grid.cellWidth - loc.z;
            float gap2 = (JunTuanFuBenConfigData.getSelf().smallArr.Length) * grid.cellWidth - loc.z;
            drage.GetComponent<UIDraggablePanel>().enabled = gap2 > 0;
            if (gap > 0)
            {
                drage.localPosition = CachedPanelPostion;
            }
            else
            {
                gap = loc.x;
            }
            dragePanel.clipRange = CachedPanelClipe;


            grid.repositionNow = true;

            transform.Find("DraggablePanel/UIGrid").GetComponent<UIGrid>().repositionNow = true;
            transform.Find("DraggablePanel/UIGrid").GetComponent<UIGrid>().Reposition();
        }



        JunTuanFuBen_UpdateInfo(selectIndex);
        ScreenlockControler.Instance.UnlockTheScreen();
    }


    /// <summary>
    /// Shows at most one pass of pending guides. Each guide appears once per process through its
    /// flag, except guide 38, which has no flag. guide30 and guide117 are checked before the blocks
    /// that assign them, so they appear on a later call, such as the Invoke from onEatNoodle.
    /// Destroyed targets from an earlier panel compare equal to null under Unity's object equality.
    /// </summary>
    private void checkTheGuid()
    {

        if (GuideManager.NowIndex == 38)
        {
            GuideManager.Instance.showGuide(38, transform.Find("Tab/ButtonHard").gameObject, new Vector2(168.0646f, 29.20236f), new Vector3(-149, -4, 0));
        }


        if (guid2 != null && !guid2HadShow)
        {
            GuideManager.Instance.showGuide(2, guid2, new Vector2(168.0646f, 29.20236f), new Vector3(-329, -4, 0));
            guid2HadShow = true;
        }


        if (guid4 != null && !guid4HadShow)
        {
            GuideManager.Instance.showGuide(4, guid4, new Vector2(168.0646f, 29.20236f), new Vector3(-63, -4, 0));
            guid4HadShow = true;
        }

        if (guide39 != null && !guide39HadShow)
        {
            GuideManager.Instance.showGuide(39, guide39, new Vector2(168.0646f, 29.20236f), new Vector3(-63, -4, 0));
            guide39HadShow = true;
        }

        if (guid14 != null && !guid14HadShow)
        {
            GuideManager.Instance.showGuide(14, guid14, new Vector2(168.0646f, 29.20236f), new Vector3(-149, -4, 0));
            guid14HadShow = true;
        }

        if (guid28 != null && !guid28HadShow)
        {
            GuideManager.Instance.showGuide(28, guid28, new Vector2(168.0646f, 29.20236f), new Vector3(28f, -151, 0));
            guid28HadShow = true;
        }
        if (guide30 != null && !guide30HadShow)
        {
            GuideManager.Instance.showGuide(30, guide30, new Vector2(168.0646f, 29.20236f), new Vector3(-149, -4, 0));
            guide30HadShow = true;
        }
        if (guide29 != null && !guide29HadShow)
        {
            // Besides showing guide 29, this sends GUIDE_SET with index 29 and makes the close
            // button the target for guide 30 on the next call.
            GuideManager.Instance.showGuide(29, guide29, new Vector2(-168.0646f, 29.20236f), new Vector3(329, -4, 0)); guide29HadShow = true;
            game.util.Dictionary data = new game.util.Dictionary();
            data["index"] = 29;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("GUIDE_SET", data);

            guide30 = transform.Find("ButtonClose").gameObject;
        }
        if (guide117 != null && !guide117HadShow)
        {
            GuideManager.Instance.showGuide(117, guide117, new Vector2(168.0646f, 29.20236f), new Vector3(-149, -4, 0));
            guide117HadShow = true;
        }

        if (guide116 != null && !guide116HadShow)
        {
            Debug_our.LogError("showGuide116");
            // Showing guide 116 also records guide 118 as done, through GUIDE_SET and PlayerPrefs,
            // and queues guide 117 on the close button. The 118 block below does the reverse for
            // 116, so only one of the pair is shown.
            GuideManager.Instance.showGuide(116, guide116, new Vector2(-168.0646f, 29.20236f), new Vector3(329, -4, 0)); guide116HadShow = true;


            Dictionary data = new Dictionary();
            data["index"] = 116;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("GUIDE_SET", data);

            Dictionary data2 = new Dictionary();
            data2["index"] = 118;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("GUIDE_SET", data2);
            PlayerPrefs.SetInt("118", 1);

            guide117 = transform.Find("ButtonClose").gameObject;
        }
        if (guide118 != null && !guide118HadShow)
        {
            GuideManager.Instance.showGuide(118, guide118, new Vector2(168.0646f, 29.20236f), new Vector3(329, -4, 0)); guide118HadShow = true;


            Dictionary data = new Dictionary();
            data["index"] = 118;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("GUIDE_SET", data);

            Dictionary data2 = new Dictionary();
            data2["index"] = 116;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("GUIDE_SET", data2);
            PlayerPrefs.SetInt("116", 1);

        }
        else
        {
            // Runs whenever guide 118 is not shown in this call. It opens a TipsGuide for specific
            // big level and card pairs (3/2, 6/5, 7/3) while the guide is unrecorded, and closes
            // this panel through ForGuidClose.
            int key = gqData.id;
            int index = selectIndex;


            if (key == 3)
            {
                if (index == 2 && DataManager.GetGuild("66") == 0)
                {

                    GuideManager.NowIndex = 66;
                    Transform obj = GUIManage.Instance.RequestFirstUI3("TipsGuide", null, new Vector3(0, 0, -150));
                    TipsGuideControl guideControl = obj.GetComponent<TipsGuideControl>();
                    guideControl.setCallback(ForGuidClose);

                }

            }
            else if (key == 6)
            {
                if (index == 5 && DataManager.GetGuild("96") == 0)
                {
                    // Prefers the disciple returned by getDiziByHeadId when its lv is at least 15.
                    // Otherwise it uses the first disciple in diZiList with lv at least 15. With
                    // none, no guide opens.
                    HeroPlayerInfoVO dizi = MainUICtroler.instance.getDiziByHeadId();
                    if (dizi != null && dizi.lv >= 15)
                    {
                        GuideManager.NowIndex = 96;
                        Transform obj = GUIManage.Instance.RequestFirstUI3("TipsGuide", null, new Vector3(0, 0, -150), dizi);
                        TipsGuideControl guideControl =
               obj.GetComponent<TipsGuideControl>();
                        guideControl.setCallback(ForGuidClose);
                    }
                    else
                    {
                        foreach (var item in KindUtil.GetHeroInfo().diZiList.Values)
                        {
                            if (item.lv >= 15)
                            {
                                GuideManager.NowIndex = 96;
                                Transform obj = GUIManage.Instance.RequestFirstUI3("TipsGuide", null, new Vector3(0, 0, -150), item);
                                TipsGuideControl guideControl =
                       obj.GetComponent<TipsGuideControl>();
                                guideControl.setCallback(ForGuidClose);
                                break;
                            }
                        }

                    }

                }
            }
            else if (key == 7)
            {
                if (index == 3 && DataManager.GetGuild("106") == 0)
                {

                    GuideManager.NowIndex = 106;
                    Transform obj = GUIManage.Instance.RequestFirstUI3("TipsGuide", null, new Vector3(0, 0, -150));
                    TipsGuideControl guideControl = obj.GetComponent<TipsGuideControl>();
                    guideControl.setCallback(ForGuidClose);
                }
            }
        }

    }


    private void updateFuBen(SmallLevelInfoVO[] xiaoGuanQiaVO)
    {
        this.tmpxiaoGuanQiaVO = xiaoGuanQiaVO;
        StartCoroutine(delayupdateFuBen(0.2f));
    }

    private void JunTuanFuBen_updateFuBen(JunTuanFuBenVo junTuanFuBenVO)
    {
        this.tmpjunTuanFuBenVO = junTuanFuBenVO;
        StartCoroutine(JunTuanFuBen_delayupdateFuBen(0.2f));
    }

    /// <summary>
    /// Bound to the completion card's button. checkTheGuid is invoked by name 0.1 s later so that a
    /// guide queued by the guide 29 block can appear.
    /// </summary>
    public void onEatNoodle(Dictionary dic)
    {
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.EAT_NOODLE, dic);
        Invoke("checkTheGuid", 0.1f);


    }

    /// <summary>
    /// Marks the difficulty's noodles as used in _data so later rebuilds show the used state, then
    /// flips the completion card, if present, to that state at once.
    /// </summary>
    public void onEatNoodleBack()
    {
        updateTiLi();
        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.MianTiaoSeccedTiLinHuiFu));
        Transform tempT = transform.Find("DraggablePanel/UIGrid/" + gqData.id + "_" + curDiffecult);
        if (tempT != null)
        {
            _data[curDiffecult].isUseNoodles = true;
            tempT.Find("Button").gameObject.SetActive(false);
            tempT.Find("Effect").gameObject.SetActive(false);
            tempT.Find("show").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/texture/yichi");
            tempT.GetComponent<UIButtonTween>().playDirection = AnimationOrTween.Direction.Reverse;
            tempT.GetComponent<UIButtonTween>().Play(true);
        }
    }

    /// <summary>
    /// Selecting the current card again does nothing. The card stored under target comes forward
    /// and every other card reverses with its button hidden. Convert.ToInt16 limits index to 32767.
    /// </summary>
    public void onClickFuBenInfo(Dictionary d)
    {
        Log.log("selectIndex:" + selectIndex + "    " + d["index"]);
        if (selectIndex == Convert.ToInt16(d["index"]))
        {
            return;
        }

        selectIndex = Convert.ToInt16(d["index"]);

        for (int i = 0; i < t.Count; i++)
        {

            UIButtonTween msg = t[i].GetComponent<UIButtonTween>();
            if (t[i] != d["target"])
            {

                if (msg.playDirection != AnimationOrTween.Direction.Reverse)
                {
                    t[i].GetComponent<UIButtonTween>().playDirection = AnimationOrTween.Direction.Reverse;
                    t[i].GetComponent<UIButtonTween>().Play(true);
                    t[i].transform.Find("Button").gameObject.SetActive(false);
                }
            }
            else
            {

                if (msg.playDirection != AnimationOrTween.Direction.Forward)
                {
                    t[i].GetComponent<UIButtonTween>().playDirection = AnimationOrTween.Direction.Forward;
                    t[i].GetComponent<UIButtonTween>().Play(true);
                    t[i].transform.Find("Button").gameObject.SetActive(true);
                }

            }
        }

        UpdateInfo(selectIndex);
    }
    /// <summary>
    /// Unlike onClickFuBenInfo, this changes no tween or button state. It only moves selectIndex
    /// and refreshes the info area.
    /// </summary>
    public void JunTuanFuBen_onClickFuBenInfo(Dictionary d)
    {

        if (selectIndex == Convert.ToInt16(d["index"]))
        {
            return;
        }

        selectIndex = Convert.ToInt16(d["index"]);
        JunTuanFuBen_UpdateInfo(selectIndex);
    }

    /// <summary>
    /// Only the selected card's button is active, so selectIndex matches the clicked id here. No
    /// tiLi opens the noodle dialog, and no attempts left opens the buy-count dialog; the dialogs
    /// call eatNoodle or getCount by name. Otherwise the scroll and the Pre* snapshot are saved and
    /// the battle request is sent.
    /// </summary>
    public void onClickFuBen(Dictionary data)
    {
        int id = Convert.ToInt32(data["id"]);
        Dictionary dic = new Dictionary();

        if (KindUtil.GetHeroInfo().tiLi <= 0)
        {
            dic["target"] = this.gameObject;
            dic["functionName"] = "eatNoodle";

            TanChuKuangControl.Instance.Show(TanChuKuangType.GuanQiaTiliBuzu, dic);
        }
        else if ((data.ContainsKey("isHas") && (bool)data["isHas"]))
        {
            dic["target"] = this.gameObject;
            dic["functionName"] = "getCount";
            TanChuKuangControl.Instance.Show(TanChuKuangType.CiShuBuZu, dic);
        }
        else
        {

            Log.log("curDiffecult:" + curDiffecult + "   selectIndex:" + selectIndex);

            // curLv is kept only for a level that already has stars, so a first clear falls back
            // to selecting the last card when the player returns.
            if (_data[curDiffecult].smallArr[selectIndex].starLv > 0)
            {
                curLv = id;
                Debug.Log("XY---curLv=" + curLv);
            }
            else
            {
                curLv = -1;
            }

            dic["big"] = gqData.id;
            dic["small"] = id;
            dic["type"] = curDiffecult;

            Debug_our.LogError("我进入副本之前，我的副本星级》》》" + _data[curDiffecult].smallArr[selectIndex].starLv);

            dic["starLv"] = _data[curDiffecult].smallArr[selectIndex].starLv;




            Transform scrollView = transform.Find("DraggablePanel");

            CachedPanelPostion = scrollView.localPosition;

            UIPanel p = scrollView.GetComponent<UIPanel>();


            CachedPanelClipe = p.clipRange;
            PreDifficultyLevel = curDiffecult;
            PrebigId = bigId;
            PreSelectIndex = selectIndex;


            if (shoudShowVirtrualBattle(id))
            {
                ISvirtrualBattal = true;
                Loading.Instance.isLoading(true);

                if (Time.realtimeSinceStartup > 0)
                {
                    // Stores whole seconds since startup, truncated. Example: 12.9 s gives 12.
                    MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;
                }
                else
                {
                    MainUICtroler.BegainTime = 0;
                }
                MainUICtroler.isCheck = true;
                //虚拟剧情
                Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.CARD_START_BATTLE, dic);

            }
            else
            {
                ISvirtrualBattal = false;
                Loading.Instance.isLoading(true);

                if (Time.realtimeSinceStartup > 0)
                {
                    MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;
                }
                else
                {
                    MainUICtroler.BegainTime = 0;

                }
                MainUICtroler.isCheck = true;
                Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.CARD_START_BATTLE, dic);

            }

        }
    }

    /// <summary>
    /// Sends JUNTUAN_MANAGE with a fixed big id and difficulty of 1 instead of CARD_START_BATTLE.
    /// The scroll and the Pre* snapshot are saved the same way as in onClickFuBen.
    /// </summary>
    public void JunTuanFuBen_onClickFuBen(Dictionary data)
    {
        int id = Convert.ToInt32(data["id"]);
        Dictionary dic = new Dictionary();

        if (KindUtil.GetHeroInfo().tiLi <= 0)
        {
            dic["target"] = this.gameObject;
            dic["functionName"] = "eatNoodle";

            TanChuKuangControl.Instance.Show(TanChuKuangType.GuanQiaTiliBuzu, dic);
        }
        else if ((data.ContainsKey("isHas") && (bool)data["isHas"]))
        {
            dic["target"] = this.gameObject;
            dic["functionName"] = "getCount";
            TanChuKuangControl.Instance.Show(TanChuKuangType.CiShuBuZu, dic);
        }
        else
        {
            dic["big"] = (int)1;
            dic["small"] = id;
            dic["type"] = JunTuanType.GongDaJunTuanFuBenGuanKa;

            dic["difficulty"] = 1;
            dic["starLv"] = 1;
            Transform scrollView = transform.Find("DraggablePanel");

            CachedPanelPostion = scrollView.localPosition;

            UIPanel p = scrollView.GetComponent<UIPanel>();


            CachedPanelClipe = p.clipRange;
            PreDifficultyLevel = curDiffecult;
            PrebigId = bigId;
            PreSelectIndex = selectIndex;
            Debug.Log("XY==我要进入战斗111111");
            Loading.Instance.isLoading(true);
            if (Time.realtimeSinceStartup > 0)
            {
                MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;
            }
            else
            {
                MainUICtroler.BegainTime = 0;
            }
            MainUICtroler.isCheck = true;
            NetFacade.GetInstance().SendNotification("JUNTUAN_MANAGE", dic);

        }
    }

    /// <summary>
    /// True only when the level's virtual battle has not been shown yet and the config has virtual
    /// battle data for it.
    /// </summary>
    private bool shoudShowVirtrualBattle(int smallGuankaID)
    {
        //是否需要虚拟战斗
        return (!DataManager.isVirtualBattalHadshow(smallGuankaID)) && //
            (virtrualBattalConfigData.getSelf().getThedata(smallGuankaID) != null);
    }


    /// <summary>
    /// Requests more attempts for the selected card of the active difficulty. The reply arrives in
    /// getCountBack with the same big id, difficulty and index.
    /// </summary>
    private void getCount(Dictionary data)
    {
        TanChuKuangControl.Instance.Close();
        Dictionary vo = new Dictionary();
        vo["bigid"] = gqData.id;
        vo["nandu"] = curDiffecult;
        vo["smallid"] = _data[curDiffecult].smallArr[selectIndex].id;
        vo["index"] = selectIndex;
        Debug_our.LogError("我要购买挑战次数");
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("BUY_ATTCOUNT_C", vo);
    }

    public void getCountBack(BuySmallAmountResData data)
    {

        // Replies for another big level or difficulty are ignored, so a late reply after a switch
        // changes nothing.
        if (data.bigID == bigId && curDiffecult == data.diffculty)
        {
            if (data.IsBuySuccess)
            {
                Debug_our.LogError("购买成功");
                SchoolInfoVO school = KindUtil.GetHeroInfo();
                school.money = data.gold;
                Log.error("shoolInfo.money" + school.money);
                SystemInfoControl.Instance.ShowInfo(data.NoticeString);
                SmallLevelInfoVO vo = _data[data.diffculty].smallArr[data.index];
                Transform tr = transform.Find("DraggablePanel/UIGrid/" + vo.id + "/Button");
                tr.Find("Label").GetComponent<UILabel>().text = "("
            + (vo.maxCount) + "/" + (vo.maxCount) + ")";
                // This is the same dictionary shared by both click components of the card, so
                // later clicks see attempts available.
                tr.GetComponent<UIButtonMessage>().data["isHas"] = false;
            }
            else
            {
                Debug_our.LogError("购买失败，原因" + data.NoticeString);
                // A failure notice is used as a key into the language table to find the text
                // shown; a notice that is no key there is shown as it is.
                LanguageData notice;
                string contentInfo = LanguageConfigData.getSelf().dataDic.TryGetValue(data.NoticeString, out notice) ? notice.contLast : data.NoticeString;
                SystemInfoControl.Instance.ShowInfo(contentInfo);
            }
        }

    }

    private void eatNoodle(Dictionary data)
    {
        TanChuKuangControl.Instance.Close();
        Dictionary d = new Dictionary();
        // Uses a noodle from the bag when one exists. Otherwise it asks to buy one and use it in a
        // single request.
        GoodsVO lamianVO = KindUtil.GetBagGoods(GoodsConfigData.LAMIAN_ID);
        if (lamianVO != null)
        {
            Log.LogError("背包里面已经有拉面啦");
            GoodsVO vo = lamianVO;
            d["id"] = vo.id;
            d["loc"] = vo.loc;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("USE_GOODS_C", d);

        }
        else
        {
            Log.LogError("背包里面没有拉面需要购买");
            d["id"] = GoodsConfigData.LAMIAN_ID;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("BUY_GOODS_AND_USE_C", d);
        }
    }

    /**
     * 
     * 经验和金钱
     * 
     */
    private void updateExpMoney(SmallLevelInfoVO vo)
    {
        // Everything is hidden first, so a value of 0 or less leaves its label and icon hidden.
        transform.Find("info/Label11").gameObject.SetActive(false);
        transform.Find("info/Label2").gameObject.SetActive(false);

        transform.Find("info/Label21").gameObject.SetActive(false);
        transform.Find("Sprite22").gameObject.SetActive(false);
        transform.Find("info/Label3").gameObject.SetActive(false);

        if (vo.exp > 0)
        {
            transform.Find("info/Label11").gameObject.SetActive(true);
            transform.Find("info/Label2").gameObject.SetActive(true);

            Transform t1 = transform.Find("info/Label2");
            UILabel t2 = t1.GetComponent<UILabel>();
            t2.text = "" + vo.exp;
        }
        if (vo.money > 0)
        {
            transform.Find("info/Label21").gameObject.SetActive(true);
            transform.Find("Sprite22").gameObject.SetActive(true);
            transform.Find("info/Label3").gameObject.SetActive(true);
            Transform t1 = transform.Find("info/Label3");
            UILabel t2 = t1.GetComponent<UILabel>();
            t2.text = "" + vo.money;
        }
    }

    private void updatedesc(SmallLevelInfoVO vo)
    {
        Transform t = transform.Find("info/Label1");
        XiaoGuanQiaData xgqd = XiaoGuanQiaConfigData.getSelf().getXiaoGuanQiaData(vo.id);
        UILabel t2 = t.GetComponent<UILabel>();
        t2.text = xgqd.miaoShu;
    }

    private void JunTuanFuBen_updatedesc(int vo)
    {
        Transform t = transform.Find("info/Label1");
        JunTuanFuBenData xgqd = JunTuanFuBenConfigData.getSelf().getJunTuanFuBenData(vo);
        UILabel t2 = t.GetComponent<UILabel>();
        Debug.Log("xgqd.miaoShu=" + xgqd.miaoShu);
        t2.text = xgqd.miaoShu;
    }

    /// <summary>
    /// A goods entry whose show info contains the key shouldShow is left out. With one visible
    /// award, slot Cao1 is used. With two, Cao2 is used with both awards. With none visible, or
    /// more than two goods, the Right area stays hidden.
    /// </summary>
    private void updateAward(SmallLevelInfoVO vo)
    {
        AwardItem[] goods = vo.goodsList;
        transform.Find("Right").gameObject.SetActive(false);
        Log.log("goodsLen:" + vo.goodsList.Length);
        if (goods.Length == 0)
        {
            transform.Find("Right").gameObject.SetActive(false);
        }
        else if (goods.Length == 1)
        {
            if (KindUtil.GetAwardShowInfo(goods[0]).ContainsKey("shouldShow"))
            {
                transform.Find("Right").gameObject.SetActive(false);
                return;
            }


            transform.Find("Right").gameObject.SetActive(true);

            Transform t = transform.Find("Right/Cao1");
            t.gameObject.SetActive(true);
            transform.Find("Right/Cao2").gameObject.SetActive(false);
            setSingleAward(KindUtil.GetAwardShowInfo(goods[0]), t.Find("equipCao1"));


        }

        else if (goods.Length == 2)
        {
            bool firstState = KindUtil.GetAwardShowInfo(goods[0]).ContainsKey("shouldShow");
            bool secondState = KindUtil.GetAwardShowInfo(goods[1]).ContainsKey("shouldShow");
            if (firstState && secondState)
            {

                transform.Find("Right").gameObject.SetActive(false);
                return;
            }
            if (firstState && !secondState)
            {
                transform.Find("Right").gameObject.SetActive(true);
                Transform t = transform.Find("Right/Cao1");
                t.gameObject.SetActive(true);
                transform.Find("Right/Cao2").gameObject.SetActive(false);
                setSingleAward(KindUtil.GetAwardShowInfo(goods[1]), t.Find("equipCao1"));
                return;
            }

            if (!firstState && secondState)
            {
                transform.Find("Right").gameObject.SetActive(true);
                Transform t = transform.Find("Right/Cao1");
                t.gameObject.SetActive(true);
                transform.Find("Right/Cao2").gameObject.SetActive(false);
                setSingleAward(KindUtil.GetAwardShowInfo(goods[0]), t.Find("equipCao1"));
                return;
            }
            if (!firstState && !secondState)
            {


                transform.Find("Right").gameObject.SetActive(true);

                Transform t = transform.Find("Right/Cao2");
                t.gameObject.SetActive(true);
                transform.Find("Right/Cao1").gameObject.SetActive(false);
                setSingleAward(KindUtil.GetAwardShowInfo(goods[0]), t.Find("equipCao1"));
                setSingleAward(KindUtil.GetAwardShowInfo(goods[1]), t.Find("equipCao2"));

                return;
            }


        }
        else
        {
            transform.Find("Right/Cao1").gameObject.SetActive(false);
            transform.Find("Right/Cao2").gameObject.SetActive(false);

        }
    }

    private void JunTuanFuBen_updateAward(JunTuanFuBenData vo)
    {



        // Builds two awards of type 3 from the drop entry named by vo.INT. With huoDeJiangLiGeShu
        // at 2, only the two-award branch below is reached.
        DiaoluoData data = DiaoluoConfigData.getSelf().getDiaoluoConfigData(vo.INT);
        AwardItem[] goods = new AwardItem[huoDeJiangLiGeShu];
        for (int l = 0; l < huoDeJiangLiGeShu; l++)
        {
            AwardItem it = new AwardItem();
            it.type = 3;
            goods[l] = it;
            goods[l].id = data.easyEquipId[l];
        }


        transform.Find("Right").gameObject.SetActive(false);

        if (goods.Length == 0)
        {
            transform.Find("Right").gameObject.SetActive(false);
        }
        else if (goods.Length == 1)
        {
            if (KindUtil.GetAwardShowInfo(goods[0]).ContainsKey("shouldShow"))
            {
                transform.Find("Right").gameObject.SetActive(false);
                return;
            }


            transform.Find("Right").gameObject.SetActive(true);

            Transform t = transform.Find("Right/Cao1");
            t.gameObject.SetActive(true);
            transform.Find("Right/Cao2").gameObject.SetActive(false);
            setSingleAward(KindUtil.GetAwardShowInfo(goods[0]), t.Find("equipCao1"));
        }

        else if (goods.Length == 2)
        {
            bool firstState = KindUtil.GetAwardShowInfo(goods[0]).ContainsKey("shouldShow");
            bool secondState = KindUtil.GetAwardShowInfo(goods[1]).ContainsKey("shouldShow");
            if (firstState && secondState)
            {

                transform.Find("Right").gameObject.SetActive(false);
                return;
            }
            if (firstState && !secondState)
            {
                transform.Find("Right").gameObject.SetActive(true);
                Transform t = transform.Find("Right/Cao1");
                t.gameObject.SetActive(true);
                transform.Find("Right/Cao2").gameObject.SetActive(false);
                setSingleAward(KindUtil.GetAwardShowInfo(goods[1]), t.Find("equipCao1"));
                return;
            }

            if (!firstState && secondState)
            {
                transform.Find("Right").gameObject.SetActive(true);
                Transform t = transform.Find("Right/Cao1");
                t.gameObject.SetActive(true);
                transform.Find("Right/Cao2").gameObject.SetActive(false);
                setSingleAward(KindUtil.GetAwardShowInfo(goods[0]), t.Find("equipCao1"));
                return;
            }
            if (!firstState && !secondState)
            {


                transform.Find("Right").gameObject.SetActive(true);

                Transform t = transform.Find("Right/Cao2");
                t.gameObject.SetActive(true);
                transform.Find("Right/Cao1").gameObject.SetActive(false);
                setSingleAward(KindUtil.GetAwardShowInfo(goods[0]), t.Find("equipCao1"));
                setSingleAward(KindUtil.GetAwardShowInfo(goods[1]), t.Find("equipCao2"));

                return;
            }


        }
        else
        {
            transform.Find("Right/Cao1").gameObject.SetActive(false);
            transform.Find("Right/Cao2").gameObject.SetActive(false);

        }
    }

    private void setSingleAward(Dictionary wp, Transform target)
    {

        UILabel t = target.Find("Label").GetComponent<UILabel>();

        DebugForGame.Log("name:" + wp["name"]);
        // The cast unboxes the type value, so it must be stored as an int. For type 3, the NGUI
        // [-] tag closes the colour opened by the prefix.
        if (wp.ContainsKey("type") && (int)wp["type"] == 3)
        {
            t.text = KindUtil.getBaoShiQualityColor(Convert.ToInt32(wp["quality"])) + wp["name"] + "[-]";
        }
        else
        {
            t.text = KindUtil.getQualityColor(Convert.ToInt16(wp["quality"])) + wp["name"].ToString();
        }
        // Quality above 1 gets a white outline, otherwise black.
        if (Convert.ToInt32(wp["quality"]) > 1)
            t.effectColor = Color.white;
        else
            t.effectColor = Color.black;


        UITexture texture = target.Find("Texture").GetComponent<UITexture>();

        DebugForGame.Log("url:" + wp["icon2"]);
        texture.mainTexture = (Texture2D)Resources.Load("Icons/icon/" + wp["icon2"].ToString());
        UISprite three = target.Find("Sprite (MPXX0039)").GetComponent<UISprite>();
        if (wp.ContainsKey("type") && (int)wp["type"] == 3)
        {
            // Type 3 items map their quality into the 1 to 4 range of GetWupinQualityColor.
            // Example: quality 7 gives 7 / 3 + 1 = 3 under integer division.
            three.spriteName = GetWupinQualityColor(Convert.ToInt16(wp["quality"]) / 3 + 1);

        }
        else
        {
            three.spriteName = GetWupinQualityColor(Convert.ToInt16(wp["quality"]));


        }
    }

    /// <summary>
    /// 根据物品品质信息得到物品品质角标表情
    /// </summary>
    /// <returns>The wupin quality color.</returns>
    /// <param name="quality">Quality.</param>
    public static string GetWupinQualityColor(int quality)
    {
        // The default is returned for any quality outside 1 to 4, and it is the same name as case
        // 4.
        string _sprName = "MPXX0037";

        switch (quality)
        {
            case 1:

                _sprName = "MPXX0039";

                break;
            case 2:

                _sprName = "MPXX0038";
                break;
            case 3:

                _sprName = "MPXX0040";
                break;
            case 4:

                _sprName = "MPXX0037";
                break;

        }


        return _sprName;

    }

    public void updateTiLi()
    {



        // The maximum comes from the VIP level's config. The bar is clamped at full while the
        // label shows the raw values. Example: tiLi 45 with a maximum of 30 fills the bar and
        // reads "45/30".
        maxTiLi = VipConfigData.getSelf().getVipData(KindUtil.GetHeroInfo().vipLvl).tili;
        float tempDNum = ((float)(KindUtil.GetHeroInfo().tiLi)) / ((float)maxTiLi);
        tiliProgress.sliderValue = tempDNum > 1 ? 1 : tempDNum;
        transform.Find("info/Label4").GetComponent<UILabel>().text = KindUtil.GetHeroInfo().tiLi + "/" + maxTiLi;
    }

    float curTiLi = 45;
    float maxTiLi = 30;
    /**
     * 
     * 简单模式 普通模式 英雄模式
     * 目前策划说 简单模式还有
     * 
     */
    private void setSuggestLevel(int diffecult)
    {

        // Sets the active difficulty before reading suggest[diffecult − 1], so diffecult must be 1
        // to 3. Example: an entry "20_25" shows as "20-25" followed by the Ji text. The card grid
        // is then rebuilt for that difficulty.
        curDiffecult = diffecult;

        Transform t = transform.Find("info/LabelLevel");
        UILabel t1 = t.GetComponent<UILabel>();
        Log.log("curDiffecult:" + curDiffecult);
        Log.log("" + gqData.id + "   curDiffecult:" + gqData.suggest.Length);
        string sugGradeCombine = gqData.suggest[curDiffecult - 1];
        string[] sugGrade = sugGradeCombine.Split('_');
        t1.text = sugGrade[0] + "-" + sugGrade[1] + FountController.instance.getInfo(FountController.instance.Ji);

        UISprite change = ((GameObject)Resources.Load("Icons/scene/" + DaGuanQiaConfigData.getSelf().getDaGuanQiaData(gqData.id).fuBenIcon)).GetComponent<UISprite>();
        transform.Find("bg/show").GetComponent<UISprite>().atlas = change.atlas;
        transform.Find("bg/show").GetComponent<UISprite>().spriteName = change.spriteName;
        SmallLevelInfoVO[] s = _data[curDiffecult].smallArr;
        updateFuBen(s);
    }

    public void OnDifficultyActivateNormal(bool mChecked)
    {
        // Checkbox handlers get both checked and unchecked events. Only the newly checked tab
        // acts, and only when it differs from the active difficulty.
        if (!mChecked)
            return;

        int checkIndex = 1;
        if (curDiffecult != checkIndex)
            setSuggestLevel(checkIndex);
    }

    public void OnDifficultyActivateHard(bool mChecked)
    {
        if (!mChecked)
            return;

        int checkIndex = 2;
        if (curDiffecult != checkIndex)
            setSuggestLevel(checkIndex);
    }

    public void OnDifficultyActivateHell(bool mChecked)
    {
        if (!mChecked)
            return;

        int checkIndex = 3;
        if (curDiffecult != checkIndex)
            setSuggestLevel(checkIndex);
    }

    /// <summary>
    /// When enabled, the child named GameObject is hidden. When disabled, that child stays as it
    /// is, and ShowInfo shows a notice only while it is active.
    /// </summary>
    private void setDifficultyButton(Transform btn, bool isUse)
    {
        UIButton b = btn.GetComponent<UIButton>();
        UICheckbox c = btn.GetComponent<UICheckbox>();
        if (isUse)
        {
            b.enabled = true;
            c.enabled = true;
            foreach (Transform t in btn)
            {
                if (t.name == "GameObject")
                {
                    t.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            b.enabled = false;
            c.enabled = false;
        }
    }

    private void onClose()
    {
        // Clearing the snapshot makes the next open start at difficulty 1 with no restored
        // selection or scroll.
        PreSelectIndex = -1;
        PrebigId = -1;
        PreDifficultyLevel = -1;
        IsWin = false;
        GUIManage.Instance.CloseRequestUI(this.gameObject);
        GUIManage.Instance.showMainUI();


    }


    /// <summary>
    /// Same reset as onClose, but the main UI is not shown, because the TipsGuide opened by
    /// checkTheGuid takes over.
    /// </summary>
    private void ForGuidClose()
    {
        PreSelectIndex = -1;
        PrebigId = -1;
        PreDifficultyLevel = -1;
        IsWin = false;
        GUIManage.Instance.CloseRequestUI(this.gameObject);

    }

    // 关闭
    void OnDestroy()
    {

    }

    /// <summary>
    /// Bound by name to the hard and hell tabs. The notice is picked by the button's name and shown
    /// only while its child named GameObject is active.
    /// </summary>
    private void ShowInfo(GameObject obj)
    {
        Transform t = obj.transform.Find("GameObject");
        if (t.gameObject.activeSelf)
        {
            if (obj.name == "ButtonHard")
            {
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xuputong));
            }
            else if (obj.name == "ButtonHell")
            {
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xugaoshou));
            }
        }
    }

}
