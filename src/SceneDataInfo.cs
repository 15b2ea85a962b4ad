/*
 * Holds one map scene's size, style and effect settings and keeps a lazily filled static table of
 * them keyed by a string hash. The rows come from the TxtsProxy data named map_scene, which is
 * fetched from the DATA_FACADE facade during static initialisation. getScene fills the table on
 * its first call and falls back to the first data row for unknown ids.
 */
using game.facade;
using game.model.proxy;
using game.model.proxy.txts;
using game.util;
using PureMVC.Patterns;
using UnityEngine;

public class SceneDataInfo
{
	protected static bool inited = false;
	protected static Dictionary sceneMap = new Dictionary();

    public int id;

    public string name;

    public string bigUrl;

    public string smallUrl;

    public string parUrl = "assets/map/";

    public string dataUrl;

    public string otherUrl;

    public int width;

    public int height;

    public int smallWidth;

    public int smallHeight;

    public string style;

    public string mapStrName;

    public int effect1;

    public int effect2;

    public int isFuben;
	
    /// <summary>
    /// Fetched in the static initialiser, so the DATA_FACADE facade and its TXTS_PROXY must be
    /// registered before any static member of this class is first touched.
    /// </summary>
    private static TxtsProxy txtdata = Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.TXTS_PROXY).Data as TxtsProxy;
	
    private static string[][] sceneArr = txtdata.GetData("map_scene");

    public SceneDataInfo(int id, string name, string style, int width, int height, string mapStrName, int effect1, int effect2, int isFuben, int smallWidth = 600, int smallHeight = 450)
    {
        this.style = style;
        this.id = id;
        this.name = name;
        this.width = width;
        this.height = height;
        this.smallWidth = smallWidth;
        this.smallHeight = smallHeight;
        this.mapStrName = mapStrName;
		this.effect1 = effect1;
		this.effect2 = effect2;
		this.isFuben = isFuben;
    }
    protected static void initData() {
		if (inited) return;
		inited = true;
		int length = sceneArr.Length;
        // Starts at row 2, so the first two rows are skipped. Columns 0 to 7 give key text, name,
        // style, width, height, effect1, effect2 and isFuben, and the small size is fixed at 600
        // by 450. A later row whose column 0 hashes to the same value overwrites the earlier one.
        for (int i = 2; i < length; ++i)
        {
            sceneMap[hashcode(sceneArr[i][0])] = new SceneDataInfo(hashcode(sceneArr[i][0]),
			                                                                 sceneArr[i][1],
			                                                                 sceneArr[i][2],
			                                                                 System.Convert.ToInt32(sceneArr[i][3]),
			                                                                 System.Convert.ToInt32(sceneArr[i][4]),
			                                                                 sceneArr[i][0],
			                                                                 System.Convert.ToInt32(sceneArr[i][5]),
			                                                                 System.Convert.ToInt32(sceneArr[i][6]),
			                                                                 System.Convert.ToInt32(sceneArr[i][7]),
			                                                                 600,
			                                                                 450);
        }
	}

    public static SceneDataInfo getScene(int id)
    {
		if (!inited) initData();
		// Unknown ids fall back to row 2: a new SceneDataInfo is built from that row and stored
		// under its key, replacing any existing entry.
		if(!sceneMap.ContainsKey(id) || sceneMap[id] == null){
			string[] g =sceneArr[2];
			object mapd = new SceneDataInfo(hashcode(g[0]), g[1], g[2], System.Convert.ToInt32(g[3]), System.Convert.ToInt32(g[4]), g[0], System.Convert.ToInt32(g[5]), System.Convert.ToInt32(g[6]), System.Convert.ToInt32(g[7]), 600, 450);
			sceneMap[hashcode(sceneArr[2][0])] = mapd;
			return (SceneDataInfo)mapd;
		}
		return sceneMap[id] as SceneDataInfo;
    }
			
    public static int hashcode(string s)
    {
        if (s == null)
        {
            return 0;
        }
        int h = 0;
        for (int i = 0; i < s.Length; i++)
        {
            // Java-style string hash: "ab" gives 97*31+98 = 3105. null and "" both give 0, and in
            // C#'s default unchecked context long strings wrap around int.
            h = 31 * h + (int)s[i];
        }
        return h;
    }
}
