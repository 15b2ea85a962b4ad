using System;
using UnityEngine;

/// <summary>
/// Which channel this build is for (set on the start object; LOCAL is a build with no channel
/// SDK) and the number of that channel on the login host. The static members reach the channel's
/// SDK where the build has one.
/// </summary>
public class PlatformSelector : MonoBehaviour
{
    public enum platformTypes
    {
        LOCAL,
        UC,
        WANDOUJIA,
        WANDOUJIA_NEW,
        _91,
        TENGXUN,
        AIBEI,
        QIHOO360,
        CHANGBA,
        NEW_A_YXF,
        YIJIE,
        YIJIE_ZHIXUAN,
        YiJieBaidu,
        Android_NorvoVan,
        ANDROID_2345,
        ANDROID_CHUKONG,
        ANDROID_ZHONGHUAWANNIANLI,
        ANDROID_ZHUODASHI,
        ANDROID_TAILAND_GOOGLE_PLAY,
        ANDROID_TAILAND_GOOGLE_PLAY_FIXED_BUG,
        ANDROID_VIETAM,
        IOS_91,
        IOS_PP,
        IOS_TBTUI,
        IOS_HAIMA,
        IOS_AIBEI,
        IOS_AIBEIXY,
        IOS_ITOOLS,
        IOS_KUAIYONG,
        IOS_CHANGBA,
        IOS_IxbeRo,
        IOS_TAILANDAPPSTORE,
        IOS_VIETAMAPPSTORE,
        IOS_VIETAM_PRISON_BREAK,
        IOS_APPFAME,
        IOS_APPFAME_SGP,
        IOS_APPFAME_YY,
        IOS_APPFAME_COMPLEX_FONT,
        IOS_APPFAME_COMPLEX_FONT2,
        IOS_TALLAREX_YY,
        IOS_TALLAREX_COMPLEX_FONT2,
        iOS_YunDing_RenZheLianMeng,
        iOS_YunDing_Portuguese,
        iOS_DallaDex_RenZheLianMeng,
        iOS_DallaDex_Portuguese,
    }

    public static PlatformSelector Instance = null;

    /// <summary>
    /// The opening of the channel's login page; the channel SDK object subscribes itself.
    /// </summary>
    public static Action LoginSDKEvent;

    public platformTypes type = platformTypes.LOCAL;

    /// <summary>
    /// The channel's number on the login host, sent with every login; the version list replaces
    /// it with the number of this build's row.
    /// </summary>
    public int PlatformID = 511;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Logs out of the channel's account when the player goes back to the login screen.
    /// </summary>
    public static void LogOutSDK()
    {
        switch (Instance.type)
        {
            case platformTypes.YIJIE:
                YiJieSDK.Instance.Logout();
                break;
            case platformTypes.NEW_A_YXF:
                AndroidSDKYXF.Instance.Logout();
                break;
            case platformTypes.Android_NorvoVan:
                AndroidSDKNorvoVan.Instance.Logout();
                break;
        }
    }

    /// <summary>
    /// Whether the channel has an account page of its own to open from the settings; none of the
    /// channel SDKs of this game offers one.
    /// </summary>
    public static bool HasPlayerCenter()
    {
        return false;
    }

    /// <summary>
    /// Opens the channel's account page where HasPlayerCenter says there is one.
    /// </summary>
    public static void PlayerCenterSDK()
    {
        Debug_our.Log("no account page on " + Instance.type);
    }

    /// <summary>
    /// Tells the channel that a charge has been handed to its payment page.
    /// </summary>
    public static void VipCZSDK(game.model.vo.goods.SC_ChongZhiVO vo)
    {
        Debug_our.Log("charge " + vo.dingdanNum + " sent to " + Instance.type);
    }
}
