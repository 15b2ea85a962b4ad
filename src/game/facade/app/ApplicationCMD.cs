/*
 * Application-level notification names: numeric strings from "0" to "13", plus START_BATTLE, whose
 * value is its own name. APP_START and SYS_EXCEPTION are readonly, and every other field is a
 * plain static string that code can reassign at runtime.
 */
using UnityEngine;

namespace game.facade.app {
	public class ApplicationCMD {
		/**debug*/
		public static string DEBUG_CMD = "0";
		/**连接服务器*/
		public static string CONNECT_TO_SERVER = "1";
		/**关闭服务器*/
		public static string CLOSE_SERVER = "2";
		/**
		 * 对象创建完毕
		 * */
		public static readonly string APP_START = "5";
		/**
		 * 错误
		 * */
		public static readonly string SYS_EXCEPTION = "6";
		/**
		 * 切换到登陆
		 * */
		public static string CHANGE_LOGIN = "7";
		/**
		 * 切换到场景
		 * */
		public static string CHANGE_SCENE = "8";
		/**
		 * 切换到角色选择
		 * */
		public static string CHANGE_TO_SELECT_ROLE = "9";
		/**
		 * 切换到角色创建
		 * */
		public static string CHANGE_TO_CREATE_ROLE = "10";
		
		public static string INIT = "11";
		
		
		public static string INIT_SCENE = "12";
		public static string GET_GUAN_QIA_DATA_BACK = "13";
		
		public static string START_BATTLE = "START_BATTLE";
		
	}
}
