/*
 * Lazily created entry point for login traffic. On construction it fetches a login proxy and a
 * registration proxy for a fixed channel string, and sendData routes each payload to one of them
 * depending on the regist flag.
 */
using game.model.netip.loginProxy;
using game.log;

namespace game.model.netip
{
    /// <summary>
    /// 登录的代理
    /// 
    /// </summary>
    public class LoginProxy
    {
        public LoginProxy()
        {
            // The channel is hard-coded rather than read from config. Registration resolves to a
            // BaseRegistProxy for any channel.
            string link = "google";
            loginProxy = LinkProxyManager.getLoginProxy(link);
            registProsy = LinkProxyManager.getRegistProxy(link);
        }

		//======================================================= Functions=======
		private static LoginProxy instance;

		public static LoginProxy getSelf()
		{
			if (instance == null)
			{
				instance = new LoginProxy();
			}
			return instance;
		}
        //=============================================================

		/// <summary>
		/// 渠道的代理
		/// </summary>
		private ILoginProxy loginProxy;
		private ILoginProxy registProsy;


		/*是否是注册页面*/
		public bool regist = false;

        //目前不用的
		public string sId;


		
		/// <summary>
		/// 加载登录
		/// </summary>
		/// <returns>The load login.</returns>
		public void doLoadLogin()
		{
            loginProxy.isLoadLogin();
		}

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="obj"></param>
        public void sendData(object obj)
        {
            // regist works once: it is cleared before the send, so the next call goes to the login
            // proxy unless a caller sets the flag again.
            if (regist)
            {
                regist = false;
                registProsy.doAction(obj);
            }
            else
            {
                loginProxy.doAction(obj);
            }
        }
	}
}
