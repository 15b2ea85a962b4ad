using System;
using UnityEngine;
using game.model.vo.HeroPlayer;

/// <summary>
/// The guide tip window (UI/TipsGuide) opened after a level-up or a stage for the guide step in
/// GuideManager.NowIndex: the tip of that step (the child of Tips named after it), optionally
/// about one disciple. Closing it records the step and runs the opener's callback. Its "go"
/// button leads to the screen of the step; for the steps whose screens take over the guide
/// (the first VIP award, the third disciple in battle, the arena) it leaves the flags and
/// one-shot callbacks those screens look for.
/// </summary>
public class TipsGuideControl : MonoBehaviour
{
    /// <summary>
    /// The first VIP award step: the adventure screen opens on the level-up reward tab.
    /// </summary>
    public static bool SpecialFlagForVIPAward = false;
    public static Action SpecialCallBackForVIPAward = null;

    /// <summary>
    /// The third-disciple step: the formation or the recruit screen goes on with guide step 52.
    /// </summary>
    public static bool SpecialFlagForShangZhen = false;
    public static Action SpecialCallBackForShangZhen = null;

    /// <summary>
    /// The arena step: run once the arena screen is open.
    /// </summary>
    public static Action SpecialCallBackForJingJi = null;

    private const int VipAwardStep = 31;
    private const int ShangZhenStep = 51;
    private const int ShangZhenNextStep = 52;
    private const int JingJiStep = 76;

    private int step;
    private Action callback;

    void InitData()
    {
        Init(null);
    }

    /// <summary>
    /// data is the disciple the tip is about.
    /// </summary>
    void InitAndData(object data)
    {
        Init(data as HeroPlayerInfoVO);
    }

    private void Init(HeroPlayerInfoVO dizi)
    {
        step = GuideManager.NowIndex;
        Transform tips = transform.Find("Tips");
        for (int i = 0; i < tips.childCount; i++)
        {
            GameObject tip = tips.GetChild(i).gameObject;
            tip.SetActive(tip.name == step.ToString());
        }
        tips.Find(step.ToString()).gameObject.SetActive(true);
        if (dizi != null)
        {
            DiZiData data = DiZiCofigData.getSelf().dataDic[dizi.showId];
            UITools.SetUILabel3(transform.Find("LabelName"), data.name, data.quality);
        }
        UIEventListener.Get(transform.Find("ButtonGo").gameObject).onClick = OnClickGo;
        UIEventListener.Get(transform.Find("ButtonClose").gameObject).onClick = OnClickClose;
    }

    /// <summary>
    /// Runs once the tip has closed.
    /// </summary>
    public void setCallback(Action callback)
    {
        this.callback = callback;
    }

    private void OnClickGo(GameObject go)
    {
        switch (step)
        {
            case VipAwardStep:
                SpecialFlagForVIPAward = true;
                SpecialCallBackForVIPAward = delegate() { SpecialFlagForVIPAward = false; };
                CloseTip();
                MainUICtroler.instance.ShowQiYu();
                break;
            case ShangZhenStep:
                // The step runs twice: first the third disciple goes into the formation, the next
                // time one is recruited for the free place.
                bool first = DataManager.GetGuild(ShangZhenStep.ToString()) == 0;
                GuideManager.Instance.secondShangZhenStatus = first ? GuideManager.secondShangZhenEnum.First : GuideManager.secondShangZhenEnum.Second;
                SpecialFlagForShangZhen = true;
                SpecialCallBackForShangZhen = delegate() { SpecialCallBackForShangZhen = null; };
                CloseTip();
                GuideManager.NowIndex = ShangZhenNextStep;
                if (first)
                {
                    GUIManage.Instance.RequestFirstUI("Manoeuver");
                }
                else
                {
                    MainUICtroler.instance.ShowStoreUI("RecruitPanel", true, true, false);
                }
                break;
            case JingJiStep:
                SpecialCallBackForJingJi = delegate() { Debug_our.Log("guide " + JingJiStep + " reached the arena"); };
                CloseTip();
                MainUICtroler.instance.Showjingji();
                break;
            default:
                CloseTip();
                break;
        }
    }

    private void OnClickClose(GameObject go)
    {
        CloseTip();
    }

    /// <summary>
    /// Records the step (the third-disciple step counts its two rounds), removes the window and
    /// runs the callback.
    /// </summary>
    private void CloseTip()
    {
        if (step == ShangZhenStep)
        {
            PlayerPrefs.SetInt(ShangZhenStep.ToString(), DataManager.GetGuild(ShangZhenStep.ToString()) + 1);
        }
        else
        {
            DataManager.SetGuild(step.ToString());
        }
        GUIManage.Instance.RemoveRequestUI(gameObject);
        if (callback != null)
        {
            Action run = callback;
            callback = null;
            run();
        }
    }
}
