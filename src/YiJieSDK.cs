/*
 * Connects the game to a channel SDK through a native helper library, passing the current Android
 * activity's raw pointer into each exported function. Results come back as JSON strings to methods
 * named in the calls: LoginResult is registered in Awake, and PayResult and ExitResult are named
 * in each call. Login state is kept in the static bLogined, the isShowingLoginUI toggle and the
 * user built from a successful login. LoginResult hands that user to LoginAboutControl as a
 * deferred action instead of logging in directly. Awake also subscribes Login to
 * PlatformSelector.LoginSDKEvent.
 */
using System;
using System.Runtime.InteropServices;
using responseVO = System.Object;
using UnityEngine;
public class YiJieSDK : MonoBehaviour
{
    public bool CurrentPlatformSupportTheBackKey;

    private delegate void TellAndroid(AndroidJavaObject obj);

    /// <summary>
    /// Toggled by Login and reset by each LoginResult outcome; while it is true, the next Login
    /// call reopens the game's login panel instead of the SDK view.
    /// </summary>
    private bool isShowingLoginUI;

    [DllImport("gangaOnlineUnityHelper")]
    private static extern void login(IntPtr context, string customParams);

    [DllImport("gangaOnlineUnityHelper")]
    private static extern void logout(IntPtr context, string customParams);

    [DllImport("gangaOnlineUnityHelper")]
    private static extern void exit(IntPtr context, string gameObject,string listener);

    [DllImport("gangaOnlineUnityHelper")]
    private static extern void setLoginListener(IntPtr context, string gameObject,string listener);

    [DllImport("gangaOnlineUnityHelper")]
    private static extern void pay(IntPtr context, string gameObject, int unitPrice, string unitName, int count, string callBackInfo, string callBackUrl, string payResultListener);

    [DllImport("gangaOnlineUnityHelper")]
    private static extern void setRoleData(IntPtr context, string roleId, string roleName, string roleLevel, string zoneId, string zoneName);

    [DllImport("gangaOnlineUnityHelper")]
    private static extern void setData(IntPtr context, string key, string value);

    /// <summary>
    /// Checked by Login and Purchase, and cleared when LoginResult reports a logout.
    /// </summary>
    public static bool bLogined;

    private SFOnlineUser user;

    /// <summary>
    /// Last status text, used only for logging.
    /// </summary>
    private string str;

    private static YiJieSDK _instance = null;
    public static YiJieSDK Instance
    {
        get
        {
            return _instance;
        }
    }

    string mChannelID = string.Empty;
    public string ChannelID
    {
        get
        {
            // Each read queries the activity again instead of returning mChannelID.
            return GetChannelID();
        }
        set
        {
            if (mChannelID != value)
            {
                mChannelID = value;
            }
        }
    }

    string GetChannelID()
    {
        string channelid = string.Empty;
    
        // The callback runs synchronously inside GetCurrentActivity before the activity reference
        // is disposed, so channelid is already set when it is returned.
        GetCurrentActivity(curActivity =>
        {
            channelid = curActivity.Call<string>("getChannelID");
        });

        return channelid;
    }

    void Awake()
    {
        _instance = this;
        PlatformSelector.LoginSDKEvent += Login;

        GetCurrentActivity(currentActivity =>
        {
            // Registers this GameObject's name and the method name "LoginResult" as strings, so
            // renaming either one requires changing the other to match.
            setLoginListener(currentActivity.GetRawObject(), this.gameObject.name, "LoginResult");
        });
    }

    public void Login()
    {
        Debug.Log("YiJieSDK---Login");
        GetCurrentActivity(currentActivity =>
        {
            if (bLogined) { return; }
            Debug.LogError("YiJieSDK---Login  ");
            // Calls alternate: the first opens the SDK login with custom params "Login" and sets
            // the flag, and the next clears it and reopens the game's login panel if that panel is
            // active.
            if (!isShowingLoginUI)
            {
                isShowingLoginUI = true;
                login(currentActivity.GetRawObject(), "Login");
            }
            else
            {
                isShowingLoginUI = false;
                if (LoginAboutControl.instance != null && LoginAboutControl.instance.gameObject.activeSelf)
                {
                    LoginAboutControl.instance.openAgainLogin(true);
                }
            }
        });
    }

    void LoginResult(string result)
    {
        Debug.Log("------------loginResult received");

        // The JSON carries "result" and "customParams"; result "0" is handled as a logout, "1" as
        // success and "2" as failure, matching the status texts.
        SFJSONObject resultJsonObject = new SFJSONObject(result);
        string resultStr = (string)resultJsonObject.get("result");
        string customParams = (string)resultJsonObject.get("customParams");
        if ("0".Equals(resultStr))
        {
            str = "login result = logout" + customParams;
            user = null;
            bLogined = false;

            if (LoginAboutControl.instance != null && LoginAboutControl.instance.gameObject.activeSelf)
            {
                LoginAboutControl.instance.openAgainLogin(true);
            }
            isShowingLoginUI = false;
            // Every outcome sets JustShowTheLoginUIForYijie, but only the success case leaves a
            // LoginSucessForYiJie action; the other cases clear it.
            LoginAboutControl.JustShowTheLoginUIForYijie = true;
            LoginAboutControl.LoginSucessForYiJie = null;
        }
        else if ("1".Equals(resultStr))
        {
            SFJSONObject userinfo = (SFJSONObject)resultJsonObject.get("userinfo");
            if (userinfo != null)
            {
                // The id field arrives as a string and is parsed to long, so a non-numeric id
                // throws here.
                long id = long.Parse((string)userinfo.get("id"));
                string channelId = (string)userinfo.get("channelid");
                string channelUserId = (string)userinfo.get("channeluserid");
                string userName = (string)userinfo.get("username");
                string token = (string)userinfo.get("token");
                string productCode = (string)userinfo.get("productcode");
                user = new SFOnlineUser(id, channelId, channelUserId, userName, token, productCode);
                Debug.Log("## id:" + id + " channelId:" + channelId + " ChannelUserId:" + channelUserId + " UserName:" + userName + " ProductCode:" + productCode);
            }
            str = "login result = login success" + customParams;

			// Without a userinfo object the method returns early, skipping the flag resets and the
			// UI action below.
			if(user == null)
			{
				return;
			}

            isShowingLoginUI = false;
            LoginAboutControl.JustShowTheLoginUIForYijie = true;
            // The coroutine starts only when LoginAboutControl invokes this action, and it reads
            // the user field as it stands at that time.
            LoginAboutControl.LoginSucessForYiJie = () =>
            {
                StartCoroutine(LoginController.ExecuteYiJieLogin(user));
            };
        }
        else if ("2".Equals(resultStr))
        {
            str = "login result = login failed" + customParams;

            if (LoginAboutControl.instance != null)
            {
                LoginAboutControl.instance.openAgainLogin(true);
            }

            isShowingLoginUI = false;
            LoginAboutControl.JustShowTheLoginUIForYijie = true;
            LoginAboutControl.LoginSucessForYiJie = null;
        }

        // Runs after every handled result code and also after an unrecognised one. It re-enables
        // the GUI camera and goes back to the login screen, deferred through StopEarlyer when an
        // animation instance exists.
        System.Action action = () =>
        {
            UICamera component = NGUITools.FindInParents<UICamera>(GUIManage.Instance.gameObject);
            component.gameObject.SetActive(true);
            GUIManage.Instance.backToLogin();
        };

        if (autosiziForDonghua.Instance != null)
        {
            autosiziForDonghua.Instance.StopEarlyer(action);
        }
        else
        {
            action();
        }


        Debug.Log("str ===" + str);
    }

    public void Purchase(game.model.vo.goods.SC_ChongZhiVO vo)
    {
        GetCurrentActivity(curActivity =>
        {
            if (!bLogined)
            {
                Debug.Log("Purchase()->bLogined=" + bLogined);
                return;
            }

            string unitName = string.Empty;
            int unitPrice = 0;
            int nCount = 0;
            string CallBackInfo = string.Empty;

            Debug.Log("vo.xianJiaNumStr->" + vo.xianJiaNumStr + "\n vo.dingdanNum-> " + vo.dingdanNum + "\nvo.costomInfo->" + vo.costomInfo);
            // The SDK price is in hundredths, so "6.5" becomes 650; the count is truncated, so
            // "2.7" becomes 2.
            unitPrice = (int)(System.Convert.ToSingle(vo.xianJiaNumStr)*100);
            nCount =(int)(System.Convert.ToSingle(vo.goodCountNumStr));
 
            if (ResourceLoader.instance.isLenovo)
            {
                // On Lenovo builds the unit name is ten times the price as text; for example, "6"
                // gives "60".
                unitName = System.Convert.ToSingle(vo.xianJiaNumStr) * 10 + string.Empty;
            }
            else
            {
                unitName = SetUpUIControler.JinBi;
            }
            CallBackInfo = vo.costomInfo;

            // The callback URL is empty, and results go to PayResult on this GameObject.
            pay(curActivity.GetRawObject(), this.gameObject.name, unitPrice, unitName, nCount, CallBackInfo, string.Empty, "PayResult");
        });
    }

    void PayResult(string result)
    {
        SFJSONObject resultJsonObject = new SFJSONObject(result);
        string resultStr = (string)resultJsonObject.get("result");
        string dataStr = (string)resultJsonObject.get("data");
        // Result codes map to success "0", failure "1" and an order-number report "2"; each case
        // only produces a log entry.
        if ("0".Equals(resultStr))
        {
            str = "pay result = pay success " + dataStr;
        }
        else if ("1".Equals(resultStr))
        {
            str = "pay result = pay failure" + dataStr;
        }
        else if ("2".Equals(resultStr))
        {
            str = "pay result = pay order No" + dataStr;
        }

        Debug.Log("PayResult->" + result+ "\nstr->" + str); 
    }

    public void SetRoleData()
    {
        var roleVO = KindUtil.GetHeroInfo();
        // Without hero data nothing is reported to the SDK.
        if (roleVO == null)
        {
            return;
        }
 
        GetCurrentActivity(currentActivity =>
        {
            Debug_our.Log("roleid>>>>>" + roleVO.id.ToString());
            Debug_our.Log("rolename>>>>>" + roleVO.campName);
            Debug_our.Log("rolelv>>>>>" + roleVO.campLv.ToString());
            Debug_our.Log("PlayerServerID" + DataManager.PlayerServerID);
            Debug_our.Log("PlayerServer" + DataManager.PlayerServerName);

            // The level is sent as text, and the server id and name are taken from DataManager.
            setRoleData(currentActivity.GetRawObject(), roleVO.id.ToString(), roleVO.campName, roleVO.campLv.ToString(), DataManager.PlayerServerID, DataManager.PlayerServerName);
        });
    }

    public void SetData(int type)
    {
    }

    public void Logout()
    {
        GetCurrentActivity(currentActivity =>
        {

            logout(currentActivity.GetRawObject(), string.Empty); 

        });
    }

    // Update is called once per frame
    void Update()
    {
        // The back key, which arrives as Escape in Unity, starts the SDK exit flow, and its answer
        // comes to ExitResult.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("YiJieSDK-->GetKeyDown  Escape button");

            GetCurrentActivity(currentActivity =>
            {
                exit(currentActivity.GetRawObject(), this.gameObject.name,"ExitResult");
            });
        }
    }
    void ExitResult(string result)
    {
        Debug.Log("------------ExitResult=" + result);

        SFJSONObject resultJsonObject = new SFJSONObject(result);
        string resultStr = (string)resultJsonObject.get("result");
        string dataStr = (string)resultJsonObject.get("data");
        // Result "0" with data "true" quits the app, "false" leaves exiting to the game, and
        // result "1" shows the game's own exit prompt.
        if ("0".Equals(resultStr))
        {
            if (dataStr.Equals("true"))
            {
                //是否直接退出游戏（true:SDK退出页面直接退出游戏,false:用户自己实现退出页面）
                Application.Quit();
            }
            else if (dataStr.Equals("false"))
            {
                //用户自已实现退出页面
            }
        }
        else if ("1".Equals(resultStr))
        {
            MainUICtroler.instance.showExitTips();
        }
    }


    /// <summary>
    /// Looks up the current activity, passes it to the callback and then disposes the Java
    /// reference. Callbacks must therefore use it synchronously and never keep it, and the raw
    /// pointers given to the native functions are valid only during the callback.
    /// </summary>
    void GetCurrentActivity(TellAndroid method)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                method(obj);
            }
        }
    }
}
