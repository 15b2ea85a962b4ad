/*
 * String constants used as PureMVC notification names. A constant and its literal spelling are
 * interchangeable when sent, because notifications are matched by string value.
 */
namespace game.facade.net
{
	/// <summary>
	/// Notification names on the net facade. Each value is its own name, so none equals another
	/// name registered there (the literal ones such as "HEARTBEAT" or "ROLEBAG_C").
	/// </summary>
	public class NetFacadeCMD
	{
		/// <summary>
		/// Values must stay character for character equal to their names. Senders in this document,
		/// such as ZhaoMu and ChuanGong, pass literal strings to the net facade, and a sender using
		/// a literal no longer matches a constant whose value was changed.
		/// </summary>
		public const string INIT_NET_C = "INIT_NET_C";
		public const string LOGIN_C = "LOGIN_C";
		public const string CONNNECT_C = "CONNNECT_C";
		public const string NEW_CONNNECT_C = "NEW_CONNNECT_C";
		public const string CONNECT_TO_GAMESERVER_AGAIN = "CONNECT_TO_GAMESERVER_AGAIN";
		public const string CLOSE_C = "CLOSE_C";
		public const string SERVER_HAND = "SERVER_HAND";
		public const string LOGIN_GAME_C = "LOGIN_GAME_C";
		public const string REGIST_USER_C = "REGIST_USER_C";
		public const string LOGIN_HTTPCHECK = "LOGIN_HTTPCHECK";
		public const string LOGIN_SOURCE_SUCC = "LOGIN_SOURCE_SUCC";
		public const string CREATE_C = "CREATE_C";
		public const string CREATE_ROLE_C = "CREATE_ROLE_C";
		public const string REQUEST_NAME = "REQUEST_NAME";
		public const string CREATE_FIRST_DIZI = "CREATE_FIRST_DIZI";
		public const string HERO_INFO_C = "HERO_INFO_C";
		public const string JIARUGAME_C = "JIARUGAME_C";
		public const string JIARUGAME_GAME_C = "JIARUGAME_GAME_C";
		public const string JION_GAME_C = "JION_GAME_C";
		public const string SEND_DEBUG_C = "SEND_DEBUG_C";
		public const string SEND_DEBUG_DC_C = "SEND_DEBUG_DC_C";
		public const string EAT_NOODLE = "EAT_NOODLE";
		public const string CARD_GET_BIG_GUAN_QIA = "CARD_GET_BIG_GUAN_QIA";
		public const string CARD_START_BATTLE = "CARD_START_BATTLE";
		public const string LINGQU_MANXING_JIANGLI = "LINGQU_MANXING_JIANGLI";
		/// <summary>
		/// The SC_ names form a group of their own; each one is distinct by the same
		/// name-equals-value rule.
		/// </summary>
		public const string SC_GET_GOODS = "SC_GET_GOODS";
		public const string SC_BUY_GOODS = "SC_BUY_GOODS";
		public const string SC_GET_HERO_C = "SC_GET_HERO_C";
		public const string SC_BUY_HERO_C = "SC_BUY_HERO_C";
		public const string SC_CHOGNZHI_PANEL = "SC_CHOGNZHI_PANEL";
		public const string SC_GETTHEKEY = "SC_GETTHEKEY";
		public const string SC_GET_ORDERMSG = "SC_GET_ORDERMSG";
		public const string SC_VALIDATEORDER = "SC_VALIDATEORDER";
		public const string SC_TELLSERVER = "SC_TELLSERVER";
	}
}
