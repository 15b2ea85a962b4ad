/*
 * Holds the string keys under which PureMVC facades are stored and fetched, plus a GetInstance
 * wrapper around Facade.GetInstance. The earlier keys are numeric strings from "0" to "13", and
 * the later ones equal their own field names. DATA_FACADE and FIRSTDISCIPLE_FACADE both equal
 * "11", so they address the same entry and therefore the same facade object. The static string
 * fields above BAG_FACADE are neither const nor readonly, so reassigning one at runtime changes
 * which facade later lookups reach.
 */
using UnityEngine;

namespace game.facade {
	public class GameFacade {
		
		/// <summary>
		/// The facade stored under key (Facade.GetInstance).
		/// </summary>
		public static PureMVC.Interfaces.IFacade GetInstance(string key) {
			return PureMVC.Patterns.Facade.GetInstance(key);
		}
		
		/**
		 * 注册注入facade
		 * */ 
		public static string REGISTER_FACADE = "0";
		/**
		 * 应用facade
		 * */
		public static string APPLICATION_FACADE = "1";
		/**
		 * 登陆facade
		 * */
		public static string LOGIN_FACADE = "2";
		/**
		 * 加载facade
		 * */
		public static string LOAD_FACADE = "6";
		/**
		 * debug facade
		 * */
		public static string DEBUG_FACADE = "7";
		/**
		 * 网络facade
		 * */
		public static string NET_FACADE = "8";
		
		/**
		 * 角色创建facade
		 * */
		public static string ROLECREATE_FACADE = "9";
		/**
		 * 角色选择facade
		 * */
		public static string ROLESELECT_FACADE = "10";

		/**
		 * 数据纯data
		 * */
		public static string DATA_FACADE = "11";
		/**
		 * 第一个徒弟
		 * */
		public static string FIRSTDISCIPLE_FACADE = "11";
		
		/**
		 *加载弹窗
		 * */
		public static string POP_FACADE = "12";
		/**
		 * 背包 
		 */
		public const string BAG_FACADE = "13";
		/**
		 * 装备
		 */
		public const string EQUIP_FACADE = "EQUIP_FACADE";
		
		/**
		 * 打坐
		 */
		public const string WUXUE_FACADE = "WUXUE_FACADE";
		
		
		/**
		 * 狩猎
		 */
		public const string STORE_FACADE = "STORE_FACADE";
		/**
		 *VIP
		 */
		public const string VIP_FACADE = "VIP_FACADE";
		/**
		 * 组队
		 */
		public const string ZHENFA_FACADE = "ZHENFA_FACADE";
		/**
		 * 论剑
		 */
		public const string LUNJIAN_FACADE = "LUNJIAN_FACADE";
		/**
		 * 掠夺
		 */
		public const string LveDuo_FACADE = "LveDuo_FACADE";
		/**
		 * 奇遇
		 */
		public const string QIYU_FACADE = "QIYU_FACADE";
		/**
		 * 弟子
		 */
		public const string DiZi_FACADE = "DiZi_FACADE";
		/**
		 *武林谱
		 */
		public const string WuLinPu_FACADE = "WuLinPu_FACADE";
		/**
		 *逐鹿
		 */
		public const string ZhuShou_FACADE = "ZhuShou_FACADE";
		/**
		 * 修炼
		 */
		public const string XiuLian_Facade = "XiuLian_Facade";
		/**
		 * 目标
		 */
		public const string MuBiao_Facade = "MuBiao_Facade";
		/**
		 * 开服礼包
		 */
		public const string Kaifulibao_Facade = "Kaifulibao_Facade";
		/**
		 * 召唤
		 */
		public const string ZhaoXian_Facade = "ZhaoXian_Facade";
		/// <summary>
		/// ChongWu_Facade and WeiShou_Facade have no doc comment; like the other named keys, each
		/// equals its own field name.
		/// </summary>
		public const string ChongWu_Facade = "ChongWu_Facade";
		public const string WeiShou_Facade = "WeiShou_Facade";
	}
}
