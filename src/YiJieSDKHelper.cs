using System;
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// The YiJie channel SDK on builds that reach it through this helper (YiJieBaidu; UC through
/// YiJieSDKHelper_UC): role reports and charges. The channel calls back by name on this object.
/// </summary>
public class YiJieSDKHelper : MonoBehaviour
{
    [DllImport("gangaOnlineUnityHelper")]
    private static extern void pay(IntPtr context, string gameObject, int unitPrice, string unitName, int count, string callBackInfo, string callBackUrl, string payResultListener);

    [DllImport("gangaOnlineUnityHelper")]
    private static extern void setRoleData(IntPtr context, string roleId, string roleName, string roleLevel, string zoneId, string zoneName);

    private static YiJieSDKHelper _instance = null;

    public static YiJieSDKHelper Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// Set once the channel has logged the player in; charges wait for it.
    /// </summary>
    public static bool bLogined;

    public bool CurrentPlatformSupportTheBackKey = false;

    /// <summary>
    /// Address the channel tells of each finished charge (the pay column of the version list).
    /// </summary>
    public string CP_PAY_SYNC_URL = string.Empty;

    protected virtual void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Tells the channel which role plays on which server.
    /// </summary>
    public void YIJIESetRoleData()
    {
        var roleVO = KindUtil.GetHeroInfo();
        if (roleVO == null)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                setRoleData(activity.GetRawObject(), roleVO.id.ToString(), roleVO.campName, roleVO.campLv.ToString(), DataManager.PlayerServerID, DataManager.PlayerServerName);
            }
        }
    }

    /// <summary>
    /// Opens the channel's payment page for an order; the price goes in hundredths.
    /// </summary>
    public void YiJieSDKPay(game.model.vo.goods.SC_ChongZhiVO vo)
    {
        if (!bLogined)
        {
            Debug_our.LogError("charge before the channel login: " + vo.dingdanNum);
            return;
        }
        int unitPrice = (int)(Convert.ToSingle(vo.xianJiaNumStr) * 100);
        int count = (int)Convert.ToSingle(vo.goodCountNumStr);
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                pay(activity.GetRawObject(), gameObject.name, unitPrice, SetUpUIControler.JinBi, count, vo.costomInfo, CP_PAY_SYNC_URL, "PayResult");
            }
        }
    }

    /// <summary>
    /// The channel's answer to a charge; the server is told of the charge by the channel itself.
    /// </summary>
    void PayResult(string result)
    {
        Debug_our.Log("YiJie pay result: " + result);
    }
}
