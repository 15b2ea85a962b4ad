/*
 * Groups asset-bundle URLs (.mmf files) by the stage that loads them, each built as
 * LinkRef.getURL() plus a relative path. The arrays are static field initializers, so they run
 * once when the class is first initialized and keep whatever base URL getURL returned then;
 * changing the base URL later does not update them.
 */
using System;
using game.model.netip;


namespace game.model.assetpathmodel
{
    public class AssetPathModel
    {
        public AssetPathModel()
        {


        }
        //登陆加载
        public static string[] loginAsset = new string[]{

        LinkRef.getURL()+"assets/mmf/loginasset.mmf",
        LinkRef.getURL()+"assets/mmf/loginAssets.mmf",
        LinkRef.getURL()+"assets/mmf/SiSelect.mmf",
        
        };
		/// <summary>
		/// Shares Default_Role, bai_free, UIData and New_UIData with doActionAsset below, which
		/// adds SiSelect and orders the entries differently.
		/// </summary>
		public static string[] defaultAsset = new string[]{	
			LinkRef.getURL() + "assets/mmf/Default_Role.mmf",
			LinkRef.getURL() + "assets/mmf/jindouyun/bai_free.mmf",
            LinkRef.getURL() + "assets/mmf/UIData.mmf",
			LinkRef.getURL() + "assets/mmf/New_UIData.mmf",
		};
		//动作加载特殊处理
		public static string[] doActionAsset = new string[]{	
			LinkRef.getURL() + "assets/mmf/SiSelect.mmf",
			LinkRef.getURL() + "assets/mmf/Default_Role.mmf",
			LinkRef.getURL() + "assets/mmf/jindouyun/bai_free.mmf",
			LinkRef.getURL() + "assets/mmf/New_UIData.mmf",
			LinkRef.getURL() + "assets/mmf/UIData.mmf",

		};
		//界面Tips
		public static String[] tipAsset= new String[]{
		    LinkRef.getURL() + "assets/mmf/tip/dakongtip.mmf",
		    LinkRef.getURL() + "assets/mmf/tip/fumotip.mmf",
		    LinkRef.getURL() + "assets/mmf/tip/hechengtip.mmf",
		    LinkRef.getURL() + "assets/mmf/tip/jiandingtip.mmf",
		    LinkRef.getURL() + "assets/mmf/tip/kemingtip.mmf",
		    LinkRef.getURL() + "assets/mmf/tip/qianghuatip.mmf",
		    LinkRef.getURL() + "assets/mmf/tip/shengxingtip.mmf",
		    LinkRef.getURL() + "assets/mmf/tip/xiangqiantip.mmf",
		    LinkRef.getURL() + "assets/mmf/tip/zhaichutip.mmf",
		};
    }
}
