using UnityEngine;
using game.model.vo.HeroPlayer;

/// <summary>
/// Per-device state kept in PlayerPrefs: the last account and server, the guide steps, the story
/// scenes already seen, the sound switches and the intro movie flag.
/// </summary>
public class DataManager
{
    private const string PlayerNameKey = "PlayerName";
    private const string PlayerPwdKey = "PlayerPwd";
    private const string PlayerServerIDKey = "PlayerServerID";
    private const string PlayerServerNameKey = "PlayerServerName";
    private const string CGPlayedKey = "CGPlayed";
    private const string JuQingKey = "JuQing_";
    private const string VirtualBattalKey = "VirtualBattal_";
    private const string YinXiaoKey = "YinXiaoShutDown";
    private const string YinYueKey = "YinYueShutDown";
    private const string AppStorePassKey = "AppStoreHadPass";

    /// <summary>
    /// Account name of the last successful login; the quick-login button sends it again.
    /// </summary>
    public static string PlayerName
    {
        get { return PlayerPrefs.GetString(PlayerNameKey, string.Empty); }
        set { PlayerPrefs.SetString(PlayerNameKey, value); }
    }

    public static string PlayerPwd
    {
        get { return PlayerPrefs.GetString(PlayerPwdKey, string.Empty); }
        set { PlayerPrefs.SetString(PlayerPwdKey, value); }
    }

    /// <summary>
    /// Zone id of the server last entered, as the channel SDKs take it.
    /// </summary>
    public static string PlayerServerID
    {
        get { return PlayerPrefs.GetString(PlayerServerIDKey, string.Empty); }
        set { PlayerPrefs.SetString(PlayerServerIDKey, value); }
    }

    public static string PlayerServerName
    {
        get { return PlayerPrefs.GetString(PlayerServerNameKey, string.Empty); }
        set { PlayerPrefs.SetString(PlayerServerNameKey, value); }
    }

    /// <summary>
    /// Empty until the intro movie has been played once on this device.
    /// </summary>
    public static string CGPlayed
    {
        get { return PlayerPrefs.GetString(CGPlayedKey, string.Empty); }
        set { PlayerPrefs.SetString(CGPlayedKey, value); }
    }

    /// <summary>
    /// State of a guide step, keyed by its number: 0 while it is still to be done. A step marked
    /// on this device wins; otherwise the step list of the player record (keyed "1", "2", ...)
    /// answers.
    /// </summary>
    public static int GetGuild(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        SchoolInfoVO hero = KindUtil.GetHeroInfo();
        if (hero != null && hero.guideData != null && hero.guideData.ContainsKey(key))
        {
            return hero.guideData[key];
        }
        return 0;
    }

    /// <summary>
    /// Marks a guide step as done.
    /// </summary>
    public static void SetGuild(string key)
    {
        PlayerPrefs.SetInt(key, 1);
    }

    public static bool IsJuQingShowed(int bigId)
    {
        return PlayerPrefs.GetInt(JuQingKey + bigId, 0) == 1;
    }

    public static void MarkJuQingHaveShow(int bigId)
    {
        PlayerPrefs.SetInt(JuQingKey + bigId, 1);
    }

    public static bool isVirtualBattalHadshow(int smallId)
    {
        return PlayerPrefs.GetInt(VirtualBattalKey + smallId, 0) == 1;
    }

    /// <summary>
    /// Sound effects off.
    /// </summary>
    public static bool isYinXiaoShutdown()
    {
        return PlayerPrefs.GetInt(YinXiaoKey, 0) == 1;
    }

    /// <summary>
    /// Music off.
    /// </summary>
    public static bool isYinYueShutdown()
    {
        return PlayerPrefs.GetInt(YinYueKey, 0) == 1;
    }

    public static void MarkYinXiaoShutDown(bool shutDown)
    {
        PlayerPrefs.SetInt(YinXiaoKey, shutDown ? 1 : 0);
    }

    public static void MarkYinYueShutDown(bool shutDown)
    {
        PlayerPrefs.SetInt(YinYueKey, shutDown ? 1 : 0);
    }

    /// <summary>
    /// Remembers whether the build has passed the store review (the review mode is off).
    /// </summary>
    public static void markTheAppStoreHadPass(bool pass)
    {
        PlayerPrefs.SetInt(AppStorePassKey, pass ? 1 : 0);
    }

    public static bool isTheAppStoreHadPass()
    {
        return PlayerPrefs.GetInt(AppStorePassKey, 0) == 1;
    }
}
