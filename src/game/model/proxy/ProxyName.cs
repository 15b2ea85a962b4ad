/*
 * String keys under which PureMVC proxies are registered and looked up by name. For example,
 * MainActionProxy retrieves the hero player info with HERO_PLAYER_INFO, and TxtsProxy names itself
 * with TXTS_PROXY.
 */
namespace game.model.proxy
{
	public class ProxyName
	{
		/// <summary>
		/// The first two keys lack readonly and can be reassigned, while the rest cannot. Every
		/// value must stay unique, because a repeated string would make two proxies collide under
		/// one name in the facade.
		/// </summary>
		public static string GAMESERVER_PROXY = "1";
		public static string GAMEPERSON_PROXY = "2";
		 /*核心区*/
		public static readonly string ROLES_LIST="3";//角色队列
		public static readonly string HERO_PLAYER_INFO="4";//角色信息
		public static readonly string TXTS_PROXY="5";//配置文档
		public static readonly string GAME_STATUS_PROXY = "6";//玩家状态
		public static readonly string SCENE_SHOWER_INFO = "7";//地图场景的数据
		public static readonly string PLAY_SKILL_PROXY = "8";//玩家技能
		public static readonly string SCENE_HEIGHT_WIDTH = "9";//地图的长度和宽度
		public static readonly string CM_GROUP_SKILL = "10";//宠物技能
		public static readonly string GUAJI_POINT = "11";//挂机的坐标点
		public static readonly string GUAJI_INFO_PROXY = "12";//挂机的数据
		public static readonly string ACTIVITY_DATA_PROXY = "13";//活动
		public static readonly string ACHIEVEMENT_DATA_PROXY = "14";// 成就信息
		public static readonly string UP_STAR_DATA_PROXY = "15";//装备升星
		public static readonly string EIGHT_ONE_TASK_PROXY = "16";//81难任务
		public static readonly string CLEW_MESSAGE_PROXY = "17";//简易提示
		public static readonly string TEAM_INFO_PROXY = "18";//队伍信息
		public static readonly string SMASH_BOX_PROXY = "19";  //砸宝箱
		public static readonly string PROMOTER_PRESENTS_PROXY = "20";//推广有礼
		public static readonly string PASSAGES_INIT__PROXY = "21";//副本初始化
	}
}
