/*
 * Notification names for equipment actions such as equipping, enhancing, selling, recasting,
 * star-up and gem work, with each value equal to its constant name. EQUIP_BAOSHI_HECHENG_SUO and
 * EQUIP_BAOSHI_HECHENG share one comment but are separate strings, as are EQUIP_BAOSHI and
 * EQUIP_BAOSHI_DAKONG, so each must be told apart by its exact value.
 */
namespace com.game.common.game.facade.equip
{
	public class EquipFacade
	{
		public EquipFacade()
		{
		}
		//数据更新
		public const string EQUIP_INIT = "EQUIP_INIT";
		//装备
		public const string EQUIP_ZHUANGBEI = "EQUIP_ZHUANGBEI";
		//强化
		public const string EQUIP_LEVEL = "EQUIP_LEVEL";
		//直接出售
		public const string EQUIP_SELL = "EQUIP_SELL";
		//重铸
		public const string EQUIP_CHONGZHU = "EQUIP_CHONGZHU";
		//升星
		public const string EQUIP_SHENGXING = "EQUIP_SHENGXING";
		//宝石
		public const string EQUIP_BAOSHI = "EQUIP_BAOSHI";
		//宝石
		public const string EQUIP_BAOSHI_DAKONG = "EQUIP_BAOSHI_DAKONG";
		//宝石合成
		public const string EQUIP_BAOSHI_HECHENG_SUO = "EQUIP_BAOSHI_HECHENG_SUO";
		//宝石合成
		public const string EQUIP_BAOSHI_HECHENG = "EQUIP_BAOSHI_HECHENG";
		///宝石清镶
		public const string EQUIP_BAOSHI_RANGQIAN = "EQUIP_BAOSHI_RANGQIAN";
		//宝石摘除
		public const string EQUIP_BAOSHI_ZHAICHU = "EQUIP_BAOSHI_ZHAICHU";
	}
}
