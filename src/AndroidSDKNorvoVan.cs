/*
 * Bridges the game to an Android activity that hosts a login and payment SDK, calling Java methods
 * on the current Unity activity by name. Instance creates a GameObject on first use, and because
 * AddComponent runs Awake at once, Awake stores the singleton, caches the activity and registers
 * this GameObject's name as the receiver. The activity answers through LoginSuccessCallback and
 * LoginFailedCallback. These start the game login or return to the login screen, and they
 * re-enable the GUI camera after any running animation has been stopped.
 */
using UnityEngine;

public class AndroidSDKNorvoVan : MonoBehaviour
{

    private static AndroidSDKNorvoVan mInstance = null;

    public static AndroidSDKNorvoVan Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameObject("AndroidSDKNorvoVan").AddComponent<AndroidSDKNorvoVan>();
            }
            return mInstance;
        }
    }

    private AndroidJavaObject mCurrentActivity;

    public void Awake()
    {
        mInstance = this;

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            mCurrentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        // SetUnityReceiver is given this GameObject's name at this moment, so renaming the object
        // after Awake leaves the activity holding the old name.
        mCurrentActivity.Call("SetUnityReceiver", new object[] { this.gameObject.name });

    }
    public void Login()
    {
        Debug.Log("Login");
        mCurrentActivity.Call("Login");
    }

    public void Logout()
    {
        Debug.Log("Logout");
        mCurrentActivity.Call("Logout");
    }

    void LoginSuccessCallback(string userIdAnduserNameAndToken)
    {
        Debug.Log("LoginSuccessCallback");
        // The payload is three '&'-separated fields in the order id, name, token; for
        // "42&hero&t0k" the login gets userID "42", userName "hero" and token "t0k", and fewer
        // than three fields throws when indexing.
        string[] array = userIdAnduserNameAndToken.Split('&');
        string userID = array[0];
        string userName = array[1];
        string token = array[2];
        StartCoroutine(LoginController.ExecuteSDKLogin(new object[] { "0", userID, userName, token }));

        // The deferred action re-enables the UICamera found above the GUI root and is handed to
        // StopEarlyer instead of being run here.
        System.Action action = () =>
            {
                UICamera component = NGUITools.FindInParents<UICamera>(GUIManage.Instance.gameObject);
                component.gameObject.SetActive(true);
            };
        if (autosiziForDonghua.Instance != null)
        {
            autosiziForDonghua.Instance.StopEarlyer(action);
        }
        else
        {
        }

    }

    void LoginFailedCallback(string msg)
    {

        if (LoginAboutControl.instance != null)
        {
            LoginAboutControl.instance.openAgainLogin(true);
        }

        // Unlike the success path, this action also returns to the login screen, and it runs
        // immediately when no animation instance exists.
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
    }

    public bool IsLogin()
    {
        // The Java side reports login state as an int, and only 1 counts as logged in.
        return mCurrentActivity.Call<int>("IsLogin") == 1;
    }

    public void Purchase(game.model.vo.goods.SC_ChongZhiVO vo)
    {
        var roleVO = KindUtil.GetHeroInfo();
        if (roleVO == null)
        {
            return;
        }

        int m_price = 0;
        int m_count = 0;

        Debug_our.Log(  "vo.xianJiaNumStr->" + vo.xianJiaNumStr + "\n vo.dingdanNum-> " + vo.dingdanNum + "\nvo.costomInfo->" + vo.costomInfo);
        // The price string is parsed as a float and truncated toward zero, so "12.9" is sent as
        // 12.
        m_price =(int) System.Convert.ToSingle(vo.xianJiaNumStr);
        m_count =(int)System.Convert.ToSingle(vo.goodCountNumStr);

        string m_name = SetUpUIControler.JinBi;

        string orderCode = vo.dingdanNum;

        mCurrentActivity.Call("Purchase", new object[] { orderCode, m_price, roleVO.id, roleVO.campName, DataManager.PlayerServerID });

    }

    public void SubmitGameInfo(string roleID, string roleName, string roleLevel, string serverID, string serverName)
    {

        mCurrentActivity.Call("SubmitGameInfo", new object[] { roleID, roleName, roleLevel, serverID, serverName });

    }


    // Update is called once per frame
    void Update()
    {
        // Unity maps the Android back key to Escape, so pressing back asks the activity to exit
        // the game.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("AndroidSDKNorvoVan-->GetKeyDown  Escape button");
            mCurrentActivity.Call("ExiteGame");
        }
    }

}
