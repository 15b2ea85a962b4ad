#region 模块信息
/*==========================================
// 模块名：TipsAward
// 模块描述：提示。
//==========================================*/
#endregion
using UnityEngine;

/// <summary>
/// Popup controller built on UIControl; the work is in ShowZhaoXianHunPo, which loads a separate
/// popup prefab into item and routes that popup's buttons back to this object's Close and
/// ToHunPoUI.
/// </summary>
public class TipsAward : UIControl
{
    /// <summary>
    /// Set by both InitData and InitAndData, so it refers to the most recently initialized instance
    /// whichever init path the base class takes.
    /// </summary>
    public static TipsAward instance;

    //弹出面板。
    private Transform item;

    /// <summary>
    /// 激活时执行。
    /// </summary>
    void OnEnable()
    {
        base.OnEnable();
        if (isEnableUpdate)
        {
            // The inherited isEnableUpdate flag is cleared on each activation, after base.OnEnable
            // has run.
            isEnableUpdate = false;
        }
    }

    /// <summary>
    /// Raises the disable event.
    /// </summary>
    void OnDisable()
    {
        base.OnDisable();
    }

    /// <summary>
    /// 初始化数据。
    /// </summary>
    protected override void InitData()
    {
        instance = this;
    }
    /// <summary>
    /// 初始化和传递过来的数据进行初始化。
    /// </summary>
    /// <param name="data">传递过来的数据。</param>
    protected override void InitAndData(object data)
    {
        instance = this;
    }

    /// <summary>
    /// 更新数据。
    /// </summary>
    public override void UpdateData()
    {

    }
    /// <summary>
    /// 更新和传递过来的数据。
    /// </summary>
    /// <param name="data">传递过来的数据。</param>
    public override void UpdateAndData(params object[] data)
    {

    }

    /// <summary>
    /// 初始化UI。
    /// </summary>
    protected override void InitUI()
    {

    }
    /// <summary>
    /// 初始化和传递过来的数据初始化UI。
    /// </summary>
    /// <param name="data">传递过来的数据。</param>
    protected override void InitAndDataUI(params object[] data)
    {

    }

    /// <summary>
    /// 更新UI。
    /// </summary>
    public override void UpdateUI()
    {

    }
    /// <summary>
    /// 更新和传递过来的数据更新UI。
    /// </summary>
    /// <param name="data">传递过来的数据。</param>
    public override void UpdateAndDataUI(params object[] data)
    {

    }

    /// <summary>
    ///  给界面发送信息
    /// </summary>
    /// <param name="data">数据。</param>
	public override void SystemShowInfo(string data)
	{
		// Text reaches SystemInfoControl only while the inherited isEnable flag is set; otherwise
		// it is dropped.
		if(isEnable)
		{
			SystemInfoControl.Instance.ShowInfo(data);
		}
    }

    /// <summary>
    /// 移除界面关闭按钮。
    /// </summary>
    public override void Close()
    {
        // Removes both the popup built by ShowZhaoXianHunPo and this control; item is assigned
        // only in ShowZhaoXianHunPo, so that call must come first.
        GUIManage.Instance.RemoveRequestUI(item.gameObject);
        GUIManage.Instance.RemoveRequestUI(gameObject);
    }

    /// <summary>
    /// 返回。
    /// </summary>
    public override void Return()
    {

    }

    #region 招贤任务。

    //按钮类型。
    public enum TipsAwardButtonType
    {
        //中间一个。
        Middle,
        //左右两个。
        LeftRight
    }

    /// <summary>
    ///  展现招贤获得弟子魂魄的提示。
    /// </summary>
    public void ShowZhaoXianHunPo(int id, int num)
    {
        Debug_our.LogError("招贤奖励魂魄  id:" + id + " num:" + num);
        // Loads the TipsAwakeHunPo prefab through GUIManage at z = -50 and keeps its transform in
        // item, where the lookups below and Close can reach it.
        item = GUIManage.Instance.RequestFirstUI3("Tips/TipsAwakeHunPo", null, new Vector3(0, 0, -50), null, false, false, false);
        DiZiData diZiData = null;
        // An unknown id leaves diZiData null, which sends control to the else branch and its
        // single close button.
        if (DiZiCofigData.getSelf().dataDic.ContainsKey(id))
        {
            diZiData = DiZiCofigData.getSelf().dataDic[id];
        }

        if (diZiData != null)
        {
            UITools.SetUILabel3(item.Find("LabelName"), diZiData.name, diZiData.quality);
            UITools.SetUILabel(item.Find("Label1"), diZiData.des);

            // The portrait path is built from showId; for example, showId 12 gives
            // "role/12/12_touxiang".
            UITools.SetUITexture(item.Find("slot/Texture"), "role/" + diZiData.showId + "/" + diZiData.showId + "_touxiang");
            UITools.SetUISprite4(item.Find("slot/Sprite (MPXX0039)"), diZiData.quality);
            item.Find("Sprite (18)").GetComponent<UISprite>().spriteName = string.Empty + KindUtil.getQualitySpriteName(diZiData.quality);
            item.Find("Sprite (32)").GetComponent<UISprite>().spriteName = KindUtil.GetNum(num);

            UITools.SetUILabel(item.Find("Label2"), FountController.instance.getInfo(FountController.instance.huodehunpo) + "：");
            UITools.SetUILabel(item.Find("Label3"), FountController.instance.getInfo(FountController.instance.shouejizugoudehunpo));

            // In this branch Button1 is hidden, ButtonClose and Button2 both call Close on this
            // object, and Button0 calls ToHunPoUI. A UIButtonMessage invokes functionName on
            // target when it is pressed.
            item.Find("Button1").gameObject.SetActive(false);
            item.Find("ButtonClose").GetComponent<UIButtonMessage>().target = gameObject;
            item.Find("ButtonClose").GetComponent<UIButtonMessage>().functionName = "Close";
            item.Find("Button0").GetComponent<UIButtonMessage>().target = gameObject;
            item.Find("Button0").GetComponent<UIButtonMessage>().functionName = "ToHunPoUI";
            item.Find("Button2").GetComponent<UIButtonMessage>().target = gameObject;
            item.Find("Button2").GetComponent<UIButtonMessage>().functionName = "Close";

            UITools.SetUILabel(item.Find("LabelButton0"), FountController.instance.getInfo(FountController.instance.hunpoliebiao));
            UITools.SetUILabel(item.Find("LabelButton2"), FountController.instance.getInfo(FountController.instance.jixu));
            UITools.SetUILabel(item.Find("LabelButton1"), string.Empty);


        }
        else
        {
            // With no data, only Button1 stays usable and it just closes; the name, description
            // and icon slots keep whatever the prefab holds.
            item.Find("Button0").gameObject.SetActive(false);
            item.Find("Button2").gameObject.SetActive(false);
            item.Find("Button1").GetComponent<UIButtonMessage>().target = gameObject;
            item.Find("Button1").GetComponent<UIButtonMessage>().functionName = "Close";

            UITools.SetUILabel(item.Find("LabelButton0"), string.Empty);
            UITools.SetUILabel(item.Find("LabelButton2"), string.Empty);
            UITools.SetUILabel(item.Find("LabelButton1"), FountController.instance.getInfo(FountController.instance.GuanBin));

        }


    }

    /// <summary>
    ///  前往。
    /// </summary>
    void ToHunPoUI()
    {
        // Closes the popup first, then hides the other requested UI before opening diziListUI with
        // the "HunPo" argument, so the list is shown by itself.
        Close();
        Debug_our.LogError("魂魄列表");
        GUIManage.Instance.HideRequestUI(null);
        GUIManage.Instance.RequestFirstUI3("diziListUI", null, Vector3.zero, "HunPo", false, false, false);
    }
    #endregion
}
