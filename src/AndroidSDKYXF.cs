/*
 * Wraps a Java plugin singleton for login, payment and logout, using the current activity only to
 * run each plugin call on the Android UI thread. Awake caches both Java objects and publishes the
 * instance, so the public methods depend on Awake having run. Results come back as '&'-separated
 * strings through HandleAndroidMessage, where a login success starts the game's login coroutine.
 */
using UnityEngine;

public class AndroidSDKYXF : MonoBehaviour
{
    private AndroidJavaObject PluginInstance;
    private AndroidJavaObject PluginActivity;

    private static AndroidSDKYXF instance = null;
    public static AndroidSDKYXF Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;

        if (PluginActivity == null)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                PluginActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }

        if (PluginInstance == null)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.dorralix.hy.YXFActivity"))
            {
                if (jc != null)
                {
                    PluginInstance = jc.CallStatic<AndroidJavaObject>("getInstance");
                }

            }
        }
    }

    public void Login()
    {
        PluginActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            PluginInstance.Call("PullLoginView");
        }));
    }
public void Pay(string moneyNum, string productName, string desc,string attach)
    {
		var roleVO = KindUtil.GetHeroInfo();
        PluginActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
			if (moneyNum.Contains("."))
			{
				// Only the whole-number part is sent, so "6.00" becomes "6"; this trimming runs
				// inside the runnable, on the UI thread.
				moneyNum = moneyNum.Split ('.')[0];
			}
			PluginInstance.Call("PullPayView", new object[] { roleVO.id.ToString(), moneyNum, DataManager.PlayerServerID, productName, desc, attach });
        }));

    }

    public void Logout()
    {
        PluginActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            PluginInstance.Call("Logout");
        }));
    }
    public void SendRoleInfo(int type)
    {
    }

    public void HandleAndroidMessage(string msg)
	{
		string[] array = msg.Split('&');
        // The first field is a tag naming the event, and the remaining fields depend on that tag.
        string controllerName = array[0];

        switch (controllerName)
        {
            case "loginsuc":// 0 登录成功  uid&token&params用'&'分割
                Debug.LogError(controllerName);
                // Fields are passed in the order 1, 2, 4, 3, so the fourth and fifth fields swap
                // places, and a message with fewer than five fields throws here.
                StartCoroutine(LoginController.ExecuteYXFLogin(array[1], array[2], array[4], array[3]));
                break;
            case "paysuc":// 1 充值成功   params 传过来充值商品的编号
                Debug.LogError(msg);
                break;
            case "logoutsuc":// 2 注销成功
                Debug.LogError(msg);
                break;
        }
    }
}
