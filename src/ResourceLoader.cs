using System;
using UnityEngine;

/// <summary>
/// Where the game's resources come from and the switches of this build. ResourceURL is the base
/// address of the resource host (version.txt is read from it; the version list then replaces it
/// with the row for this platform). The config tables and asset bundles are the resources kept
/// with the game, read by bare name.
/// </summary>
public class ResourceLoader : MonoBehaviour
{
    public static ResourceLoader instance = null;

    /// <summary>
    /// Folder of the config tables among the game's resources.
    /// </summary>
    private const string ConfigFolder = "config/";

    /// <summary>
    /// Base address of the resource host; names are appended to it, so it ends with '/'.
    /// </summary>
    public string ResourceURL = string.Empty;

    /// <summary>
    /// Store-review mode: review names and show ids in the tables, no intro movie.
    /// </summary>
    public bool isAppStoreCheckModelOpen = false;
    /// <summary>
    /// Runs the font table check while the tables load.
    /// </summary>
    public bool ShouldCheckTheBattalAssert = false;
    /// <summary>
    /// Hides every charge entry.
    /// </summary>
    public bool ShutDownCharge = false;
    /// <summary>
    /// Charge entries go straight to the channel's own charge page.
    /// </summary>
    public bool DirectToThreePartCharge = false;
    /// <summary>
    /// The settings screen shows its gift code entry only while this is set (SetUpUIControler hides
    /// it when false).
    /// </summary>
    public bool ShutDownCDK = true;
    /// <summary>
    /// Debug build: with canSkipDaguanqia the stages can be skipped without battles.
    /// </summary>
    public bool openTheDubug = false;
    public bool canSkipDaguanqia = false;
    /// <summary>
    /// How many big levels the debug skip opens.
    /// </summary>
    public int CanSkipNumberDaguanKa = 0;
    /// <summary>
    /// Channel quirks: the Anfan channel escapes its session token, the Lenovo channel names the
    /// charge unit by price.
    /// </summary>
    public bool isAnfan = false;
    public bool isLenovo = false;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Appended to every address read from the resource host so that no cache between answers
    /// with an older copy.
    /// </summary>
    public static string GetTheSuffixOfURL()
    {
        return "?t=" + DateTime.Now.Ticks;
    }

    /// <summary>
    /// Bytes of a named resource: a config table (kept under config/) or an asset bundle; null when
    /// the game has no such resource.
    /// </summary>
    public byte[] getRawResourceBytes(string rawName)
    {
        TextAsset asset = Resources.Load(ConfigFolder + rawName) as TextAsset;
        if (asset == null)
        {
            asset = Resources.Load(rawName) as TextAsset;
        }
        if (asset == null)
        {
            Debug_our.LogError("resource not found: " + rawName);
            return null;
        }
        return asset.bytes;
    }

    /// <summary>
    /// Whether this build carries a table of hidden servers.
    /// </summary>
    public bool HasTheHideServers()
    {
        return (Resources.Load(ConfigFolder + "HideServers") as TextAsset) != null;
    }
}
