using game.facade;
using game.facade.data;

namespace game.model.netip
{
	/// <summary>
	/// 链接
	/// </summary>
	public class LinkRef
	{
		public LinkRef ()
		{
		}

		/// <summary>
		/// 即时充值
		/// </summary>
		/// <returns>The chong zhi.</returns>
		public static string getChongZhi()
		{
			return XmlRef.actionXml ["chongzhi"].InnerText;
		}

        /// <summary>
        /// 官网
        /// </summary>
        /// <returns></returns>
        public static string getGuanWang()
        {
            return XmlRef.actionXml["guanwang"].InnerText;
        }

        /// <summary>
        /// 论坛
        /// </summary>
        /// <returns></returns>
        public static string getLunTan()
        {
            return XmlRef.actionXml["luntan"].InnerText;
        }

        /// <summary>
        /// 注册
        /// </summary>
        /// <returns></returns>
        public static string getZhuCe()
        {
            return XmlRef.actionXml["zhuce"].InnerText;
        }

        /// <summary>
        /// 找回密码
        /// </summary>
        /// <returns></returns>
        public static string getMiMa()
        {
            return XmlRef.actionXml["mima"].InnerText;
        }

        /// <summary>
        /// 加载游戏的域名(默认)
        /// </summary>
        /// <returns></returns>
        public static string getURL()
        {
            return XmlRef.actionXml["URL_SWF"].InnerText;
        }

        /// <summary>
        /// 官方信息
        /// </summary>
        /// <returns></returns>
        public static string getOfficalInfo()
        {
            return XmlRef.actionXml["officalInfo"].InnerText;
        }

        /// <summary>
        /// 玩家协议
        /// </summary>
        /// <returns></returns>
        public static string getUserXy()
        {
            return XmlRef.actionXml["userXy"].InnerText;
        }

        /// <summary>
        /// 充值ID
        /// </summary>
        /// <returns></returns>
        public static string getChongZhiId()
        {
            return XmlRef.actionXml["chongZhiId"].InnerText;
        }
       
        /// <summary>
        /// VIP提问QQ
        /// </summary>
        /// <returns></returns>
        public static string getVipQQ()
        {
            return XmlRef.actionXml["vipQQ"].InnerText;
        }

        /// <summary>
        /// IP服登陆错误后跳转到的URL（默认为域名）
        /// </summary>
        /// <returns></returns>
        public static string getReForwardURL()
        {
            // Reads serverXml instead of actionXml.
            return XmlRef.serverXml["errorForward"].InnerText;
        }

        /// <summary>
        /// 获取服务器ID（在域名里面）
        /// </summary>
        /// <returns></returns>
        public static int getServerId()
        {
            // int.Parse throws if the text is empty or not a number.
            return int.Parse(XmlRef.serverXml["serverId"].InnerText);
        }

        /// <summary>
        /// 获取游戏ID（在域名里面）
        /// </summary>
        /// <returns></returns>
        public static int getGameId()
        {
            // Same as getServerId: the text must parse as an int or this throws.
            return int.Parse(XmlRef.serverXml["gameId"].InnerText);
        }
	}
}
