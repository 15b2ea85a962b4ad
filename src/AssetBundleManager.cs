using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Shares bundles by name. Each callback from RequestAssetBundle should be matched by one
/// RemoveTheAssetBundleFromCache call. The bundle is unloaded when the count returns to zero.
/// </summary>
public class AssetBundleManager : MonoBehaviour
{
    public static AssetBundleManager instance = null;

    public enum AssetBundleStatusEnum
    {
        NotCreate,
        CreatedNotLoad,
        CreatedAndLoad
    }
    /// <summary>
    /// Asset bundle package class.
    /// </summary>
    public class AssetBundlePackage
    {
        /// <summary>
        /// The AssetBundle Raw name.
        /// </summary>
        public string RawName;
        /// <summary>
        /// The asset bundle instance.
        /// </summary>
        public AssetBundle ab;
        /// <summary>
        /// The status.
        /// </summary>
        public AssetBundleStatusEnum status;
        /// <summary>
        /// The reference number.
        /// </summary>
        public int referenceNumber;
    }



    /// <summary>
    /// The asset record dic for debug use only,you can delete it if release
    /// </summary>
    public Dictionary<string, int> AssetRefrenceNumberRecord = new Dictionary<string, int>();

    /// <summary>
    /// Dictionary that contains the assetbundles that are currently loaded, how many times they have been requested (ref count)
    /// and whether they've finished loading from disk yet
    /// </summary>
    private Dictionary<string, AssetBundlePackage> allAssetBundles = new Dictionary<string, AssetBundlePackage>();

    void Awake()
    {
        // The most recent Awake sets the shared instance.
        instance = this;
    }

    /// <summary>
    /// Request the specified assetbundle by RawName, and the callback when finished callback
    /// </summary>
    /// <param name="RawName">RawName.</param>
    /// <param name="callback">Callback.</param>
    public void RequestAssetBundle(string RawName, System.Action<AssetBundlePackage> callback)
    {
        // An existing bundle is handed back at once, within this call, and its count is raised.
        if (allAssetBundles.ContainsKey(RawName) && allAssetBundles[RawName].status != AssetBundleStatusEnum.NotCreate)
        {
            Debug_our.LogError("你所请求的资源包，已经存在》》" + RawName);
            allAssetBundles[RawName].referenceNumber++;
            callback(allAssetBundles[RawName]);
        }
        else{
            Debug_our.LogError("你所请求的资源包不存在，需要创建");
            // Two requests made before the first build finishes each start their own build.
            StartCoroutine(BuildTheAssetBundle(RawName, callback));
        }
    }

    /// <summary>
    /// Releases the asset bundle from cache.
    /// </summary>
    /// <param name="RawName">Raw name.</param>
    public void RemoveTheAssetBundleFromCache(string RawName)
    {
        // Names that are not stored are ignored.
        if (allAssetBundles.ContainsKey(RawName))
        {
            allAssetBundles[RawName].referenceNumber--;

            if (allAssetBundles[RawName].referenceNumber == 0)
            {
                //Unload(true)：同时释放已加载的资源实例
                allAssetBundles[RawName].ab.Unload(true);
                allAssetBundles[RawName].ab = null;
                allAssetBundles.Remove(RawName);
            }
        }
    }

    /// <summary>
    /// Builds the asset bundle.
    /// </summary>
    /// <returns>The asset bundle.</returns>
    /// <param name="rawName">Raw name.</param>
    /// <param name="callback">Callback.</param>
    IEnumerator BuildTheAssetBundle(string rawName, System.Action<AssetBundlePackage> callback)
    {
        Debug_our.LogError("BuildTheAssetBundle>>111");
        byte[] RawBytes = ResourceLoader.instance.getRawResourceBytes(rawName);
        AssetBundleCreateRequest abr = null;
        abr = AssetBundle.CreateFromMemory(RawBytes);
        Debug_our.LogError("BuildTheAssetBundle>>222");
        yield return abr;
        // If creation did not complete, nothing is stored and the callback is not run.
        if (abr != null && abr.isDone)
        {
            Debug_our.LogError("创建" + rawName + "资源包成功!!!");
            AssetBundlePackage ap = new AssetBundlePackage();
            ap.RawName = rawName;
            ap.ab = abr.assetBundle;
            // The count starts at zero because the RequestAssetBundle call below adds the first
            // reference and runs the callback.
            ap.referenceNumber = 0;
            ap.status = AssetBundleStatusEnum.CreatedNotLoad;

            // A build that finishes after another has stored the same name unloads its own bundle
            // and hands the stored one to its callback.
            if (allAssetBundles.ContainsKey(rawName))
            {
                Debug_our.LogError("内部错误");
                if (ap.ab != null)
                    ap.ab.Unload(true);
                ap.ab = null;
                RequestAssetBundle(rawName, callback);
            }
            else
            {
                allAssetBundles.Add(rawName, ap);
                RequestAssetBundle(rawName, callback);
            }

        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
