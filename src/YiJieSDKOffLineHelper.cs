using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using game.facade.net;
using game.util;
using PureMVC.Interfaces;
using UnityEngine;

// 为了在线和单机通用架构
public class YiJieSDKOffLineHelper : MonoBehaviour {
    private static YiJieSDKOffLineHelper _instance = null;

    public static YiJieSDKOffLineHelper Instance {
        get { return YiJieSDKOffLineHelper._instance; }
    }

    public class localOrder {
        private const string saveOrderPrefix = "saveOrderPrefix";

        public string OurOrder = string.Empty;
        public string ThreePartPlayOrder = string.Empty;

        public localOrder(string ourorder, string go) {
            OurOrder = ourorder;
            ThreePartPlayOrder = go;
        }

        private static Dictionary<string, localOrder> _allOrder = null;

        public string TOSTRING() {
            return OurOrder + "###" + ThreePartPlayOrder;
        }

        /// <summary>
        /// 不断积累假定玩家未联网
        /// </summary>
        /// <param name="order"></param>
        public static void saveTheOrder(localOrder order) {
            _allOrder = new Dictionary<string, localOrder>();
            if (PlayerPrefs.HasKey(saveOrderPrefix)) {
                _allOrder.Clear();
                string alltString = PlayerPrefs.GetString(saveOrderPrefix);

                string[] everyString = alltString.Split(new string[] { "@@@" }, StringSplitOptions.None);
                if (everyString != null && everyString.Length > 0) {
                    for (short i = 0; i < everyString.Length; ++i) {
                        string [] everyData= everyString[i].Split(new string[] { "###" }, StringSplitOptions.None);
                        localOrder lo = new localOrder(everyData[0], everyData[1]);
                        _allOrder.Add(lo.OurOrder, lo);
                    }
                }
            }

            if (_allOrder.ContainsKey(order.OurOrder)) {
                _allOrder[order.OurOrder] = order;
            }
            else {
                _allOrder.Add(order.OurOrder, order);
            }

            int count = 0;
            count = _allOrder.Count;
            short index = 0;
            StringBuilder sb = new StringBuilder();
            foreach (localOrder first in _allOrder.Values) {
                if (index < count - 1) {
                    sb.Append(first.TOSTRING() + "@@@");
                }
                else if (index == count - 1) {
                    sb.Append(first.TOSTRING());
                }
                index++;
            }
            String final = sb.ToString();
            Debug.LogError("after add final>>" + final);
            if (PlayerPrefs.HasKey(saveOrderPrefix)) {
                PlayerPrefs.DeleteKey(saveOrderPrefix);
                PlayerPrefs.SetString(saveOrderPrefix, final);
            }
            else {
                PlayerPrefs.SetString(saveOrderPrefix, final);
            }
        }

        /// <summary>
        /// 玩家登陆后，需要向服务器报告所有的订单状况
        /// </summary>
        public static Dictionary<string, localOrder> GetTheOrder() {
            _allOrder = new Dictionary<string, localOrder>();
            if (PlayerPrefs.HasKey(saveOrderPrefix)) {
                _allOrder.Clear();
                string alltString = PlayerPrefs.GetString(saveOrderPrefix);

                string[] everyString = alltString.Split(new string[] { "@@@" }, StringSplitOptions.None);
                if (everyString != null && everyString.Length > 0) {
                    for (short i = 0; i < everyString.Length; ++i) {
                        string[] everyData = everyString[i].Split(new string[] { "###" }, StringSplitOptions.None);
                        localOrder lo = new localOrder(everyData[0], everyData[1]);
                        _allOrder.Add(lo.OurOrder, lo);
                    }
                }
            }

            return _allOrder;
        }

        public static void clearTheOrder(string ourOrder)
        {
            _allOrder = new Dictionary<string, localOrder>();
            if (PlayerPrefs.HasKey(saveOrderPrefix)) {
                _allOrder.Clear();
                string alltString = PlayerPrefs.GetString(saveOrderPrefix);

                string[] everyString = alltString.Split(new string[] { "@@@" }, StringSplitOptions.None);
                if (everyString != null && everyString.Length > 0) {
                    for (short i = 0; i < everyString.Length; ++i) {
                        string[] everyData = everyString[i].Split(new string[] { "###" }, StringSplitOptions.None);
                        localOrder lo = new localOrder(everyData[0], everyData[1]);
                        _allOrder.Add(lo.OurOrder, lo);
                    }
                }
            }

            if (_allOrder.ContainsKey(ourOrder))
            {
                _allOrder.Remove(ourOrder);
            }

            // delete
            if (_allOrder.Count == 0)
            {
                if (PlayerPrefs.HasKey(saveOrderPrefix))
                {
                    PlayerPrefs.DeleteKey(saveOrderPrefix);
                }
                return;
            }

            int count = 0;
            count = _allOrder.Count;
            short index = 0;
            StringBuilder sb = new StringBuilder();
            foreach (localOrder first in _allOrder.Values)
            {
                if (index < count - 1)
                {
                    sb.Append(first.TOSTRING() + "@@@");
                }
                else if (index == count - 1)
                {
                    sb.Append(first.TOSTRING());
                }
                index++;
            }
            String final = sb.ToString();

            if (PlayerPrefs.HasKey(saveOrderPrefix))
            {
                PlayerPrefs.DeleteKey(saveOrderPrefix);
                PlayerPrefs.SetString(saveOrderPrefix, final);
            }
            else
            {
                PlayerPrefs.SetString(saveOrderPrefix, final);
            }
        }
    }

    struct OderId {
        public int retry;
        public string orderId;
    }

    //============================================================================================================


    public bool CurrentPlatformSupportTheBackKey = false;
    //游戏初始化
    [DllImport("sfunityoffline", EntryPoint = "onInit")]
    private static extern void onInit(IntPtr context);
    //游戏退出
    [DllImport("sfunityoffline", EntryPoint = "onExit")]
    private static extern void onExit(IntPtr context);

    [DllImport("sfunityoffline", EntryPoint = "onExitWithUI")]
    private static extern void onExitWithUI(IntPtr context);
    //付费
    [DllImport("sfunityoffline", EntryPoint = "pay")]
    private static extern void pay(IntPtr context, string id, string gameObject, string runtimeScriptMethod);
    //是否付费
    [DllImport("sfunityoffline", EntryPoint = "isPaid")]
    private static extern int isPaid(IntPtr context, string id);
    //显示更多游戏
    [DllImport("sfunityoffline", EntryPoint = "viewMoreGames")]
    private static extern void viewMoreGames(IntPtr context);
    //是否支持音乐控制
    [DllImport("sfunityoffline", EntryPoint = "isMusicEnabled")]
    private static extern int isMusicEnabled(IntPtr context);
    //游戏暂停
    [DllImport("sfunityoffline", EntryPoint = "onPause")]
    private static extern void onPause(IntPtr context);
    //游戏重新开始
    [DllImport("sfunityoffline", EntryPoint = "onResume")]
    private static extern void onResume(IntPtr context);
    //silmps修改计费点
    [DllImport("sfunityoffline", EntryPoint = "setPaid")]
    private static extern void setPaid(IntPtr context, string id);

    private String str = "show result";

    public bool isQuerying = false;

    public bool isDebug = false;
    public bool Isinit = false;

    public String CP_LOGIN_CHECK_URL = "http://sdk-test.example:5555/cp/user/paylog/checkLogin";
    public String CP_PAY_CHECK_URL = "http://sdk-test.example:5555/cp/user/paylog/get?orderId=";
    public String CP_PAY_SYNC_URL = "http://203.0.113.56:8001/erating/yijie";

    public System.Collections.ArrayList orderIds = new System.Collections.ArrayList();

    private String cachedOrderID = string.Empty;

    private GUI.WindowFunction windowFunction;

    public bool isPause = false;
    public bool isFocus = false;

    private void Awake() {
        _instance = this;
        StartCoroutine(ToOnCreate());
    }

    IEnumerator ToOnCreate() {
        YiJieSDKOnCreate();
        yield return null;
    }

    public void YiJieSDKOnCreate() {
        #if UNITY_ANDROID
        if (Application.platform == RuntimePlatform.Android) {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
                    onInit (jo.GetRawObject());
                    Isinit = true;
                    onResume(jo.GetRawObject());
                }
            }
        }
        #endif
    }
    public void YiJieSDKPay(game.model.vo.goods.SC_ChongZhiVO vo) {
        cachedOrderID = vo.dingdanNum;
        Debug_our.LogError("vo.xianJiaNumStr》》" + vo.xianJiaNumStr
                            + " vo.dingdanNum>>> " + vo.dingdanNum
                            + "vo.costomInfo" + vo.costomInfo
                            + "vo.goodIdStr" + vo.goodIdStr
            );
        #if UNITY_ANDROID   
        
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {

                Debug_our.Log("charge");

                #region "咪咕款项"

                Debug_our.LogError("vo.xianJiaNumStr》》" + vo.xianJiaNumStr
                                    + " vo.dingdanNum>>> " + vo.dingdanNum
                                    + "vo.costomInfo" + vo.costomInfo
                                    + "vo.goodIdStr" + vo.goodIdStr
                    );

                #endregion

                #region "意杰款项"

                string free = SetUpUIControler.JinBi;
                Loading.Instance.isLoading(false);

                #endregion
                cachedOrderID = vo.dingdanNum;

                pay(jo.GetRawObject(), vo.goodIdStr, this.gameObject.name, "PayResult");
            }
        }
        #endif
    }

    private void ExitResult(string result) {
        Debug_our.Log("------------ExitResult=" + result);
        string[] strs = result.Split('|');
        if (strs.Length == 2) {
            string what = strs[0];
            string which = strs[1];
            if ("0" == what) {
                str = "Exit result = exit success：" + which;
            }
            else if ("1" == what) {
                str = "Exit result = No Provide：" + which;
            }
        }
    }

    private void PayResult(string result) {
        Debug_our.Log("------------PayResult=" + result);

        SFJSONObject obj = new SFJSONObject(result);
        string result_value = (string)(obj.get("result"));
        string customParams = (string)(obj.get("customParams"));

        SFJSONObject jsonObject = new SFJSONObject(customParams);
        string orderJson = (string)(jsonObject.get("originalJson"));
        string signatNmu = (string)(jsonObject.get("signature"));
        string GooglePlayOrder = orderJson + "@@@@@@@@@@"+ signatNmu;
        localOrder first = new localOrder(this.cachedOrderID, GooglePlayOrder);
        localOrder.saveTheOrder(first);

        Dictionary dic = new Dictionary();

        dic["ourOrderID"] = cachedOrderID;
        dic["googlePlay"] = customParams;
        Debug_our.LogError("GooglePlayOrder>>>" + customParams);
        NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_TELLSERVER, dic);
    }
    void OnApplicationPause() {
        Debug_our.LogError("OnApplicationPause  " +isPause +"  " + isFocus);
        if (!isPause) {
            pauseTime();
            isPause = true;
        }
        else {
            if (isFocus) {
            resumeList();
                isFocus = false;
            }
            isPause = false;
        }
        
    }
    void OnApplicationQuit() {
#if UNITY_ANDROID
            if (Application.platform == RuntimePlatform.Android) {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {

                        onExit(jo.GetRawObject());
                    }
                }
            }
#endif

    }

    void OnApplicationFocus() {
        isFocus = true;
    }

    void pauseTime() {
#if UNITY_ANDROID
        if (Application.platform == RuntimePlatform.Android) {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                    onPause(jo.GetRawObject());
                }
            }
        }
#endif
    }

    void resumeList() {
#if UNITY_ANDROID
        if (Application.platform == RuntimePlatform.Android) {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {

                    onResume(jo.GetRawObject());
                }
            }
        }
#endif
    }
}
