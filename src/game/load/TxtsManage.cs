/*
 * Keeps one shared list of text table names, built in a fixed order by the constructor and handed
 * out through getInstance. The first getInstance call creates the instance; later calls return
 * that same object and its list.
 */
using System.Collections;
namespace game.load
{
    public class TxtsManage
    {
		/// <summary>
		/// Null until the first getInstance call; nothing here clears it again.
		/// </summary>
		private static TxtsManage instance;
		/// <summary>
		/// Ends up holding 58 names in insertion order; as a public non-generic ArrayList, readers
		/// cast each entry to string and any caller can change the shared list.
		/// </summary>
		public ArrayList arr = new ArrayList();
		/// <summary>
		/// Public, so new TxtsManage() also works and yields a separate list that getInstance never
		/// returns.
		/// </summary>
		public TxtsManage() {
			 
            arr.Add("npc_material");
			arr.Add("map_scene");
			arr.Add("language");
			arr.Add("language_code");
            arr.Add("EquipGoods");
            arr.Add("suit");
            arr.Add("quests");
			arr.Add("LingXiaoBaoDian");
			arr.Add("autobuyuse");
			arr.Add("achieve");
            arr.Add("smashbox");
            arr.Add("buff");
            arr.Add("contryConfig");
            arr.Add("animationplay_config");
            arr.Add("achieve_Condition");
            arr.Add("petbiaopi");
            arr.Add("accepttaskgoblin");
            arr.Add("activity");
            arr.Add("prescription");
            arr.Add("eightyonetask");
            arr.Add("goodsbreakinfo");
            arr.Add("activityAward");
            arr.Add("epuipWuQi");
            arr.Add("title");
            arr.Add("paihangbangtitle");
            arr.Add("paihangbangencouragement");
            // From here to yiCengTengYunDaZhanFuBen2 the names carry a copyactivity/ folder
            // prefix, so they are relative paths rather than bare names.
            arr.Add("copyactivity/baCengTengYunDaZhanFuBen2");
            arr.Add("copyactivity/diFuFuBen2");
            arr.Add("copyactivity/erCengLongGongTanBaoFuBen2");
            arr.Add("copyactivity/erCengTengYunDaZhanFuBen2");
            arr.Add("copyactivity/huaGuoShanFuBen2");
            arr.Add("copyactivity/jiuCengTengYunDaZhanFuBen2");
            arr.Add("copyactivity/liuCengTengYunDaZhanFuBen2");
            arr.Add("copyactivity/panTaoFuBen2");
            arr.Add("copyactivity/puTuoShanFuBen2");
            arr.Add("copyactivity/qiCengTengYunDaZhanFuBen2");
            arr.Add("copyactivity/sanCengLongGongTanBaoFuBen2");
            arr.Add("copyactivity/sanCengTengYunDaZhanFuBen2");
            arr.Add("copyactivity/siCengLongGongTanBaoFuBen2");
            arr.Add("copyactivity/siCengTengYunDaZhanFuBen2");
            arr.Add("copyactivity/wuCengTengYunDaZhanFuBen2");
            arr.Add("copyactivity/wuZhuangGuanFuBen1");
            arr.Add("copyactivity/wuZhuangGuanFuBen2");
            arr.Add("copyactivity/yiCengLongGongTanBaoFuBen2");
            arr.Add("copyactivity/yiCengTengYunDaZhanFuBen2");
            arr.Add("convert");
            arr.Add("flybiaopi");
            arr.Add("flycompose");
            arr.Add("petcompose");
            arr.Add("guaji");
            arr.Add("say");
            arr.Add("petskill");
            arr.Add("flypetskill");
            arr.Add("petupskillneed");
            arr.Add("sysmessage");
            // cfg_EquipGoods and cfg_quests are entries distinct from EquipGoods and quests
            // earlier in the list.
            arr.Add("cfg_EquipGoods");
            arr.Add("cfg_quests");
            arr.Add("cfg");
		}
		public static TxtsManage getInstance(){ 
			if(instance==null){
				instance=new TxtsManage();
			}
			return instance;
		}
    }
}
