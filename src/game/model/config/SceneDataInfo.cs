/*
 * Describes one map scene and fills a static map of all scenes on first use from the "map_scene"
 * table returned by TxtsProxy. The static field initializers fetch that proxy from the data facade
 * and read the table when the class's static fields are first used, so the proxy must already be
 * registered by then. initData keys each scene by hashcode of its column-0 map string, and
 * getScene callers pass that hash as the id.
 */
using System;

namespace game.model.config
{
    public class SceneDataInfo
    {


        public int id;

        public string name;

        public string bigUrl;

        public string smallUrl;

        public string dataUrl;
        public string otherUrl;

        public int width;

        public int height;
        public int smallWidth;

        public int smallHeight;

        public string style;

        public string parUrl = "assets/map/";

        public string mapStrName;//地图ID

        public int effect1;//背景特效

        public int effect2;//前景特效

        public int isFuben;//地图类型

        public SceneDataInfo(int id, string name, string style, int width, int height, string mapStrName, int effect1, int effect2, int isFuben, int smallWidth = 600, int smallHeight = 450)
        {
            this.style = style;
            this.id = id;
            this.name = name;
            // parUrl already holds its initializer value here, because field initializers run
            // before the constructor body. Each URL is the LinkRef base plus assets/map/, the
            // style folder and a fixed file name.
            bigUrl = game.model.netip.LinkRef.getURL() + parUrl + style + "/back.mmf";
            smallUrl = game.model.netip.LinkRef.getURL() + parUrl + style + "/small.mmf";
            dataUrl = game.model.netip.LinkRef.getURL() + parUrl + style + "/block.mmf";
            otherUrl = game.model.netip.LinkRef.getURL() + parUrl + style + "/other.mmf";
            this.width = width;
            this.height = height;
            this.smallWidth = smallWidth;
            this.smallHeight = smallHeight;
            this.mapStrName = mapStrName;
            this.effect1 = effect1;
            this.effect2 = effect2;
            this.isFuben = isFuben;
        }


        protected static Boolean inited = false;

        protected static game.util.Map<int, SceneDataInfo> sceneMap = new game.util.Map<int, SceneDataInfo>();

        private static game.model.proxy.txts.TxtsProxy tp = (game.model.proxy.txts.TxtsProxy)PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.DATA_FACADE).RetrieveProxy(game.model.proxy.ProxyName.TXTS_PROXY).Data;
         
        private static string[][] sceneArr = tp.GetData("map_scene");

        protected static void initData()
        {
            if (inited)
            {
                return;
            }
            inited = true;
            int lenth = sceneArr.Length;

            for (int i = 2; i < lenth; i++)
            {
                // Rows 0-1 are headers. The columns are: 0 map string, 1 name, 2 style folder, 3-4
                // width and height, 5-6 background and foreground effects, 7 map type. The
                // small-map size keeps its 600x450 default, and int.Parse throws on a non-numeric
                // cell.
                sceneMap[hashcode(sceneArr[i][0])] = new SceneDataInfo(hashcode(sceneArr[i][0]), sceneArr[i][1], sceneArr[i][2], int.Parse(sceneArr[i][3]), int.Parse(sceneArr[i][4]), sceneArr[i][0], int.Parse(sceneArr[i][5]), int.Parse(sceneArr[i][6]), int.Parse(sceneArr[i][7]));
            }
        }

        public static SceneDataInfo getScene(int id)
        {
            if (!inited)
            {
                initData();
            }
            return sceneMap[id];
        }

        public static int hashcode(string s)
        {
            /*
            Hash 算法问题：
            s[0]*31^(n-1) + s[1]*31^(n-2) + ... + s[n-1]
            using Horner's rule
            */
            if (s == null)
            {
                return 0;
            }
            int h = 0;
            for (int i = 0; i < s.Length; i++)
            {
                // For example, "ab" gives 31*0+97 = 97, then 31*97+98 = 3105. Long strings wrap in
                // the default unchecked context, so two strings can share a key, and the later row
                // then overwrites the earlier one.
                h = 31 * h + s[i];
            }

            return h;
        }
    }
}
