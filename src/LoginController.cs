/*
 * Coroutine entry points log a player in through an HTTP login service and turn its reply into a
 * game-server list. Most paths obtain or build a session string (sid), store name, password and
 * sid in Login.getInstance().userInfo and DataManager, then request the portal URL with that sid.
 * Each path hands the portal reply to ConnectServerList. ConnectServerList checks the leading
 * result code and calls GetServerList, which decodes the server entries, broadcasts them as a
 * SERVERLIST notification and keeps them in a static field. Failure branches fall back to
 * LoginFailAgainLogin, which hides the loading view and reopens the login retry prompt.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using com.game.common.game.model.vo.system;
using game.util;
using com.game.net;
using game.facade.net;
using game.model.proxy.roles;

public class LoginController
{
	/// <summary>
	/// Holds the last server list decoded by GetServerList; it starts empty and is replaced as a
	/// whole on each successful decode.
	/// </summary>
	public static ArryList<ServerList> fuckal = new ArryList<ServerList> ();
	static string YHKD_THREE = string.Empty;

	/// <summary>
	/// Password login in two HTTP round trips. simple/login answers with an int result and a UTF
	/// string. On result 0 that string is the sid used for the portal request, whose reply goes to
	/// ConnectServerList. Any other result is shown to the player as an error, and the loading view
	/// is hidden.
	/// </summary>
	public static IEnumerator ExecuteLogin (string realName, string password)
	{
        Debug_our.LogError("<<<<<<< 登录 ip:"+IPConfig.getSelf().loginIp+"  "+IPConfig.getSelf().loginPort+" "+IPConfig.getSelf().loadConfigPath+" "+IPConfig.getSelf().loadConfigPath);
        string escapedPassword = WWW.EscapeURL (password, System.Text.Encoding.UTF8);
        string url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf ().loginPort + "/erating/simple/login?name=" + WWW.EscapeURL (realName, System.Text.Encoding.UTF8) + "&password=" + escapedPassword+"&platform="+PlatformSelector.Instance.PlatformID;
        // The replace only matches because platform follows the password. For example,
        // "...&password=abc&platform=3" is logged as "...&password=***&platform=3".
        Debug_our.LogError("我访问的 地址》》》" + url.Replace("&password=" + escapedPassword + "&", "&password=***&"));
      
		WWW www = new WWW (url);
		yield return www;
		// An empty body cannot be decoded, so the WWW error text is shown and the coroutine ends
		// before the portal step.
		if (www.bytes.Length == 0) {
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.LoginFailStr) + www.error);
			Loading.Instance.isLoading (false);
			yield break;
		}
		IByteBuffer message = ByteBufferFactory.getNewByteBuffer (www.bytes.Length);
		message.writeBytes (www.bytes, 0, www.bytes.Length);
		// The reply is an int result followed by a UTF string; the read order must match what the
		// server writes.
		int result = message.readInt ();
		string content = message.readUTF ();

		if (result == 0) {
			message.Clear ();
			url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf ().loginPort + "/erating/portal?sid=" + content;

			// userInfo here carries the plain password and a fixed serverid of 0. The other
			// builders in this class only set realName, password and sid.
			Dictionary data = new Dictionary ();
			data.Add ("realName", realName);
			data.Add ("password", password);
            Debug.Log(content + "##################################################################!!!!!");
			data.Add ("sid", content);

			int serverid = 0;
			data.Add ("serverid", serverid);

            (Login.getInstance()).userInfo = data;

            DataManager.PlayerName = realName;
            DataManager.PlayerPwd = password;
			// The variable is reassigned to the portal request, which is the one disposed at the
			// end of the method.
			www = new WWW (url);
			yield return www;
			ConnectServerList (www);
		} else {
            Debug.LogError("content>>>" + content);
            // A content value that is a key in the language table is shown localized in a system
            // window; otherwise the raw string is appended to the login-failure prefix.
            if (LanguageConfigData.getSelf().dataDic.ContainsKey(content)) {
                Debug.LogError("content>>>" + content);
                LanguageData errorInfo = new LanguageData();
                errorInfo.contLast = FountController.instance.getInfo(FountController.instance.LoginFailStr) + LanguageConfigData.getSelf().dataDic[content].cont;

                Debug.Log("erroo=" + errorInfo.contLast);

                NoticeManager.sendSysWindow(errorInfo);

            }
            else
            {
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.LoginFailStr) + content);

            }
			Loading.Instance.isLoading (false);
		}
		message.Clear ();
		www.Dispose ();
		www = null;
	}

	/// <summary>
	/// SDK login where only result "0" proceeds. It shows the loading view, flags LoginAboutControl
	/// as mid-login and closes its retry prompt before the portal request. Any other result waits
	/// one frame and falls back to LoginFailAgainLogin.
	/// </summary>
	public static IEnumerator ExecuteSDKLogin (string result, string sersionId, string userId, string userName, string platform)
	{
		if (result == "0") {
			Loading.Instance.isLoading (true,60f);
			if (LoginAboutControl.instance != null) {
				LoginAboutControl.instance.eventLogin = true;
				LoginAboutControl.instance.openAgainLogin(false);
			}
            Debug_our.LogError("Login Game Server result:" + result + ";sersionId:" + sersionId + ";userId:" + userId + ";userName:" + userName + ";platform:" + PlatformSelector.Instance.PlatformID);
            Debug_our.LogError("<<<<<<<<< 登录 ip:" + IPConfig.getSelf().loginIp + "  " + IPConfig.getSelf().loginPort + " " + IPConfig.getSelf().loadConfigPath + " " + IPConfig.getSelf().loadConfigPath);
			// Escaping happens before the sid is built, so both the sid and the stored userInfo
			// hold the escaped userId and userName.
			userId = WWW.EscapeURL (userId, System.Text.Encoding.UTF8);
			userName = WWW.EscapeURL (userName, System.Text.Encoding.UTF8);
			// For example, PlatformID 5, session "abc" and user "u1" give the sid "0;5;abc;u1".
			string sid = "0;" + PlatformSelector.Instance.PlatformID + ";" + sersionId + ";" + userId;
			string url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/portal?sid=" + sid + "&platform=" + PlatformSelector.Instance.PlatformID + "&userName=" + userName;

            Debug_our.LogError("Login Game Server Encoding url :" + url);

			Dictionary data = new Dictionary ();
			data.Add ("realName", userName);
			data.Add ("password", userId);
            Debug.Log(sid + "~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
			data.Add ("sid", sid);

            (Login.getInstance()).userInfo = data;

	        // DataManager name and password are only replaced when the session id differs from the
	        // escaped user name; when they are equal the previous values stay.
	        if (sersionId != userName) 
	        {
				DataManager.PlayerName = userName;
				DataManager.PlayerPwd = userId;
	        }
			WWW www = new WWW (url);
			yield return www;
			ConnectServerList (www);
			www.Dispose ();
			www = null;
		} else {
            yield return 0;
            LoginFailAgainLogin();
		}
	}
    /// <summary>
    /// Variant with loosely typed arguments: args[0] is the result code, and the remaining layout
    /// depends on the platform type. Elements are cast to string unchecked, so a shorter array or a
    /// non-string element throws.
    /// </summary>
    public static IEnumerator ExecuteSDKLogin(params object[] args)
    {
        string result = (string)args[0];
        if (result == "0")
        {
			Loading.Instance.isLoading (true,60f);
			if (LoginAboutControl.instance != null) {
				LoginAboutControl.instance.eventLogin = true;
				LoginAboutControl.instance.openAgainLogin(false);
			}
			string userId = string.Empty;
            string sessionId = string.Empty;
            string userName = string.Empty;
			// On Android_NorvoVan the order is userId, userName, sessionId. On IOS_IxbeRo only the
			// session id is passed. Any other type leaves all three empty.
			if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.Android_NorvoVan) {
				userId = (string)args[1];
				userName = (string)args[2];
                sessionId = (string)args[3];
			} else if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.IOS_IxbeRo) {
                sessionId = (string)args[1];
            }
			Debug_our.LogError("Login Game Server result:" + result + ";sessionId:" + sessionId + ";userId:" + userId + ";userName:" + userName + ";platform:" + PlatformSelector.Instance.PlatformID);
			Debug_our.LogError("<<<<<<<<< 登录 ip:" + IPConfig.getSelf().loginIp + "  " + IPConfig.getSelf().loginPort + " " + IPConfig.getSelf().loadConfigPath + " " + IPConfig.getSelf().loadConfigPath);
			userId = WWW.EscapeURL (userId, System.Text.Encoding.UTF8);
			userName = WWW.EscapeURL (userName, System.Text.Encoding.UTF8);
			string sid = string.Empty;
            // The IOS_IxbeRo sid has three fields, for example "0;5;abc". Other types append the
            // escaped userId as a fourth field, for example "0;5;abc;u1". ExecuteLogin(string)
            // only derives a name from four or more fields.
            if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.IOS_IxbeRo)
            {
                sid = "0;" + PlatformSelector.Instance.PlatformID + ";" + sessionId;
            }
            else
            {
                sid = "0;" + PlatformSelector.Instance.PlatformID + ";" + sessionId + ";" + userId;
            }
			string url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/portal?sid=" + sid + "&platform=" + PlatformSelector.Instance.PlatformID + "&userName=" + userName;

			Debug_our.LogError ("Login Game Server Encoding url :" + url);

			Dictionary data = new Dictionary ();
			data.Add ("realName", userName);
			data.Add ("password", userId);

            Debug.Log("sid->" + sid);

			data.Add ("sid", sid);

            (Login.getInstance()).userInfo = data;

			DataManager.PlayerName = userName;
			DataManager.PlayerPwd = userId;


            WWW www = new WWW(url);
            yield return www;


			ConnectServerList (www);
			www.Dispose ();
			www = null;

        }
        else
        {
            yield return 0;
            LoginFailAgainLogin();
        }
    }
    /// <summary>
    /// 银信FUN登陆验证
    /// </summary>
    public static IEnumerator ExecuteYXFLogin(string id, string name, string sId, string time)
    {
		// There is no result code on this path, so it always proceeds to the portal request after
		// showing the loading view and closing the retry prompt.
		Loading.Instance.isLoading (true,60f);
		if (LoginAboutControl.instance != null) {
			LoginAboutControl.instance.eventLogin = true;
			LoginAboutControl.instance.openAgainLogin(false);
		}
        Debug.LogError("<<<<<<<<< ip:" + IPConfig.getSelf().loginIp + "  " + IPConfig.getSelf().loginPort + " " + IPConfig.getSelf().loadConfigPath + " " + IPConfig.getSelf().loadConfigPath);
        string userId = id;
        string userName = name;
        string sessionid = sId;
        // The fourth sid field joins a fixed 756 prefix, the session id and the time with dashes.
        // For example, name "n", session "s" and time "t" on PlatformID 5 give "0;5;n;756-s-t".
        // None of the inputs are escaped here.
        string sid = "0;" + PlatformSelector.Instance.PlatformID + ";" + userName + ";756-" + sessionid + "-" + time;
        string url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/portal?sid=" + sid + "&platform=" + PlatformSelector.Instance.PlatformID + "&userName=" + userName;

        Debug.LogError("Login: " + url);
        // The URL keeps the sid as built, while the stored copy is unescaped, so userInfo can
        // differ from what was sent when the inputs held escape sequences.
        sid = WWW.UnEscapeURL(sid);
        Dictionary data = new Dictionary();
        data.Add("realName", userName);
        data.Add("password", userId);
        data.Add("sid", sid);
        (Login.getInstance()).userInfo = data;
        DataManager.PlayerName = userName;
        DataManager.PlayerPwd = userId;
        WWW www = new WWW(url);
        yield return www;
        ConnectServerList(www);
        www.Dispose();
        www = null;
    }

    /// <summary>
    ///易接登陆验证
    /// </summary>
    public static IEnumerator ExecuteYiJieLogin(SFOnlineUser sfOnlineUser)
    {
		Loading.Instance.isLoading (true,60f);
		if (LoginAboutControl.instance != null) {
			LoginAboutControl.instance.eventLogin = true;
			LoginAboutControl.instance.openAgainLogin(false);
		}
        Debug.LogError("<<<<<<<<< ip:" + IPConfig.getSelf().loginIp + "  " + IPConfig.getSelf().loginPort + " " + IPConfig.getSelf().loadConfigPath + " " + IPConfig.getSelf().loadConfigPath);
        // User id and name are escaped for the URL only; the copies stored in userInfo and
        // DataManager are read back and unescaped after the URL is built.
        string userId = WWW.EscapeURL(sfOnlineUser.getChannelUserId(), System.Text.Encoding.UTF8);
        string userName = WWW.EscapeURL(sfOnlineUser.getUserName(), System.Text.Encoding.UTF8);
        string sessionid = sfOnlineUser.getToken();


		// The token is escaped only when isAnfan is set; otherwise it goes into the URL as the SDK
		// returned it.
		if (ResourceLoader.instance.isAnfan) {
			sessionid=WWW.EscapeURL (sfOnlineUser.getToken (), System.Text.Encoding.UTF8);
		}
        Debug.Log(" userid>>" + userId + "\nusername>>" + userName + "\nProductCode>>" + sfOnlineUser.getProductCode() + "\nsessionid>>" + sessionid
            + "\ngetChannelId()" + sfOnlineUser.getChannelId());
       
        // The fourth sid field is the channel id and the escaped user id joined by a dash, for
        // example "0;5;tok;ch-u1".
        string sid = "0;" + PlatformSelector.Instance.PlatformID + ";" + sessionid + ";" + sfOnlineUser.getChannelId() + "-" + userId;
        string url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/portal?sid=" + sid + "&platform=" + PlatformSelector.Instance.PlatformID + "&userName=" + userName;

        Debug_our.LogError("Login Game Server Encoding url :" + url);

        // Reading back from the SDK object and unescaping gives userInfo and DataManager plain
        // text, while the URL above carries the escaped form.
        userName = WWW.UnEscapeURL(sfOnlineUser.getUserName());
        userId = WWW.UnEscapeURL(sfOnlineUser.getChannelUserId());
        sid = WWW.UnEscapeURL(sid);
        Debug.Log(sid + "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        Debug.LogError("username>>" + userName + "userid>>>" + userId);
        Dictionary data = new Dictionary();
        data.Add("realName", userName);
        data.Add("password", userId);

        data.Add("sid", sid);

        (Login.getInstance()).userInfo = data;

        DataManager.PlayerName = userName;
        DataManager.PlayerPwd = userId;


        WWW www = new WWW(url);
        yield return www;
        Debug.LogError("Login Game Server To Client");

        // The logged-in flag is set on the helper matching the platform type after the portal
        // reply arrives but before ConnectServerList, so it stays set even when the server-list
        // step fails.
        if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC)
        {
            YiJieSDKHelper_UC.bLogined = true;
        }
        else if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.YIJIE)
        {
            YiJieSDK.bLogined = true;
        }

        ConnectServerList(www);
        www.Dispose();
        www = null;
	}

	/// <summary>
	/// Unlike the other SDK paths, this one neither shows the loading view nor escapes userName,
	/// and it stores an empty password.
	/// </summary>
	public static IEnumerator Execute91SDKLogin (string result, string uin, string sessionId, string userName)
	{
		
		if (result == "0") {
			if (LoginAboutControl.instance != null) {
				LoginAboutControl.instance.eventLogin = true;
				LoginAboutControl.instance.openAgainLogin(false);
			}
			string sid = "0;" + PlatformSelector.Instance.PlatformID + ";" + sessionId + ";" + uin;
			string url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/portal?sid=" + sid + "&platform=" + PlatformSelector.Instance.PlatformID + "&userName=" + userName;

			Debug_our.LogError ("Login Game Server Encoding url :" + url);

			Dictionary data = new Dictionary ();
			data.Add ("realName", userName);
			data.Add ("password", string.Empty);
            Debug.Log(sid + "+++++++++++++++++++++++++++++++++++++++++++++");
			data.Add ("sid", sid);

            (Login.getInstance()).userInfo = data;

			DataManager.PlayerName = userName;
			DataManager.PlayerPwd = string.Empty;

			WWW www = new WWW (url);
			yield return www;

			ConnectServerList (www);
			www.Dispose ();
			www = null;
		} else {
            // Failure only reopens the retry prompt without hiding the loading view, since this
            // path never showed it.
            yield return 0;
            if (LoginAboutControl.instance != null)
            {
                LoginAboutControl.instance.openAgainLogin(true);
            }
		}
	}

    /// <summary>
    /// Shared failure fallback, called by the SDK failure branches and by ConnectServerList before
    /// it throws.
    /// </summary>
    public static void LoginFailAgainLogin()
    {
        Loading.Instance.isLoading(false, 0);
        if (LoginAboutControl.instance != null)
        {
            LoginAboutControl.instance.openAgainLogin(true);
        }
    }

	/// <summary>
	/// Logs in with a sid produced elsewhere. The sid is sent unchanged to the portal, and the
	/// player name is taken from it.
	/// </summary>
	public static IEnumerator ExecuteLogin (string sid)
	{
		Debug_our.LogError ("µÚÈý·œ µÇÂœ³É¹Š £¬»Øµ÷£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¬È»ºóÓÃsid µÇÂœ local111111111111111 ");
		string[] nameArr = sid.Split (new char[]{ ';' });
		 
		string name = string.Empty ;
		// The name is the last ';' field only when there are more than three fields. For example,
		// "0;5;tok;user" gives "user", but "0;5;tok" gives an empty name.
		if (nameArr.Length>3) {
			name = nameArr [nameArr.Length - 1];
		}
		// Unlike the SDK paths, no userName parameter is added to this URL.
		string url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/portal?sid=" + sid + "&platform=" + PlatformSelector.Instance.PlatformID;
		Debug_our.LogError ("url"+url);
		Dictionary data = new Dictionary ();
		data.Add ("realName", name );
		data.Add ("password",  string.Empty);
        Debug.Log(sid + "@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
		data.Add ("sid", sid);
        (Login.getInstance()).userInfo = data;
        Debug.Log("start set name:" + name);
        DataManager.PlayerName = name;
        DataManager.PlayerPwd = string.Empty;
		WWW www = new WWW (url);
		yield return www;
		Debug_our.LogError ("µÚÈý·œ µÇÂœ³É¹Š £¬»Øµ÷£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¬È»ºóÓÃsid µÇÂœ local222222222222222 ");
		ConnectServerList (www);
		Debug_our.LogError ("µÚÈý·œ µÇÂœ³É¹Š £¬»Øµ÷£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¬È»ºóÓÃsid µÇÂœ local 3333333333333333333333");
        Debug.Log("sidÐÅÏ¢ £º " + sid);
		www.Dispose ();
		www = null;
	}

	/// <summary>
	/// Replays a prepared userInfo whose "sid" entry is sent as is. Neither DataManager nor the
	/// loading view is touched, and no platform parameter is added.
	/// </summary>
	public static IEnumerator ExecuteLogin (Dictionary dic)
	{
        (Login.getInstance()).userInfo = dic;
		string url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/portal?sid=" + dic ["sid"];

		WWW www = new WWW (url);
		yield return www;

		ConnectServerList (www);
	}

	/// <summary>
	/// Checks a portal reply and starts decoding it. A missing or empty reply reopens the login
	/// prompt and then throws, so the calling coroutine stops before its own Dispose. A leading
	/// result of 0 hides loading and decodes the list; any other value reopens the prompt.
	/// </summary>
	static void ConnectServerList (WWW www)
	{
        Debug.Log("ConnectServerList");


		if (www == null) {
            LoginFailAgainLogin();
			throw new ArgumentNullException ("ConnectServerList www null");
		}
		if (www.bytes.Length == 0)
        {
            LoginFailAgainLogin();
			throw new Exception("ConnectServerList->www.bytes Length 0     \n[Maybe server can not connect to third part server] ");
        }
        try
        {
            IByteBuffer message = ByteBufferFactory.getNewByteBuffer(www.bytes.Length);
            Debug.LogError("登录成功，获取服务器列表 1111 ");
            message.writeBytes(www.bytes, 0, www.bytes.Length);
			Debug.LogError("登录成功，获取服务器列表 2222");
			// The result code is the first int. The entry count and the entries follow in the same
			// buffer, which GetServerList keeps reading from.
			int result = message.readInt();
			Debug.LogError("登录成功，获取服务器列表 3333 result: "+result);
            if (result == 0)
            {
                Loading.Instance.isLoading(false, 0);
				GetServerList(message);
            }
            else
            {
                LoginFailAgainLogin();
            }
        }
        catch (Exception ex)
        {
            // Any error while decoding, or inside SERVERLIST handlers, reopens the prompt and is
            // rethrown as a plain Exception that carries only the original message.
            LoginFailAgainLogin();
            throw new Exception("ConnectServerList error " + ex.Message);
        }
	}

	/// <summary>
	/// Reads the entry count and then each server entry in fixed field order, continuing from where
	/// ConnectServerList stopped.
	/// </summary>
	static void GetServerList (IByteBuffer buffer)
	{
        int serverListSize = buffer.readInt();

        Debug_our.LogError("GetServerList 000 serverListSize: " + serverListSize);

		ArryList<ServerList> serverList = new ArryList<ServerList> ();
		// A count of zero or below yields an empty list, which is still broadcast and stored.
		for (int i = 0; i < serverListSize; i++) {
			ServerList s_list = new ServerList ();

			// Each entry reads ip (UTF), port (int), zone id (UTF), server id (int), name and
			// remark (UTF), status (int) and the isRole flag, in that order.
			s_list.serverIp = buffer.readUTF ();
            Debug_our.LogError("GetServerList 111  serverIp:" + s_list.serverIp);

			s_list.port = buffer.readInt ();
            Debug_our.LogError("GetServerList 2222  port:" + s_list.port);


			s_list.zoneId = buffer.readUTF ();
            Debug_our.LogError("GetServerList 33333  zoneId:" + s_list.zoneId);


			s_list.serverId = buffer.readInt ();
            Debug_our.LogError("GetServerList 4444  serverId:" + s_list.serverId);


			s_list.serverName = buffer.readUTF ();
            Debug_our.LogError("GetServerList 55555  serverName:" + s_list.serverName);

			s_list.serverRemark = buffer.readUTF ();
            Debug_our.LogError("GetServerList 66666  serverRemark:" + s_list.serverRemark);


			s_list.serverStatus = buffer.readInt ();
            Debug_our.LogError("GetServerList 77777  serverStatus:" + s_list.serverStatus);


			s_list.isRole = buffer.readBoolean ();
            Debug_our.LogError("GetServerList 88888  isRole:" + s_list.isRole);

			// Role fields are present only when isRole is true: role id, role name, head id, sex
			// as a byte and level as a short. Reading them in any other case would shift every
			// later entry.
			if (s_list.isRole) {
				s_list.roleId = buffer.readInt ();
                Debug_our.LogError("GetServerList 9999  roleId:" + s_list.roleId);


				s_list.roleName = buffer.readUTF ();
                Debug_our.LogError("GetServerList 101010  roleName:" + s_list.roleName);


				s_list.headId = buffer.readInt ();
                Debug_our.LogError("GetServerList 111111  headId:" + s_list.headId);


				s_list.sex = buffer.readByte ();
                Debug_our.LogError("GetServerList 121212  sex:" + s_list.sex);


				s_list.roleLevel = buffer.readShort ();
                Debug_our.LogError("GetServerList 131313  roleLevel:" + s_list.roleLevel);
			}
			serverList.Add (s_list);
		}

        // SERVERLIST observers run before the static field is updated, so reading that field
        // during the notification still gives the previous list.
        NetFacade.GetInstance().SendNotification("SERVERLIST", serverList);

        fuckal = serverList;
	}
	 
}
