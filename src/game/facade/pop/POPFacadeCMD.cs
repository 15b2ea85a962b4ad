/*
 * Collects string command names sent as notifications. Listeners tell commands apart only by these
 * values, so every value must stay unique across the class.
 */
namespace game.facade.pop
{
    public class POPFacadeCMD
    {
        //---------------------------------------------
        // commands
        //---------------------------------------------
        public const string POP_INIT = "0";
        /// <summary>
        /// Like POP_INIT above, OPENLAYER and SET_SCENE use the digit strings "0" to "2" instead of
        /// their names; a new value must not reuse these digits.
        /// </summary>
        public const string OPENLAYER = "1";
        public const string SET_SCENE = "2";
        /// <summary>
        /// From here on each value spells its own constant name, except the padded show-loading
        /// value below.
        /// </summary>
        public const string EAT_NOODEL_BACK = "EAT_NOODEL_BACK";
        public const string SCHOOLINFO_FRUSH = "SCHOOLINFO_FRUSH";
        public const string YUANFENINFO_FRUSH = "YUANFENINFO_FRUSH";
        public const string BUYATTR_FRUSH = "BUYATTR_FRUSH";
        public const string RETURN_LOGIN = "RETURN_LOGIN";
        public const string SHOW_SYSTEM_INFO = "SHOW_SYSTEM_INFO";//游戏中 
        public const string DIZI_JINGMAI_FRUSH = "DIZI_JINGMAI_FRUSH";
        public const string YONGCHUANG_PANEL = "YONGCHUANG_PANEL";
        public const string YONGCHUANG_PAIHANG_FRUSH = "YONGCHUANG_PAIHANG_FRUSH";
        public const string YONGCHUANG_PAIHANG_SHOWINFO = "YONGCHUANG_PAIHANG_SHOWINFO";
        public const string YONGCHUANG_SAODANG = "YONGCHUANG_SAODANG";//扫荡后，不能强制战斗传的消息
        public const string SHOW_HIDE_LOADING = "SHOW_HIDE_LOADING";
        public const string QIYU_OPEN = "QIYU_OPEN";
        public const string QIYU_FRUSH = "QIYU_FRUSH";
        public const string CHAT_INIT = "CHAT_INIT";
        public const string CHAT_FRUSH = "CHAT_FRUSH";
        //更新网络战的东西
        public const string SHOW_LOADING_CONNECT_AGAIN = " SHOW_LOADING_CONNECT_AGAIN ";
        /// <summary>
        /// The show-loading value above carries a leading and a trailing space, so the literal
        /// "SHOW_LOADING_CONNECT_AGAIN" never equals it; send and match through the constant.
        /// </summary>
        public const string HIDE_LOADING_CONNET_AGAIN = "HIDE_LOADING_CONNET_AGAIN";
        //声望
        public const string ShengWang_Update = "ShengWang_Update";
        public const string SERVER_TIREN = "SERVER_TIREN";
        public const string Update_DiZiLevel = "Update_DiZiLevel";

        //推送测试
        public const string TEST_MSG = "TEST_MSG";

        //刷新叫表
        public const string FrushJiaoBiao = "FrushJiaoBiao";

        //恶蝴蝶BOSS
        public const string GET_BOSS = "GET_BOSS";


        //恩怨榜
        public const string ENYUAN_FRUSH = "ENYUAN_FRUSH";

        public const string PAIHANGBANG_FRUSH = "PAIHANGBANG_FRUSH";

        //军团副本
        public const string JUNTUAN_FRUSH = "JUNTUAN_FRUSH";


        public const string STOP_REQUEST = "STOP_REQUEST";

        public const string CONFIRM_ORDER = "CONFIRM_ORDER";

        //连接超时
        public const string CONNECTION_OUTERTIME = "CONNECTION_OUTERTIME";

        //萌宠界面领取成功消息
        public const string WEISHOU_UPDATE = "WEISHOU_UPDATE";

		// 首次创建角色
		public const string FIRST_TIME_CREATE = "FIRST_TIME_CREATE";

    }
}
